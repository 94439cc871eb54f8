/*
 * Manages user accounts. A tree lists the users under one root node, and the fields beside it edit
 * the selected user. Selecting a node loads that user through usersComm into the text boxes and
 * two hidden labels: lbl_Luid holds the id and lbl_Lpwd holds the stored password value. Saving
 * builds a Users model from those controls, and a lbl_Luid of 0 marks a new record. That 0 is set
 * by selecting the root node or by the new button. Every save and every delete reloads the tree
 * from usersComm.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Charts;
using DevComponents.DotNetBar.Controls;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Design;
using zenrara.DLL;
using zenrara.Common;
using zenrara.Model;

namespace zenrara.sys
{
    public class FrmUsers : Office2007Form
    {
        private ComboBox cbo_qx;
        private ToolStrip toolStrip1;
        private ToolStripButton QXIN;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton toolStripButton4;
        private TextBox txt_LRemark;
        private TextBox txt_Lpwd;
        private Label label4;
        private ImageList imageList1;
        private Label lbl_Luid;
        private CheckBox cb_LEnabled;
        private Label label5;
        private TextBox txt_Lname;
        private Label label3;
        private TextBox txt_Lno;
        private Label label1;
        private TreeView trUsers;
        private Label label2;
        private Label lbl_Lpwd;
        private ToolStripButton QXDE;
        private IContainer components = null;

        UsersComm usersComm = new UsersComm();

        public FrmUsers()
        {
            InitializeComponent();
        }

        private void FrmUsers_Load(object sender, EventArgs e)
        {
            DLL.AppCommon.GetQXKZ(toolStrip1, 48);
            CharacterCls qxf = new CharacterCls();
            // cbo_qx must be filled before any node is selected or the new button is pressed,
            // because those handlers set its SelectedIndex and SelectedValue.
            qxf.GetCharacterName(cbo_qx);
            LoadMain();
        }

        private void LoadMain()
        {            
            // Clearing first stops repeated reloads after a save or delete from duplicating nodes.
            // Each child node's Name is the user's Luid as text. The root's Name is 0, so the
            // handlers can tell it apart from a user.
            trUsers.Nodes.Clear();
            List<Users> models = usersComm.GetUsers();
            TreeNode tn = new TreeNode();
            tn.Name = "0";
            tn.Text = "用户列表";
            for (var j = 0; j < models.Count; j++)
            {
                Users model = models[j];
                tn.Nodes.Add(model.Luid.ToString(), model.Lname);
            }
            trUsers.Nodes.Add(tn);
            trUsers.ExpandAll();
        }

        private void trRoles_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The node Name carries the Luid, so it is converted back to an int to fetch the full
            // record. The password box is always emptied, and the stored value goes to lbl_Lpwd so
            // that saving without typing a new password keeps it.
            if (trUsers.SelectedNode.Name != "0")
            {
                Users model = usersComm.GetUsers(Convert.ToInt32(trUsers.SelectedNode.Name));
                txt_Lname.Text = model.Lname;
                lbl_Lpwd.Text = model.Lpwd;
                txt_Lpwd.Text = "";
                txt_Lno.Text = model.Lno;
                cbo_qx.SelectedValue = model.Lrose;
                cb_LEnabled.Checked = model.LStatus;
                txt_LRemark.Text = model.LRemark;
                lbl_Luid.Text = model.Luid.ToString();
            }
            else
            {
                txt_Lname.Text = "";
                txt_Lno.Text = "";
                txt_Lpwd.Text = "";
                lbl_Lpwd.Text = "";
                txt_LRemark.Text = "";
                cbo_qx.SelectedIndex = 0;
                cb_LEnabled.Checked = true;
                lbl_Luid.Text = "0";
            }            
        }

        private void QXIN_Click(object sender, EventArgs e)
        {
            txt_Lname.Text = "";
            txt_Lno.Text = "";
            txt_Lpwd.Text = "";
            lbl_Lpwd.Text = "";
            lbl_Luid.Text = "0";
            txt_LRemark.Text = "";
            cbo_qx.SelectedIndex = 1;
            cb_LEnabled.Checked = true;
        }

        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            if (txt_Lname.Text.Trim() == "") return;
            // The name is trimmed before the comparison, so " admin " is rejected too. An empty
            // name returns without any message.
            if (txt_Lname.Text.Trim() == "admin")
            {
                MessageBox.Show("不能修改admin账号信息！","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
                return;
            }
            string flowtime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // A new record gets its creator and creation time. An update sends null for both and
            // always sends the updating user and a time formatted as yyyy-MM-dd HH:mm:ss.
            bool isNew = Convert.ToInt32(lbl_Luid.Text) == 0;
            // If the password box is not blank, its trimmed text is hashed with GetMD5Hash.
            // Otherwise lbl_Lpwd is sent as is: that is the value loaded with the selected user,
            // or an empty string after the new button.
            Users model = new Users()
            {
                Luid = Convert.ToInt32(lbl_Luid.Text),
                Lname = txt_Lname.Text,
                Lno = txt_Lno.Text,
                LStatus = cb_LEnabled.Checked,
                Lrose = Convert.ToInt32(cbo_qx.SelectedValue),
                LRemark = txt_LRemark.Text,
                LDLdate = null,
                Lip = null,                
                LNewUser = isNew ? AppConfig.UserName : null,
                LUpdateUser = AppConfig.UserName,
                LNewDate = isNew ? flowtime : null,
                LUpdateDate = flowtime,
                Lpwd = txt_Lpwd.Text.Trim() != "" ? AppEncryption.GetMD5Hash(txt_Lpwd.Text.Trim()) : lbl_Lpwd.Text
            };
            string ret = "";
            // The message returned through ret is shown whatever the outcome. The tree is then
            // rebuilt, which clears the current selection.
            usersComm.SaveUser(model, out ret);
            MessageBox.Show(ret, "系统提示");
            LoadMain();
        }

        private void QXDE_Click(object sender, EventArgs e)
        {
            if (trUsers.SelectedNode != null && trUsers.SelectedNode.Name != "0")
            {
                // The user whose node Name is 1 is never deleted here; clicking does nothing and
                // shows no message.
                if (int.Parse(trUsers.SelectedNode.Name) != 1)
                {
                    if (MessageBox.Show("是否删除该用户？", "系统提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        usersComm.DeleteUsers(int.Parse(trUsers.SelectedNode.Name));
                        LoadMain();
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// QXIN and QXDE start disabled here, and both hidden labels start at 0. The tree's
        /// AfterSelect event is wired to trRoles_AfterSelect.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmUsers));
            this.cbo_qx = new ComboBox();
            this.toolStrip1 = new ToolStrip();
            this.QXIN = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.toolStripButton4 = new ToolStripButton();
            this.txt_LRemark = new TextBox();
            this.txt_Lpwd = new TextBox();
            this.label4 = new Label();
            this.imageList1 = new ImageList(this.components);
            this.lbl_Luid = new Label();
            this.cb_LEnabled = new CheckBox();
            this.label5 = new Label();
            this.txt_Lname = new TextBox();
            this.label3 = new Label();
            this.txt_Lno = new TextBox();
            this.label1 = new Label();
            this.trUsers = new TreeView();
            this.label2 = new Label();
            this.lbl_Lpwd = new Label();
            this.QXDE = new ToolStripButton();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbo_qx
            // 
            this.cbo_qx.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbo_qx.FormattingEnabled = true;
            this.cbo_qx.Location = new Point(278, 157);
            this.cbo_qx.Name = "cbo_qx";
            this.cbo_qx.Size = new Size(242, 20);
            this.cbo_qx.TabIndex = 55;
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = Color.Transparent;
            this.toolStrip1.ImageScalingSize = new Size(25, 25);
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.QXDE,
            this.QXIN,
            this.toolStripSeparator2,
            this.toolStripButton4});
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = ToolStripRenderMode.System;
            this.toolStrip1.Size = new Size(657, 49);
            this.toolStrip1.TabIndex = 54;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // QXIN
            // 
            this.QXIN.Enabled = false;
            this.QXIN.Image = ((Image)(resources.GetObject("QXIN.Image")));
            this.QXIN.ImageTransparentColor = Color.Magenta;
            this.QXIN.Name = "QXIN";
            this.QXIN.Size = new Size(36, 46);
            this.QXIN.Text = "新增";
            this.QXIN.TextImageRelation = TextImageRelation.ImageAboveText;
            this.QXIN.Click += new EventHandler(this.QXIN_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 49);
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.Image = ((Image)(resources.GetObject("toolStripButton4.Image")));
            this.toolStripButton4.ImageTransparentColor = Color.Magenta;
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Size = new Size(36, 46);
            this.toolStripButton4.Text = "保存";
            this.toolStripButton4.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolStripButton4.Click += new EventHandler(this.toolStripButton4_Click);
            // 
            // txt_LRemark
            // 
            this.txt_LRemark.Font = new Font("宋体", 11F);
            this.txt_LRemark.Location = new Point(278, 183);
            this.txt_LRemark.Multiline = true;
            this.txt_LRemark.Name = "txt_LRemark";
            this.txt_LRemark.Size = new Size(241, 50);
            this.txt_LRemark.TabIndex = 4;
            // 
            // txt_Lpwd
            // 
            this.txt_Lpwd.Font = new Font("宋体", 11F);
            this.txt_Lpwd.Location = new Point(278, 124);
            this.txt_Lpwd.Name = "txt_Lpwd";
            this.txt_Lpwd.Size = new Size(241, 24);
            this.txt_Lpwd.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new Font("宋体", 11F);
            this.label4.Location = new Point(207, 128);
            this.label4.Name = "label4";
            this.label4.Size = new Size(67, 15);
            this.label4.TabIndex = 46;
            this.label4.Text = "用户密码";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Graphic designer.png");
            this.imageList1.Images.SetKeyName(1, "Right.png");
            // 
            // lbl_Luid
            // 
            this.lbl_Luid.AutoSize = true;
            this.lbl_Luid.Location = new Point(533, 95);
            this.lbl_Luid.Name = "lbl_Luid";
            this.lbl_Luid.Size = new Size(11, 12);
            this.lbl_Luid.TabIndex = 53;
            this.lbl_Luid.Text = "0";
            this.lbl_Luid.Visible = false;
            // 
            // cb_LEnabled
            // 
            this.cb_LEnabled.AutoSize = true;
            this.cb_LEnabled.Font = new Font("宋体", 11F);
            this.cb_LEnabled.Location = new Point(526, 62);
            this.cb_LEnabled.Name = "cb_LEnabled";
            this.cb_LEnabled.Size = new Size(56, 19);
            this.cb_LEnabled.TabIndex = 52;
            this.cb_LEnabled.Text = "状态";
            this.cb_LEnabled.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new Font("宋体", 11F);
            this.label5.Location = new Point(207, 187);
            this.label5.Name = "label5";
            this.label5.Size = new Size(67, 15);
            this.label5.TabIndex = 47;
            this.label5.Text = "用户说明";
            // 
            // txt_Lname
            // 
            this.txt_Lname.Font = new Font("宋体", 11F);
            this.txt_Lname.Location = new Point(279, 91);
            this.txt_Lname.Name = "txt_Lname";
            this.txt_Lname.Size = new Size(241, 24);
            this.txt_Lname.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("宋体", 11F);
            this.label3.Location = new Point(207, 159);
            this.label3.Name = "label3";
            this.label3.Size = new Size(67, 15);
            this.label3.TabIndex = 45;
            this.label3.Text = "角色权限";
            // 
            // txt_Lno
            // 
            this.txt_Lno.Font = new Font("宋体", 11F);
            this.txt_Lno.Location = new Point(278, 59);
            this.txt_Lno.Name = "txt_Lno";
            this.txt_Lno.Size = new Size(242, 24);
            this.txt_Lno.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("宋体", 11F);
            this.label1.Location = new Point(207, 62);
            this.label1.Name = "label1";
            this.label1.Size = new Size(67, 15);
            this.label1.TabIndex = 43;
            this.label1.Text = "用户工号";
            // 
            // trUsers
            // 
            this.trUsers.Font = new Font("宋体", 11F);
            this.trUsers.ImageIndex = 0;
            this.trUsers.ImageList = this.imageList1;
            this.trUsers.Location = new Point(1, 49);
            this.trUsers.Name = "trUsers";
            this.trUsers.SelectedImageIndex = 1;
            this.trUsers.Size = new Size(195, 494);
            this.trUsers.TabIndex = 42;
            this.trUsers.AfterSelect += new TreeViewEventHandler(this.trRoles_AfterSelect);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("宋体", 11F);
            this.label2.Location = new Point(208, 95);
            this.label2.Name = "label2";
            this.label2.Size = new Size(67, 15);
            this.label2.TabIndex = 48;
            this.label2.Text = "用户名称";
            // 
            // lbl_Lpwd
            // 
            this.lbl_Lpwd.AutoSize = true;
            this.lbl_Lpwd.Location = new Point(533, 130);
            this.lbl_Lpwd.Name = "lbl_Lpwd";
            this.lbl_Lpwd.Size = new Size(11, 12);
            this.lbl_Lpwd.TabIndex = 53;
            this.lbl_Lpwd.Text = "0";
            this.lbl_Lpwd.Visible = false;
            // 
            // QXDE
            // 
            this.QXDE.Enabled = false;
            this.QXDE.Image = ((Image)(resources.GetObject("QXDE.Image")));
            this.QXDE.ImageTransparentColor = Color.Magenta;
            this.QXDE.Name = "QXDE";
            this.QXDE.Size = new Size(36, 46);
            this.QXDE.Text = "删除";
            this.QXDE.TextImageRelation = TextImageRelation.ImageAboveText;
            this.QXDE.Click += new EventHandler(this.QXDE_Click);
            // 
            // FrmUsers
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(657, 537);
            this.Controls.Add(this.cbo_qx);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.txt_LRemark);
            this.Controls.Add(this.txt_Lpwd);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lbl_Lpwd);
            this.Controls.Add(this.lbl_Luid);
            this.Controls.Add(this.cb_LEnabled);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txt_Lname);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txt_Lno);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.trUsers);
            this.Controls.Add(this.label2);
            this.DoubleBuffered = true;
            this.Name = "FrmUsers";
            this.Text = "用户管理";
            this.Load += new EventHandler(this.FrmUsers_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
