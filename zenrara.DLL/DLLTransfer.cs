/*
 * Produces a paged table of transfer records from lt_pcGetTransferView, with configurable columns
 * placed between the EPC and the old and new location fields. GetInfo first rebuilds the headers
 * and CXColounmVal with GetCXCloums, then splices the column names into its SELECT. It renames the
 * result columns by position.
 */
using zenrara.Common;
using zenrara.Controls;
using zenrara.DAL;
using zenrara.Model;
using System;
using System.Collections.Generic;
using System.Data;

namespace zenrara.DLL
{
    public class DLLTransfer
    {
        WarehouseBase<MInventory> warehouseBase = new WarehouseBase<MInventory>("lt_Transfer");
        private List<string> CXColounmVal = new List<string>();
        /// <summary>
        /// 获取调拨记录栏目名
        /// </summary>
        /// <returns></returns>
        private List<string> GetCXCloums()
        {
            CXColounmVal.Clear();
            CorrespondenceTableComm correspondenceTableComm = new CorrespondenceTableComm();
            List<MCorrespondenceTable> tables = correspondenceTableComm.GetInfo(true);
            List<string> cl = new List<string>() { "序号", "EPC" };
            for (int i = 0; i < tables.Count; i++)
            {
                cl.Add(tables[i].LclsName);
                CXColounmVal.Add(tables[i].Lval);
            }
            cl.Add("原货区");
            cl.Add("原仓库");
            cl.Add("原货位");
            cl.Add("调拨数量");
            cl.Add("新货区");
            cl.Add("新仓库");
            cl.Add("新货位");
            cl.Add("操作人");
            cl.Add("操作时间");
            // 2 + n + 9 headers match the SELECT's Luid, Lepc, n configured columns and nine fixed
            // ones; Luid is shown under 序号.
            return cl;
        }
        /// <summary>
        /// 获取调拨信息
        /// </summary>
        /// <param name="where"></param>
        public ListviewitemPage GetInfo(string where, ListviewitemPage listviewitemPage, ListviewitemPageUpdate listviewitemPageUpdate)
        {
            List<string> cl = GetCXCloums();
            string cx = "";
            for (int i = 0; i < CXColounmVal.Count; i++)
            {
                cx += CXColounmVal[i] + ",";
            }

            // count(Lepc) skips rows whose Lepc is NULL; the view is queried through a base bound
            // to lt_Transfer.
            listviewitemPage.nMax = Convert.ToInt32(warehouseBase.GetScalar(string.Format(@"select count(Lepc) from lt_pcGetTransferView where 1=1 {0}", where)));
            string sql = string.Format(@"select Luid,Lepc,{0} YCname,YWname,YHW,Qty,XCname,XWname,XHW,Luser,LdateTime  
                                         from lt_pcGetTransferView where 1=1", cx);
            if (where != "") sql += where;
            // Newest first; nCurrent is the row offset and pageSize the row count.
            sql += string.Format(" order by LdateTime desc limit {0},{1}", listviewitemPage.nCurrent, listviewitemPage.pageSize);
            DataTable dataTable = warehouseBase.GetDataTable(sql);
            for (int i = 0; i < cl.Count; i++)
            {
                dataTable.Columns[i].ColumnName = cl[i];
            }
            listviewitemPage.dataTable = dataTable;
            listviewitemPage.listviewitemPageUpdate = listviewitemPageUpdate;
            listviewitemPage.LoadData(1);
            return listviewitemPage;
        }
    }
}
