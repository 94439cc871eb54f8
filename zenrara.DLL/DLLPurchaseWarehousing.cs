/*
 * Builds the purchase-inbound screens: captions, paged detail lists, grouped statistics and
 * inbound-record lists. Each caption builder clears and refills the shared ColounmVal with the
 * database names of its configured fields. Each query method calls one builder and immediately
 * splices ColounmVal into its SELECT, so captions and result columns keep the same order. All
 * queries run through one WarehouseBase field whatever table it was created with, since every
 * statement names its own table or view.
 */
using System;
using System.Collections.Generic;
using zenrara.DAL;
using zenrara.Model;
using System.Windows.Forms;
using zenrara.Controls;
using System.Data;

namespace zenrara.DLL
{
    /// <summary>
    /// 采购入库
    /// </summary>
    public class DLLPurchaseWarehousing
    {
        private readonly WarehouseBase<MShippingNoticeS> warehouseBase = new WarehouseBase<MShippingNoticeS>("lt_Positions");
        /// <summary>
        /// Database column names matching the captions from whichever builder ran last. It must be
        /// read right after the matching builder call, because any other builder overwrites it.
        /// </summary>
        private List<string> ColounmVal = new List<string>();
        /// <summary>
        /// 获取配置表
        /// </summary>
        /// <returns></returns>
        private MConfig GetMConfig()
        {
            DLL.DLLSysConfig sysConfig = new DLLSysConfig();
            MConfig mConfig = sysConfig.GetInfo();
            return mConfig;
        }
        /// <summary>
        /// 获取生成的编号
        /// </summary>
        /// <returns></returns>
        public string[] GetNo()
        {
            MConfig mConfig = GetMConfig();
            // AppCommon.GetNumber returns a comma-joined string, which is split and returned
            // whole. The prefix passed comes from the config's Lsto.
            string[] NOIDval = AppCommon.GetNumber("lt_arrivalnotice", mConfig.Lsto).Split(',');//获取通知单编号
            return NOIDval;
        }

        /// <summary>
        /// 获取采购入库表的Columns
        /// </summary>
        /// <returns></returns>
        public List<string> GetCloums()
        {
            ColounmVal.Clear();
            CorrespondenceTableComm CTC = new CorrespondenceTableComm();
            // Uses config group 5, while every other builder here uses group 20.
            List<MCorrespondenceTable> mCTC = CTC.GetInfo(5);//获取从表参数
            List<string> list = new List<string>();
            list.Add("采购编号");
            list.Add("物料编号");
            list.Add("EPC");
            for (int i = 0; i < mCTC.Count; i++)
            {
                list.Add(mCTC[i].LclsName);
                ColounmVal.Add(mCTC[i].Lval);
            }
            list.Add("入库数量");
            list.Add("备注");
            return list;
        }
        /// <summary>
        /// 获取采购入库表的Columns
        /// </summary>
        /// <returns></returns>
        public List<string> GetCxCloums()
        {
            ColounmVal.Clear();
            CorrespondenceTableComm CTC = new CorrespondenceTableComm();
            List<MCorrespondenceTable> mCTC = CTC.GetInfo(20);//获取从表参数
            // The six fixed captions line up with Luid, Lno, Lpo, Lname, Ltype and Lepc in
            // GetInfo. The nine trailing captions line up with Lqty through LRemark, because
            // GetInfo renames result columns by position.
            List<string> list = new List<string>() {"UID","入库批号","单据编号","供应商","入库类型","EPC"};
            for (int i = 0; i < mCTC.Count; i++)
            {
                list.Add(mCTC[i].LclsName);
                ColounmVal.Add(mCTC[i].Lval);
            }
            list.Add("入库数量");
            list.Add("入库单价");
            list.Add("总金额");
            list.Add("所在货区");
            list.Add("入库仓库");
            list.Add("存放货位");
            list.Add("操作员");
            list.Add("入库时间");
            list.Add("备注");
            return list;
        }
        /// <summary>
        /// 获取采购统计明细表的Columns
        /// </summary>
        /// <returns></returns>
        public List<string> GetPurStatisticsDetailCxCloums()
        {
            ColounmVal.Clear();
            CorrespondenceTableComm CTC = new CorrespondenceTableComm();
            List<MCorrespondenceTable> mCTC = CTC.GetInfo(20);//获取从表参数
            // These captions line up with GetPurStatisticsDetail's item layout: the row number as
            // item text, then Sname, the config fields, Rqty and Zsum.
            List<string> list = new List<string>() { "序号","供应商"};
            for (int i = 0; i < mCTC.Count; i++)
            {
                list.Add(mCTC[i].LclsName);
                ColounmVal.Add(mCTC[i].Lval);
            }
            list.Add("入库数量");
            list.Add("总金额");
            return list;
        }
        /// <summary>
        /// 获取入库汇总表抬头
        /// </summary>
        /// <returns></returns>
        public List<string> GetHZCloums()
        {
            ColounmVal.Clear();
            CorrespondenceTableComm CTC = new CorrespondenceTableComm();
            List<MCorrespondenceTable> mCTC = CTC.GetInfo(20);//获取从表参数
            // Has no row-number or grouping caption of its own; GetPurStatistics adds 序号 before
            // these and selects only the config fields plus two sums.
            List<string> list = new List<string>();
            for (int i = 0; i < mCTC.Count; i++)
            {
                list.Add(mCTC[i].LclsName);
                ColounmVal.Add(mCTC[i].Lval);
            }
            list.Add("入库数量");
            list.Add("入库金额");
            return list;
        }

