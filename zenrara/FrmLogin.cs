/*
 * Shows a login dialog for name, password and server. On load it fills the remembered name and
 * server from UsersComm. The login button calls Login and closes the dialog with OK only when both
 * the credential check and the authorization check pass. The server setting is saved by its own
 * button, apart from logging in.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using zenrara.DLL;

namespace zenrara
{
    /// <summary>
    /// 登录窗体
    /// </summary>
    public class FrmLogin : Office2007Form
    {
        private Label label1;
        private Label label2;
        private Label label3;
        private TextBox txt_Lname;
        private TextBox txt_Lpwd;
        private TextBox txt_SerPath;
        private Button btn_Login;
        private Button btn_Cancel;
        private Button btn_SaveSer;
        private readonly UsersComm usersComm = new UsersComm();
        private readonly DLLSysConfig dLLSysConfig = new DLLSysConfig();

        public FrmLogin()
        {
            InitializeComponent();
        }

        private void FrmLogin_Load(object sender, EventArgs e)
        {
            try
            {
                txt_Lname.Text = usersComm.GetDLUname();
                txt_SerPath.Text = usersComm.GetSerPath();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "系统提示");
            }
        }

        /// <summary>
        /// 登录并检查授权到期；成功时记住登录名
        /// </summary>
        public bool Login(string name, string pwd, out string msg)
        {
            if (!usersComm.GetLogoResult(name, pwd, out msg))
            {
                return false;
            }
            // The name is stored as soon as the credentials pass, so it is remembered even when
            // the authorization check below rejects the login.
            usersComm.SetDLUname(name);
            // A true result rejects the login, and msg keeps the text this call set. Only a false
            // result reaches success.
            if (dLLSysConfig.GetAuthorizationBlgDate(out msg))
            {
                return false;
            }
            // Clears any text the authorization call left in msg, so a successful login reports an
            // empty message.
            msg = "";
            return true;
        }

        private void btn_Login_Click(object sender, EventArgs e)
        {
            string msg;
            // The name is trimmed but the password is passed exactly as typed.
            if (Login(txt_Lname.Text.Trim(), txt_Lpwd.Text, out msg))
            {
                DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show(msg, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void btn_SaveSer_Click(object sender, EventArgs e)
        {
            try
            {
                usersComm.SetSerPath(txt_SerPath.Text.Trim());
                MessageBox.Show("服务器设置已保存", "系统提示");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "系统提示");
            }
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.txt_Lname = new TextBox();
            this.txt_Lpwd = new TextBox();
            this.txt_SerPath = new TextBox();
            this.btn_Login = new Button();
            this.btn_Cancel = new Button();
            this.btn_SaveSer = new Button();
            this.SuspendLayout();
            this.label1.Location = new Point(30, 30);
            this.label1.Size = new Size(70, 20);
            this.label1.Text = "用户名：";
            this.txt_Lname.Location = new Point(100, 27);
            this.txt_Lname.Name = "txt_Lname";
            this.txt_Lname.Size = new Size(260, 21);
            this.label2.Location = new Point(30, 65);
            this.label2.Size = new Size(70, 20);
            this.label2.Text = "密  码：";
            this.txt_Lpwd.Location = new Point(100, 62);
            this.txt_Lpwd.Name = "txt_Lpwd";
            this.txt_Lpwd.PasswordChar = '*';
            this.txt_Lpwd.Size = new Size(260, 21);
            this.label3.Location = new Point(30, 100);
            this.label3.Size = new Size(70, 20);
            this.label3.Text = "服务器：";
            this.txt_SerPath.Location = new Point(100, 97);
            this.txt_SerPath.Name = "txt_SerPath";
            this.txt_SerPath.Size = new Size(260, 21);
            this.btn_SaveSer.Location = new Point(370, 95);
            this.btn_SaveSer.Name = "btn_SaveSer";
            this.btn_SaveSer.Size = new Size(60, 25);
            this.btn_SaveSer.Text = "保存";
            this.btn_SaveSer.Click += new EventHandler(this.btn_SaveSer_Click);
            this.btn_Login.Location = new Point(100, 140);
            this.btn_Login.Name = "btn_Login";
            this.btn_Login.Size = new Size(100, 30);
            this.btn_Login.Text = "登录";
            this.btn_Login.Click += new EventHandler(this.btn_Login_Click);
            this.btn_Cancel.DialogResult = DialogResult.Cancel;
            this.btn_Cancel.Location = new Point(260, 140);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new Size(100, 30);
            this.btn_Cancel.Text = "退出";
            this.AcceptButton = this.btn_Login;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new Size(450, 195);
            this.Controls.AddRange(new Control[] { this.label1, this.txt_Lname, this.label2, this.txt_Lpwd, this.label3, this.txt_SerPath, this.btn_SaveSer, this.btn_Login, this.btn_Cancel });
            this.Font = new Font("宋体", 10F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FrmLogin";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "用户登录";
            this.Load += new EventHandler(this.FrmLogin_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
