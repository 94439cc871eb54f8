/*
 * Fills WinForms ListViews for the label-writing screens from arrival-notice data. GetInfo first
 * calls GetCXCloums, which returns the header captions and also refills the shared CXColounmVal
 * field with the matching lt_data column names. GetInfo then splices those names into its SELECT,
 * so headers and data columns stay in the same order. GetWriteInfo takes "id,EPC" pairs and lists
 * each matching sub-row with its written status. Both methods add columns and items without
 * clearing the ListView, so running either twice on the same view duplicates headers.
 */
using zenrara.DAL;
using zenrara.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace zenrara.DLL
{
    public class DLLLableWrite
    {
        private readonly WarehouseBase<MArrivalNotice> warehouseBase = new WarehouseBase<MArrivalNotice>("lt_arrivalnotice");
        private readonly WarehouseBase<MArrivalNoticeSub> warehouseBase_sub = new WarehouseBase<MArrivalNoticeSub>("lt_arrivalnotice_sub");
        /// <summary>
        /// Database column names of the configured extra fields, in the same order as their
        /// captions. GetCXCloums fills it and GetInfo reads it straight after, so the two must run
        /// in that order.
        /// </summary>
        private List<string> CXColounmVal = new List<string>();
        /// <summary>
        /// 获取采购入库表的Columns
        /// </summary>
        /// <returns></returns>
        private List<string> GetCXCloums()
        {
            // Cleared first so repeated calls don't pile up names from earlier runs.
            CXColounmVal.Clear();
            CorrespondenceTableComm CTC = new CorrespondenceTableComm();
            List<MCorrespondenceTable> mCTC = CTC.GetInfo(true);//获取从表参数
            // These four fixed captions match Lpo, Ltype, Lname and Lepc in GetInfo's query. The
            // config captions follow them, then six trailing captions for Lqty through the
            // notice's LRemark.
            List<string> list = new List<string>() { "单据编号", "入库类型", "供应商", "EPC" };
            for (int i = 0; i < mCTC.Count; i++)
            {
                list.Add(mCTC[i].LclsName);
                CXColounmVal.Add(mCTC[i].Lval);
            }
            list.Add("入库数量");
            list.Add("物料备注");
            list.Add("制单人");
            list.Add("经办人");
            list.Add("制单日期");
            list.Add("单据备注");
            return list;
        }

        /// <summary>
        /// 获取采购单对写标签
        /// </summary>
        public void GetInfo(string where, ref ListView lvdata, ref int zsum)
        {
            zsum = 0;
            List<string> list = GetCXCloums();
            string CxCloum = "";
            for (int i = 0; i < CXColounmVal.Count; i++)
            {
                // Each configured name gets the lt_data alias u4 and a trailing comma. For
                // example, names A and B give "u4.A,u4.B,", which ends right before u2.Lqty in the
                // SELECT. With no config rows the string is empty and the columns go straight from
                // Lepc to Lqty.
                CxCloum += "u4." + CXColounmVal[i] + ",";
            }
            for (int i = 0; i < list.Count; i++)
            {
                lvdata.Columns.Add(list[i]);
            }
            // The where text is pasted in after 1=1, so it must start with AND or be empty. The
            // left joins keep notices that have no sub-row, supplier or lt_data match; those
            // columns come back null and show as empty text.
            string Sql = $@"select u2.Luid,u1.Lpo,u1.Ltype,u3.Lname,u2.Lepc,{CxCloum}
                                        u2.Lqty,u2.LRemark,u1.LZDuser,u1.LJBuser,u1.LZDdate,u1.LRemark
                                        from lt_arrivalnotice u1
                                        left join lt_arrivalnotice_sub u2 on u1.Luid = u2.Lsuid
                                        left join lt_suppliers u3 on u1.LSuid = u3.Luid
                                        left join lt_data u4 on u4.Lepc = u2.Lepc
                                        where 1=1 {where}
                                        ORDER BY u1.LDateTime DESC";
            DataTable dt = warehouseBase.GetDataTable(Sql);
            foreach (DataRow dr in dt.Rows)
            {
                // Column 0 (the sub-row Luid) is not shown. Column 1 becomes the item text and
                // every later column a sub-item, so the visible cells line up one to one with the
                // captions from GetCXCloums.
                ListViewItem LVitem = new ListViewItem(dr[1].ToString());
                for (int j = 2; j < dt.Columns.Count; j++)
                {
                    LVitem.SubItems.Add(dr[j].ToString());
                }
                zsum += 1;
                // The hidden sub-row id is kept in Tag for later lookups.
                LVitem.Tag = dr[0];
                lvdata.Items.Add(LVitem);
            }
            lvdata.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
        }

        /// <summary>
        /// 获取采购单写入信息
        /// </summary>
        /// <param name="vals">ID值</param>
        public void GetWriteInfo(List<string> vals, ref ListView lvdata)
        {
            List<string> list = new List<string>() { "序号","EPC"};
            list.Add("入库数量");
            list.Add("是否已写");
            for (int i = 0; i < list.Count; i++)
            {
                lvdata.Columns.Add(list[i]);
            }
            string Luid = "";
            string Lepc = "";
            for (int i = 0; i < vals.Count; i++)
            {
                // Each entry is "Luid,EPC" and only its first two parts are used. Ids are joined
                // as is for a numeric IN list, while EPCs are quoted with backslashes and single
                // quotes doubled. For example, "5,A'B" adds 5 to the ids and 'A''B' to the EPCs.
                string[] s = vals[i].Split(',');
                Luid += s[0] + ",";
                Lepc += "'" + s[1].Replace("\\", "\\\\").Replace("'", "''") + "',";
            }
            // Drops the trailing comma. vals needs at least one entry for this trim to have
            // anything to remove.
            Luid = Luid.Substring(0, Luid.Length - 1);
            Lepc = Lepc.Substring(0, Lepc.Length - 1);
            // The two IN filters are independent, so a row matches any listed id together with any
            // listed EPC, not only its own pair.
            string Sql = $"select Lepc,Lqty,LISWrite from lt_arrivalnotice_sub where Luid in ({Luid}) and Lepc in ({Lepc})";
            DataTable dt = warehouseBase.GetDataTable(Sql);
            foreach (DataRow dr in dt.Rows)
            {
                // The item text is a running 1-based number taken from the current item count, so
                // it continues after any items already in the list.
                ListViewItem LVitem = new ListViewItem((lvdata.Items.Count + 1).ToString());
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    // LISWrite is shown through AppConfig.GetWriteStatus instead of as the raw
                    // value. A raw value of "1" also paints the whole row red.
                    if (dt.Columns[j].ColumnName=="LISWrite")
                    {
                        LVitem.SubItems.Add(Common.AppConfig.GetWriteStatus(dr[j].ToString()));
                        if (dr[j].ToString()=="1")
                        {
                            LVitem.BackColor = Color.Red;
                        }
                    }
                    else
                    {
                        LVitem.SubItems.Add(dr[j].ToString());
                    }
                }
                // Tag keeps the raw LISWrite value, so callers can check the status without
                // parsing the displayed text.
                LVitem.Tag = dr["LISWrite"];
                lvdata.Items.Add(LVitem);
            }
            lvdata.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
        }
    }
}