        /// <summary>
        /// 获取采购入库表full outer join 入库表
        /// </summary>
        public ListviewitemPage GetInfo(string where,ListviewitemPage listviewitemPage, Common.ListviewitemPageUpdate listviewitemPageUpdate)
        {
            List<string> list = GetCxCloums();
            string CxCloum = "";
            for (int i = 0; i < ColounmVal.Count; i++)
            {
                // Each name gets a trailing comma, so the list sits directly before Lqty. With no
                // config rows the string is empty.
                CxCloum += ColounmVal[i]+",";
            }
            // Total row count for the pager, using the same filter; the where text must begin with
            // AND or be empty.
            listviewitemPage.nMax = Convert.ToInt32(warehouseBase.GetScalar($@"select count(Luid) from lt_pcPurInfo where 1=1 {where}"));
            string Sql = $@"select Luid,Lno,Lpo,Lname,Ltype,Lepc,{CxCloum} Lqty,Lprice,Lzsum,Cname,Wname,Lhw,LPUser,LPdate,LRemark
                                         from lt_pcPurInfo where 1=1 ";
            if (where != "") Sql += where;
            // Newest first by LPdate, then one page: nCurrent rows are skipped and pageSize rows
            // taken.
            Sql += $" order by LPdate desc limit {listviewitemPage.nCurrent},{listviewitemPage.pageSize}";
            DataTable dt = warehouseBase.GetDataTable(Sql);
            for (int i = 0; i < list.Count; i++)
            {
                // Result columns are renamed to captions by position. This relies on the query
                // selecting at least as many columns as GetCxCloums returned, in the same order; a
                // missing index throws.
                dt.Columns[i].ColumnName = list[i];
            }
            listviewitemPage.dataTable = dt;
            listviewitemPage.listviewitemPageUpdate = listviewitemPageUpdate;
            listviewitemPage.LoadData(2);
            return listviewitemPage;
        }

        /// <summary>
        /// 获取采购统计表
        /// </summary>
        public void GetPurStatistics(string typeName,string typeVal, string date, ref ListView lvdata, ref int Count, ref int Sqty, ref decimal zje)
        {
            // Totals are reset because they are ref parameters the caller may reuse.
            Count = 0;
            Sqty = 0;
            zje = 0;
            string Sql = "";
            lvdata.Columns.Add("序号");
            // typeName picks the grouping: by supplier name, by inbound type, or otherwise by
            // typeVal with the configured fields shown. The date text is the whole WHERE
            // condition, so it cannot be empty here, unlike in GetPurStatisticsDetail, where it
            // follows 1=1.
            if (typeName == "供应商")
            {
                lvdata.Columns.Add("供应商");
                lvdata.Columns.Add("采购数量");
                lvdata.Columns.Add("采购金额");
                Sql = $@"select Sname,SUM(Lqty) as Rqty,SUM(Lsum) as Rsum from v_ArrivalNoticeView 
                                        where {date}
                                        GROUP BY Sname";
            }
            else if (typeName == "入库类型")
            {
                lvdata.Columns.Add("入库类型");
                lvdata.Columns.Add("入库数量");
                lvdata.Columns.Add("入库金额");
                Sql = $@"select Ltype,SUM(Lqty) as Rqty,SUM(Lsum) as Rsum from v_ArrivalNoticeView
                                        where {date}
                                        GROUP BY Ltype";
            }
            else
            {
                //获取表头
                List<string> list = GetHZCloums();
                for (int i = 0; i < list.Count; i++)
                {
                    lvdata.Columns.Add(list[i]);
                }
                string CxCloum = "";
                for (int i = 0; i < ColounmVal.Count; i++)
                {
                    CxCloum += ColounmVal[i] + ",";
                }
                // The selected config columns and typeVal are separate. For example, typeVal "A"
                // groups by column A only, while every configured field still appears as a column.
                Sql = $@"select {CxCloum} SUM(Lqty) as Rqty,SUM(Lsum) as Rsum from v_ArrivalNoticeView
                                        where {date}
                                        GROUP BY {typeVal}";
            }
            DataTable dt = warehouseBase.GetDataTable(Sql);
            foreach (DataRow dr in dt.Rows)
            {
                // The row number comes from the current item count.
                ListViewItem LVitem = new ListViewItem((lvdata.Items.Count+1).ToString());
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    // Rqty and Rsum are added to the running totals and are still shown as cells.
                    // Sqty is an int, so each quantity sum is converted with ToInt32.
                    if (dt.Columns[j].ColumnName == "Rqty")
                    {
                        Sqty = Sqty + Convert.ToInt32(dr[j]);
                    }
                    else if (dt.Columns[j].ColumnName == "Rsum")
                    {
                        zje = zje + Convert.ToDecimal(dr[j]);
                    }
                    LVitem.SubItems.Add(dr[j].ToString());
                }
                lvdata.Items.Add(LVitem);
            }
            // Count is the number of grouped rows now in the list.
            Count = lvdata.Items.Count;

