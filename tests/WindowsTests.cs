/*
 * Drives the WinForms list and edit windows against the configured MySQL database without ever
 * showing them, reaching private controls and handlers through reflection by name. A static
 * constructor loads the connection and signs in as user 1 before any test runs. Each test makes
 * its own rows with a unique suffix so reruns don't collide with old data. Tests fill controls,
 * run the window's save, check or paging code, and then assert on the returned message strings and
 * on row counts queried straight from the tables.
 */
using DevComponents.Editors.DateTimeAdv;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using zenrara.basis;
using zenrara.Common;
using zenrara.Controls;
using zenrara.DAL;
using zenrara.DLL;
using zenrara.Model;
using zenrara.PubFrom;
using zenrara.Stock;
using zenrara.Storage;

namespace zenrara.Tests
{
    /// <summary>
    /// 列表界面打开的窗口：客户、入库通知单、盘点单、导出，以及盘点/调拨列表的翻页
    /// </summary>
    public class WindowsTests
    {
        /// <summary>
        /// Runs once, before the first test of this class; the connection must be loaded before any
        /// form or helper queries, and user 1 named admin is what the LNewUser/LUpUser asserts
        /// expect.
        /// </summary>
        static WindowsTests()
        {
            AppCommon.SetCon();
            // Static, process-wide state: the customer test switches it to a restricted user and
            // must put 1 back, or later tests would run as that user.
            AppConfig.UserID = 1;
            AppConfig.UserName = "admin";
        }

        /// <summary>
        /// Only its raw-SQL methods GetScalar and UpdateSql are used, and those ignore the lt_stock
        /// table name and MStock type, so any table can be queried through it.
        /// </summary>
        private static readonly WarehouseBase<MStock> Db = new WarehouseBase<MStock>("lt_stock");

