/*
 * Tests the system-management windows for users, system configuration with its reader list, column
 * names and the category tree. The tests set the windows' private controls and call their private
 * button handlers through reflection, then check the database with Val. U and Val come from
 * LibraryTests through the static using. Click starts a 50 ms WinForms timer before calling a
 * handler, so any modal box the handler shows is answered from that box's own message loop; Call
 * is used where no box is expected. Tree nodes are found by a key equal to their Luid, and each
 * test restores or deletes what it created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using zenrara.Common;
using zenrara.DLL;
using zenrara.Model;
using zenrara.sys;
using static zenrara.Tests.LibraryTests;

namespace zenrara.Tests
{
    /// <summary>
    /// 系统管理界面：用户、系统配置与读写器、对应值、商品分类，按界面的按钮处理方法操作
    /// </summary>
    public class ScreensTests
    {
        /// <summary>
        /// Each test starts with the connection set and the current user as Luid 1, admin.
        /// </summary>
        public ScreensTests()
        {
            AppCommon.SetCon();
            AppConfig.UserID = 1;
            AppConfig.UserName = "admin";
        }

        private static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        private static void Call(object o, string name)
        {
            // Passes the form as sender and EventArgs.Empty, matching the event-handler signature
            // every invoked handler has.
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { o, EventArgs.Empty });
        }

        /// <summary>点击按钮，并以 answer 关掉它弹出的提示框</summary>
        private static void Click(Form form, string handler, DialogResult answer = DialogResult.OK)
        {
            // The timer lives only for one handler call; using disposes it once the handler
            // returns.
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // Every modal form gets the answer; the tested window was shown non-modally
                    // and is left alone.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        box.DialogResult = answer;
                    }
                };
                timer.Start();
                Call(form, handler);
            }
        }

        private static TreeNode Node(TreeView tree, int luid)
        {
            // Find searches every level by node Name; SingleOrDefault gives null when the node is
            // gone, which the delete checks rely on.
            return tree.Nodes.Find(luid.ToString(), true).SingleOrDefault();
        }

        [Fact]
        public void UserSavedLogsInWithPasswordThenDeleted()
        {
            FrmUsers form = new FrmUsers();
            form.Show();
            string name = U("u");
            Call(form, "QXIN_Click");
            Get<TextBox>(form, "txt_Lname").Text = name;
            Get<TextBox>(form, "txt_Lpwd").Text = "pw1";
            Click(form, "toolStripButton4_Click");
            int luid = Convert.ToInt32(Val($"select Luid from lt_Users where Lname = '{name}'"));
            // A user saved from this window is expected to get role 2 when none is chosen.
            Assert.Equal(2, Convert.ToInt32(Val($"select Lrose from lt_Users where Luid = {luid}")));
            // Login must accept the saved password and reject any other.
            Assert.True(new FrmLogin().Login(name, "pw1", out string msg), msg);
            Assert.False(new FrmLogin().Login(name, "pw2", out msg));

            // 看过该用户后新增的无密码用户不带上他的密码
            TreeView tree = Get<TreeView>(form, "trUsers");
            // Selecting the first user loads his details, so the next new user checks that the
            // password box does not carry over into the saved row.
            tree.SelectedNode = Node(tree, luid);
            Call(form, "QXIN_Click");
            Get<TextBox>(form, "txt_Lname").Text = name + "n";
            Click(form, "toolStripButton4_Click");
            Assert.Equal("", Val($"select Lpwd from lt_Users where Lname = '{name}n'"));
            // The extra user is removed at once so only the original remains to test deletion.
            tree.SelectedNode = Node(tree, Convert.ToInt32(Val($"select Luid from lt_Users where Lname = '{name}n'")));
            Click(form, "QXDE_Click");

            tree.SelectedNode = Node(tree, luid);
            Click(form, "QXDE_Click");
            Assert.Null(Node(tree, luid));
            // After deletion the account no longer exists, giving the unknown-account message
            // rather than a wrong-password one.
            Assert.False(new FrmLogin().Login(name, "pw1", out msg));
            Assert.Equal("账户不存在，请重新输入", msg);
            form.Close();
        }

        [Fact]
        public void SysConfigSavesPrefixesTitleAndReaderList()
        {
            DLLSysConfig dll = new DLLSysConfig();
            // The config row and reader list are kept so finally can write them back whatever the
            // test changed.
            MConfig before = dll.GetInfo(1);
            List<MReaders> readers = dll.GetIPInfo();
            try
            {
                FrmsysConfig form = new FrmsysConfig();
                Call(form, "FrmsysConfig_Load");
                Assert.Equal(before.Ltitle, Get<TextBox>(form, "txt_Ltitle").Text);
                Get<TextBox>(form, "txt_Lsto").Text = "RK";
                Get<TextBox>(form, "txt_Ltitle").Text = "测试仓库";
                Click(form, "buttonX2_Click");
                Get<TextBox>(form, "txt_ip").Text = "127.0.0.9";
                Get<TextBox>(form, "txt_port").Text = "6001";
                // The same IP is added twice, once without and once with a box to answer; the
                // count check later expects only one new reader.
                Call(form, "buttonX1_Click");
                Click(form, "buttonX1_Click");
                Click(form, "buttonX3_Click");

                FrmsysConfig again = new FrmsysConfig();
                Call(again, "FrmsysConfig_Load");
                Assert.Equal("RK", Get<TextBox>(again, "txt_Lsto").Text);
                Assert.Equal("测试仓库", Get<TextBox>(again, "txt_Ltitle").Text);
                ListViewItem row = Get<ListView>(again, "listView1").Items.Cast<ListViewItem>().Single(x => x.Text == "127.0.0.9");
                // A reader added with only IP and port is listed with type 4 and the door-reader
                // role.
                Assert.Equal(new[] { "6001", "4", "门口读写器" }, new[] { row.SubItems[1].Text, row.SubItems[2].Text, row.SubItems[3].Text });
                Assert.Equal(readers.Count + 1, dll.GetIPInfo().Count);

                // 读取失败时报错，且不能再保存读写器列表
                typeof(zenrara.DAL.SqliteDBHelper).GetProperty("ConnectionString").SetValue(null, "Server=127.0.0.1;Port=1;Database=zenrara;User ID=zenrara;Password=zenrara");
                FrmsysConfig failed = new FrmsysConfig();
                Click(failed, "FrmsysConfig_Load");
                Assert.False(Get<Button>(failed, "buttonX3").Enabled);
            }
            finally
            {
                // The connection is restored first; otherwise restoring the config and reader list
                // would use the broken one.
                AppCommon.SetCon();
                dll.GetSave(before, out string msg);
                dll.GetIpSave(readers, out msg);
            }
        }

        [Fact]
        public void ColumnNameAndHiddenFlagReachListHeaders()
        {
            FrmCorrespondenceTable form = new FrmCorrespondenceTable();
            form.Show();
            ListView lv = Get<ListView>(form, "lvdata");
            try
            {
                // 固定列 LVal01..03 的显示勾选不能去掉
                lv.Items[0].Selected = true;
                Assert.False(Get<CheckBox>(form, "checkBoxX1").Enabled);
                lv.Items[0].Selected = false;
                // Rows 0 to 2 are LVal01..03, so row 3 is the first whose visibility may change
                // and it shows LVal04.
                lv.Items[3].Selected = true;
                Assert.True(Get<CheckBox>(form, "checkBoxX1").Enabled);
                Assert.Equal("LVal04", Get<TextBox>(form, "txt_val").Text);
                Get<TextBox>(form, "txt_name").Text = "计量单位";
                Get<CheckBox>(form, "checkBoxX1").Checked = true;
                Click(form, "buttonX1_Click");
                // Row 4 is LVal05; unticking hides it, shown as 否 in its third column.
                lv.Items[4].Selected = true;
                Get<CheckBox>(form, "checkBoxX1").Checked = false;
                Click(form, "buttonX1_Click");
                Assert.Equal("否", lv.Items[4].SubItems[2].Text);

                // The header list puts the renamed LVal04 at index 5 and leaves out the hidden
                // LVal05 name.
                List<string> headers = new DLLInitial().GetCKloums();
                Assert.Equal("计量单位", headers[5]);
                Assert.DoesNotContain("颜色", headers);
            }
            finally
            {
                // Puts back the original names and visibility so other tests see the usual
                // headers.
                new CorrespondenceTableComm().UpdateVal("LVal04", "单位", true);
                new CorrespondenceTableComm().UpdateVal("LVal05", "颜色", true);
                form.Close();
            }
        }

        [Fact]
        public void CategoryChildDeletedWithItsChildrenSiblingStays()
        {
            FrmClassification form = new FrmClassification();
            form.Show();
            TreeView tree = Get<TreeView>(form, "tv_AssetsType");
            string top = U("类");
            // Adds a category under whatever node is selected and returns its Luid looked up by
            // the unique name.
            Func<string, int> add = name =>
            {
                Call(form, "QXIN_Click");
                Get<TextBox>(form, "txt_Lname").Text = name;
                Click(form, "toolStripButton4_Click");
                return Convert.ToInt32(Val($"select Luid from lt_classification where Lname = '{name}'"));
            };
            // With the root node selected the saved category is top level, stored with Lcuid 0.
            tree.SelectedNode = tree.Nodes[0];
            int t = add(top);
            tree.SelectedNode = Node(tree, t);
            int a = add(top + "a");
            tree.SelectedNode = Node(tree, t);
            int b = add(top + "b");
            tree.SelectedNode = Node(tree, t);
            // t is selected first so its children are in the tree before a is looked up.
            tree.SelectedNode = Node(tree, a);
            int c = add(top + "c");
            // The new category's parent is the node selected when it was added.
            Assert.Equal(a, Convert.ToInt32(Val($"select Lcuid from lt_classification where Luid = {c}")));

            // 修改：选中节点，点修改，改名保存
            tree.SelectedNode = Node(tree, t);
            tree.SelectedNode = Node(tree, b);
            Get<ToolStripButton>(form, "QXUP").PerformClick();
            Get<TextBox>(form, "txt_Lname").Text = top + "B";
            Click(form, "toolStripButton4_Click");
            Assert.Equal(top + "B", Val($"select Lname from lt_classification where Luid = {b}"));
            // Saving in edit mode must rename b and not add a child under it.
            Assert.Equal(0, Convert.ToInt32(Val($"select count(*) from lt_classification where Lcuid = {b}")));

            // 看过分类后选根节点保存，是新增顶级分类，不改动看过的分类
            tree.SelectedNode = Node(tree, t);
            tree.SelectedNode = tree.Nodes[0];
            Get<TextBox>(form, "txt_Lname").Text = top + "R";
            Click(form, "toolStripButton4_Click");
            // The category looked at first keeps its name, and the new one is top level.
            Assert.Equal(top, Val($"select Lname from lt_classification where Luid = {t}"));
            Assert.Equal(0, Convert.ToInt32(Val($"select Lcuid from lt_classification where Lname = '{top}R'")));
            tree.SelectedNode = Node(tree, Convert.ToInt32(Val($"select Luid from lt_classification where Lname = '{top}R'")));
            Click(form, "QXDE_Click");

            // 未选节点时删除、新增不做事
            tree.SelectedNode = null;
            // With no node selected, delete and new are called just to show they run without
            // changing anything.
            Click(form, "QXDE_Click");
            Call(form, "QXIN_Click");

            // Getdata 把下级加到选中节点下
            tree.SelectedNode = Node(tree, t);
            new ClassificationComm().Getdata(tree, t.ToString());
            // Getdata adds t's children under t, so the tree still has a single top node and t has
            // exactly a and b.
            Assert.Single(tree.Nodes);
            Assert.Equal(2, Node(tree, t).Nodes.Count);

            tree.SelectedNode = Node(tree, t);
            tree.SelectedNode = Node(tree, a);
            Click(form, "QXDE_Click");
            Assert.Null(Node(tree, a));
            // Deleting a also removes its child c, while t and b stay.
            Assert.Equal(0, Convert.ToInt32(Val($"select count(*) from lt_classification where Luid in ({a},{c})")));
            Assert.Equal(2, Convert.ToInt32(Val($"select count(*) from lt_classification where Luid in ({t},{b})")));
            form.Close();
        }
    }
}
