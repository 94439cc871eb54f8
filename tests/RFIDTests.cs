/*
 * Tests unmanned door monitoring, one-key inventory and tag writing against the database and
 * network readers registered in lt_Readers on 127.0.0.1. Peer listens on a loopback port chosen by
 * the OS, accepts one connection and writes tags as hex text lines; Reader registers that port, so
 * the forms connect to it when they open their readers. The windows are shown for real and their
 * reading threads report back through Invoke, so the tests pump messages with Until and Pump
 * instead of only sleeping. CloseWithOk answers the close question from a timer. Every reader row
 * carries Lwz = Mark, which lets the constructor and finally blocks remove exactly these rows.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using zenrara.Common;
using zenrara.DAL;
using zenrara.DLL;
using zenrara.Model;
using zenrara.RFIDUnmanned;
using zenrara.Stock;

namespace zenrara.Tests
{
    /// <summary>
    /// RFID 读写器：无人值守门口监控、一键盘点、写标签。网络读写器由本机回环上的 TCP 对端扮演
    /// （每行一个标签，标签字节的十六进制）；读写器行记在 lt_Readers，测试完删除。
    /// </summary>
    public class RFIDTests
    {
        /// <summary>
        /// Written to Lwz of every reader row these tests add, so deleting by it removes nothing
        /// else.
        /// </summary>
        private const string Mark = "RFIDTests";
        /// <summary>
        /// Used only for raw SQL over several tables, not for lt_stock alone.
        /// </summary>
        private static readonly WarehouseBase<MStock> Db = new WarehouseBase<MStock>("lt_stock");

        public RFIDTests()
        {
            AppCommon.SetCon();
            AppConfig.UserName = "admin";
            // Clears reader rows left by a test that stopped before its cleanup, so each window
            // opens only this test's readers.
            Db.UpdateSql("delete from lt_Readers where Lwz = '" + Mark + "'");
        }

        private static string U(string prefix)
        {
            // Twelve upper-cased hex characters of a GUID after the prefix; U("T") gives a
            // 13-character EPC such as "T" followed by 12 characters.
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 12).ToUpper();
        }

        private static int Num(string sql)
        {
            return Convert.ToInt32(Db.GetScalar(sql));
        }

        private static int Material(string code)
        {
            // Returns the new material Luid; LVal02 and LVal03 are the values the inventory test
            // later expects in its listed row.
            return Num("insert into lt_data (LVal01, LVal02, LVal03) values ('" + code + "', '毛巾', '60x120'); select last_insert_id()");
        }

        private static void Reader(int port, int ltypes, int ltype = 4)
        {
            // Format arguments are {0} port, {1} Ltypes, {2} Mark, {3} Ltype, so Reader(5000, 1)
            // stores port 5000 with Ltype 4 and Ltypes 1.
            Db.UpdateSql(string.Format("insert into lt_Readers (Lip, Lport, Ltype, Ltypes, Lxlh, Lwz) values ('127.0.0.1', '{0}', {3}, {1}, '', '{2}')", port, ltypes, Mark, ltype));
        }

        private static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>Runs the window's messages (its Invoke calls land here) until done.</summary>
        private static void Until(Func<bool> done)
        {
            // Fails after 20 s; DoEvents runs the window's queued Invoke calls and the 20 ms sleep
            // keeps the loop from spinning.
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!done())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        private static void Pump(int ms)
        {
            // Runs messages for a fixed time whatever the state, used where the test expects
            // nothing to change.
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>Closes the window, answering OK to the question it asks.</summary>
        private static void CloseWithOk(Form f)
        {
            // A WinForms Timer ticks only while messages are pumped; Close shows a modal question
            // whose own message loop lets the timer fire every 200 ms and set OK on every modal
            // form except f.
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(x => x != f && x.Modal).ToList())
                {
                    box.DialogResult = DialogResult.OK;
                }
            };
            t.Start();
            f.Close();
            t.Dispose();
            // The window was shown non-modally, so a completed Close disposes it; IsDisposed
            // proves the question was answered and the close went through.
            Assert.True(f.IsDisposed);
        }

        /// <summary>
        /// Opens the door window as the program does. Afterwards waits out the alarm loop (2.5 s)
        /// and removes the test readers.
        /// </summary>
        private static void Unmanned(Action<FrmRFIDUnmanned> body)
        {
            FrmRFIDUnmanned f = new FrmRFIDUnmanned();
            // Starts true so that if Show or the wait throws, the finally block still waits before
            // deleting the readers.
            bool alarm = true;
            try
            {
                f.Show();
                // The start button becomes enabled once the window has finished opening its
                // readers.
                Until(() => Get<ToolStripButton>(f, "btn_Start").Enabled);
                alarm = Get<Label>(f, "lbl_BJstatus").Visible; // alarms come while the readers open
                body(f);
            }
            finally
            {
                // Runs even when body fails, so no window is left open for the next test.
                f.Dispose();
                if (alarm)
                {
                    // The wait only happens when the alarm label was visible after opening;
                    // otherwise the readers are deleted at once.
                    Thread.Sleep(3000);
                }
                Db.UpdateSql("delete from lt_Readers where Lwz = '" + Mark + "'");
            }
        }

        /// <summary>The reader: a TCP peer on loopback that sends tag lines.</summary>
        private sealed class Peer : IDisposable
        {
            /// <summary>
            /// Port 0 lets the OS pick a free port, read back through Port for the reader row.
            /// </summary>
            private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            private TcpClient client;

            public Peer()
            {
                listener.Start();
            }

            public int Port
            {
                get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
            }

            public void Send(params string[] epcs)
            {
                // The first Send blocks in AcceptTcpClient until the window connects, so it must
                // come after the reader is opened; later sends reuse that connection.
                if (client == null)
                {
                    client = listener.AcceptTcpClient();
                }
                // All EPCs go out in one write, each as its ASCII hex followed by "\n", so Send(a,
                // a) delivers two lines.
                byte[] lines = Encoding.ASCII.GetBytes(string.Concat(epcs.Select(e => RFIDConvert.ASCIIToHex(e) + "\n")));
                client.GetStream().Write(lines, 0, lines.Length);
            }

            public void Dispose()
            {
                // client stays null when the window never connected, so only the listener is
                // stopped then.
                if (client != null)
                {
                    client.Close();
                }
                listener.Stop();
            }
        }

        [Fact]
        public void UnmannedDoorBooksTagInThenOut()
        {
            string epc = U("T");
            int material = Material(U("M"));
            // The print record links the EPC to the material, and the booked stock row is expected
            // to carry that same LAuid.
            Db.UpdateSql("insert into lt_PrintRecord (LAuid, Lepc) values (" + material + ", '" + epc + "')");
            using (Peer peer = new Peer())
            {
                Reader(peer.Port, 0);
                Unmanned(f =>
                {
                    Get<ToolStripButton>(f, "btn_Start").PerformClick();
                    ListView inList = Get<ListView>(f, "lv_Rdata"), outList = Get<ListView>(f, "lv_Cdata");

                    // 标签留在天线场内被连续读到，只入库一次
                    peer.Send(epc, epc);
                    // Two reads of the same tag must yield one row; after a 500 ms gap a third
                    // read still adds no row in or out.
                    Until(() => inList.Items.Count == 1);
                    Pump(500);
                    peer.Send(epc);
                    Pump(500);
                    Assert.Equal(1, inList.Items.Count);
                    Assert.Equal(0, outList.Items.Count);
                    // SubItems[5] holds a serial, which must also be stored as Lxlh on the inbound
                    // record.
                    string serial = inList.Items[0].SubItems[5].Text;
                    Assert.NotEqual("", serial);
                    Assert.Equal(epc, inList.Items[0].SubItems[1].Text);
                    Assert.Equal(material, Num("select LAuid from lt_stock where Lepc = '" + epc + "'"));
                    Assert.Equal(1, Num("select count(*) from lt_InboundRecord where Lepc = '" + epc + "' and LAuid = " + material + " and Lxlh = '" + serial + "'"));

                    // 离开场内超过 2 秒再读到，出库
                    Pump(5500);
                    peer.Send(epc);
                    Until(() => outList.Items.Count == 1);
                    Assert.Equal(0, Num("select count(*) from lt_stock where Lepc = '" + epc + "'"));
                    Assert.Equal(1, Num("select count(*) from lt_OutboundRecord where Lepc = '" + epc + "' and LAuid = " + material));

                    // 停止时仍在读卡的线程被中止，再次开始后照常入库
                    Thread old = Get<System.Collections.Generic.List<Thread>>(f, "RfidThreads")[0];
                    Get<ToolStripButton>(f, "btn_Stop").PerformClick();
                    Get<ToolStripButton>(f, "btn_Start").PerformClick();
                    Until(() => !old.IsAlive);
                    string again = U("T");
                    Db.UpdateSql("insert into lt_PrintRecord (LAuid, Lepc) values (" + material + ", '" + again + "')");
                    peer.Send(again);
                    // The earlier row stays in the in list, and the new tag appears at index 0, so
                    // newest rows are added at the top.
                    Until(() => inList.Items.Count == 2);
                    Assert.Equal(again, inList.Items[0].SubItems[1].Text);

                    // Reading is stopped before closing, so only the close question has to be
                    // answered.
                    Get<ToolStripButton>(f, "btn_Stop").PerformClick();
                    CloseWithOk(f);
                });
            }
        }

        [Fact]
        public void UnmannedReaderThatCannotOpenRaisesAlarmSavedOnClose()
        {
            TcpListener unused = new TcpListener(IPAddress.Loopback, 0);
            unused.Start();
            int port = ((IPEndPoint)unused.LocalEndpoint).Port;
            // The listener is stopped after taking a free port, so nothing accepts on it and
            // opening the reader there fails.
            unused.Stop();
            Reader(port, 0);
            string reason = "读写器：127.0.0.1初始化失败";
            // Counting before allows other runs' alarm rows to exist; the test only needs the
            // count to rise.
            int before = Num("select count(*) from lt_AlarmLog where LReason = '" + reason + "'");
            Unmanned(f =>
            {
                // The failure shows as the first alarm row and makes the alarm label visible.
                Assert.Equal(reason, Get<ListView>(f, "lv_BJ").Items[0].Text);
                Assert.True(Get<Label>(f, "lbl_BJstatus").Visible);
                CloseWithOk(f);
                // The count is read right after closing, so the alarm row is written by the close
                // itself.
                Assert.True(Num("select count(*) from lt_AlarmLog where LReason = '" + reason + "'") > before);
            });
        }

        [Fact]
        public void OneKeyInventoryListsAndCountsReadTags()
        {
            string a = U("A"), b = U("B");
            int ma = Material(a), mb = Material(b);
            string[] epcs = { U("T"), U("T"), U("T") };
            // Three stock rows: two for material a and one for b, giving the expected totals of 2
            // and 1.
            Db.UpdateSql(string.Format("insert into lt_stock (LAuid, Lepc) values ({0}, '{2}'), ({0}, '{3}'), ({1}, '{4}')", ma, mb, epcs[0], epcs[1], epcs[2]));
            using (Peer peer = new Peer())
            {
                Reader(peer.Port, 1);
                // 天线数 16 的读写器在读卡线程里出错：只关掉它，别的读写器照常盘点
                Reader(peer.Port + 1, 1, 16);
                FrmOneInventory f = new FrmOneInventory();
                try
                {
                    f.Show();
                    ToolStripButton start = Get<ToolStripButton>(f, "btn_Start");
                    Until(() => start.Enabled);
                    start.PerformClick();
                    ListView pd = Get<ListView>(f, "lv_PDdata"), hz = Get<ListView>(f, "lv_HZdata");

                    // Tags are sent only after the status shows the read failure, so the failing
                    // reader has already been shut down.
                    Until(() => Get<DevComponents.DotNetBar.LabelItem>(f, "lbl_status").Text.Contains("读取失败"));
                    // epcs[0] arrives twice but is expected as one row, leaving three distinct
                    // rows.
                    peer.Send(epcs[0], epcs[1], epcs[0], epcs[2]);
                    Until(() => pd.Items.Count == 3);
                    Pump(3000);
                    // Unlike the door window, a repeat read even after 3 s must not add a row.
                    peer.Send(epcs[1]);
                    Pump(500);
                    Assert.Equal(3, pd.Items.Count);
                    ListViewItem row = pd.Items.Cast<ListViewItem>().Single(x => x.Text == epcs[2]);
                    // The first four columns are the EPC, the material code and the two material
                    // values written by Material.
                    Assert.Equal(new[] { epcs[2], b, "毛巾", "60x120" }, row.SubItems.Cast<ListViewItem.ListViewSubItem>().Take(4).Select(x => x.Text));
                    Assert.NotEqual("", row.SubItems[4].Text);
                    // The summary list has one row per material, with the tag count in
                    // SubItems[4].
                    Assert.Equal(2, hz.Items.Count);
                    Assert.Equal("2", hz.Items.Cast<ListViewItem>().Single(x => x.SubItems[1].Text == a).SubItems[4].Text);
                    Assert.Equal("1", hz.Items.Cast<ListViewItem>().Single(x => x.SubItems[1].Text == b).SubItems[4].Text);

                    Get<ToolStripButton>(f, "btn_Stop").PerformClick();
                    // This window closes without the timer answer and must be disposed right after
                    // Close.
                    f.Close();
                    Assert.True(f.IsDisposed);
                }
                finally
                {
                    // Runs even when an assertion fails, disposing the window and deleting both
                    // reader rows.
                    f.Dispose();
                    Db.UpdateSql("delete from lt_Readers where Lwz = '" + Mark + "'");
                }
            }
        }

        [Fact]
        public void TagWriterWritesEpcAndReadsItBack()
        {
            // The EPC is the hex of a unique ASCII string, upper-cased because the read-back value
            // is compared to it exactly.
            string epc = RFIDConvert.ASCIIToHex(U("W")).ToUpper();
            DLLRFIDWtiteEPCHelper writer = new DLLRFIDWtiteEPCHelper();
            // OpenComPort and CloseComPort return 0 on success; WriteEPC returns the success text
            // and ReadEPC leaves msg empty when it works.
            Assert.Equal(0, writer.OpenComPort());
            Assert.Equal("写入成功！", writer.WriteEPC(epc));
            Assert.Equal(epc, writer.ReadEPC(out string msg));
            Assert.Equal("", msg);
            Assert.Equal(0, writer.CloseComPort());
        }
    }
}
