/*
 * Builds paged result tables from two views, v_issue for issue records and v_washing for washing
 * records, and hands them to a ListviewitemPage. Each query first calls its header builder, which
 * refills the shared ColounmVal with configured column expressions from category 20, and joins
 * them into the select list. The total is counted with the same filter to set nMax, and the page
 * is fetched with a limit of offset and size. The result columns are then renamed by position to
 * the header names before LoadData(1) is called.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using zenrara.DAL;
using zenrara.Model;
using zenrara.Common;
using zenrara.Controls;
using System.Windows.Forms;

namespace zenrara.DLL
{
    public class DLLCloth
    {
        /// <summary>
        /// Shared by both header builders, so it holds whichever list was built last; each query
        /// rebuilds it just before use.
        /// </summary>
        private List<string> ColounmVal = new List<string>();
        private readonly WarehouseBase<MShippingNoticeS> warehouseBase = new WarehouseBase<MShippingNoticeS>("lt_Positions");


        //发放列
        public List<string> GetCxCloums()
        {
            ColounmVal.Clear();
            CorrespondenceTableComm correspondenceTableComm = new CorrespondenceTableComm();
            List<MCorrespondenceTable> mCorrespondence = correspondenceTableComm.GetInfo(20);//列
            List<string> cloums = new List<string>();
            // The four fixed headers line up with Luid, Cname, Pname and Lepc at the start of
            // GetInfo's select, so the id column appears under the sequence header.
            cloums.Add("序号");
            cloums.Add("所属园区");
            cloums.Add("房间号");
            cloums.Add("EPC");
            for (int i = 0; i < mCorrespondence.Count; i++)
            {
                cloums.Add(mCorrespondence[i].LclsName);
                ColounmVal.Add(mCorrespondence[i].Lval);
            }
            // These trailing headers match LRemark, Luser and Ldate.
            cloums.Add("发放备注");
            cloums.Add("操作员");
            cloums.Add("操作时间");
            return cloums;
        }

        /// <summary>
        /// 发放查询
        /// </summary>
        /// <param name="where"></param>
        /// <param name="listviewitemPage"></param>
        /// <param name="listviewitemPageUpdate"></param>
        /// <returns></returns>
        public ListviewitemPage GetInfo(string where, ListviewitemPage listviewitemPage, ListviewitemPageUpdate listviewitemPageUpdate)
        {
            List<string> columsName = GetCxCloums();
            string collumV = "";
            for (int i = 0; i < ColounmVal.Count; i++)
            {
                collumV += ColounmVal[i] + ",";
            }

            // Counts with the same filter as the page query so the page control knows the full
            // total.
            listviewitemPage.nMax = Convert.ToInt32(warehouseBase.GetScalar(string.Format("select count(Luid) from v_issue where 1=1 {0}", where)));
            string sql = string.Format(@"select Luid,Cname,Pname,Lepc,{0}LRemark,Luser,Ldate from v_issue where 1=1 ", collumV);

            if (where != "")
                sql += where;
            // Uses the limit offset,count form, with nCurrent as the row offset; for example,
            // nCurrent 20 and pageSize 10 return rows 21 to 30.
            sql += string.Format(" order by Ldate desc limit {0},{1}", listviewitemPage.nCurrent, listviewitemPage.pageSize);

            DataTable dt = warehouseBase.GetDataTable(sql);

            // Renaming is by position, so the result must have at least as many columns as there
            // are headers or the indexing throws.
            for (int j = 0; j < columsName.Count; j++)
            {
                dt.Columns[j].ColumnName = columsName[j];
            }

            listviewitemPage.dataTable = dt;
            listviewitemPage.listviewitemPageUpdate = listviewitemPageUpdate;
            listviewitemPage.LoadData(1);
            return listviewitemPage;
        }
        


        //洗涤列
        public List<string> GetWxCloums()
        {
            ColounmVal.Clear();
            CorrespondenceTableComm correspondenceTableComm = new CorrespondenceTableComm();
            List<MCorrespondenceTable> mCorrespondence = correspondenceTableComm.GetInfo(20);//列
            List<string> cloums = new List<string>();
            cloums.Add("序号");
            cloums.Add("所属园区");
            cloums.Add("房间号");
            cloums.Add("EPC");
            for (int i = 0; i < mCorrespondence.Count; i++)
            {
                cloums.Add(mCorrespondence[i].LclsName);
                ColounmVal.Add(mCorrespondence[i].Lval);
            }
            cloums.Add("洗涤备注");
            // This extra status header matches the Lsta column that GetWInfo selects after
            // LRemark.
            cloums.Add("洗涤状态");
            cloums.Add("操作员");
            cloums.Add("操作时间");
            return cloums;
        }


        /// <summary>
        /// 洗涤查询
        /// </summary>
        /// <param name="where"></param>
        /// <param name="listviewitemPage"></param>
        /// <param name="listviewitemPageUpdate"></param>
        /// <returns></returns>
        public ListviewitemPage GetWInfo(string where, ListviewitemPage listviewitemPage, ListviewitemPageUpdate listviewitemPageUpdate)
        {
            List<string> columsName = GetWxCloums();
            string collumV = "";
            for (int i = 0; i < ColounmVal.Count; i++)
            {
                collumV += ColounmVal[i] + ",";
            }

            // Follows the same paging steps as GetInfo, but over v_washing, with Lsta included.
            listviewitemPage.nMax = Convert.ToInt32(warehouseBase.GetScalar(string.Format("select count(Luid) from v_washing where 1=1 {0}", where)));
            string sql = string.Format(@"select Luid,Cname,Pname,Lepc,{0}LRemark,Lsta,Luser,Ldate from v_washing where 1=1 ", collumV);

            if (where != "")
                sql += where;
            sql += string.Format(" order by Ldate desc limit {0},{1}", listviewitemPage.nCurrent, listviewitemPage.pageSize);

            DataTable dt = warehouseBase.GetDataTable(sql);

            for (int j = 0; j < columsName.Count; j++)
            {
                dt.Columns[j].ColumnName = columsName[j];
            }

            listviewitemPage.dataTable = dt;
            listviewitemPage.listviewitemPageUpdate = listviewitemPageUpdate;
            listviewitemPage.LoadData(1);
            return listviewitemPage;
        }





    }
}