        private static string U()
        {
            // Time of day plus the first 8 hex digits of a new GUID, e.g. 090507 followed by 8 hex
            // characters at 09:05:07, so names built from it are unique per call and tests can
            // find their own rows by name.
            return DateTime.Now.ToString("HHmmss") + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        private static int Id(string sql)
        {
            // When the query returns no row, ExecuteScalar gives null and Convert.ToInt32 turns it
            // into 0; a SQL NULL comes back as DBNull and throws instead.
            return Convert.ToInt32(Db.GetScalar(sql));
        }

        private static T Get<T>(object o, string name)
        {
            // Looks only at instance fields declared on the runtime type; a wrong name yields null
            // and a NullReferenceException, and a wrong T an InvalidCastException.
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        private static object Call(object o, string name, params object[] args)
        {
            // Finds the method by name alone, so an overloaded name throws
            // AmbiguousMatchException; for a static method o is ignored, and exceptions thrown
            // inside arrive wrapped in TargetInvocationException.
            return o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).Invoke(o, args);
        }

        private static void Load(Form f)
        {
            // A form that is never shown never raises Load, so the handler is called directly by
            // building its name from the form's Name, e.g. a form named FrmCustomerAdd runs
            // FrmCustomerAdd_Load.
            Call(f, f.Name + "_Load", f, EventArgs.Empty);
        }

        private static void Select(ComboBox cbo, int Luid)
        {
            // Items must expose an int property named Luid; First throws InvalidOperationException
            // when no item carries the requested id.
            cbo.SelectedItem = cbo.Items.Cast<object>().First(x => (int)x.GetType().GetProperty("Luid").GetValue(x, null) == Luid);
        }

        /// <summary>
        /// 新建启用的货区与其仓库，返回 (货区, 仓库)
        /// </summary>
        private static int[] NewPlace(string u)
        {
            // The warehouse row stores its cargo area's Luid in LCuid, so the area is saved first
            // and its id found again by its unique name.
            Assert.True(new DLLCargoarea().GetSave(new MCargoarea { Lname = "货区" + u, LEnabled = true }));
            int c = Id("select Luid from lt_cargoarea where Lname = '货区" + u + "'");
            Assert.True(new DLLWarehouse().GetSave(new MWarehouse { Lname = "仓库" + u, LCuid = c, LEnabled = true }));
            return new[] { c, Id("select Luid from lt_warehouse where Lname = '仓库" + u + "'") };
        }

        private static int NewMaterial(string code)
        {
            // LVal01 holds the code that the tests later pass to AddMaterial and read back in the
            // count detail list.
            Db.UpdateSql("insert into lt_data (LVal01, LVal02, LVal03) values ('" + code + "', '毛巾', '60x120')");
            return Id("select Luid from lt_data where LVal01 = '" + code + "'");
        }

        private static void NextPage(ListviewitemPage page)
        {
            // Invokes the private btn_sy_Click handler with the btn_xyy button as sender, exactly
            // as a click on that button would.
            typeof(ListviewitemPage).GetMethod("btn_sy_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(page, new object[] { Get<object>(page, "btn_xyy"), EventArgs.Empty });
        }

        /// <summary>
        /// Takes one customer through add, search in the list, edit, read-only view, and opening
        /// the add window as a user who may add but not modify.
        /// </summary>
        [Fact]
        public void CustomerAddedWithNumberAndFoundByList()
        {
            string name = "客户" + U();
            // Val_Luid 0 opens an empty form for a new record, as the add-success message asserted
            // below confirms.
            FrmCustomerAdd add = new FrmCustomerAdd { Val_Luid = 0, Val_IsSave = true };
            Load(add);
            Get<TextBox>(add, "txt_Lname").Text = name;
            Get<TextBox>(add, "txt_Lbank").Text = "工商银行";
            Get<TextBox>(add, "txt_LContact").Text = "张三";
            Assert.Equal("新增成功！", Call(add, "SaveData"));
            // The customer number is generated on save and only appears in txt_Lno afterwards.
            string lno = Get<TextBox>(add, "txt_Lno").Text;
            Assert.StartsWith("CS", lno);

            FrmCustomers list = new FrmCustomers();
            Get<TextBox>(list, "txt_Lname").Text = name;
            Call(list, "Sel");
            // Rows show in the pager's ListView; SubItems[1] carries the number and each item's
            // Tag carries the record Luid used for the edit below.
            ListView lv = Get<ListviewitemPage>(list, "listviewitemPage1").GetListView();
            Assert.Single(lv.Items);
            Assert.Equal(lno, lv.Items[0].SubItems[1].Text);

            // 修改：读出原值，盖上修改人，新建人不变
            int luid = Convert.ToInt32(lv.Items[0].Tag);
            FrmCustomerAdd edit = new FrmCustomerAdd { Val_Luid = luid, Val_IsSave = true };
            Load(edit);
            Assert.Equal("工商银行", Get<TextBox>(edit, "txt_Lbank").Text);
            Get<TextBox>(edit, "txt_Lbank").Text = "建设银行";
            Assert.Equal("修改成功！", Call(edit, "SaveData"));
            // Reads the row back through CustomersCls rather than the form, so the asserts check
            // what was stored.
            MCustomers saved = new CustomersCls().GetInfo(luid);
            Assert.Equal("建设银行", saved.Lbank);
            Assert.Equal(lno, saved.Lno);
            Assert.Equal("admin", saved.LNewUser);
            Assert.Equal("admin", saved.LUpUser);

            FrmCustomerAdd view = new FrmCustomerAdd { Val_Luid = luid, Val_IsSave = false };
            Load(view);
            // With Val_IsSave false the same window opens existing data read-only and its save
            // button stays disabled.
            Assert.False(Get<Button>(view, "btn_Save").Enabled);

            // 有新增权、无修改权的用户打开的新增窗口可以保存
            Db.UpdateSql("insert into lt_User_Character (Lname, LEnabled) values ('只新增" + U() + "', 1)");
            int role = Id("select max(Luid) from lt_User_Character");
            // The new role gets a single rights row for LnameUid 56 with Lqx_in and Lqx_cx set and
            // the update, delete and both audit flags cleared.
            Db.UpdateSql("insert into lt_User_Character_Sub (Lcuid, LnameUid, Lqx_in, Lqx_up, Lqx_de, Lqx_cx, Lqx_sh, Lqx_fsh) values (" + role + ", 56, 1, 0, 0, 1, 0, 0)");
            Db.UpdateSql("insert into lt_Users (Lname, Lrose, LStatus) values ('u" + U() + "', " + role + ", 1)");
            // max(Luid) right after the insert picks up the user just added; switching
            // AppConfig.UserID makes the windows opened below act as that user.
            AppConfig.UserID = Id("select max(Luid) from lt_Users");
            try
            {
                FrmCustomers customers = new FrmCustomers();
                Load(customers);
                // QXIN_Click keeps the add window it opens in the frmCustomerAdd field; Val_IsSave
                // being true there shows saving is allowed without the update right.
                Call(customers, "QXIN_Click", customers, EventArgs.Empty);
                FrmCustomerAdd added = Get<FrmCustomerAdd>(customers, "frmCustomerAdd");
                Assert.True(added.Val_IsSave);
                added.Close();
            }
            finally
            {
                // In finally so user 1 comes back even when an assert above fails.
                AppConfig.UserID = 1;
            }
        }

        /// <summary>
        /// Runs an arrival notice through save, search, reopen, audit, unaudit, scrap and delete,
        /// checking the stock rows each state change leaves behind.
        /// </summary>
        [Fact]
        public void ArrivalNoticeSavedAuditedUnauditedScrappedDeleted()
        {
            string u = U();
            int[] place = NewPlace(u);
            MSuppliers mSuppliers = new MSuppliers { Lname = "供应商" + u };
            // msg and no are not checked; the supplier's id is found by its unique name below.
            new DLLSuppliers().GetSave(ref mSuppliers, out string msg, out string no);
            int supplier = Id("select Luid from lt_suppliers where Lname = '供应商" + u + "'");
            NewMaterial("A" + u);
            int a2 = NewMaterial("B" + u);

            FrmArrivalNoticeAdd add = new FrmArrivalNoticeAdd();
            Load(add);
            Assert.True(Get<ToolStripButton>(add, "QXSH").Enabled);
            Select(Get<ComboBox>(add, "cbo_Suppliers"), supplier);
            Select(Get<ComboBox>(add, "cbo_Cargoarea"), place[0]);
            Select(Get<ComboBox>(add, "cbo_Warehouse"), place[1]);
            Get<TextBox>(add, "txt_LJBuser").Text = "李四";
            Assert.True((bool)Call(add, "AddMaterial", "A" + u));
            Assert.True((bool)Call(add, "AddMaterial", "B" + u));
            // Codes starting with X are never inserted into lt_data, so AddMaterial rejects this
            // one and adds no grid row.
            Assert.False((bool)Call(add, "AddMaterial", "X" + u));
            DataGridView g = Get<DataGridView>(add, "dgv_data");
            // Quantities 2 and 3 make 5 items in all; the asserted Lsum total of 3 matches 2 × 1.5
            // with the second row's price left unset.
            g.Rows[0].Cells["Lqty"].Value = "2";
            g.Rows[0].Cells["Lprice"].Value = "1.5";
            g.Rows[1].Cells["Lqty"].Value = "3";
            Assert.Equal("新增成功！", Call(add, "SaveData"));
            int luid = add.Val_Luid;
            string lpo = Get<TextBox>(add, "txt_Lpo").Text;
            Assert.StartsWith("STO", lpo);

            // 列表按单号查出，双击打开的窗口读回两行明细
            FrmArrivalNotice list = new FrmArrivalNotice();
            Get<TextBox>(list, "txt_Lpo").Text = lpo;
            // Filtering on the maker admin as well keeps the search to notices created by user 1.
            Get<TextBox>(list, "txt_ZDUser").Text = "admin";
            Call(list, "Sel");
            ListView lv = Get<ListView>(list, "lvdata");
            // The list shows one item per material row, so two for this notice, and the first
            // item's Tag is the notice's Luid.
            Assert.Equal(2, lv.Items.Count);
            Assert.Equal(luid, Convert.ToInt32(lv.Items[0].Tag));
            FrmArrivalNoticeAdd open = new FrmArrivalNoticeAdd { Val_Luid = luid };
            Load(open);
            DataGridView og = Get<DataGridView>(open, "dgv_data");
            Assert.Equal(2, og.Rows.Count);
            Assert.Equal(3m, og.Rows.Cast<DataGridViewRow>().Sum(r => Convert.ToDecimal(r.Cells["Lsum"].Value)));
            Assert.Equal(place[1], zenrara.PubFrom.FrmComm.GetLuid(Get<ComboBox>(open, "cbo_Warehouse").SelectedItem));

            // 审核：每件一行库存，EPC 各不相同
            Assert.Equal("审核成功！", Call(open, "Check", 1));
            Assert.Equal(5, Id("select count(*) from lt_stock where LASuid = " + luid + " and LCuid = " + place[0]));
            Assert.Equal(5, Id("select count(distinct Lepc) from lt_stock where LASuid = " + luid));
            Assert.Equal(3, Id("select count(*) from lt_stock where LASuid = " + luid + " and LAuid = " + a2));
            // Once audited, the notice can be neither saved again nor scrapped with Check(3).
            Assert.Equal("修改失败，单据已审核！", Call(open, "SaveData"));
            Assert.Equal("报废失败，单据非待审核状态！", Call(open, "Check", 3));

            // Check(2) reverses the audit and removes every stock row it made; only then is
            // scrapping allowed, and a scrapped notice can no longer be audited.
            Assert.Equal("反审核成功", Call(open, "Check", 2));
            Assert.Equal(0, Id("select count(*) from lt_stock where LASuid = " + luid));
            Assert.Equal("报废成功！", Call(open, "Check", 3));
            Assert.Equal("审核失败，单据非待审核状态！", Call(open, "Check", 1));

            // Deleting removes the head row and its detail rows, which point back to it through
            // Lsuid.
            new DLLArrivalNotice().GetDelte(luid.ToString());
            Assert.Equal(0, Id("select count(*) from lt_arrivalnotice where Luid = " + luid));
            Assert.Equal(0, Id("select count(*) from lt_arrivalnotice_sub where Lsuid = " + luid));
        }

        /// <summary>
        /// Builds a count sheet from three stock tags, scans two of them, and checks that updating
        /// stock drops the unscanned tag and leaves other areas alone.
        /// </summary>
        [Fact]
        public void InventorySheetMadeFromStockCountedAndStockUpdated()
        {
            string u = U();
            int[] place = NewPlace(u);
            int a = NewMaterial("P" + u);
            for (int i = 1; i <= 3; i++)
            {
                // Tags E{u}1 to E{u}3 for one material, all in the new area and warehouse.
                Db.UpdateSql(string.Format("insert into lt_stock (LAuid, Lepc, LCuid, LWuid) values ({0}, 'E{1}{2}', {3}, {4})", a, u, i, place[0], place[1]));
            }

            FrmInventoryAdd add = new FrmInventoryAdd { Val_Luid = 0, Val_IsSave = true };
            Load(add);
            // Saving without a chosen warehouse is refused before anything is written.
            Assert.Equal("请选择盘点仓库！", Call(add, "SaveData"));
            Select(Get<ComboBox>(add, "cbo_Cargoarea"), place[0]);
            Select(Get<ComboBox>(add, "cbo_Warehouse"), place[1]);
            Assert.Equal("新增成功！", Call(add, "SaveData"));
            Assert.NotEqual(0, add.Val_Luid);
            Assert.StartsWith("PD", Get<TextBox>(add, "txt_Lno").Text);
            ListView sub = Get<ListView>(add, "lv_sub");
            ListView detail = Get<ListView>(add, "lv_detail");
            Assert.Single(sub.Items);
            int n = sub.Items[0].SubItems.Count;
            // The second-to-last column is the quantity expected from stock (3) and the last the
            // quantity counted so far (0).
            Assert.Equal("3", sub.Items[0].SubItems[n - 2].Text);
            Assert.Equal("0", sub.Items[0].SubItems[n - 1].Text);

            // Each scanned tag raises the counted column and adds a detail row, so two scans give
            // 2 and two rows whose SubItems[2] is the material code.
            Call(add, "CountEpc", "E" + u + "1");
            Call(add, "CountEpc", "E" + u + "2");
            Assert.Equal("2", sub.Items[0].SubItems[n - 1].Text);
            Assert.Equal(2, detail.Items.Count);
            Assert.Equal("P" + u, detail.Items[0].SubItems[2].Text);

            // 同一仓库中别的货区的库存不在盘点单内，更新库存后仍在
            int other = NewPlace(U())[0];
            // Tag E{u}4 sits in the same warehouse but in another area, outside this sheet.
            Db.UpdateSql(string.Format("insert into lt_stock (LAuid, Lepc, LCuid, LWuid) values ({0}, 'E{1}4', {2}, {3})", a, u, other, place[1]));
            // Stock is made to match the count: unscanned E{u}3 is removed, leaving 2 rows in the
            // area, while E{u}4 in the other area stays.
            Assert.Equal("更新成功，请查看库存！", Call(add, "ImportInv"));
            Assert.Equal(2, Id("select count(*) from lt_stock where LCuid = " + place[0] + " and LWuid = " + place[1]));
            Assert.Equal(1, Id("select count(*) from lt_stock where Lepc = 'E" + u + "4'"));
            Assert.Equal(0, Id("select count(*) from lt_stock where Lepc = 'E" + u + "3'"));
        }

        [Fact]
        public void ExportWritesListThatReadsBack()
        {
            // Second row leaves its first cell empty, so the read-back checks that such a row
            // still survives as a row.
            ListView lv = new ListView();
            lv.Columns.Add("单据编号");
            lv.Columns.Add("物料名称");
            lv.Items.Add(new ListViewItem(new[] { "STO1", "毛巾" }));
            lv.Items.Add(new ListViewItem(new[] { "", "浴巾" }));
            string path = Path.Combine(Path.GetTempPath(), "export" + U() + ".xls");
            Assert.True(new FrmExportcs("入库记录", lv).Export(path));

            DataTable t = new ExcelHelper().ExcelToTable(path, out string msg);
            // The file is deleted before any assert so a failing assert leaves no temp file
            // behind.
            File.Delete(path);
            // An empty msg from ExcelToTable means the read reported no error; the header row
            // comes back as the column names.
            Assert.Equal("", msg);
            Assert.Equal(new[] { "单据编号", "物料名称" }, t.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray());
            Assert.Equal(2, t.Rows.Count);
            Assert.Equal("STO1", t.Rows[0][0]);
            Assert.Equal("浴巾", t.Rows[1][1]);
        }

        /// <summary>
        /// Three count sheets and three transfers dated 1 to 3 January 2020 with page size 2 give 2
        /// rows on page 1 and 1 on page 2.
        /// </summary>
        [Fact]
        public void InventoryAndTransferListsPageToSecondPage()
        {
            string u = U();
            for (int i = 1; i <= 3; i++)
            {
                Db.UpdateSql(string.Format("insert into lt_Inventory (Lno, Ltype, LPdate) values ('N{0}{1}', '月度盘点', '2020-01-0{1}')", u, i));
                Db.UpdateSql(string.Format("insert into lt_Transfer (Lepc, LdateTime) values ('T{0}{1}', '2020-01-0{1} 10:00:00')", u, i));
            }

            FrmInventory inv = new FrmInventory();
            Get<TextBox>(inv, "txt_Lno").Text = "N" + u;
            ListviewitemPage page = Get<ListviewitemPage>(inv, "listviewitemPage1");
            page.pageSize = 2;
            Call(inv, "Sel");
            Assert.Equal(2, page.GetListView().Items.Count);
            NextPage(page);
            Assert.Equal(2, page.pageCurrent);
            Assert.Single(page.GetListView().Items);
            // The lone row on page 2 is the one dated the 1st, so these lists come newest first.
            Assert.Equal("N" + u + "1", page.GetListView().Items[0].SubItems[1].Text);

            FrmTransfer tr = new FrmTransfer();
            Get<TextBox>(tr, "txt_epc").Text = "T" + u;
            page = Get<ListviewitemPage>(tr, "listviewitemPage1");
            page.pageSize = 2;
            Call(tr, "Sel");
            Assert.Equal(2, page.GetListView().Items.Count);
            NextPage(page);
            Assert.Single(page.GetListView().Items);
            Assert.Equal("T" + u + "1", page.GetListView().Items[0].SubItems[1].Text);

            // 日期条件按 yyyy-MM-dd 拼入 SQL：只剩 2 日、3 日的两条
            foreach (string name in new[] { "txt_date1", "txt_date2" })
            {
                DateTimeInput date = Get<DateTimeInput>(tr, name);
                date.Value = name == "txt_date1" ? new DateTime(2020, 1, 2) : new DateTime(2020, 1, 3);
                date.Checked = true;
            }
            Call(tr, "Sel");
            // nMax is the total across all pages: from the 2nd to the 3rd leaves the rows of those
            // two days.
            Assert.Equal(2, page.nMax);
            // 只填起始日期或只填截止日期时按一端限定
            Get<DateTimeInput>(tr, "txt_date2").Checked = false;
            Call(tr, "Sel");
            Assert.Equal(2, page.nMax);
            Get<DateTimeInput>(tr, "txt_date1").Checked = false;
            Get<DateTimeInput>(tr, "txt_date2").Checked = true;
            Get<DateTimeInput>(tr, "txt_date2").Value = new DateTime(2020, 1, 1);
            Call(tr, "Sel");
            // Only an end date of the 1st leaves 1 row, and since that transfer is at 10:00 the
            // end date covers its whole day.
            Assert.Equal(1, page.nMax);

            // 盘点单的日期条件同样按 yyyy-MM-dd 拼入
            foreach (string name in new[] { "txt_date1", "txt_date2" })
            {
                DateTimeInput date = Get<DateTimeInput>(inv, name);
                date.Value = name == "txt_date1" ? new DateTime(2020, 1, 2) : new DateTime(2020, 1, 3);
                date.Checked = true;
            }
            page = Get<ListviewitemPage>(inv, "listviewitemPage1");
            Call(inv, "Sel");
            // The same two-day range on the count list also leaves its rows of the 2nd and 3rd.
            Assert.Equal(2, page.nMax);
        }
    }
}