            lvdata.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
        }
        /// <summary>
        /// 获取采购统计明细表
        /// </summary>
        public void GetPurStatisticsDetail(string SName, string date, ref ListView lvdata, ref int Count, ref int Sqty, ref decimal zje)
        {
            Count = 0;
            Sqty = 0;
            zje = 0;
            List<string> list = GetPurStatisticsDetailCxCloums();
            string CxCloum = "";
            for (int i = 0; i < ColounmVal.Count; i++)
            {
                CxCloum += ColounmVal[i] + ",";
            }
            for (int i = 0; i < list.Count; i++)
            {
                lvdata.Columns.Add(list[i]);
            }
            // Groups only by Sname while also selecting the configured fields, giving one row per
            // supplier. SName and date are pasted in after 1=1, so each must start with AND or be
            // empty.
            string Sql = $@"select Sname,{CxCloum}
                                        SUM(Lqty) as Rqty,SUM(Lsum) as Zsum
                                        from v_ArrivalNoticeView	
                                        where 1=1 {date} {SName}
                                        GROUP BY Sname ";
            DataTable dt = warehouseBase.GetDataTable(Sql);
            foreach (DataRow dr in dt.Rows)
            {
                ListViewItem LVitem = new ListViewItem((lvdata.Items.Count + 1).ToString());
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    if (dt.Columns[j].ColumnName == "Rqty")
                    {
                        Sqty = Sqty + Convert.ToInt32(dr[j]);
                    }
                    else if (dt.Columns[j].ColumnName == "Zsum")
                    {
                        zje = zje + Convert.ToDecimal(dr[j]);
                    }
                    LVitem.SubItems.Add(dr[j].ToString());
                }
                lvdata.Items.Add(LVitem);
            }
            Count = lvdata.Items.Count;
            lvdata.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
        }
        /// <summary>
        /// 获取入库记录信息
        /// </summary>
        public ListviewitemPage GetinboundrecordView (string where,ListviewitemPage listviewitemPage, Common.ListviewitemPageUpdate listviewitemPageUpdate)
        {
            // The SELECT is Luid, Lepc, Lxlh, the config fields, then LDateTime. By position this
            // matches 序号, EPC, 读写器序列号, the config captions and 入库时间, so the first column shows
            // Luid under the 序号 caption.
            List<string> list = GetinboundrecordCloums();
            string CxCloum = "";
            for (int i = 0; i < ColounmVal.Count; i++)
            {
                CxCloum += ColounmVal[i] + ",";
            }
            // The pager total uses the same filter as the page query; the where text must begin
            // with AND or be empty.
            listviewitemPage.nMax = Convert.ToInt32(warehouseBase.GetScalar($@"select count(Luid) from v_inboundrecordview where 1=1 {where}"));
            string Sql = $@"select Luid,Lepc,Lxlh,{CxCloum}LDateTime from v_inboundrecordview where 1=1 ";
            if (where != "") Sql += where;
            // Newest records first, then nCurrent rows skipped and pageSize rows taken.
            Sql += $" order by LDateTime desc limit {listviewitemPage.nCurrent},{listviewitemPage.pageSize}";
            DataTable dt = warehouseBase.GetDataTable(Sql);
            for (int i = 0; i < list.Count; i++)
            {
                dt.Columns[i].ColumnName = list[i];
            }
            listviewitemPage.dataTable = dt;
            listviewitemPage.listviewitemPageUpdate = listviewitemPageUpdate;
            listviewitemPage.LoadData(1);
            return listviewitemPage;
        }
        /// <summary>
        /// 获取入库记录表的Columns
        /// </summary>
        /// <returns></returns>
        public List<string> GetinboundrecordCloums()
        {
            ColounmVal.Clear();
            CorrespondenceTableComm CTC = new CorrespondenceTableComm();
            List<MCorrespondenceTable> mCTC = CTC.GetInfo(20);//获取从表参数
            List<string> list = new List<string>();
            list.Add("序号");
            list.Add("EPC");
            list.Add("读写器序列号");
            for (int i = 0; i < mCTC.Count; i++)
            {
                list.Add(mCTC[i].LclsName);
                ColounmVal.Add(mCTC[i].Lval);
            }
            list.Add("入库时间");
            return list;
        }
    }
}
