/*
 * Maintains shipping notices, each a header row in lt_ShippingNotice plus detail rows in
 * lt_ShippingNotice_sub keyed by Lsuid. Lists, edit data and print data come from the
 * lt_PCShippingnoticeView view, one row per detail line. Save writes the header and then replaces
 * every detail row. GetChecks moves the status between pending (0), approved (1) and voided (2);
 * each change, and deletion, is guarded by the current status in its SQL. The listing methods
 * build ListView headers from the custom columns, fill CXColounmVal with the matching database
 * columns and splice those into their SQL.
 */
using DevComponents.DotNetBar.Controls;
using zenrara.Common;
using zenrara.DAL;
using zenrara.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace zenrara.DLL
{
    public class DLLShippingNotice
    {
        /// <summary>
        /// Header table repository, also used for raw SQL reads and status updates.
        /// </summary>
        private readonly WarehouseBase<MShippingNotice> warehouseBase = new WarehouseBase<MShippingNotice>("lt_ShippingNotice");
        /// <summary>
        /// Used only to run the detail statements in Save.
        /// </summary>
        private readonly WarehouseBase<MShippingNoticeSub> warehouseBase_sub = new WarehouseBase<MShippingNoticeSub>("lt_ShippingNotice_sub");
        /// <summary>
        /// Same table as warehouseBase but maps rows to MShippingNoticeS, the type GetCKdata
        /// returns.
        /// </summary>
        private readonly WarehouseBase<MShippingNoticeS> warehouseBaseS = new WarehouseBase<MShippingNoticeS>("lt_ShippingNotice");

        /// <summary>
        /// 获取单据编号
        /// </summary>
        /// <returns></returns>
        public string[] GetLno()
        {
            DLLSysConfig sysConfigDll = new DLLSysConfig();
            MConfig mConfig = sysConfigDll.GetInfo();
            // GetNumber's result is split on a comma. Save uses part 0 as the new header id and
            // part 1 as the document number.
            string[] value = AppCommon.GetNumber("lt_shippingnotice", mConfig.Lotl).Split(new Char[] { ',' });

            return value;

        }

        /// <summary>
        /// Database columns for category 5, refilled by GetCloums in the same order as the headers
        /// it returns.
        /// </summary>
        private List<string> ColounmVal = new List<string>();//出库列值
        /// <summary>
        /// 获取出库表格列
        /// </summary>
        /// <returns></returns>
        public List<string> GetCloums()
        {
            ColounmVal.Clear();
            CorrespondenceTableComm correspondenceTableComm = new CorrespondenceTableComm();
            List<MCorrespondenceTable> list = correspondenceTableComm.GetInfo(5);
            List<string> strlist = new List<string>();
            for (int i = 0; i < list.Count; i++)
            {
                strlist.Add(list[i].LclsName);
                ColounmVal.Add(list[i].Lval);
            }
            return strlist;
        }

        /// <summary>
        /// Shared by GetCXCloums and GetWFCXCloums. Each clears and refills it, so a query must
        /// read it right after building its own headers.
        /// </summary>
        private List<string> CXColounmVal = new List<string>();//查询列值
        /// <summary>
        /// 获取查询列
        /// </summary>
        private List<string> GetCXCloums()
        {
            CXColounmVal.Clear();
            CorrespondenceTableComm correspondenceTableComm = new CorrespondenceTableComm();
            List<MCorrespondenceTable> list = correspondenceTableComm.GetInfo(true);
            // The first three headers stand for Lso, Ltype and CusName. Custom headers follow,
            // then the fixed trailing ones, in the order of the SELECT in GetInfo.
            List<string> strlist = new List<string>() { "单据编号", "出库类型", "客户名称" };
            for (int i = 0; i < list.Count; i++)
            {
                strlist.Add(list[i].LclsName);
                CXColounmVal.Add(list[i].Lval);
            }
            strlist.Add("单价");
            strlist.Add("出库数量");
            strlist.Add("出库金额");
            strlist.Add("出库货区");
            strlist.Add("出库仓库");
            strlist.Add("物料备注");
            strlist.Add("制单人");
            strlist.Add("经办人");
            strlist.Add("制单日期");
            strlist.Add("单据状态");
            strlist.Add("单据备注");
            strlist.Add("操作时间");
            strlist.Add("审核人");
            strlist.Add("审核时间");
            return strlist;
        }

        /// <summary>
        /// 获取查询列
        /// </summary>
        private List<string> GetWFCXCloums()
        {
            CXColounmVal.Clear();
            CorrespondenceTableComm correspondenceTableComm = new CorrespondenceTableComm();
            List<MCorrespondenceTable> list = correspondenceTableComm.GetInfo(true);
            List<string> strlist = new List<string>() { "单据编号", "出库类型", "客户名称" };
            for (int i = 0; i < list.Count; i++)
            {
                strlist.Add(list[i].LclsName);
                CXColounmVal.Add(list[i].Lval);
            }
            // These follow the order of LCqty, LSqty, ZRemark and LZDdate in the SELECT of
            // GetSalesNotSentInfo.
            strlist.Add("出库数量");
            strlist.Add("剩余未发");
            strlist.Add("物料备注");
            strlist.Add("制单日期");
            return strlist;
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="mShippingNotice"></param>
        /// <param name="dataGridViewX1"></param>
        /// <param name="msg"></param>
        public void Save(MShippingNotice mShippingNotice, ref DataGridViewX dataGridViewX1, out string msg, ref int NewLuid, ref string NewLno)
        {
            msg = "";
            // Id that keys the detail rows: the existing id when editing, replaced by the
            // generated one for a new notice.
            int Lsuid = mShippingNotice.Luid;
            try
            {
                //获取单据编号
                if (mShippingNotice.Luid == 0)
                {
                    string[] value = GetLno();
                    mShippingNotice.Lso = value[1];
                    NewLno = value[1];
                    Lsuid = Convert.ToInt32(value[0]);
                    NewLuid = Lsuid;
                    warehouseBase.GetInsert(mShippingNotice);
                    msg = "新增成功！";
                }
                else
                {
                    //修改只允许修改未审核的单据
                    if (warehouseBase.GetUpdate(mShippingNotice, true) > 0)
                    {
                        msg = "修改成功！";
                    }
                    else
                    {
                        msg = "修改失败，单据已审核！";
                        return;
                    }
                }

                #region 保存明细
                List<string> Listsql = new List<string>();//删除原有的数据
                // Details are rewritten rather than compared: all existing rows for this id are
                // deleted, then every grid row is inserted again.
                Listsql.Add("delete from lt_shippingnotice_sub where Lsuid = " + Lsuid);
                // The last grid row is left out; a DataGridView with row adding enabled ends in an
                // empty new-row.
                for (int i = 0; i < dataGridViewX1.Rows.Count - 1; i++)
                {
                    MShippingNoticeSub mSub = new MShippingNoticeSub()
                    {
                        Lsuid = Lsuid,
                        LAuid = Convert.ToInt32(dataGridViewX1.Rows[i].Cells[0].Value),
                        Lprice = Convert.ToDecimal(dataGridViewX1.Rows[i].Cells["sub_price"].Value),
                        LCqty = Convert.ToInt32(dataGridViewX1.Rows[i].Cells["sub_qty"].Value),
                        LCsum = Convert.ToDecimal(dataGridViewX1.Rows[i].Cells["sub_sum"].Value),
                        LRemark = Convert.ToString(dataGridViewX1.Rows[i].Cells["sub_Reamrk"].Value),
                    };

                    // LCqty is written to both LCqty and LSqty, so the remaining quantity (LSqty,
                    // shown as 剩余未发) starts at the full ordered amount. The remark is the only
                    // text value and goes through EscapeSql.
                    string sql = string.Format(@"insert into lt_ShippingNotice_sub (Lsuid,LAuid,Lprice,LCqty,LSqty,LCsum,LRemark) values ({0},{1},{2},{3},{3},{4},'{5}')",
                        mSub.Lsuid, mSub.LAuid, mSub.Lprice, mSub.LCqty, mSub.LCsum, EscapeSql(mSub.LRemark));
                    Listsql.Add(sql);
                }
                // The delete and all inserts are handed over together as one list.
                warehouseBase_sub.SetExecuteSqlTransaction(Listsql);
                #endregion
            }
            catch (Exception ex)
            {
                // Any exception is reported through msg instead of being thrown to the caller.
                msg = ex.Message;
            }

        }

        private static string EscapeSql(string value)
        {
            // Backslashes are doubled first, then single quotes, so a'b\c becomes a''b\\c. Null
            // stays null, which string.Format writes as nothing between the quotes.
            return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// 获取出库单信息
        /// </summary>
        /// <param name="lvdata"></param>
        public void GetInfo(string where, ref ListView lvdata, ref int zsum, ref int djSum)
        {
            zsum = 0;
            djSum = 0;
            List<string> listdata = GetCXCloums();

            string cols = "";
            for (int i = 0; i < CXColounmVal.Count; i++)
            {
                cols += CXColounmVal[i] + ",";
            }

            for (int i = 0; i < listdata.Count; i++)
            {
                lvdata.Columns.Add(listdata[i]);
            }

            // where is appended raw after 1=1 and must start with "and". Rows come newest first by
            // LDateTime.
            string sql = string.Format(@"select SPUid,Lso,Ltype,CusName,{0}
                                         Lprice,LCqty,LCsum,Cname,Wname,ZRemark,LZDuser,LJBuser,LZDdate,LStatus,LRemark,LDateTime,LSHUser,LSHDate   
                                         from lt_PCShippingnoticeView where 1=1 {1} ORDER BY LDateTime DESC", cols, where);

            DataTable dt = warehouseBase.GetDataTable(sql);
            string Lso = "";

            foreach (DataRow dr in dt.Rows)
            {
                ListViewItem lvitem = null;
                // Consecutive rows with the same Lso belong to one notice. Only the first shows
                // the number and increments djSum; the rest get an empty first cell. The check
                // compares only with the previous row.
                if (Lso == dr[1].ToString())
                {
                    lvitem = new ListViewItem("");
                }
                else
                {
                    lvitem = new ListViewItem(dr[1].ToString());
                    djSum = djSum + 1;
                }
                // Starts at column 2 because SPUid goes to Tag and Lso is already the item text.
                for (int i = 2; i < dt.Columns.Count; i++)
                {
                    if (dt.Columns[i].ColumnName == "LStatus")
                    {
                        string LStatus = dr[i].ToString();
                        // Status 3 rows are struck through in red and status 0 rows are blue. The
                        // cell text comes from AppConfig.GetDocumentStatus rather than the raw
                        // code.
                        if (LStatus == "3")
                        {
                            lvitem.Font = new Font("宋体", 11F, FontStyle.Strikeout);
                            lvitem.ForeColor = Color.Red;
                        }
                        else if (LStatus == "0")
                        {
                            lvitem.ForeColor = Color.Blue;
                        }
                        lvitem.SubItems.Add(AppConfig.GetDocumentStatus(LStatus));
                    }
                    else
                    {
                        lvitem.SubItems.Add(dr[i].ToString());
                    }
                }
                // zsum counts detail rows, while djSum counts notices.
                zsum = zsum + 1;

                // Tag keeps SPUid, the id GetCKdata and GetPrintCKdata filter on.
                lvitem.Tag = dr[0];
                Lso = dr["Lso"].ToString();

                lvdata.Items.Add(lvitem);
            }
            lvdata.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
        }


        /// <summary>
        /// 获取出库未发单信息
        /// </summary>
        /// <param name="lvdata"></param>
        public void GetSalesNotSentInfo(string where, ref ListView lvdata, ref int zsum, ref int djSum)
        {
            zsum = 0;
            djSum = 0;
            List<string> listdata = GetWFCXCloums();

            string cols = "";
            for (int i = 0; i < CXColounmVal.Count; i++)
            {
                cols += CXColounmVal[i] + ",";
            }

            for (int i = 0; i < listdata.Count; i++)
            {
                lvdata.Columns.Add(listdata[i]);
            }
            // Only approved notices (LStatus 1) that still have a remaining quantity above zero
            // are listed.
            string sql = string.Format(@"select Lso,Ltype,CusName,{0}LCqty,LSqty,ZRemark,LZDdate,Luid  
                                         from lt_PCShippingnoticeView where LSqty > 0 and LStatus =1 and 1=1 {1} ORDER BY LDateTime DESC", cols, where);

            DataTable dt = warehouseBase.GetDataTable(sql);
            string Lso = "";
            foreach (DataRow dr in dt.Rows)
            {
                ListViewItem lvitem = null;
                if (Lso == dr[0].ToString())
                {
                    lvitem = new ListViewItem("");
                }
                else
                {
                    lvitem = new ListViewItem(dr[0].ToString());
                    djSum = djSum + 1;
                }
                // Starts at 1 because column 0, Lso, is already the item text.
                for (int i = 1; i < dt.Columns.Count; i++)
                {
                    lvitem.SubItems.Add(dr[i].ToString());
                }
                // Tag packs the ordered quantity and Luid into one string, e.g. LCqty 10 and Luid
                // 57 give "10,57", for the caller to split.
                lvitem.Tag = dr["LCqty"] + ","+dr["Luid"];
                Lso = dr["Lso"].ToString();

                lvdata.Items.Add(lvitem);
            }
            zsum = dt.Rows.Count;
            lvdata.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
        }

        /// <summary>
        /// 获取出库库存去向
        /// </summary>
        /// <param name="lvdata"></param>
        public void GetHWdata(int LCqty, int LAuid, ref ListView lvdata)
        {

            // The stored procedure GetMShippingHW produces the rows. The first two columns of each
            // become one two-cell item, added after any items lvdata already holds.
            string sql = string.Format(@"call GetMShippingHW({0},{1})", LCqty, LAuid);

            DataTable dt = warehouseBase.GetDataTable(sql);
            foreach (DataRow dr in dt.Rows)
            {
                lvdata.Items.Add(new ListViewItem(new string[] { dr[0].ToString(), dr[1].ToString() }));
            }
        }

        /// <summary>
        /// 获取出库单详情  修改使用
        /// </summary>
        /// <param name="Luid"></param>
        /// <returns></returns>
        public List<MShippingNoticeS> GetCKdata(int Luid)
        {
            // Returns every view row, one per detail line, of the notice whose SPUid equals Luid.
            string sql = string.Format(@"select * from lt_pcshippingnoticeview where SPUid = {0}", Luid);
            List<MShippingNoticeS> Datalist = warehouseBaseS.FindList(sql);

            return Datalist;
        }

        public void GetDelte(string Luid)
        {
            int id;
            // A non-numeric id makes the method return without doing anything.
            if (!int.TryParse(Luid, out id))
                return;
            // Only voided (2) or pending (0) notices are deleted; for an approved notice the
            // delete affects 0 rows.
            string sql = string.Format(@"delete from lt_ShippingNotice where (LStatus = 2 or LStatus = 0) and Luid = {0}", id);
            if (warehouseBase.UpdateSql(sql) > 0)
            {
                // Detail rows are removed only when the header delete affected a row, so an
                // approved notice keeps both header and details.
                sql = string.Format(@"delete from lt_ShippingNotice_sub where Lsuid in ({0})", id);
                warehouseBase.UpdateSql(sql);
            }

        }

        /// <summary>
        /// 获取出库单详情  打印使用
        /// </summary>
        /// <param name="Luid"></param>
        /// <returns></returns>
        public List<MPrintShippingNoticeS> GetPrintCKdata(int Luid)
        {
            WarehouseBase<MPrintShippingNoticeS> warehouseBase_print = new WarehouseBase<MPrintShippingNoticeS>("lt_PCShippingnoticeView");

            // Aliases map view columns onto MPrintShippingNoticeS property names, e.g. LSqty
            // becomes Lqty and LSsum becomes Lsum. Rows are sorted by EPC.
            string sql = string.Format(@"select SPUid,Lso as Lno,Ltype,LZDuser,LJBuser,LZDdate,CusName as LCusName,Cname as LCName,Wname as LWName,
                                        LRemark,Lepc,Lval01,Lval02,Lval03,Lprice,LSqty as Lqty,LSsum as Lsum,LHW,ZRemark as LZRemark
                                        from lt_PCShippingnoticeView where SPUid = {0} order by Lepc", Luid);
            List<MPrintShippingNoticeS> Datalist = warehouseBase_print.FindList(sql);

            return Datalist;
        }

        /// <summary>
        /// 获取打印表头
        /// </summary>
        /// <returns></returns>
        public DataTable GetPrintCloums()
        {
            DataTable dt = new DataTable();
            //表格数据
            dt.Columns.Add("Pur_Colum_Name01");
            dt.Columns.Add("Pur_Colum_Name02");
            dt.Columns.Add("Pur_Colum_Name03");
            dt.Columns.Add("Pur_Colum_Name04");
            dt.Columns.Add("Pur_Colum_Name05");
            dt.Columns.Add("Pur_Colum_Name06");
            dt.Columns.Add("Pur_Colum_Name07");
            dt.Columns.Add("Pur_Colum_Name08");
            dt.Columns.Add("Pur_Colum_Name09");
            CorrespondenceTableComm correspondenceTableComm = new CorrespondenceTableComm();
            // The three custom headers are taken by index from category 3, so that configuration
            // needs at least three entries or list[2] throws.
            List<MCorrespondenceTable> list = correspondenceTableComm.GetInfo(3);
            // A single row of header texts, one per column of the print grid.
            DataRow dr = dt.NewRow();
            dr[0] = "EPC";
            dr[1] = list[0].LclsName;
            dr[2] = list[1].LclsName;
            dr[3] = list[2].LclsName;
            dr[4] = "货位/数量";
            dr[5] = "单价";
            dr[6] = "总数量";
            dr[7] = "总金额";
            dr[8] = "备注";
            dt.Rows.Add(dr);
            return dt;
        }


        /// <summary>
        /// 获取打印数据
        /// </summary>
        /// <param name="Luid"></param>
        /// <returns></returns>
        public DataTable GetPrint(int Luid)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Sal_No"); //单据编号
            dt.Columns.Add("Sal_Type");//出库类型
            dt.Columns.Add("Sal_CuSname");//客户名称
            dt.Columns.Add("Sal_ZDUser");//制单人
            dt.Columns.Add("Sal_JBUser");//经办人
            dt.Columns.Add("Sal_Cname"); //出库货区
            dt.Columns.Add("Sal_Wname"); //出库仓库
            dt.Columns.Add("Sal_Remark");//出库单备注


            dt.Columns.Add("Sal_data_EPC"); //EPC
            dt.Columns.Add("Sal_data_ZD01");  //自定义
            dt.Columns.Add("Sal_data_ZD02");  //自定义
            dt.Columns.Add("Sal_data_ZD03");  //自定义
            dt.Columns.Add("Sal_data_Price");  //物料单价
            // Quantity and amount are typed columns so the report can treat them as numbers; the
            // other columns hold strings.
            dt.Columns.Add("Sal_data_Qty", typeof(Int32)); //出库数量
            dt.Columns.Add("Sal_data_Sum", typeof(decimal));  //出库金额
            dt.Columns.Add("Sal_data_HW");//货位
            dt.Columns.Add("Sal_data_Remark");//物料备注
            dt.Columns.Add("Sal_ZDDate");//制单日期

            // Header fields are copied onto every detail row, so the print source is one flat
            // table.
            List<MPrintShippingNoticeS> Datalist = GetPrintCKdata(Luid);
            for (int i = 0; i < Datalist.Count; i++)
            {
                DataRow dr = dt.NewRow();
                dr[0] = Datalist[i].Lno;
                dr[1] = Datalist[i].Ltype;
                dr[2] = Datalist[i].LCusName;
                dr[3] = Datalist[i].LZDuser;
                dr[4] = Datalist[i].LJBuser;
                dr[5] = Datalist[i].LCName;
                dr[6] = Datalist[i].LWName;
                // LRemark fills the notice remark column, and LZRemark (aliased from ZRemark)
                // fills the material remark column.
                dr[7] = Datalist[i].LRemark;
                dr[8] = Datalist[i].Lepc;
                dr[9] = Datalist[i].Lval01;
                dr[10] = Datalist[i].Lval02;
                dr[11] = Datalist[i].Lval03;
                dr[12] = Datalist[i].Lprice;
                dr[13] = Datalist[i].Lqty;
                dr[14] = Datalist[i].Lsum;
                dr[15] = Datalist[i].LHW;
                dr[16] = Datalist[i].LZRemark;
                dr[17] = Datalist[i].LZDdate;
                dt.Rows.Add(dr);

            }
            return dt;
        }

        /// <summary>
        /// 审核反审核提交作废
        /// </summary>
        /// <param name="index"></param>
        /// <param name="Luid"></param>
        /// <returns></returns>
        public string GetChecks(int index, int Luid)
        {
            string msg = "";
            // Each branch updates only from the expected status, so 0 rows affected means the
            // notice was not in that state or does not exist. Any other index returns an empty
            // message.
            if (index == 1)//审核
            {
                // Approval moves 0 to 1 and records the current user and time.
                string sql = string.Format(@"update lt_shippingnotice set LStatus = 1,LSHUser='{1}',LSHDate=now() where LStatus = 0 and Luid = {0}", Luid, EscapeSql(AppConfig.UserName));
                if (warehouseBase.UpdateSql(sql) > 0)
                {
                    msg = "审核成功！";
                }
                else
                {
                    msg = "审核失败，单据非待审核状态！";
                }
            }
            else if (index == 2)//反审核
            {
                // Unapproval moves 1 back to 0 and clears the approver name and date.
                string sql = string.Format(@"update lt_shippingnotice set LStatus = 0,LSHUser='',LSHDate='' where LStatus = 1 and Luid = {0}", Luid, AppConfig.UserName);
                if (warehouseBase.UpdateSql(sql) > 0)
                {
                    msg = "反审核成功";
                }
                else
                {
                    msg = "反审核失败，单据非审核状态！";
                }
            }
            else if (index == 3)//报废
            {
                // Void moves only a pending notice (0) to 2.
                string sql = @"update lt_shippingnotice set LStatus = 2 where LStatus = 0 and Luid = " + Luid;
                if (warehouseBase.UpdateSql(sql) > 0)
                {
                    msg = "报废成功！";
                }
                else
                {
                    msg = "报废失败，单据非待审核状态！";
                }
            }
            return msg;
        }
    }
}
