/*
 * Tests DLL-layer classes that have no form of their own: master data (suppliers, areas,
 * warehouses, rooms, storehouses), material import from Excel, HTTP form posts, label writing and
 * print data, numbering and logs, and roles. The helpers U, Id, Val, Page and Cell come from
 * LibraryTests through the static using. Each test inserts rows keyed by unique values, checks
 * them only through the DLL calls, and deletes most of what it made. The constructor sets the
 * connection and the user name before every test.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;
using zenrara.Common;
using zenrara.Controls;
using zenrara.DAL;
using zenrara.DLL;
using zenrara.Model;
using static zenrara.Tests.LibraryTests;

namespace zenrara.Tests
{
    /// <summary>
    /// 本提交中没有界面的库调用：基础资料、物料数据、写标签与打印数据、编号与日志、角色
    /// </summary>
    public class LibraryDataTests
    {
        public LibraryDataTests()
        {
            AppCommon.SetCon();
            // Saved rows take their creator from this name, and the import test reads it back in
            // the 新建人 column.
            AppConfig.UserName = "admin";
        }

        [Fact]
        public void MasterDataSaveListDelete()
        {
            MSuppliers sup = new MSuppliers { Lname = U("供"), LContact = "张三", LNewDate = AppConfig.Current_date };
            // Luid is still 0, so this save is an insert. GetSave fills sup by ref, including its
            // generated Lno, and returns the new id as a string in sid.
            Assert.Equal(1, new DLLSuppliers().GetSave(ref sup, out string msg, out string sid));
            Assert.Equal("新增成功！", msg);
            // Supplier numbers start with the prefix SL.
            Assert.StartsWith("SL", sup.Lno);
            Assert.Equal(sup.Lname, new DLLSuppliers().GetInfo(int.Parse(sid)).Lname);
            // GetInfo fills the pager it is given and returns it. Column 1 holds Lno and column 5
            // holds a fixed prompt text.
            ListView list = new DLLSuppliers().GetInfo($" and Lname = '{sup.Lname}'", Page(), () => { }).GetListView();
            Assert.Equal(new[] { sup.Lno, "双击查询" }, new[] { Cell(list, 0, 1), Cell(list, 0, 5) });
            // A nonzero Luid turns the next save into an update, which the message then reports.
            sup.Luid = int.Parse(sid);
            sup.LRemark = "改";
            new DLLSuppliers().GetSave(ref sup, out msg, out sid);
            Assert.Equal("修改成功！", msg);
            Assert.Contains(new DLLSuppliers().GetInfos(), x => x.Lname == sup.Lname);
            // The delete takes the id string and returns the number of rows removed, here one.
            Assert.Equal(1, new DLLSuppliers().GetDelte(sid));

            string area = U("园区");
            Assert.True(new DLLCargoarea().GetSave(new MCargoarea { Lname = area, LEnabled = true }));
            // GetInfo(true) lists only enabled areas, so the disabled area drops out of it but
            // still appears with false.
            MCargoarea ca = new DLLCargoarea().GetInfo(true).Single(x => x.Lname == area);
            ca.LEnabled = false;
            Assert.True(new DLLCargoarea().GetSave(ca));
            Assert.DoesNotContain(new DLLCargoarea().GetInfo(true), x => x.Luid == ca.Luid);
            Assert.Contains(new DLLCargoarea().GetInfo(false), x => x.Luid == ca.Luid);
            ca.LEnabled = true;
            // Set back to enabled before the warehouse and rooms are placed under it.
            new DLLCargoarea().GetSave(ca);

            string wname = U("仓");
            Assert.True(new DLLWarehouse().GetSave(new MWarehouse { Lname = wname, LCuid = ca.Luid, LEnabled = true }));
            // Warehouse rows carry the name of their area in LCname.
            MCargoareaWarehouse wh = new DLLWarehouse().GetInfo().Single(x => x.Lname == wname);
            Assert.Equal(area, wh.LCname);
            // Given an area id, GetInfos lists only that area's warehouses. With no argument it
            // lists all of them.
            Assert.Equal(wname, new DLLWarehouse().GetInfos(ca.Luid).Single().Lname);
            Assert.Contains(new DLLWarehouse().GetInfos(), x => x.Luid == wh.Luid);

            // 房间：分页列表、仓库的房间（只列启用的）、园区的房间
            DLLPositions pos = new DLLPositions();
            string room = U("房");
            // Lno 101 is read back below by the room's Luid.
            Assert.Equal(1, pos.GetSave(new MPositions { Lname = room, Lno = "101", LCuid = ca.Luid, LWuid = wh.Luid, LEnabled = true }, out msg));
            Assert.Equal("新增成功！", msg);
            // A second, disabled room in the same warehouse makes the enabled-only list (1 room)
            // differ from the full list (2 rooms).
            Assert.Equal(1, pos.GetSave(new MPositions { Lname = room + "b", LCuid = ca.Luid, LWuid = wh.Luid, LEnabled = false }, out msg));
            list = pos.GetInfo($" and u1.LCuid = {ca.Luid}", Page(), () => { }).GetListView();
            // Columns 1, 5 and 7 are the room name, the area name and the enabled flag shown as 是.
            Assert.Equal(new[] { room, area, "是" }, new[] { Cell(list, 0, 1), Cell(list, 0, 5), Cell(list, 0, 7) });
            Assert.Equal(2, pos.GetWarehouseHW(wh.Luid, false).Count);
            MPositions p = pos.GetWarehouseHW(wh.Luid, true).Single();
            Assert.Equal("101", pos.GetInfo(p.Luid).Lno);
            // With only an area id, GetWarehouseHW returns that area's rooms with Pname and Cname,
            // matched here on Puid.
            Assert.Equal(new[] { room, area }, pos.GetWarehouseHW(ca.Luid).Where(x => x.Puid == p.Luid).Select(x => new[] { x.Pname, x.Cname }).Single());
            // The delete takes a comma list of room ids and returns 2, one for each room.
            Assert.Equal(2, pos.GetDelte(string.Join(",", pos.GetWarehouseHW(wh.Luid, false).Select(x => x.Luid))));
            // Rows are removed children first: rooms, then the warehouse, then the area.
            Assert.Equal(1, new DLLWarehouse().GetDelte(wh.Luid));
            Assert.Equal(1, new DLLCargoarea().GetDelte(ca.Luid));

            string xlh = U("SN");
            // The storehouse is found again by its unique serial Lxlh.
            Assert.True(new DLLStorehouse().GetSave(new MStorehouse { Lxlh = xlh, LWname = "一号库" }));
            MStorehouse st = new DLLStorehouse().GetInfo().Single(x => x.Lxlh == xlh);
            st.LWname = "二号库";
            Assert.True(new DLLStorehouse().GetSave(st));
            Assert.Equal("二号库", new DLLStorehouse().GetInfo().Single(x => x.Luid == st.Luid).LWname);
            Assert.Equal(1, new DLLStorehouse().GetDelte(st.Luid));
        }

        [Fact]
        public void WmsDataImportListDelete()
        {
            string tag = U("批");
            DataTable t = new DataTable();
            t.Columns.Add("LVal01");
            t.Columns.Add("LVal02");
            t.Rows.Add("M1", tag);
            // This material code contains a single quote, so import and the later queries must
            // handle it.
            t.Rows.Add("M'2", tag);
            string file = Path.Combine(Path.GetTempPath(), tag + ".xls");
            // The table is written and read back through the same helper, so ImportExcel gets it
            // in the same form as a table read from a user's file.
            Assert.True(new ExcelHelper().RenderToExcel(t, file));
            DataTable read = new ExcelHelper().ExcelToTable(file, out string msg);
            File.Delete(file);
            // An empty message means the read found nothing to report.
            Assert.Equal("", msg);
            DLLWmsData dll = new DLLWmsData();
            // The result message carries the number of imported rows, here 2.
            Assert.Equal("2 条 导入成功！", dll.ImportExcel(read));

            string where = $" and LVal02 = '{tag}'";
            List<WmsData> rows = dll.GetWmsDatas(where);
            Assert.Equal(new[] { "M1", "M'2" }, rows.Select(x => x.LVal01).OrderBy(x => x));
            // The column map supplies the grid headers. The assert below expects cols[1].LclsName
            // to head the LVal02 values.
            List<MCorrespondenceTable> cols = new CorrespondenceTableComm().GetInfo(true);
            DatagridviewPager pager = dll.GetDatas(where, cols, new DatagridviewPager(), () => { });
            // nMax is the total number of rows found, 2, not the number of rows on a page.
            Assert.Equal(2, pager.nMax);
            Assert.Equal(new[] { "admin", tag }, new[] { pager.dataTable.Rows[0]["新建人"], pager.dataTable.Rows[0][cols[1].LclsName] });
            Assert.Equal(2, dll.GetDatagridShow(where).Count);
            Assert.Contains(dll.GetWmsDatas(), x => x.LVal02 == tag);
            // Removes both imported rows, deleted by their comma-joined Luids.
            Assert.Equal(2, dll.GetDelte(string.Join(",", rows.Select(x => x.Luid))));

            // 比标题行多出的单元格不读入；标题行有误时报出原因，而不是“无数据”
            HSSFWorkbook book = new HSSFWorkbook();
            ISheet sheet = book.CreateSheet();
            // The first sheet has a single header column, LVal01.
            sheet.CreateRow(0).CreateCell(0).SetCellValue("LVal01");
            IRow wide = sheet.CreateRow(1);
            wide.CreateCell(0).SetCellValue("M3");
            // This cell lies beyond the header width and must not be read.
            wide.CreateCell(1).SetCellValue("多出");
            // The second sheet repeats LVal01 in its header, which makes the header invalid.
            ISheet twice = book.CreateSheet();
            twice.CreateRow(0).CreateCell(0).SetCellValue("LVal01");
            twice.GetRow(0).CreateCell(1).SetCellValue("LVal01");
            using (FileStream fs = File.Create(file))
            {
                book.Write(fs);
            }
            read = new ExcelHelper().ExcelToTable(file, out msg);
            // With the valid sheet first, only that sheet is read: the message is empty and the
            // first cell is M3, whatever the second sheet holds.
            Assert.Equal("", msg);
            Assert.Equal("M3", read.Rows[0][0]);
            // Moving the sheet with the repeated header to the front makes it the sheet that is
            // read, so the call returns null and gives a reason.
            book.SetSheetOrder(book.GetSheetName(1), 0);
            using (FileStream fs = File.Create(file))
            {
                book.Write(fs);
            }
            Assert.Null(new ExcelHelper().ExcelToTable(file, out msg));
            File.Delete(file);
            Assert.DoesNotContain("无数据", msg);
        }

        [Fact]
        public void FormPostIsUrlEncodedAndFailedGetGivesNull()
        {
            // Binding port 0 and then stopping finds a free local port for the HttpListener.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            HttpListener server = new HttpListener();
            server.Prefixes.Add("http://127.0.0.1:" + port + "/");
            server.Start();
            string before = AppConfig.ServerPostPath;
            // Requests go to ServerPostPath, so it is pointed at the local listener here and
            // restored in finally.
            AppConfig.ServerPostPath = "http://127.0.0.1:" + port + "/";
            try
            {
                // 对端把收到的表单按 & 与 = 拆开，解码后原样回送第一个字段
                Task.Run(() =>
                {
                    HttpListenerContext c = server.GetContext();
                    string body = new StreamReader(c.Request.InputStream).ReadToEnd();
                    string[] fields = body.Split('&');
                    byte[] reply = Encoding.UTF8.GetBytes(fields.Length + "|" + WebUtility.UrlDecode(fields[0].Split('=')[1]));
                    c.Response.OutputStream.Write(reply, 0, reply.Length);
                    c.Response.Close();
                });
                // The value holds &, =, a space and a plus sign, and each must be encoded so the
                // field survives splitting on & and = and then decoding.
                string value = "毛巾&规格=60x120 +1";
                // The reply 1|value shows that exactly one field arrived and that it decoded back
                // unchanged.
                Assert.Equal("1|" + value, HttpWebRequestUtil.GetPosetValAsync("save", new Dictionary<string, string> { { "name", value } }));
                // With the listener stopped the request fails, and the task gives null instead of
                // throwing.
                server.Stop();
                Assert.Null(HttpWebRequestUtil.GetBytes("get").Result);
            }
            finally
            {
                AppConfig.ServerPostPath = before;
                server.Close();
            }
        }

        [Fact]
        public void LabelWriteAndPrintData()
        {
            string epc = U("E"), po = U("PO");
            // Id appends last_insert_id, so each insert returns the new row's Luid.
            int mat = Id($"insert into lt_data (Lepc,LVal01) values ('{epc}','布草')");
            int a = Id($"insert into lt_arrivalnotice (Lpo,Ltype,LZDdate,LDateTime) values ('{po}','采购入库','2026-01-02','2026-01-02')");
            // LISWrite 1 marks the line as written, and GetWriteInfo below shows it as 已写卡 on a
            // red row.
            int line = Id($"insert into lt_arrivalnotice_sub (Lsuid,LAuid,Lepc,Lqty,LISWrite) values ({a},{mat},'{epc}',1,1)");
            // A stock row with status 0 and LDQty 5, used by the print data calls.
            Id($"insert into lt_stock (LASuid,LAuid,Lepc,LDQty,LStatus) values ({a},{mat},'{epc}',5,0)");

            ListView lv = new ListView();
            int zsum = 0;
            new DLLLableWrite().GetInfo($" and u1.Lpo = '{po}'", ref lv, ref zsum);
            // zsum counts the lines. The item text is the PO, column 4 is the material name and
            // Tag is the line's Luid.
            Assert.Equal(new object[] { 1, po, "布草", line }, new object[] { zsum, lv.Items[0].Text, Cell(lv, 0, 4), lv.Items[0].Tag });
            lv = new ListView();
            // Each entry has the form "lineLuid,epc".
            new DLLLableWrite().GetWriteInfo(new List<string> { line + "," + epc }, ref lv);
            Assert.Equal("已写卡", Cell(lv, 0, 3));
            Assert.Equal(System.Drawing.Color.Red, lv.Items[0].BackColor);

            DLLRFIDPrint dll = new DLLRFIDPrint();
            string where = $" and Lepc = '{epc}'";
            Assert.Equal("布草", dll.GetDatas(where).Rows[0]["Lval01"]);
            // After SetXQty on this EPC, the admin data read next shows LDQty 0 and LXQty 1 where
            // the row was inserted with LDQty 5.
            dll.SetXQty(epc);
            DataRow r = dll.GetAdminDatas(where).Rows[0];
            Assert.Equal(new object[] { 0, 1, "在库" }, new[] { r["LDQty"], r["LXQty"], r["Lsta"] });
            // Scrapping works only once, and the second call reports the item as already scrapped.
            Assert.Equal("报废成功！", dll.GetScrapped(epc));
            Assert.Equal("报废失败，物品已报废！", dll.GetScrapped(epc));
            // GetDatas leaves out scrapped items, while GetAdminDatas still lists them with status
            // 已报废.
            Assert.Empty(dll.GetDatas(where).Rows);
            Assert.Equal("已报废", dll.GetAdminDatas(where).Rows[0]["Lsta"]);
        }

        [Fact]
        public void NumbersCountsLogAndJson()
        {
            List<string> cols = new DLLInitial().GetCKloums();
            Assert.Equal(new[] { "序号", "EPC" }, cols.Take(2));
            Assert.Equal("发放日期", cols.Last());

            // 今日送洗：加一条洗涤中的记录，计数加一
            DataTable d0 = null, d1 = null, d2 = null, d3 = null, d4 = null;
            // Five tables are filled by ref, and d0 holds today's washing count in its first cell.
            new DLLInitial().GetWmsData_Count(ref d0, ref d1, ref d2, ref d3, ref d4);
            long before = Convert.ToInt64(d0.Rows[0][0]);
            // A washing row with Lstatus 0 and today's date raises that count by one.
            Id($"insert into lt_Washing (Lepc,Lstatus,Ldate) values ('{U("E")}',0,'{AppConfig.Current_date}')");
            new DLLInitial().GetWmsData_Count(ref d0, ref d1, ref d2, ref d3, ref d4);
            Assert.Equal(before + 1, Convert.ToInt64(d0.Rows[0][0]));
            Assert.NotNull(d4);

            string day = DateTime.Now.ToString("yyyyMMdd");
            // Reader numbers are the prefix followed by today's date as yyyyMMdd.
            Assert.StartsWith("RD" + day, new DLLReaders().GetLno("RD"));
            // Like GetNumber, this returns "id,number", and the number part also carries today's
            // date.
            string[] no = AppCommon.GetmMaterialsNo("WL").Split(',');
            Assert.True(int.Parse(no[0]) > 0);
            Assert.StartsWith("WL" + day, no[1]);

            string content = U("日志");
            new AppCommon().SetServerLog(content, "delete from lt_data where Lepc = 'x'");
            // SetServerLog stores the SQL with each straight quote changed to ’, as the expected
            // text shows.
            Assert.Equal("delete from lt_data where Lepc = ’x’", Val($"select Lsql from valsaniaLog where LContent = '{content}'"));

            // 错误日志：程序目录 Log 下当天的文件，当天第一行也写入
            string log = Path.Combine(AppConfig.AppPath, "Log", day + ".txt");
            // Deleting the file first leaves it holding only this entry, so EndsWith checks the
            // line format: comma-separated fields ending in 错误：content.
            File.Delete(log);
            AppCommon.SetLog(content, "测试");
            Assert.EndsWith(",测试,错误：" + content, File.ReadAllText(log).Trim());

            // A JSON round trip keeps both the list and Clval.
            string json = JsonComm.ToJson(new List<MCloums> { new MCloums { Clname = "Lpo", Clval = "EPC" } });
            Assert.Equal("EPC", JsonComm.JsonToModel<MCloums>(json).Single().Clval);
        }

        [Fact]
        public void RolesSaveTreeGridsDelete()
        {
            CharacterCls cc = new CharacterCls();
            string name = U("角色");
            // Every right name is read, so the role gets one rights row per name.
            List<CharacterNames> names = new WarehouseBase<CharacterNames>("lt_User_Character_Names").FindList("select Luid,Lnames from lt_User_Character_Names");
            // 权限表格每行一个权限名，CharacterRights.Lcuid 带的是该行的权限名 Luid
            List<CharacterRights> rights = names.Select(n => new CharacterRights { Lcuid = n.Luid, Lqx_cx = true, Lqx_in = n.Luid == names[0].Luid }).ToList();
            // Id 0 creates the role, and a return of 1 means it was saved.
            Assert.Equal(1, cc.GetSave(name, "说明", true, 0, rights));

            // Roles sit under the tree's first root node. Each node's Name packs
            // "id,name,enabled,remark", which gives the id.
            TreeView tree = cc.GetCharacterS(new TreeView());
            TreeNode node = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(x => x.Text == name);
            int id = int.Parse(node.Name.Split(',')[0]);
            Assert.Equal(id + "," + name + ",True,说明", node.Name);

            // A BindingContext lets the grid build rows from a data source without a parent form.
            DataGridViewX grid = new DataGridViewX { BindingContext = new BindingContext() };
            // Columns 0 and 1 bind Luid and Lnames, and the six check columns that follow sit at
            // indexes 2 to 7.
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Luid" });
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Lnames" });
            for (int i = 0; i < 6; i++)
                grid.Columns.Add(new DataGridViewCheckBoxColumn());
            // GetNames puts one right name on each row, in the same order as the list read above.
            cc.GetNames(grid);
            Assert.Equal(names[0].Lnames, grid.Rows[0].Cells[1].Value);
            // Cell 2 follows Lqx_in and cell 5 follows Lqx_cx. Row 0 has both set, and row 1 has
            // only Lqx_cx, so its cell 2 is false.
            cc.GetFillGX(id.ToString(), grid);
            Assert.Equal(new object[] { true, true, false }, new[] { grid.Rows[0].Cells[2].Value, grid.Rows[0].Cells[5].Value, grid.Rows[1].Cells[2].Value });

            rights.ForEach(x => x.Lqx_cx = false);
            // Passing the id updates the role: it is disabled and every Lqx_cx is cleared, so cell
            // 5 of row 0 becomes false.
            Assert.Equal(1, cc.GetSave(name, "说明", false, id, rights));
            Assert.False(cc.GetCharacterName(id).LEnabled);
            cc.GetFillGX(id.ToString(), grid);
            Assert.Equal(false, grid.Rows[0].Cells[5].Value);
            Assert.Equal(1, cc.DeleteCharacter(id));
            // Once the role is deleted, GetCharacterName returns an empty entity whose Luid is 0.
            Assert.Equal(0, cc.GetCharacterName(id).Luid);
        }
    }
}
