/*
 * Shows one customer record and saves it. Load fills the boxes from storage only when Val_Luid is
 * nonzero, and Val_IsSave alone decides whether saving is possible. SaveData copies the boxes into
 * the shared mCustomers object, stamps the creator or the updater, and passes the object by
 * reference so the saved number can be shown. After a first save the form keeps editing the same
 * customer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using zenrara.Common;
using zenrara.DLL;
using zenrara.Model;

namespace zenrara.basis
{
    /// <summary>
    /// 客户新增/修改：Val_Luid 为 0 时新增，否则修改该客户
    /// </summary>
    public class FrmCustomerAdd : Office2007Form
    {
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private TextBox txt_Lno;
        private TextBox txt_Lname;
        private TextBox txt_Lbank;
        private TextBox txt_LTaxId;
        private TextBox txt_LContact;
        private TextBox txt_LAddress;
        private TextBox txt_LRemark;
        private Button btn_Save;

        public int Val_Luid { get; set; }
        public bool Val_IsSave { get; set; }

        CustomersCls customersCls = new CustomersCls();
        /// <summary>
        /// This object lives as long as the form; when editing it holds the loaded record, so
        /// fields without a box go back unchanged on save.
        /// </summary>
        MCustomers mCustomers = new MCustomers();

        public FrmCustomerAdd()
        {
            InitializeComponent();
        }

        private void FrmCustomerAdd_Load(object sender, EventArgs e)
        {
            // The caller must set Val_IsSave before the form shows; the default false leaves
            // saving disabled.
            btn_Save.Enabled = Val_IsSave;
            if (Val_Luid != 0)
            {
                mCustomers = customersCls.GetInfo(Val_Luid);
                txt_Lno.Text = mCustomers.Lno;
                txt_Lname.Text = mCustomers.Lname;
                txt_Lbank.Text = mCustomers.Lbank;
                txt_LTaxId.Text = mCustomers.LTaxId;
                txt_LContact.Text = mCustomers.LContact;
                txt_LAddress.Text = mCustomers.LAddress;
                txt_LRemark.Text = mCustomers.LRemark;
            }
        }

        /// <summary>
        /// 保存，返回提示信息
        /// </summary>
        private string SaveData()
        {
            // Only the name is required; the number box is read-only and is never copied into the
            // model.
            if (txt_Lname.Text.Trim() == "")
                return "请输入客户名称！";
            mCustomers.Luid = Val_Luid;
            mCustomers.Lname = txt_Lname.Text.Trim();
            mCustomers.Lbank = txt_Lbank.Text.Trim();
            mCustomers.LTaxId = txt_LTaxId.Text.Trim();
            mCustomers.LContact = txt_LContact.Text.Trim();
            mCustomers.LAddress = txt_LAddress.Text.Trim();
            mCustomers.LRemark = txt_LRemark.Text.Trim();
            // Creator fields are set only on add and updater fields only on edit, chosen by
            // Val_Luid.
            if (Val_Luid == 0)
            {
                mCustomers.LNewUser = AppConfig.UserName;
                mCustomers.LNewDate = AppConfig.Current_date;
            }
            else
            {
                mCustomers.LUpUser = AppConfig.UserName;
                mCustomers.LUpdate = AppConfig.Current_date;
            }
            string msg;
            string Luid;
            // A positive result means saved; Convert.ToInt32 turns a null Luid into 0 and throws
            // on non-numeric text.
            if (customersCls.GetSave(ref mCustomers, out msg, out Luid) > 0)
            {
                // 新增后按修改继续
                Val_Luid = Convert.ToInt32(Luid);
                txt_Lno.Text = mCustomers.Lno;
            }
            return msg;
        }

        private void btn_Save_Click(object sender, EventArgs e)
        {
            MessageBox.Show(SaveData(), "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Each field row sits 36 pixels lower; the multiline remark box starts at y 236 and is 60
        /// high, so it ends above the save button at y 318.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.label6 = new Label();
            this.label7 = new Label();
            this.txt_Lno = new TextBox();
            this.txt_Lname = new TextBox();
            this.txt_Lbank = new TextBox();
            this.txt_LTaxId = new TextBox();
            this.txt_LContact = new TextBox();
            this.txt_LAddress = new TextBox();
            this.txt_LRemark = new TextBox();
            this.btn_Save = new Button();
            this.SuspendLayout();
            Label[] labels = { label1, label2, label3, label4, label5, label6, label7 };
            string[] texts = { "客户编号", "客户名称", "开户行", "税号", "联系人", "联系地址", "备注" };
            TextBox[] boxes = { txt_Lno, txt_Lname, txt_Lbank, txt_LTaxId, txt_LContact, txt_LAddress, txt_LRemark };
            string[] names = { "txt_Lno", "txt_Lname", "txt_Lbank", "txt_LTaxId", "txt_LContact", "txt_LAddress", "txt_LRemark" };
            for (int i = 0; i < labels.Length; i++)
            {
                labels[i].Location = new Point(20, 23 + i * 36);
                labels[i].Size = new Size(80, 20);
                labels[i].Text = texts[i];
                boxes[i].Location = new Point(105, 20 + i * 36);
                boxes[i].Name = names[i];
                boxes[i].Size = new Size(330, 23);
            }
            this.txt_Lno.ReadOnly = true;
            this.txt_LRemark.Multiline = true;
            this.txt_LRemark.Size = new Size(330, 60);
            this.btn_Save.Location = new Point(175, 318);
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Size = new Size(100, 30);
            this.btn_Save.Text = "保存";
            this.btn_Save.Click += new EventHandler(this.btn_Save_Click);
            this.ClientSize = new Size(460, 365);
            this.Controls.AddRange(labels);
            this.Controls.AddRange(boxes);
            this.Controls.Add(this.btn_Save);
            this.Font = new Font("宋体", 10F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FrmCustomerAdd";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "客户信息";
            this.Load += new EventHandler(this.FrmCustomerAdd_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
