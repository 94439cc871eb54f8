/*
 * Tests the DLL classes behind shipping notices, issue, washing and outbound queries, purchase
 * statistics and stock, and the dialog listing a room's items. The static helpers here are shared
 * with LibraryDataTests: U makes unique values, Id runs an insert and returns its Luid, Val runs
 * any SQL, Place builds a material, an area and a room, Page makes a pager, and Cell reads a list
 * cell. Tests insert rows directly into tables, then read them back only through the classes under
 * test, filtered by those unique values, so other data doesn't shift the counts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using Xunit;
using zenrara.Common;
using zenrara.Controls;
using zenrara.DAL;
using zenrara.DLL;
using zenrara.Model;

namespace zenrara.Tests
{
    /// <summary>
    /// 本提交中没有界面的库调用（出库单、发放/洗涤/出库/采购查询、库存与房间物品对话框）：
    /// 每个测试建自己的行（唯一值），只按这些值查询
    /// </summary>
    public class LibraryTests
    {
        /// <summary>
        /// Used only through GetScalar, to run raw SQL against any table.
        /// </summary>
        private static readonly WarehouseBase<WmsData> db = new WarehouseBase<WmsData>("lt_data");

        public LibraryTests()
        {
            AppCommon.SetCon();
            AppConfig.UserName = "admin";
        }

        internal static string U(string prefix)
        {
            // Ten hex digits of a new GUID make every value unique for each call.
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 10);
        }

        /// <summary>执行一条 insert，返回新行的 Luid</summary>
        internal static int Id(string insert)
        {
            // The insert and last_insert_id are sent as one command string, so the id read is the
            // one from this insert.
            return Convert.ToInt32(db.GetScalar(insert + "; select last_insert_id()"));
        }

        internal static object Val(string sql)
        {
            return db.GetScalar(sql);
        }

        /// <summary>分页控件，pageSize 等按其 Load 设置</summary>
        internal static ListviewitemPage Page()
        {
            // These values mirror what the control's Load sets, which CoreTests checks, because
            // Load is not run here.
            return new ListviewitemPage { pageSize = 30, pageCount = 1, pageCurrent = 1 };
        }

        internal static string Cell(ListView lv, int row, int col)
        {
            // Sub-item 0 is the item's own text, so column 0 reads the first cell.
            return lv.Items[row].SubItems[col].Text;
        }

        /// <summary>物料（EPC 即 Lepc）、园区、园区下的房间</summary>
        internal static int[] Place(string epc, out string area, out string room)
        {
            area = U("园区");
            room = U("房");
            // The EPC is also stored as LVal01, so tests grouped by LVal01 can match it.
            int mat = Id($"insert into lt_data (Lepc,LVal01,LVal02,LVal03) values ('{epc}','{epc}','毛巾','大')");
            int c = Id($"insert into lt_Cargoarea (Lname) values ('{area}')");
            // The room is placed in the new area, and no warehouse is set.
            int p = Id($"insert into lt_Positions (Lname,LCuid) values ('{room}',{c})");
            return new[] { mat, c, p };
        }

        [Fact]
        public void ShippingNoticeSaveAuditPrintDelete()
        {
            string epc = U("E");
            int[] pl = Place(epc, out _, out string room);
            int mat = pl[0];
            // Three stock items in the room, with times one second apart so the oldest comes
            // first.
            for (int i = 0; i < 3; i++)
                Id($"insert into lt_stock (LAuid,Lepc,LPuid,LStatus,LDateTime) values ({mat},'{epc}{i}',{pl[2]},0,'2020-01-01 00:00:0{i}')");
            // A fourth item, newer and with no room.
            Id($"insert into lt_stock (LAuid,Lepc,LStatus,LDateTime) values ({mat},'{epc}x',0,'2021-01-01 00:00:00')");
            int cus = Id($"insert into lt_Customers (Lname) values ('{U("客户")}')");

            DLLShippingNotice dll = new DLLShippingNotice();
            DataGridViewX grid = new DataGridViewX();
            // Save reads each line from the grid cells of these named columns.
            foreach (string c in new[] { "sub_LAuid", "sub_price", "sub_qty", "sub_sum", "sub_Reamrk" })
                grid.Columns.Add(c, c);
            // One line: material, price 2.5, quantity 4, sum 10, and a remark that contains a
            // quote.
            grid.Rows.Add(mat, 2.5m, 4, 10m, "行'备注");
            MShippingNotice notice = new MShippingNotice { Ltype = "销售出库", LZDuser = "admin", LZDdate = "2026-01-02", LCuid = cus, LCFuid = pl[1], LRemark = "单", LDateTime = AppConfig.Current_date };
            int luid = 0;
            string lno = "";
            // luid and lno come back by ref, and starting from 0 makes this save an insert.
            dll.Save(notice, ref grid, out string msg, ref luid, ref lno);
            Assert.Equal("新增成功！", msg);
            // Shipping numbers start with the prefix OTL.
            Assert.StartsWith("OTL", lno);
            Assert.Equal(luid, Convert.ToInt32(Val($"select Luid from lt_ShippingNotice where Lso = '{lno}'")));
            string where = $" and Lso = '{lno}'";

            notice.Luid = luid;
            notice.LRemark = "改";
            dll.Save(notice, ref grid, out msg, ref luid, ref lno);
            Assert.Equal("修改成功！", msg);
            // Action 1 audits the notice. It works only while the notice is pending, so the second
            // call fails.
            Assert.Equal("审核成功！", dll.GetChecks(1, luid));
            Assert.Equal("审核失败，单据非待审核状态！", dll.GetChecks(1, luid));
            // Once audited, the notice can no longer be saved.
            dll.Save(notice, ref grid, out msg, ref luid, ref lno);
            Assert.Equal("修改失败，单据已审核！", msg);

            ListView lv = new ListView();
            int zsum = 0, djSum = 0;
            dll.GetInfo(where, ref lv, ref zsum, ref djSum);
            // One notice and one line match the filter.
            Assert.Equal(new[] { 1, 1 }, new[] { zsum, djSum });
            Assert.Equal(lno, lv.Items[0].Text);
            Assert.Contains("已审核", lv.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
            lv = new ListView();
            dll.GetSalesNotSentInfo(where, ref lv, ref zsum, ref djSum);
            Assert.Equal(1, zsum);
            // Tag carries "quantity,material id" for the line that hasn't been sent yet.
            Assert.Equal("4," + mat, lv.Items[0].Tag);

            // 按入库先后取货：房间的 3 件，再 1 件未分配
            lv = new ListView();
            // For a quantity of 4 the rows come to 3 from the room plus 1 unassigned, each row
            // giving a place and a count.
            dll.GetHWdata(4, mat, ref lv);
            Assert.Equal(new[] { room, "3", "未分配", "1" }, new[] { Cell(lv, 0, 0), Cell(lv, 0, 1), Cell(lv, 1, 0), Cell(lv, 1, 1) });

            MShippingNoticeS line = dll.GetCKdata(luid).Single();
            // The line comes back with the material id in Luid, and with the line remark in
            // ZRemark and the notice remark in LRemark.
            Assert.Equal(new object[] { mat, 4, 10m, "行'备注", "改" }, new object[] { line.Luid, line.LCqty, line.LCsum, line.ZRemark, line.LRemark });
            System.Data.DataRow pr = dll.GetPrint(luid).Rows[0];
            // Print rows carry the notice number, the material EPC, the quantity and the sum.
            Assert.Equal(new object[] { lno, epc, 4, 10m }, new[] { pr["Sal_No"], pr["Sal_data_EPC"], pr["Sal_data_Qty"], pr["Sal_data_Sum"] });
            // Print column headers come from the map for group 3.
            Assert.Equal(new CorrespondenceTableComm().GetInfo(3)[0].LclsName, dll.GetPrintCloums().Rows[0][1]);

            // Deleting an audited notice has no effect, and its row count stays 1.
            dll.GetDelte(luid.ToString());
            Assert.Equal(1L, Convert.ToInt64(Val($"select count(*) from lt_ShippingNotice where Luid = {luid}")));
            // Action 2 reverses the audit and empties LSHUser.
            Assert.Equal("反审核成功", dll.GetChecks(2, luid));
            Assert.Equal("", Val($"select LSHUser from lt_ShippingNotice where Luid = {luid}"));
            // Action 3 scraps the notice, and like auditing it works only from the pending state.
            Assert.Equal("报废成功！", dll.GetChecks(3, luid));
            Assert.Equal("报废失败，单据非待审核状态！", dll.GetChecks(3, luid));
            // For the scrapped notice the delete takes effect, and the count of its lines drops to
            // 0.
            dll.GetDelte(luid.ToString());
            Assert.Equal(0L, Convert.ToInt64(Val($"select count(*) from lt_ShippingNotice_sub where Lsuid = {luid}")));
        }

        [Fact]
        public void IssueWashingAndOutboundQueries()
        {
            string epc = U("E");
            int[] pl = Place(epc, out string area, out string room);
            // The material, EPC, area and room values shared by the issue and washing inserts.
            string vals = $"{pl[0]},'{epc}',{pl[1]},{pl[2]}";
            Id($"insert into lt_Issue (LAuid,Lepc,LCuid,LPuid,LRemark,Luser,Ldate) values ({vals},'发','admin','2026-01-02 08:00:00')");
            Id($"insert into lt_Washing (LAuid,Lepc,LCuid,LPuid,LRemark,Lstatus,Luser,Ldate) values ({vals},'洗',0,'admin','2026-01-02 09:00:00')");
            // Two outbound records for one item, which the statistics report as 1 item with a
            // quantity of 2.
            Id($"insert into lt_OutboundRecord (LAuid,Lepc,LDatetime) values ({pl[0]},'{epc}','2026-01-02 10:00:00')");
            Id($"insert into lt_OutboundRecord (LAuid,Lepc,LDatetime) values ({pl[0]},'{epc}','2026-01-02 11:00:00')");
            string where = $" and Lepc = '{epc}'";

            ListviewitemPage page = new DLLShipping().GetInfo(where, Page(), () => { });
            // nMax counts the single issue row.
            Assert.Equal(1, page.nMax);
            // Columns 1 to 3 are the area, the room and the EPC.
            Assert.Equal(new[] { area, room, epc }, new[] { Cell(page.GetListView(), 0, 1), Cell(page.GetListView(), 0, 2), Cell(page.GetListView(), 0, 3) });
            page = new DLLCloth().GetInfo(where, Page(), () => { });
            // The remark is in the third column from the end.
            Assert.Equal("发", page.GetListView().Items[0].SubItems[page.GetListView().Columns.Count - 3].Text);
            page = new DLLCloth().GetWInfo(where, Page(), () => { });
            ListViewItem wash = page.GetListView().Items[0];
            // Lstatus 0 reads as 洗涤中 and colours the row's text blue.
            Assert.Equal("洗涤中", wash.SubItems[page.GetListView().Columns.Count - 3].Text);
            Assert.Equal(System.Drawing.Color.Blue, wash.ForeColor);

            ListView lv = new ListView();
            int count = 0, qty = 0;
            decimal sum = 0;
            // Grouped by LVal01, which Place set to the EPC, so column 1 shows the EPC.
            new DLLShipping().GetSalStatistics("LVal01", $"Lepc = '{epc}'", ref lv, ref count, ref qty, ref sum);
            Assert.Equal(new[] { 1, 2 }, new[] { count, qty });
            Assert.Equal(epc, Cell(lv, 0, 1));

            // 出库统计明细只算已复核（已审核）的出库单
            string so = U("SO");
            // LStatus 1 marks the notice audited. Lines of 3 at 2 and 1 at 2 give a quantity of 4
            // and a sum of 8.
            int n = Id($"insert into lt_ShippingNotice (Lso,Ltype,LStatus,LZDdate) values ('{so}','销售出库',1,'2026-01-02')");
            Id($"insert into lt_ShippingNotice_sub (Lsuid,LAuid,Lprice,LCqty,LSqty,LCsum) values ({n},{pl[0]},2,3,3,6)");
            Id($"insert into lt_ShippingNotice_sub (Lsuid,LAuid,Lprice,LCqty,LSqty,LCsum) values ({n},{pl[0]},2,1,1,2)");
            lv = new ListView();
            new DLLShipping().GetSalStatisticsDetail($" and Lno = '{so}'", "", ref lv, ref count, ref qty, ref sum);
            Assert.Equal(new object[] { 1, 4, 8m }, new object[] { count, qty, sum });
            // Val runs the update through GetScalar. Back at status 0, the notice drops out of the
            // detail and the count becomes 0.
            Val($"update lt_ShippingNotice set LStatus = 0 where Luid = {n}");
            lv = new ListView();
            new DLLShipping().GetSalStatisticsDetail($" and Lno = '{so}'", "", ref lv, ref count, ref qty, ref sum);
            Assert.Equal(0, count);
        }

        [Fact]
        public void PurchaseQueriesAndInboundRecords()
        {
            string epc = U("E");
            int mat = Place(epc, out _, out _)[0];
            string sup = U("供"), po = U("PO");
            int s = Id($"insert into lt_Suppliers (Lname) values ('{sup}')");
            // An audited arrival notice (status 1) linked to the new supplier.
            int a = Id($"insert into lt_arrivalnotice (Lpo,Ltype,LSuid,LStatus,LZDdate,LDateTime) values ('{po}','采购入库',{s},1,'2026-01-02','2026-01-02 08:00:00')");
            // Two lines, 2 × 3 = 6 and 1 × 4 = 4, so the totals are a quantity of 3 and a sum of
            // 10.
            Id($"insert into lt_arrivalnotice_sub (Lsuid,LAuid,Lepc,Lqty,Lprice,Lsum) values ({a},{mat},'{epc}',2,3,6)");
            Id($"insert into lt_arrivalnotice_sub (Lsuid,LAuid,Lepc,Lqty,Lprice,Lsum) values ({a},{mat},'{epc}',1,4,4)");
            Id($"insert into lt_InboundRecord (LAuid,Lepc,Lxlh,LDatetime) values ({mat},'{epc}','SN1','2026-01-02 08:00:00')");
            DLLPurchaseWarehousing dll = new DLLPurchaseWarehousing();

            // 同一入库批号的第二行留空前四格
            ListView list = dll.GetInfo($" and Lpo = '{po}'", Page(), () => { }).GetListView();
            Assert.Equal(new[] { po, "" }, new[] { list.Items[0].Text, list.Items[1].Text });
            Assert.Equal(sup, Cell(list, 0, 2));

            ListView lv = new ListView();
            int count = 0, qty = 0;
            decimal sum = 0;
            // The first argument picks the grouping (supplier, inbound type or material), and the
            // second names the material column used for material grouping.
            dll.GetPurStatistics("供应商", "", $"Sname = '{sup}'", ref lv, ref count, ref qty, ref sum);
            Assert.Equal(new object[] { 1, 3, 10m, sup }, new object[] { count, qty, sum, Cell(lv, 0, 1) });
            lv = new ListView();
            dll.GetPurStatistics("入库类型", "", $"Lpo = '{po}'", ref lv, ref count, ref qty, ref sum);
            Assert.Equal("采购入库", Cell(lv, 0, 1));
            lv = new ListView();
            dll.GetPurStatistics("物料", "LVal01", $"Lpo = '{po}'", ref lv, ref count, ref qty, ref sum);
            // Material grouping shows LVal01, which here is the EPC.
            Assert.Equal(new object[] { 1, 3, epc }, new object[] { count, qty, Cell(lv, 0, 1) });
            lv = new ListView();
            dll.GetPurStatisticsDetail($" and Sname = '{sup}'", "", ref lv, ref count, ref qty, ref sum);
            Assert.Equal(new object[] { 1, 3, 10m }, new object[] { count, qty, sum });

            // Inbound records show the EPC and then the serial Lxlh.
            ListviewitemPage page = dll.GetinboundrecordView($" and Lepc = '{epc}'", Page(), () => { });
            Assert.Equal(new[] { epc, "SN1" }, new[] { Cell(page.GetListView(), 0, 1), Cell(page.GetListView(), 0, 2) });
        }

        [Fact]
        public void StockQueriesAndRoomItemsDialog()
        {
            string epc = U("E");
            int[] pl = Place(epc, out string area, out string room);
            string sup = U("供");
            int s = Id($"insert into lt_Suppliers (Lname) values ('{sup}')");
            // The supplier reaches stock rows through the arrival notice in LASuid.
            int a = Id($"insert into lt_arrivalnotice (Lpo,LSuid,LStatus) values ('{U("PO")}',{s},1)");
            // Two stock items with status 1, each with an issue date in LFDate.
            for (int i = 0; i < 2; i++)
                Id($"insert into lt_stock (LASuid,LAuid,Lepc,LCuid,LPuid,LStatus,LDateTime,LFDate) values ({a},{pl[0]},'{epc}{i}',{pl[1]},{pl[2]},1,'2026-01-02','2026-01-03')");
            DLLStock dll = new DLLStock();

            ListView list = dll.GetInfo($" and LAuid = {pl[0]}", Page(), () => { }).GetListView();
            Assert.Single(list.Items);
            // The stock list has one row per material, and its last column holds the count, 2.
            Assert.Equal("2", list.Items[0].SubItems[list.Columns.Count - 1].Text);
            ListView lv = new ListView();
            // The detail lists each item separately, with the supplier in column 2.
            dll.GetStockDetail(pl[0], ref lv);
            Assert.Equal(2, lv.Items.Count);
            Assert.Equal(sup, Cell(lv, 0, 2));

            // Given the room id as a string, GetMStocks returns the items in that room.
            List<MStockView> items = dll.GetMStocks(pl[2].ToString());
            Assert.Equal(2, items.Count);
            Assert.Equal(new[] { room, area, sup }, new[] { items[0].Pname, items[0].Cname, items[0].SupName });

            // The dialog gets its rows from GetMStocks and is filled by running its private Load
            // handler, without being shown.
            using (PubFrom.FrmCStock frm = new PubFrom.FrmCStock { GetMStocks = items })
            {
                typeof(PubFrom.FrmCStock).GetMethod("FrmCStock_Load", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, new object[] { frm, EventArgs.Empty });
                ListView rows = (ListView)typeof(PubFrom.FrmCStock).GetField("lvdata", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm);
                // The title is built from the room of the items.
                Assert.Equal("房间 " + room + " 物品使用明细", frm.Text);
                Assert.Equal(2, rows.Items.Count);
                Assert.Equal(new[] { "物料编码", "材质", "所在园区", "发放日期" }, new[] { rows.Columns[2].Text, rows.Columns[8].Text, rows.Columns[9].Text, rows.Columns[12].Text });
                // Column 0 numbers the rows from 1, and column 12 shows the item's LFDate.
                Assert.Equal(new[] { "1", items[0].Lepc, "2026-01-03" }, new[] { Cell(rows, 0, 0), Cell(rows, 0, 1), Cell(rows, 0, 12) });
            }
        }
    }
}
