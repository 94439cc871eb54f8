/*
 * Edits a category tree. ClassificationComm fills the left TreeView, and selecting a node loads
 * that category's record into the right-hand fields through FillTv. The new button keeps the
 * selected node as the parent and resets the id to "0". The edit button reloads the node's record,
 * and the delete button sends the loaded fields to GetDelte and removes the node when rows are
 * affected. Save builds an MClassification from the same fields, shows the message from GetSave
 * and rebuilds the tree. The fields are the state shared by these handlers, so delete and save act
 * on whatever was last loaded into them.
 */
namespace zenrara.sys
{
    using zenrara.DLL;
    using zenrara.Model;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Category tree editor. txt_Lcuid holds the parent id and the hidden lbl_Luid holds the
    /// category's own id, which is "0" for a new entry. Toolbar buttons start disabled and are
    /// enabled by user rights.
    /// </summary>
    public class FrmClassification : DevComponents.DotNetBar.Office2007Form
    {
        private Panel panel1;
        private TextBox txt_Lcuid;
        private CheckBox cb_Fstatus;
        private Label label1;
        private Label label2;
        private Label label3;
        private TextBox txt_LRemark;
        private Label lbl_Luid;
        private Label label4;
        private TextBox txt_sLname;
        private TextBox txt_Lname;
        private ToolStripButton toolStripButton4;
        private TreeView tv_AssetsType;
        private ImageList imageList1;
        private ToolStripButton QXIN;
        private ToolStripButton QXDE;
        private ToolStrip toolStrip1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton QXUP;
        /// <summary>
        /// One ClassificationComm instance serves every handler on the form: tree building, record
        /// lookup, save and delete all go through it.
        /// </summary>
        private ClassificationComm classificationComm = new ClassificationComm();
        /// <summary>
        /// Owns designer components such as imageList1, which Dispose releases with the form.
        /// </summary>
        private IContainer components = null;

        public FrmClassification()
        {
            this.InitializeComponent();
        }

