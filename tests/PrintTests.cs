/*
 * Tests the print-record window's reprint path and the report template designer by calling private
 * handlers through reflection against the live database. The reprint tests seed rows in lt_data
 * and lt_PrintRecord under a fresh GUID-based tag, so a query by that tag sees only their own
 * rows. They then load FrmPrintRecord, set the EPC filter and run the query before acting on the
 * resulting ListView. Reprint output is checked by polling PrintedLabels.txt in the LabelSoft
 * folder, and print counts by reading LBqty back. The designer test restores the template file in
 * a finally block, so its edit never persists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using DevComponents.Editors.DateTimeAdv;
using zenrara.basis;
using zenrara.Common;
using zenrara.DAL;
using zenrara.DLL;
using zenrara.Fastreport;
using zenrara.Model;

namespace zenrara.Tests
{
    /// <summary>
    /// 打印记录补打（经 LabelSoft 替身写入已打印标签文件）与报表模板设计窗体
    /// </summary>
    public class PrintTests
    {
        /// <summary>
        /// Shared by every test; only its raw GetScalar and UpdateSql calls are used, and they also
        /// reach lt_data, not just lt_PrintRecord.
        /// </summary>
        private static readonly WarehouseBase<MPrintrecord> db = new WarehouseBase<MPrintrecord>("lt_PrintRecord");
        /// <summary>
        /// Folder where the reprint output file and LabelSoft_Com.dll are looked for by the tests.
        /// </summary>
        private static readonly string LabelDir = Path.Combine(AppConfig.AppPath, "LabelSoft");

        /// <summary>
        /// xUnit builds a new instance for every test, so the connection and the admin user name
        /// are set before each one.
        /// </summary>
        public PrintTests()
        {
            AppCommon.SetCon();
            AppConfig.UserName = "admin";
        }

        /// <summary>
        /// Finds only non-public instance methods by name and returns the method's own result, or
        /// null for a void handler; args must fit its parameter list.
        /// </summary>
        private static object Call(object form, string name, params object[] args)
        {
            return form.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);
        }

        /// <summary>
        /// Reads a private instance field and casts it, so T must match the control's real type or
        /// a base of it.
        /// </summary>
        private static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        /// <summary>物料行与其打印记录，返回 EPC</summary>
        private static string Seed(string epc, string po)
        {
            // The insert and last_insert_id run in one batch, so the returned id is the new
            // material row, which the print record then links through LAuid; for epc "PRx" the
            // material code LVal01 becomes "码PRx".
            int mat = Convert.ToInt32(db.GetScalar($"insert into lt_data (Lepc,LVal01,LVal02,LVal03) values ('{epc}','码{epc}','毛巾','大'); select last_insert_id()"));
            // The record starts with LBqty 0, so a successful reprint is seen as the count rising
            // to 1.
            db.UpdateSql($"insert into lt_PrintRecord (LAuid,Lepc,Lpo,Lqty,LBqty,LUser,LDateTime) values ({mat},'{epc}','{po}',1,0,'admin',now())");
            return epc;
        }

        private static int LBqty(string epc)
        {
            return Convert.ToInt32(db.GetScalar($"select LBqty from lt_PrintRecord where Lepc = '{epc}'"));
        }

        /// <summary>加载窗体并按 EPC 查询</summary>
        private static ListView Query(FrmPrintRecord form, string epc)
        {
            // The form is never shown, so its load handler is run by hand before the filter is set
            // and the query is run.
            Call(form, "FrmPrintRecord_Load", form, EventArgs.Empty);
            Field<TextBox>(form, "txt_Lepc").Text = epc;
            Call(form, "QXCX_Click", form, EventArgs.Empty);
            return Field<ListView>(form, "lvdata");
        }

        [Fact]
        public void ReprintSendsCheckedRowsToLabelSoftAndRaisesCount()
        {
            // Ten hex characters of a GUID make the tag unique; both seeded EPCs start with it,
            // and querying the bare tag is expected to return both rows.
            string tag = "PR" + Guid.NewGuid().ToString("N").Substring(0, 10);
            string po = "PO" + tag;
            string a = Seed(tag + "A", po);
            string b = Seed(tag + "B", po);
            using (FrmPrintRecord form = new FrmPrintRecord())
            {
                ListView lv = Query(form, tag);
                Assert.Equal(2, lv.Items.Count);
                // SubItems[1] holds the EPC; only row a is checked, so b serves as the row that
                // must not be printed.
                lv.Items.Cast<ListViewItem>().First(i => i.SubItems[1].Text == a).Checked = true;

                // 补打按钮的处理（PrintLable）去掉其完成提示框
                List<string> sqls = (List<string>)Call(form, "WiteTxt");
                // The template name comes from cbo_Tem after load; the expected output line begins
                // with that template's file name.
                Call(form, "SenCmd", Field<Control>(form, "cbo_Tem").Text.Trim());
                Field<DLLRFIDPrint>(form, "dLLRFIDPrint").SetPrintRecord(sqls);
            }

            string printed = Path.Combine(LabelDir, "PrintedLabels.txt");
            string[] lines = new string[0];
            // The output file may appear only later, so it is re-read every 100 ms for up to 300
            // tries (30 s) until a line mentions a; a missing file counts as no lines.
            for (int i = 0; i < 300 && !lines.Any(l => l.Contains(a)); i++)
            {
                Thread.Sleep(100);
                lines = File.Exists(printed) ? File.ReadAllLines(printed) : new string[0];
            }
            // Single throws unless exactly one line mentions a, so a duplicate print fails too;
            // after the tab come a, a fixed field, the PO and the three material values.
            Assert.Contains($"标签模板一.lsf\t{a},05102015,{po},码{a},毛巾,大,", lines.Single(l => l.Contains(a)));
            // The unchecked row b must not reach the file and its count must stay 0.
            Assert.DoesNotContain(lines, l => l.Contains(b));
            Assert.Equal(1, LBqty(a));
            Assert.Equal(0, LBqty(b));
        }

        [Fact]
        public void CustomDateRangeTakesInBothChosenDays()
        {
            string tag = "PD" + Guid.NewGuid().ToString("N").Substring(0, 10);
            // Only the first two times fall inside 1–5 March; the 18:00 entry on the 5th checks
            // that the end day is included whole, and the 6th is left out.
            string[] times = { "2020-03-01 09:00:00", "2020-03-05 18:00:00", "2020-03-06 08:00:00" };
            for (int i = 0; i < times.Length; i++)
                db.UpdateSql($"update lt_PrintRecord set LDateTime = '{times[i]}' where Lepc = '{Seed(tag + i, "PO")}'");
            using (FrmPrintRecord form = new FrmPrintRecord())
            {
                // Choosing the custom-range radio button makes the query use txt_date1 and
                // txt_date2; each input gets Checked as well as its Value.
                Field<RadioButton>(form, "rb_zdy").Checked = true;
                foreach (string name in new[] { "txt_date1", "txt_date2" })
                {
                    DateTimeInput date = Field<DateTimeInput>(form, name);
                    date.Value = new DateTime(2020, 3, name == "txt_date1" ? 1 : 5);
                    date.Checked = true;
                }
                ListView lv = Query(form, tag);
                // The expected order tag1 then tag0 means the newer record (5 March) is listed
                // before the older (1 March).
                Assert.Equal(new[] { tag + "1", tag + "0" }, lv.Items.Cast<ListViewItem>().Select(x => x.SubItems[1].Text));
            }
        }

        [Fact]
        public void ReprintWithNoneCheckedDoesNothing()
        {
            string epc = Seed("PN" + Guid.NewGuid().ToString("N").Substring(0, 10), "PO");
            string com = Path.Combine(LabelDir, "LabelSoft_Com.dll");
            // File.Delete does nothing when the file is absent; deleting it first means its
            // absence afterwards shows nothing was sent to LabelSoft.
            File.Delete(com);
            using (FrmPrintRecord form = new FrmPrintRecord())
            {
                Assert.Single(Query(form, epc).Items.Cast<ListViewItem>());
                // Clicks reprint with the single queried row left unchecked.
                Call(form, "toolStripButton2_Click", form, EventArgs.Empty);
            }
            Assert.False(File.Exists(com));
            Assert.Equal(0, LBqty(epc));
        }

        [Fact]
        public void DesignerLoadsTemplateAndSavesEditsBack()
        {
            string file = Path.Combine(AppConfig.AppPath, "Report", "入库通知单模板.frx");
            // The original text is kept both as the expected editor content and for restoring the
            // file in finally.
            string blank = File.ReadAllText(file);
            try
            {
                using (FrmFastreportDesigner form = new FrmFastreportDesigner("入库通知单模板"))
                {
                    // The first child control of designerControl1 carries the template text, which
                    // must match the file exactly after loading.
                    Control editor = Field<Control>(form, "designerControl1").Controls[0];
                    Assert.Equal(blank, editor.Text);
                    editor.Text = blank + "<!-- 已编辑 -->";
                    // Saving writes the editor text back to the same .frx file, which the
                    // assertion after disposal reads.
                    Call(form, "btn_Save_Click", form, EventArgs.Empty);
                }
                Assert.Equal(blank + "<!-- 已编辑 -->", File.ReadAllText(file));
            }
            finally
            {
                // Runs even when an assertion fails, so the template file always ends up as it
                // was.
                File.WriteAllText(file, blank);
            }
        }
    }
}
