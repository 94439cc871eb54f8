/*
 * Tests login, licence expiry and menu rights through FrmLogin.Login and FrmMain's load handler
 * against the database. Login returns false with a message for a wrong password, an unknown
 * account or an expired licence; on success it sets AppConfig.UserID and stores the last login
 * name. The menu test builds a role, its rights rows and a user straight in SQL, logs in as that
 * user and runs the main form's load handler to see which menu items are enabled.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using zenrara.Common;
using zenrara.DAL;
using zenrara.DLL;
using zenrara.Model;

namespace zenrara.Tests
{
    /// <summary>
    /// 启动：登录窗体、授权到期检查、主界面菜单权限
    /// </summary>
    public class StartTests
    {
        /// <summary>
        /// Raw SQL helper, also used on the role tables.
        /// </summary>
        private readonly WarehouseBase<Users> users = new WarehouseBase<Users>("lt_users");

        public StartTests()
        {
            AppCommon.SetCon();
        }

        [Fact]
        public void LoginAcceptsAdminAndRemembersName()
        {
            FrmLogin frmLogin = new FrmLogin();
            string msg;
            Assert.False(frmLogin.Login("admin", "wrong", out msg));
            Assert.Equal("密码不正确，请重新输入", msg);
            // An empty name is treated as an unknown account, not a wrong password.
            Assert.False(frmLogin.Login("", "admin", out msg));
            Assert.Equal("账户不存在，请重新输入", msg);
            // The stored name starts as someone, so reading admin back proves a successful login
            // saves it.
            new UsersComm().SetDLUname("someone");
            Assert.True(frmLogin.Login("admin", "admin", out msg), msg);
            Assert.Equal(1, AppConfig.UserID);
            Assert.Equal("admin", new UsersComm().GetDLUname());
        }

        [Fact]
        public void ExpiredAuthorizationRefusesLogin()
        {
            WarehouseBase<MAuthorization> auth = new WarehouseBase<MAuthorization>("lt_Authorization");
            // The expiry is stored as the hex of its ASCII text; a past date must make Login
            // refuse even the correct admin password.
            auth.GetInsert(new MAuthorization { LAuthorizationD = RFIDConvert.ASCIIToHex("2020-01-01") });
            try
            {
                string msg;
                Assert.False(new FrmLogin().Login("admin", "admin", out msg));
                Assert.Equal("软件已到期，请购买后再使用！", msg);
            }
            finally
            {
                // Removes every row of the table, so the other tests log in with no licence row.
                auth.UpdateSql("delete from lt_Authorization");
            }
        }

        [Fact]
        public void MenuEntryWithoutQueryRightIsDisabled()
        {
            string role = "无客户查询" + Guid.NewGuid().ToString("N").Substring(0, 6);
            users.UpdateSql("insert into lt_User_Character (Lname, LEnabled) values ('" + role + "', 1)");
            object roleId = users.GetScalar("select Luid from lt_User_Character where Lname = '" + role + "'");
            // One rights row per entry in lt_User_Character_Names with only the query right, set
            // from Luid <> 56, so every entry except Luid 56 is queryable.
            users.UpdateSql("insert into lt_User_Character_Sub (Lcuid, LnameUid, Lqx_in, Lqx_up, Lqx_de, Lqx_cx, Lqx_sh, Lqx_fsh) " +
                "select " + roleId + ", Luid, 0, 0, 0, Luid <> 56, 0, 0 from lt_User_Character_Names");
            string name = "u" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string ret;
            // Lpwd holds the MD5 hash of the password, the form Login is expected to compare
            // against.
            new UsersComm().SaveUser(new Users { Lname = name, Lrose = Convert.ToInt32(roleId), Lpwd = AppEncryption.GetMD5Hash("pw"), LStatus = true }, out ret);
            string msg;
            Assert.True(new FrmLogin().Login(name, "pw", out msg), msg);

            FrmMain frmMain = new FrmMain();
            // The form is never shown, so its load handler is run by hand after login to apply the
            // new user's rights.
            typeof(FrmMain).GetMethod("FrmMain_Load", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frmMain, new object[] { frmMain, EventArgs.Empty });
            MenuStrip menu = frmMain.MainMenuStrip;
            // The entry without query right is expected to be 客户管理 and disabled, while the others
            // stay enabled and the menu keeps 12 top items.
            Assert.False(menu.Items["客户管理"].Enabled);
            Assert.True(menu.Items["用户管理"].Enabled);
            Assert.Equal(12, menu.Items.Count);
        }
    }
}