        // <summary>
        // 删除
        // </summary>
        private void QXDE_Click(object sender, EventArgs e)
        {
            // The node named "0" is the tree root and is never deleted. With no node selected
            // nothing happens.
            if (this.tv_AssetsType.SelectedNode != null && this.tv_AssetsType.SelectedNode.Name != "0")
            {
                // The prompt warns that sub-categories are deleted too, and nothing is sent unless
                // the user picks OK.
                DialogResult result = MessageBox.Show("警告：连同下级一起删除\r\n是否要删除[" + this.tv_AssetsType.SelectedNode.Text + "]?", "系统提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (result == DialogResult.OK)
                {
                    // The model comes from the edit fields, not from the node, so its Luid is the
                    // id FillTv last loaded, which after a normal selection is the selected node's
                    // own id.
                    MClassification model = new MClassification {
                        Lcuid = Convert.ToInt32(this.txt_Lcuid.Text),
                        LEnabled = this.cb_Fstatus.Checked,
                        Lname = this.txt_Lname.Text,
                        LRemark = this.txt_LRemark.Text,
                        Luid = Convert.ToInt32(this.lbl_Luid.Text)
                    };
                    int deleted = this.classificationComm.GetDelte(model);
                    // The tree node is removed only when the delete reports affected rows.
                    // TreeNode.Remove also takes the node's children, matching the warning text.
                    if (deleted > 0)
                    {
                        this.tv_AssetsType.SelectedNode.Remove();
                    }
                }
            }
        }

        // <summary>
        // 新增
        // </summary>
        private void QXIN_Click(object sender, EventArgs e)
        {
            // 新增: the selected node becomes the parent, and the id resets to "0", so saving
            // inserts a new category. With no node selected nothing happens.
            if (this.tv_AssetsType.SelectedNode == null) return;
            // Example: selecting a node with Name "12" and Text "Drinks" sets parent id 12, parent
            // name Drinks and id 0, so the next save carries Lcuid 12 and Luid 0.
            this.txt_Lcuid.Text = this.tv_AssetsType.SelectedNode.Name;
            this.txt_sLname.Text = this.tv_AssetsType.SelectedNode.Text;
            this.lbl_Luid.Text = "0";
            this.txt_Lname.Text = "";
            this.txt_LRemark.Text = "";
            this.txt_Lname.Focus();
        }

        // <summary>
        // 修改
        // </summary>
        private void QXUP_Click(object sender, EventArgs e)
        {
            // The selected category is read back into the fields, so saving updates it by its id.
            if (this.tv_AssetsType.SelectedNode == null) return;
            this.FillTv(this.tv_AssetsType.SelectedNode.Name);
            this.txt_Lname.Focus();
        }

        private void FrmClassification_Load(object sender, EventArgs e)
        {
            // Rights are applied before the tree loads. Save checks these Enabled flags.
            AppCommon.GetQXKZ(this.toolStrip1, 54);
            this.ThisLoad();
        }

        /// <summary>
        /// PropID is the selected node's Name, which is the category id. The fields are cleared
        /// first, so an id with no record leaves them blank with parent "0" and id "0".
        /// </summary>
        private void FillTv(string PropID)
        {
            try
            {
                // Both ids reset to "0" before the lookup, so an empty or failed lookup never
                // leaves the previous category's ids for delete or save to send.
                this.txt_Lcuid.Text = "0";
                this.lbl_Luid.Text = "0";
                // A top-level node has no Parent, so reading its Text throws and the parent name
                // falls back to empty.
                try
                {
                    this.txt_sLname.Text = this.tv_AssetsType.SelectedNode.Parent.Text;
                }
                catch
                {
                    this.txt_sLname.Text = "";
                }
                this.txt_Lname.Text = "";
                this.txt_LRemark.Text = "";
                // An empty PropID skips the lookup. A non-numeric one makes Convert.ToInt32 throw,
                // and the outer catch shows the message.
                if (!string.IsNullOrEmpty(PropID))
                {
                    // If several records come back, the last one fills the fields.
                    foreach (MClassification classification in this.classificationComm.GetClassificationss(Convert.ToInt32(PropID)))
                    {
                        this.txt_Lcuid.Text = classification.Lcuid.ToString();
                        this.txt_Lname.Text = classification.Lname;
                        this.txt_LRemark.Text = classification.LRemark;
                        this.cb_Fstatus.Checked = classification.LEnabled;
                        this.lbl_Luid.Text = classification.Luid.ToString();
                    }
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }

        /// <summary>
        /// The designer creates the three rights buttons disabled and lbl_Luid hidden with "0".
        /// Both parent boxes are read-only, so the parent changes only through QXIN or FillTv.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager manager = new ComponentResourceManager(typeof(FrmClassification));
            this.panel1 = new Panel();
            this.txt_Lcuid = new TextBox();
            this.cb_Fstatus = new CheckBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.txt_LRemark = new TextBox();
            this.lbl_Luid = new Label();
            this.label4 = new Label();
            this.txt_sLname = new TextBox();
            this.txt_Lname = new TextBox();
            this.toolStripButton4 = new ToolStripButton();
            this.tv_AssetsType = new TreeView();
            this.imageList1 = new ImageList(this.components);
            this.QXIN = new ToolStripButton();
            this.QXDE = new ToolStripButton();
            this.toolStrip1 = new ToolStrip();
            this.QXUP = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.panel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            base.SuspendLayout();
            this.panel1.Controls.Add(this.txt_Lcuid);
            this.panel1.Controls.Add(this.cb_Fstatus);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.txt_LRemark);
            this.panel1.Controls.Add(this.lbl_Luid);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.txt_sLname);
            this.panel1.Controls.Add(this.txt_Lname);
            this.panel1.Location = new Point(179, 52);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(412, 431);
            this.panel1.TabIndex = 20;
            this.txt_Lcuid.BackColor = Color.White;
            this.txt_Lcuid.Font = new Font("宋体", 11f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.txt_Lcuid.Location = new Point(80, 12);
            this.txt_Lcuid.Name = "txt_Lcuid";
            this.txt_Lcuid.ReadOnly = true;
            this.txt_Lcuid.Size = new Size(239, 24);
            this.txt_Lcuid.TabIndex = 14;
            this.cb_Fstatus.AutoSize = true;
            this.cb_Fstatus.Checked = true;
            this.cb_Fstatus.CheckState = CheckState.Checked;
            this.cb_Fstatus.Font = new Font("宋体", 11f);
            this.cb_Fstatus.Location = new Point(263, 116);
            this.cb_Fstatus.Name = "cb_Fstatus";
            this.cb_Fstatus.Size = new Size(56, 19);
            this.cb_Fstatus.TabIndex = 16;
            this.cb_Fstatus.Text = "状态";
            this.cb_Fstatus.UseVisualStyleBackColor = true;
            this.label1.AutoSize = true;
            this.label1.Font = new Font("宋体", 11f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.label1.Location = new Point(23, 15);
            this.label1.Name = "label1";
            this.label1.Size = new Size(53, 15);
            this.label1.TabIndex = 10;
            this.label1.Text = "上级ID";
            this.label2.AutoSize = true;
            this.label2.Font = new Font("宋体", 11f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.label2.Location = new Point(7, 48);
            this.label2.Name = "label2";
            this.label2.Size = new Size(67, 15);
            this.label2.TabIndex = 9;
            this.label2.Text = "上级名称";
            this.label3.AutoSize = true;
            this.label3.Font = new Font("宋体", 11f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.label3.Location = new Point(10, 145);
            this.label3.Name = "label3";
            this.label3.Size = new Size(67, 15);
            this.label3.TabIndex = 8;
            this.label3.Text = "分类名称";
            this.txt_LRemark.Font = new Font("宋体", 11f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.txt_LRemark.Location = new Point(80, 185);
            this.txt_LRemark.Multiline = true;
            this.txt_LRemark.Name = "txt_LRemark";
            this.txt_LRemark.Size = new Size(239, 116);
            this.txt_LRemark.TabIndex = 2;
            this.lbl_Luid.AutoSize = true;
            this.lbl_Luid.Font = new Font("宋体", 11f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.lbl_Luid.Location = new Point(324, 145);
            this.lbl_Luid.Name = "lbl_Luid";
            this.lbl_Luid.Size = new Size(15, 15);
            this.lbl_Luid.TabIndex = 8;
            this.lbl_Luid.Text = "0";
            this.lbl_Luid.Visible = false;
            this.label4.AutoSize = true;
            this.label4.Font = new Font("宋体", 11f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.label4.Location = new Point(39, 188);
            this.label4.Name = "label4";
            this.label4.Size = new Size(37, 15);
            this.label4.TabIndex = 7;
            this.label4.Text = "备注";
            this.txt_sLname.BackColor = Color.White;
            this.txt_sLname.Font = new Font("宋体", 11f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.txt_sLname.Location = new Point(80, 45);
            this.txt_sLname.Name = "txt_sLname";
            this.txt_sLname.ReadOnly = true;
            this.txt_sLname.Size = new Size(239, 24);
            this.txt_sLname.TabIndex = 13;
            this.txt_Lname.Font = new Font("宋体", 11f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.txt_Lname.Location = new Point(80, 141);
            this.txt_Lname.Name = "txt_Lname";
            this.txt_Lname.Size = new Size(239, 24);
            this.txt_Lname.TabIndex = 1;
            this.toolStripButton4.Image = (Image) manager.GetObject("toolStripButton4.Image");
            this.toolStripButton4.ImageTransparentColor = Color.Magenta;
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Size = new Size(36, 46);
            this.toolStripButton4.Text = "保存";
            this.toolStripButton4.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolStripButton4.Click += new EventHandler(this.toolStripButton4_Click);
            this.tv_AssetsType.Dock = DockStyle.Left;
            this.tv_AssetsType.Font = new Font("宋体", 11f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.tv_AssetsType.ImageIndex = 0;
            this.tv_AssetsType.ImageList = this.imageList1;
            this.tv_AssetsType.Location = new Point(0, 49);
            this.tv_AssetsType.Name = "tv_AssetsType";
            this.tv_AssetsType.SelectedImageIndex = 1;
            this.tv_AssetsType.Size = new Size(173, 434);
            this.tv_AssetsType.TabIndex = 19;
            this.tv_AssetsType.AfterSelect += new TreeViewEventHandler(this.tv_AssetsType_AfterSelect);
            this.imageList1.ImageStream = (ImageListStreamer) manager.GetObject("imageList1.ImageStream");
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Folder.png");
            this.imageList1.Images.SetKeyName(1, "Right.png");
            this.QXIN.Enabled = false;
            this.QXIN.Image = (Image) manager.GetObject("QXIN.Image");
            this.QXIN.ImageTransparentColor = Color.Magenta;
            this.QXIN.Name = "QXIN";
            this.QXIN.Size = new Size(36, 46);
            this.QXIN.Text = "新增";
            this.QXIN.TextImageRelation = TextImageRelation.ImageAboveText;
            this.QXIN.Click += new EventHandler(this.QXIN_Click);
            this.QXDE.Enabled = false;
            this.QXDE.Image = (Image) manager.GetObject("QXDE.Image");
            this.QXDE.ImageTransparentColor = Color.Magenta;
            this.QXDE.Name = "QXDE";
            this.QXDE.Size = new Size(36, 46);
            this.QXDE.Text = "删除";
            this.QXDE.TextImageRelation = TextImageRelation.ImageAboveText;
            this.QXDE.Click += new EventHandler(this.QXDE_Click);
            this.toolStrip1.BackColor = Color.Transparent;
            this.toolStrip1.ImageScalingSize = new Size(25, 25);
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.QXIN, this.QXUP, this.QXDE, this.toolStripSeparator2, this.toolStripButton4 });
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = ToolStripRenderMode.System;
            this.toolStrip1.Size = new Size(592, 49);
            this.toolStrip1.TabIndex = 18;
            this.toolStrip1.Text = "toolStrip1";
            this.QXUP.Enabled = false;
            this.QXUP.Image = (Image) manager.GetObject("QXUP.Image");
            this.QXUP.ImageTransparentColor = Color.Magenta;
            this.QXUP.Name = "QXUP";
            this.QXUP.Size = new Size(36, 46);
            this.QXUP.Text = "修改";
            this.QXUP.TextImageRelation = TextImageRelation.ImageAboveText;
            this.QXUP.Click += new EventHandler(this.QXUP_Click);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 49);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(592, 483);
            base.Controls.Add(this.panel1);
            base.Controls.Add(this.tv_AssetsType);
            base.Controls.Add(this.toolStrip1);
            base.DoubleBuffered = true;
            base.Name = "FrmClassification";
            this.Text = "商品分类";
            base.Load += new EventHandler(this.FrmClassification_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        // <summary>
        // 保存
        // </summary>
        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            // Saving needs the insert or the update right.
            if (this.QXIN.Enabled || this.QXUP.Enabled)
            {
                // After QXIN the fields hold Luid 0 with the chosen parent in Lcuid. After a
                // selection or QXUP they hold the existing category's own ids.
                MClassification model = new MClassification {
                    Lcuid = Convert.ToInt32(this.txt_Lcuid.Text),
                    LEnabled = this.cb_Fstatus.Checked,
                    Lname = this.txt_Lname.Text,
                    LRemark = this.txt_LRemark.Text,
                    Luid = Convert.ToInt32(this.lbl_Luid.Text)
                };
                string msg = "";
                // GetSave fills msg through out, and msg is shown whatever the outcome.
                this.classificationComm.GetSave(model, out msg);
                MessageBox.Show(msg, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // The whole tree is rebuilt, so the current selection is lost.
                this.ThisLoad();
            }
        }

        // <summary>
        // 树节点
        // </summary>
        private void tv_AssetsType_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // AfterSelect runs once a node is selected, so SelectedNode holds the node just
            // chosen.
            string name = this.tv_AssetsType.SelectedNode.Name;
            this.FillTv(name);
            if (name != "0")
            {
                // Only non-root nodes are passed to GetFillTV.
                this.classificationComm.GetFillTV(this.tv_AssetsType, name);
            }
        }

        /// <summary>
        /// Rebuilds the tree through GetClassifications. Any exception is shown in a message box
        /// and not rethrown, so the form stays open.
        /// </summary>
        private void ThisLoad()
        {
            try
            {
                this.classificationComm.GetClassifications(this.tv_AssetsType);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }

        /// <summary>
        /// Disposes the designer components, including imageList1, before the base form is
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
