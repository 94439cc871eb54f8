/*
 * Builds the shipping grids from the custom columns configured for category 20. Those column names
 * are spliced into SQL against views and tables. The results go either into a paged
 * ListviewitemPage or straight into a ListView with running totals. Each Get*Cloums method returns
 * the header texts and also refills ColounmVal with the matching database columns. The query
 * methods call one of them first and then read ColounmVal, which keeps headers and selected
 * columns in the same order and count.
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
    public class DLLShipping
    {
        private readonly WarehouseBase<MShippingNoticeS> warehouseBase = new WarehouseBase<MShippingNoticeS>("lt_Positions");

        /// <summary>
        /// Shared by the column methods and the query methods. Each column method clears it, so its
        /// contents always belong to the last column list built.
        /// </summary>
        private List<string> ColounmVal = new List<string>();//查询窗体值

        /// <summary>
		/// 获取查询列
		/// </summary>
		public List<string> GetCxCloums()
        {
            ColounmVal.Clear();
            CorrespondenceTableComm correspondenceTableComm = new CorrespondenceTableComm();
            // Each entry gives a header (LclsName) and the database column to select (Lval), kept
            // in the same order.
            List<MCorrespondenceTable> list = correspondenceTableComm.GetInfo(20);
            List<string> strlist = new List<string>();
            strlist.Add("序号");
            strlist.Add("所属园区");
            strlist.Add("房间号");
            strlist.Add("EPC");
            for (int i = 0; i < list.Count; i++)
            {
                strlist.Add(list[i].LclsName);
                ColounmVal.Add(list[i].Lval);
            }
            strlist.Add("发放备注");
            strlist.Add("操作员");
            strlist.Add("操作时间");
            return strlist;
        }

        public ListviewitemPage GetInfo(string where, ListviewitemPage listviewitemPage, ListviewitemPageUpdate listviewitemPageUpdate)
        {
            List<string> listdata = GetCxCloums();
            string cols = "";
            // 获取自定义列
            for (int i = 0; i < ColounmVal.Count; i++)
            {
                // Each name gets a trailing comma so the fixed columns written after the
                // placeholder follow directly, e.g. Lval01,Lval02,LRemark.
                cols += ColounmVal[i] + ",";
            }
            // nMax is the total row count for paging, taken with the same filter. where is raw SQL
            // and must begin with " and " when not empty.
            listviewitemPage.nMax = Convert.ToInt32(warehouseBase.GetScalar(string.Format("select count(Luid) from v_issue where 1=1 {0}", where)));
            string sqlselect = string.Format("select Luid,Cname,Pname,Lepc,{0}LRemark,Luser,Ldate from v_issue where 1=1 ", cols);

            if (where != "")
                sqlselect += where;

            // nCurrent is used as the row offset and pageSize as the number of rows.
            sqlselect += string.Format(" order by Ldate desc limit {0},{1}", listviewitemPage.nCurrent, listviewitemPage.pageSize);

            DataTable data = warehouseBase.GetDataTable(sqlselect);

            for (int i = 0; i < listdata.Count; i++)
            {
                // Renames columns by position: four fixed columns, then the custom ones, then
                // three more. This matches the seven fixed headers and the custom headers of
                // GetCxCloums one for one.
                data.Columns[i].ColumnName = listdata[i];
            }
            listviewitemPage.dataTable = data;
            listviewitemPage.listviewitemPageUpdate = listviewitemPageUpdate;
            listviewitemPage.LoadData(1);
            return listviewitemPage;

        }
        /// <summary>
		/// 获取查询列
		/// </summary>
		public List<string> GetStatisticsDetailCxCloums()
        {
            ColounmVal.Clear();
            CorrespondenceTableComm correspondenceTableComm = new CorrespondenceTableComm();
            List<MCorrespondenceTable> list = correspondenceTableComm.GetInfo(20);
            List<string> strlist = new List<string>();
            strlist.Add("序号");
            strlist.Add("客户名称");
            strlist.Add("单据编号");
            strlist.Add("入库类型");
            strlist.Add("EPC");
            for (int i = 0; i < list.Count; i++)
            {
                strlist.Add(list[i].LclsName);
                ColounmVal.Add(list[i].Lval);
            }
            strlist.Add("出库数量");
            strlist.Add("总金额");
            strlist.Add("出库时间");
            return strlist;
        }

        /// <summary>
		/// 获取查询列
		/// </summary>
		public List<string> GetHZCloums()
        {
            ColounmVal.Clear();
            CorrespondenceTableComm correspondenceTableComm = new CorrespondenceTableComm();
            List<MCorrespondenceTable> list = correspondenceTableComm.GetInfo(20);
            List<string> strlist = new List<string>();
            strlist.Add("序号");
            for (int i = 0; i < list.Count; i++)
            {
                strlist.Add(list[i].LclsName);
                ColounmVal.Add(list[i].Lval);
            }
            strlist.Add("出库数量");

            return strlist;
        }

        public void GetSalStatistics(string typeVal, String date, ref ListView lvdata, ref int Count, ref int Sqty, ref decimal zje)
        {
            // zje is reset but never summed here; only Count and Sqty get values.
            Count = 0; Sqty = 0; zje = 0;
            string sql = "";
            List<string> listdata = GetHZCloums();
            for (int k = 0; k < listdata.Count; k++)
            {
                // Headers are appended to whatever columns lvdata already has.
                lvdata.Columns.Add(listdata[k]);
            }

            string cols = ""; //编程所需的列
            for (int i = 0; i < ColounmVal.Count; i++)
            {
                cols += ColounmVal[i] + ",";
            }

            // typeVal is spliced in as the GROUP BY expression and date as a bare condition after
            // "and", so both must be valid SQL fragments.
            sql = string.Format(@"select {0} COUNT(*) as Cqty from v_outboundrecordview 
                                        where 1=1 and {2}
                                        GROUP BY {1}", cols, typeVal, date);

            DataTable dt = warehouseBase.GetDataTable(sql);

            foreach (DataRow dr in dt.Rows)
            {
                // The first cell is a running row number, which is why the headers start with 序号
                // before the data columns.
                ListViewItem lvitem = new ListViewItem((lvdata.Items.Count + 1).ToString());
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    if (dt.Columns[i].ColumnName == "Cqty")
                    {
                        // Adds up the group counts, so Sqty is the total number of records across
                        // all groups.
                        Sqty = Sqty + Convert.ToInt32(dr[i]);
                    }
                    lvitem.SubItems.Add(dr[i].ToString());
                }

                lvdata.Items.Add(lvitem);
            }
            // Counts every item in lvdata, including any that were there before this call.
            Count = lvdata.Items.Count;
            lvdata.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);

        }

        public void GetSalStatisticsDetail(string SName, String date, ref ListView lvdata, ref int Count, ref int Sqty, ref decimal zje)
        {
            Count = 0; Sqty = 0; zje = 0;
            List<string> listdata = GetStatisticsDetailCxCloums();
            string cols = ""; //编程所需的列
            for (int i = 0; i < ColounmVal.Count; i++)
            {
                cols += ColounmVal[i] + ",";
            }
            for (int k = 0; k < listdata.Count; k++)
            {
                lvdata.Columns.Add(listdata[k]);
            }

            // date and SName are appended after the IsReview condition, so each must start with
            // "and" or be empty.
            string sql = string.Format(@"select Lname,Lno,Ltype,Lepc,{0}
                                         SUM(Lqty) as LSum_Qty,SUM(Lzsum) as LSum_Sum,LPdate
                                         from lt_pcSalesInfo 
                                         where IsReview = '已复核' {1} {2}
                                         GROUP BY Lname,Lepc ", cols, date, SName);


            DataTable dt = warehouseBase.GetDataTable(sql);

            foreach (DataRow dr in dt.Rows)
            {
                ListViewItem lvitem = new ListViewItem((lvdata.Items.Count + 1).ToString());
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    if (dt.Columns[i].ColumnName == "LSum_Qty")
                    {
                        Sqty = Sqty + Convert.ToInt32(dr[i]);
                    }
                    else if (dt.Columns[i].ColumnName == "LSum_Sum")
                    {
                        // Quantities go to Sqty and amounts to zje; every other column is only
                        // displayed.
                        zje = zje + Convert.ToDecimal(dr[i]);
                    }
                    lvitem.SubItems.Add(dr[i].ToString());
                }

                lvdata.Items.Add(lvitem);
            }
            Count = lvdata.Items.Count;
            lvdata.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);

        }

    }
}
