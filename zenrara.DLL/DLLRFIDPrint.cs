/*
 * Builds column lists and SQL for label stock and print records, and runs the queries through two
 * WarehouseBase instances. The column-list methods refill the private CXColounmVal list with Lval
 * names from CorrespondenceTableComm. GetInfo later splices that list into its SELECT, so one of
 * those methods must run before GetInfo on the same instance. Query methods take a raw WHERE
 * fragment appended after an existing condition. The update methods quote the EPC value
 * themselves.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using zenrara.Common;
using zenrara.DAL;
using zenrara.Model;
using NPOI.SS.Formula.Functions;

namespace zenrara.DLL
{
    public class DLLRFIDPrint
    {
        /// <summary>
        /// Serves GetInfo, SetPrintRecord, GetScrapped and SetXQty.
        /// </summary>
        private readonly WarehouseBase<Mv_LabelPrintView> WarehouseBase = new WarehouseBase<Mv_LabelPrintView>("lt_stock");

        /// <summary>
        /// Serves GetDatas and GetAdminDatas, which both read v_arrivalnoticeprint.
        /// </summary>
        private readonly WarehouseBase<Mv_ArrivalNoticeView> WarehouseBase_PrintView =
            new WarehouseBase<Mv_ArrivalNoticeView>("v_arrivalnoticeview");
        /// <summary>
        /// Lval column names from the most recent column-list call, in order. GetInfo joins them
        /// into its SELECT.
        /// </summary>
        private List<string> CXColounmVal = new List<string>();


        /// <summary>
        /// 查询列头字段
        /// </summary>
        /// <returns></returns>
        public List<MCloums> GetCXCloums()
        {
            // Clearing first stops repeated calls from adding the same names twice.
            CXColounmVal.Clear();

            var correspondenceTableComm = new CorrespondenceTableComm();
            var mCorrespondence = correspondenceTableComm.GetInfo(7);

            List<MCloums> list = new List<MCloums>();
            // Each entry pairs a field name (Clname) with header text (Clval). EPC comes first,
            // then one entry per correspondence row, then fixed columns.
            list.Add(new MCloums() { Clname = "Lpo", Clval = "EPC" });
            for (int i = 0; i < mCorrespondence.Count; i++)
            {
                list.Add(new MCloums() { Clname = mCorrespondence[i].Lval, Clval = mCorrespondence[i].LclsName });
                CXColounmVal.Add(mCorrespondence[i].Lval);
            }

            // Fixed entries can share a Clname, as SRemark does here, so Clname does not identify
            // a column uniquely. When there are seven correspondence rows, the positions line up
            // with the GetDatas SELECT order.
            list.Add(new MCloums() { Clname = "SRemark", Clval = "所在园区" });
            list.Add(new MCloums() { Clname = "SRemark", Clval = "入库备注" });
            list.Add(new MCloums() { Clname = "Sname", Clval = "供应商" });
            list.Add(new MCloums() { Clname = "LDQty", Clval = "已洗涤(换标签后清零)" });
            list.Add(new MCloums() { Clname = "LXQty", Clval = "写卡次数" });
            list.Add(new MCloums() { Clname = "LZDdate", Clval = "采购日期" });

            return list;
        }

        /// <summary>
        /// 查询列头字段(管理员)
        /// </summary>
        /// <returns></returns>
        public List<MCloums> GetAdminCXCloums()
        {
            CXColounmVal.Clear();

            var correspondenceTableComm = new CorrespondenceTableComm();
            var mCorrespondence = correspondenceTableComm.GetInfo(7);

            List<MCloums> list = new List<MCloums>();
            list.Add(new MCloums() { Clname = "Lpo", Clval = "EPC" });
            //添加
            list.Add(new MCloums() { Clname = "SRemark", Clval = "所在园区" });
            // In the admin order the park and room entries come before the configurable fields.
            // This matches GetAdminDatas, which selects Cname and Pname before Lval01 to Lval07.
            list.Add(new MCloums() { Clname = "SRemark", Clval = "房间号" });

            //添加
            for (int i = 0; i < mCorrespondence.Count; i++)
            {
                list.Add(new MCloums() { Clname = mCorrespondence[i].Lval, Clval = mCorrespondence[i].LclsName });
                CXColounmVal.Add(mCorrespondence[i].Lval);
            }

            list.Add(new MCloums() { Clname = "SRemark", Clval = "入库备注" });
            list.Add(new MCloums() { Clname = "Sname", Clval = "供应商" });
            list.Add(new MCloums() { Clname = "LDQty", Clval = "已洗涤次数" });
            list.Add(new MCloums() { Clname = "LXQty", Clval = "写卡次数" });
            list.Add(new MCloums() { Clname = "LZDdate", Clval = "采购日期" });
            // This last entry lines up with Lsta, which only the admin query selects.
            list.Add(new MCloums() { Clname = "LZDdate", Clval = "物品状态" });

            return list;
        }





        /// <summary>
        /// 导出EXCEL字段
        /// </summary>
        /// <returns></returns>
        public List<string> GetPrintCloums()
        {
            CXColounmVal.Clear();

            var correspondenceTableComm = new CorrespondenceTableComm();
            // This uses the GetInfo(true) overload rather than the GetInfo(7) used by the two
            // query-column methods, so its field set can differ.
            var mCorrespondence = correspondenceTableComm.GetInfo(true);

            List<string> list = new List<string>();
            // 序号 matches the running number that GetInfo puts first in each item. The remaining
            // headers follow V_PrintRecord's SELECT order: Lepc, Lpo, the fields, then Lqty
            // through LDateTime.
            list.Add("序号");
            list.Add("EPC");
            list.Add("入库单号");

            for (int i = 0; i < mCorrespondence.Count; i++)
            {
                list.Add(mCorrespondence[i].LclsName);
                CXColounmVal.Add(mCorrespondence[i].Lval);
            }

            list.Add("入库数量");

            list.Add("货品备注");
            list.Add("供应商");
            list.Add("下单日期");
            list.Add("补打次数");
            list.Add("最新补打时间");
            list.Add("操作员");
            list.Add("打印时间");

            return list;
        }



        /// <summary>
        /// 查询数据
        /// </summary>
        /// <returns></returns>
        public DataTable GetDatas(string where)
        {
            // where is appended as-is after the status filter, so it must be empty or start with a
            // connector such as AND. Rows with LStatus 3, the value GetScrapped sets, are left
            // out.
            string sql = string.Format(
                "select Lepc,Lval01,Lval02,Lval03,Lval04,Lval05,Lval06,Lval07,Cname,LRemark,Sname,LDQty,LXQty,LZDdate from v_arrivalnoticeprint where (LStatus <> 3) {0}",
                where);
            // Newest LZDdate first.
            sql += " ORDER BY LZDdate DESC";
            DataTable dt = WarehouseBase_PrintView.GetDataTable(sql);
            return dt;
        }

        /// <summary>
        /// 查询数据(管理员)
        /// </summary>
        /// <returns></returns>
        public DataTable GetAdminDatas(string where)
        {
            // Unlike GetDatas there is no LStatus filter, so scrapped rows are included along with
            // the Lsta column.
            string sql = string.Format(
                "select Lepc,Cname,Pname,Lval01,Lval02,Lval03,Lval04,Lval05,Lval06,Lval07,LRemark,Sname,LDQty,LXQty,LZDdate,Lsta from v_arrivalnoticeprint where 1=1 {0}",
                where);
            sql += " ORDER BY LZDdate DESC";
            DataTable dt = WarehouseBase_PrintView.GetDataTable(sql);
            return dt;
        }

        /// <summary>
        /// 保存打印记录
        /// </summary>
        public void SetPrintRecord(List<string> Sqls)
        {
            // The whole list is handed over in one call, in list order.
            WarehouseBase.SetExecuteSqlTransaction(Sqls);
        }

        /// <summary>
        /// 根据日期和单号查询
        /// </summary>
        /// <param name="where"></param>
        /// <param name="lvdata"></param>
        public void GetInfo(string where, ref ListView lvdata)
        {
            // Each name gets a trailing comma, so names A and B give "A,B," just before Lqty. An
            // empty list makes the SELECT run from Lpo straight to Lqty.
            string cols = "";

            for (int i = 0; i < CXColounmVal.Count; i++)
            {
                cols += CXColounmVal[i] + ",";
            }

            string sql = string.Format("select Lepc,Lpo,{0}Lqty,LRemark,Sname,LXdate,LBqty,LBdate,LUser,LDateTime  from V_PrintRecord where 1=1 {1} ORDER BY Lepc DESC", cols,
                where);

            DataTable dt = WarehouseBase.GetDataTable(sql);

            foreach (DataRow row in dt.Rows)
            {
                // The first cell numbers on from the items already in the list, so a second call
                // without clearing continues the count. Every DataTable column then follows as a
                // sub-item, starting with Lepc.
                ListViewItem item = new ListViewItem((lvdata.Items.Count + 1).ToString());
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    item.SubItems.Add(row[i].ToString());
                }
                // Tag keeps the row's Lepc value from column 0.
                item.Tag = row[0];
                lvdata.Items.Add(item);
            }

            // Columns are sized to their header text, not to the data.
            lvdata.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
        }


        /// <summary>
        /// 标签报废
        /// </summary>
        public string GetScrapped(string Lepc)
        {
            string msg = "";
            // Single quotes are doubled so the EPC stays inside the literal, for example a'b
            // becomes 'a''b'. A null EPC becomes an empty string.
            string qsql =
                "update lt_stock set LStatus = 3 where LStatus <> 3 and Lepc = '" +
                (Lepc ?? "").Replace("'", "''") + "'";

            // The row count decides the message. The LStatus <> 3 condition makes a second scrap
            // of the same EPC match nothing, and an unknown EPC gets the same failure text.
            if (WarehouseBase.UpdateSql(qsql) > 0)
            {
                msg = "报废成功！";
            }
            else
            {
                msg = "报废失败，物品已报废！";
            }

            return msg;
        }

        /// <summary>
        /// 标签写卡
        /// </summary>
        public void SetXQty(string Lepc)
        {
            // Sets LDQty to zero and adds one to LXQty on every row with this EPC, whatever its
            // status. Quoting works as in GetScrapped.
            string qsql = "update lt_stock set LDQty = 0,LXQty = (LXQty+1) where  Lepc = '" + (Lepc ?? "").Replace("'", "''") + "'";

            // The returned row count is not used.
            WarehouseBase.UpdateSql(qsql);
        }
    }
}
