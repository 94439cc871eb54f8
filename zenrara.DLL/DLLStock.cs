/*
 * Builds stock listings from the v_stockview view: a paged summary with one row per LAuid and its
 * count, a per-LAuid detail list written into a ListView, and the full rows of one LPuid batch.
 * Each column method fills the display headers and, in parallel, the matching view column names in
 * ColounmVal. GetInfo and GetStockDetail call a column method first and then splice ColounmVal
 * into their SELECT. Headers are applied to results by position only, so each header list and its
 * SELECT must keep the same length and order.
 */
using zenrara.Common;
using zenrara.Controls;
using zenrara.DAL;
using zenrara.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace zenrara.DLL
{
    public class DLLStock
    {
        /// <summary>
        /// Bound to lt_stock, but GetInfo and GetStockDetail send it queries against v_stockview;
        /// warehouseBase_stockview is used where rows are mapped to MStockView.
        /// </summary>
        WarehouseBase<MStock> warehouseBase = new WarehouseBase<MStock>("lt_stock");
        WarehouseBase<MStockView> warehouseBase_stockview = new WarehouseBase<MStockView>("v_stockview");
        /// <summary>
        /// Column names for the configured headers, in header order; shared by all calls on this
        /// instance and rebuilt by whichever column method ran last.
        /// </summary>
        private List<string> ColounmVal = new List<string>();

        /// <summary>
        /// 转义SQL字符串值
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlText(object value)
        {
            // Doubles backslashes and single quotes so the value can sit inside a quoted SQL
            // literal, e.g. a'b becomes a''b; null becomes an empty string.
            return value == null ? "" : value.ToString().Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// 获取查询栏目
        /// </summary>
        /// <returns></returns>
        public List<string> GetCxCloums()
        {
            ColounmVal.Clear();
            CorrespondenceTableComm correspondenceTableComm = new CorrespondenceTableComm();
            // Each entry pairs a display name (LclsName) with a column name (Lval); both lists are
            // filled in one loop, so index i in one matches index i in the other.
            List<MCorrespondenceTable> tables = correspondenceTableComm.GetInfo(20);
            List<string> cl = new List<string>();
            cl.Add("序号");
            for (int i = 0; i < tables.Count; i++)
            {
                cl.Add(tables[i].LclsName);
                ColounmVal.Add(tables[i].Lval);
            }
            // Gives 1 + n + 3 headers for n configured columns, matching GetInfo's LAuid, the n
            // columns, Cname, Wname and qty; LAuid is shown under 序号.
            cl.Add("所在货区");
            cl.Add("所在仓库");
            cl.Add("库存数量");
            return cl;
        }
        /// <summary>
        /// 获取对话框栏目
        /// </summary>
        /// <returns></returns>
        public List<string> GetDetailCloums()
        {
            ColounmVal.Clear();
            CorrespondenceTableComm correspondenceTableComm = new CorrespondenceTableComm();
            List<MCorrespondenceTable> tables = correspondenceTableComm.GetInfo(20);
            List<string> cl = new List<string>();
            cl.Add("序号");
            // With three fixed headers first and three last, the list mirrors GetStockDetail's
            // LAuid, Lepc, SupName, configured columns, Cname, Wname, LDateTime.
            cl.Add("EPC");
            cl.Add("供应商");
            for (int i = 0; i < tables.Count; i++)
            {
                cl.Add(tables[i].LclsName);
                ColounmVal.Add(tables[i].Lval);
            }
            cl.Add("所在货区");
            cl.Add("所在仓库");
            cl.Add("入库时间");
            return cl;
        }

        /// <summary>
        /// 获取对话框
        /// </summary>
        /// <param name="LAuid"></param>
        /// <param name="lvdata"></param>
        public void GetStockDetail(int LAuid, ref ListView lvdata)
        {
            List<string> cl = GetDetailCloums();
            for (int i = 0; i < cl.Count; i++)
            {
                lvdata.Columns.Add(cl[i]);
            }
            string cx = "";
            for (int i = 0; i < ColounmVal.Count; i++)
            {
                // Each name carries its own trailing comma so the list slots in before Cname; with
                // no configured columns it stays empty and the SELECT remains valid.
                cx += ColounmVal[i] + ",";
            }
            string sql = string.Format(@"select LAuid,Lepc,SupName,{0}Cname,Wname,LDateTime from v_stockview where LAuid = {1} ORDER BY LDateTime DESC", cx, LAuid);
            DataTable dataTable = warehouseBase.GetDataTable(sql);
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // The first cell is a running number that continues from items already in the
                // list, not the LAuid, which is kept in Tag; sub-items take columns 1 onward.
                ListViewItem listViewItem = new ListViewItem((lvdata.Items.Count + 1).ToString());
                for (int ii = 1; ii < dataTable.Columns.Count; ii++)
                {
                    listViewItem.SubItems.Add(dataRow[ii].ToString());
                }
                listViewItem.Tag = dataRow[0];
                lvdata.Items.Add(listViewItem);
            }
            lvdata.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
        }

        /// <summary>
        /// 获取低量栏目名
        /// </summary>
        /// <returns></returns>
        public List<string> GetDCxCloums()
        {
            // Same layout as the detail headers but ending with 物料状态; it also resets ColounmVal.
            ColounmVal.Clear();
            CorrespondenceTableComm correspondenceTableComm = new CorrespondenceTableComm();
            List<MCorrespondenceTable> tables = correspondenceTableComm.GetInfo(20);
            List<string> cl = new List<string>();
            cl.Add("序号");
            cl.Add("EPC");
            cl.Add("供应商");
            for (int i = 0; i < tables.Count; i++)
            {
                cl.Add(tables[i].LclsName);
                ColounmVal.Add(tables[i].Lval);
            }
            cl.Add("所在货区");
            cl.Add("所在仓库");
            cl.Add("物料状态");
            return cl;
        }

        /// <summary>
        /// 获取库存信息
        /// </summary>
        /// <param name="where"></param>
        public ListviewitemPage GetInfo(string where, ListviewitemPage listviewitemPage, ListviewitemPageUpdate listviewitemPageUpdate)
        {
            List<string> cl = GetCxCloums();

            string cx = "";
            for (int i = 0; i < ColounmVal.Count; i++)
            {
                cx += ColounmVal[i] + ",";
            }

            // Counts groups, not rows: the subquery groups by LAuid, so nMax matches the
            // one-row-per-LAuid page below; where must start with its own connector such as and.
            listviewitemPage.nMax = Convert.ToInt32(warehouseBase.GetScalar(string.Format(@"SELECT count(*) FROM (select * from v_stockview where 1 = 1 {0} GROUP BY LAuid) as a", where)));

            // qty is the number of view rows sharing an LAuid, e.g. three rows for one LAuid give
            // one summary row with qty 3.
            string sql = string.Format(@"select LAuid,{0}Cname,Wname,COUNT(*) as qty from v_stockview where 1 = 1 ", cx);
            if (where != "") sql += where;
            sql += string.Format(" GROUP BY LAuid order by LDateTime desc limit {0},{1}", listviewitemPage.nCurrent, listviewitemPage.pageSize);
            DataTable dataTable = warehouseBase.GetDataTable(sql);
            for (int i = 0; i < cl.Count; i++)
            {
                // Renames by position, so cl must not be longer than the SELECT's column list.
                dataTable.Columns[i].ColumnName = cl[i];
            }
            listviewitemPage.dataTable = dataTable;
            listviewitemPage.listviewitemPageUpdate = listviewitemPageUpdate;
            listviewitemPage.LoadData(1);
            return listviewitemPage;
        }

        /// <summary>
        /// 获取某批库存详细信息
        /// </summary>
        /// <param name="LPuid"></param>
        /// <returns></returns>
        public List<MStockView> GetMStocks(string LPuid)
        {
            string sql = string.Format("select * from v_stockview where LPuid = '{0}'", SqlText(LPuid));
            List<MStockView> mStocks = warehouseBase_stockview.FindList(sql);
            return mStocks;
        }
    }
}
