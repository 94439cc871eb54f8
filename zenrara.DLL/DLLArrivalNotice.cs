/*
 * Manages arrival notices, which are a header row in lt_arrivalnotice plus detail rows in
 * lt_arrivalnotice_sub. The code saves them, lists them into a ListView, flattens them for
 * printing and moves them through status changes. Save gives each new header a flow number, then
 * replaces all of its detail rows by deleting and reinserting them. GetChecks drives the status:
 * auditing turns each detail quantity into single lt_stock rows with fresh EPC numbers, reversing
 * the audit deletes them, and scrapping only changes the status. The header builders fill
 * ColounmVal and CXColounmVal in step with the names they return, and GetInfo calls GetCXCloums
 * first so its select list matches the headers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using zenrara.Common;
using zenrara.DAL;
using zenrara.Model;
using System.Drawing;
using System.Data;
using System.Data.SqlClient;

namespace zenrara.DLL
{
    public class DLLArrivalNotice
    {
        /// <summary>
        /// Holds the database column expressions for GetCloums, in the same order as the header
        /// names it returns. It is cleared and refilled on every call.
        /// </summary>
        private List<string> ColounmVal = new List<string>();
        /// <summary>
        /// Works like ColounmVal but for GetCXCloums. GetInfo reads it to build the middle of its
        /// select list, so it only holds the right values after GetCXCloums has run.
        /// </summary>
        private List<string> CXColounmVal = new List<string>();

        private readonly WarehouseBase<MArrivalNotice> warehouseBase = new WarehouseBase<MArrivalNotice>("lt_arrivalnotice");
        private readonly WarehouseBase<MArrivalNoticeSub> warehouseBase_sub = new WarehouseBase<MArrivalNoticeSub>("lt_arrivalnotice_sub");
        /// <summary>
        /// Typed over the view model but bound to the header table name; GetCKdata uses it to map
        /// v_ArrivalNoticeView rows.
        /// </summary>
        private readonly WarehouseBase<Mv_ArrivalNoticeView> warehouseBaseS = new WarehouseBase<Mv_ArrivalNoticeView>("lt_arrivalnotice");

        /// <summary>
        /// Prepares free text for a single-quoted SQL literal. Null becomes empty, and each
        /// backslash and each single quote is doubled, so a'b\c becomes a''b\\c.
        /// </summary>
        private static string SqlText(string value)
        {
            return (value ?? "").Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// 获取配置信息
        /// </summary>
        /// <returns></returns>
        private MConfig GetMConfig()
        {
            DLLSysConfig sysConfigDll = new DLLSysConfig();
            MConfig mConfig = sysConfigDll.GetInfo();
            return mConfig;
        }

        /// <summary>
        /// 流水号
        /// </summary>
        /// <returns></returns>
        private string[] GetNo()
        {
            // The flow-number string is comma-separated, and the prefix comes from config Lsto.
            // Callers read element 0 as the new id and element 1 as the document number.
            string[] Nos = AppCommon.GetNumberFlow("lt_arrivalnotice", GetMConfig().Lsto).Split(',');//流水单号
            return Nos;
        }

        //获取到货列表列
        public List<string> GetCloums()
        {
            // Clearing first keeps ColounmVal the same length and order as the returned names when
            // the method is called again.
            ColounmVal.Clear();
            CorrespondenceTableComm correspondenceTableComm = new CorrespondenceTableComm();
            List<MCorrespondenceTable> mCorrespondence = correspondenceTableComm.GetInfo(5);//列
            List<string> cloums = new List<string>();
            for (int i = 0; i < mCorrespondence.Count; i++)
            {
                cloums.Add(mCorrespondence[i].LclsName);
                ColounmVal.Add(mCorrespondence[i].Lval);
            }
            return cloums;
        }

        //入库查询列
        private List<string> GetCXCloums()
        {
            CXColounmVal.Clear();
            CorrespondenceTableComm correspondenceTableComm = new CorrespondenceTableComm();
            List<MCorrespondenceTable> mCorrespondence = correspondenceTableComm.GetInfo(true);
            // These four fixed headers line up with Lpo, Ltype, Sname and Cname in GetInfo's
            // select. Luid gets no header because it becomes the item Tag.
            List<string> cloums = new List<string>() { "单据编号", "入库类型", "供应商", "入库园区" };
            for (int i = 0; i < mCorrespondence.Count; i++)
            {
                cloums.Add(mCorrespondence[i].LclsName);
                CXColounmVal.Add(mCorrespondence[i].Lval);
            }

            // These ten trailing headers match Lqty through LDateTime, in order, in GetInfo's
            // select. Adding or moving one here needs the same change there.
            cloums.Add("入库数量");
            cloums.Add("入库单价");
            cloums.Add("总金额");
            cloums.Add("物料备注");
            cloums.Add("单据状态");
            cloums.Add("单据备注");
            cloums.Add("制单人");
            cloums.Add("经办人");
            cloums.Add("制单日期");
            cloums.Add("操作时间");
            return cloums;
        }

        /// <summary>
        /// 打印明细列
        /// </summary>
        /// <returns></returns>
        public DataTable GetPrintCloums()
        {
            DataTable tableD = new DataTable();
            tableD.Columns.Add("Pur_Colum_Name01");
            tableD.Columns.Add("Pur_Colum_Name02");
            tableD.Columns.Add("Pur_Colum_Name03");
            tableD.Columns.Add("Pur_Colum_Name04");
            tableD.Columns.Add("Pur_Colum_Name05");
            tableD.Columns.Add("Pur_Colum_Name06");
            tableD.Columns.Add("Pur_Colum_Name07");

            CorrespondenceTableComm correspondenceTableComm = new CorrespondenceTableComm();
            // Only the first three configured names are used, so category 3 must have at least
            // three entries or the indexing below throws.
            List<MCorrespondenceTable> mCorrespondences = correspondenceTableComm.GetInfo(3);//列
            // Builds a single row that holds the seven column captions for the print layout.
            DataRow dr = tableD.NewRow();
            dr[0] = "序号";
            dr[1] = mCorrespondences[0].LclsName;
            dr[2] = mCorrespondences[1].LclsName;
            dr[3] = mCorrespondences[2].LclsName;
            dr[4] = "入库数量";
            dr[5] = "净重";
            dr[6] = "备注";
            tableD.Rows.Add(dr);
            return tableD;
        }

        /// <summary>
        /// 保存订单主表及订单明细
        /// </summary>
        /// <param name="mArrivalNotice">入库单</param>
        /// <param name="mArrivalNoticeSubs">入库单明细列表</param>
        /// <param name="msg">提示信息</param>
        public void Save(MArrivalNotice mArrivalNotice, List<MArrivalNoticeSub> mArrivalNoticeSubs, out string msg, out string Lno,out int NewLuid)
        {
            msg = "";
            Lno = "";
            // An update keeps the existing id; for a new header this value is replaced below by
            // the flow number.
            NewLuid = mArrivalNotice.Luid;
            try
            {


                if (mArrivalNotice.Luid == 0)
                {
                    // Only new headers get a creation timestamp; updates leave LDateTime as
                    // supplied.
                    mArrivalNotice.LDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    string[] Nos = GetNo();
                    // Element 0 must parse as an integer, or int.Parse throws and the catch
                    // reports its message. This value keys the detail rows written below.
                    NewLuid = int.Parse(Nos[0]);
                    Lno = Nos[1];
                    mArrivalNotice.Lpo = Lno;

                warehouseBase.GetInsert(mArrivalNotice);
                msg = "新增成功！";
                }
                else
                {
                    // The true argument is passed through to GetUpdate. Zero affected rows is
                    // reported as an already audited document, and the method returns before the
                    // detail rows are touched.
                    int rm = warehouseBase.GetUpdate(mArrivalNotice, true);
                    if (rm > 0)
                    {
                        msg = "修改成功！";
                    }
                    else
                    {
                        msg = "修改失败，单据已审核！";
                        return;
                    }
                }

                List<string> sql = new List<string>();
                // Existing details are removed before reinsertion so that saving again replaces
                // them rather than duplicating them. With an empty list nothing is deleted and an
                // empty batch is sent.
                if (mArrivalNoticeSubs.Count > 0)
                sql.Add("delete from lt_arrivalnotice_sub where Lsuid = " + NewLuid);
                for (int i = 0; i < mArrivalNoticeSubs.Count; i++)
                {
                    // Lqty is written unquoted, while Lprice and Lsum are written as quoted
                    // strings; only the remark goes through SqlText.
                    string sql_sub = string.Format(@"insert into lt_arrivalnotice_sub (Lsuid,LAuid,Lqty,Lprice,Lsum,LRemark) values 
                                                                                  ({0},{1},{2},'{3}','{4}','{5}')",
                    NewLuid, mArrivalNoticeSubs[i].LAuid, mArrivalNoticeSubs[i].Lqty, mArrivalNoticeSubs[i].Lprice, mArrivalNoticeSubs[i].Lsum, SqlText(mArrivalNoticeSubs[i].LRemark));
                    sql.Add(sql_sub);
                }
                // All the delete and insert statements are handed over together as one list, after
                // the header insert or update has already run.
                warehouseBase_sub.SetExecuteSqlTransaction(sql);
            }
            catch (Exception ex)
            {
                // Any failure, such as a failed parse or a database error, ends up only in msg.
                // Lno and NewLuid keep whatever was set before the exception.
                msg = ex.Message;
                return;
                
            }
        }

        //查询
        public void GetInfo(string where, ref ListView lvdata, ref int zsum,ref int djSum)
        {
            zsum = 0;
            djSum = 0;
            // Must run before collumV is built, because it refills CXColounmVal.
            List<string> columsName = GetCXCloums();
            string collumV = "";
            for (int i = 0; i < CXColounmVal.Count; i++)
            {
                // Each expression gets a trailing comma so the list sits directly before Lqty.
                // With no configured columns, collumV is empty and the select is still well
                // formed.
                collumV += CXColounmVal[i] + ",";
            }

            for (int j = 0; j < columsName.Count; j++)
            {
                // Headers are appended to whatever columns lvdata already has.
                lvdata.Columns.Add(columsName[j]);
            }
            // where is pasted after 1=1, so callers pass an empty string or a fragment that starts
            // with and. Column 0 (Luid) and column 1 (Lpo) are read by position below.
            string sql = string.Format(@"select Luid,Lpo,Ltype,Sname,Cname,{0}Lqty,Lprice,Lsum,SRemark,LStatus,LRemark,LZDuser,LJBuser,LZDdate,LDateTime 
                                         from v_ArrivalNoticeView where 1=1 {1} ORDER BY LDateTime DESC", collumV, where);

            DataTable dt = warehouseBase.GetDataTable(sql);
            string ruDhao = "";
            foreach (DataRow dr in dt.Rows)
            {
                ListViewItem item = null;
                // Each row is compared only with the previous one. A row whose Lpo repeats the
                // last one gets a blank first cell and is not counted as a new document. For
                // example, Lpo values A, A, B give djSum 2 and zsum 3.
                if (ruDhao == dr[1].ToString())
                {
                    item = new ListViewItem("");
                }
                else
                {
                    item = new ListViewItem(dr[1].ToString());
                    djSum++;
                }
                // Starts at 2 because column 0 goes to the Tag and column 1 is already the item
                // text.
                for (int i = 2; i < dt.Columns.Count; i++)
                {
                    if (dt.Columns[i].ColumnName == "LStatus")
                    {
                        string txt = dr[i].ToString();
                        // Status 2 rows are struck through in red and status 0 rows are drawn in
                        // blue; other values keep default styling. The cell shows the text from
                        // AppConfig.GetDocumentStatus, not the raw code.
                        if (txt == "2")
                        {
                            item.Font = new Font("宋体", 11, FontStyle.Strikeout);
                            item.ForeColor = Color.Red;
                        }
                        else
                        {
                            if (txt == "0")
                            {
                                item.ForeColor = Color.Blue;
                            }

                        }
                        item.SubItems.Add(AppConfig.GetDocumentStatus(txt));
                    }
                    else
                        item.SubItems.Add(dr[i].ToString());
                }
                zsum++;
                // The id is kept in the Tag so later actions can find the header without showing
                // the id.
                item.Tag = dr[0];
                ruDhao = dr["Lpo"].ToString();
                lvdata.Items.Add(item);
            }
            // Sizes columns to their header text, not to their contents.
            lvdata.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
        }

        //出库列表
        public List<Mv_ArrivalNoticeView> GetCKdata(string where)
        {
            // where is appended after 1=1, as in GetInfo.
            string sql = string.Format(@"select * from v_ArrivalNoticeView where 1=1 {0}", where);  
            List<Mv_ArrivalNoticeView> list = warehouseBaseS.FindList(sql);
            return list;

        }

        /// <summary>
        /// 出库单明细(报表对应)
        /// </summary>
        /// <returns></returns>
        public List<MPrintArrivalNoticeS> GetPrintCKdata(int Luid)
        {
            // This local instance hides the field so rows map to MPrintArrivalNoticeS, giving one
            // row per detail of the given header.
            WarehouseBase<MPrintArrivalNoticeS> warehouseBase = new WarehouseBase<MPrintArrivalNoticeS>("lt_arrivalnotice");
            string sql = string.Format(@"select luid,Lpo,Ltype,LZDuser,LJBuser,LZDdate,Sname,Cname,Wname,LRemark,
                                        Lval01, Lval02, Lval03,Lqty,Ljz,SRemark
                                        from v_arrivalnoticeview
                                        where Luid = {0}", Luid);
            List<MPrintArrivalNoticeS> list = warehouseBase.FindList(sql);
            return list;

        }

        /// <summary>
        /// 返回到货打印单(软件包路径)
        /// </summary>
        /// <param name="Luid"></param>
        /// <returns></returns>
        public DataTable GetPrint(int Luid)
        {
            // Builds one row per detail, with the header fields repeated on every row under the
            // Pur_ names that a print layout binds to.
            DataTable table = new DataTable();
            table.Columns.Add("Pur_Lpo", Type.GetType("System.String"));
            table.Columns.Add("Pur_Ltype", Type.GetType("System.String"));
            table.Columns.Add("Pur_LZDuser", Type.GetType("System.String"));
            table.Columns.Add("Pur_LJBuser", Type.GetType("System.String"));
            table.Columns.Add("Pur_LZDdate", Type.GetType("System.String"));
            table.Columns.Add("Pur_Sname", Type.GetType("System.String"));
            table.Columns.Add("Pur_Cname", Type.GetType("System.String"));
            table.Columns.Add("Pur_Wname", Type.GetType("System.String"));
            table.Columns.Add("Pur_LRemark", Type.GetType("System.String"));

            table.Columns.Add("Pur_data_Lval01", Type.GetType("System.String"));
            table.Columns.Add("Pur_data_Lval02", Type.GetType("System.String"));
            table.Columns.Add("Pur_data_Lval03", Type.GetType("System.String"));
            // Only the quantity is typed Int32; every other column holds text.
            table.Columns.Add("Pur_data_Lqty", Type.GetType("System.Int32"));
            table.Columns.Add("Pur_data_Ljz", Type.GetType("System.String"));
            table.Columns.Add("Pur_data_SRemark", Type.GetType("System.String"));
            table.Columns.Add("Pur_Lxh");

            List<MPrintArrivalNoticeS> mPrints = GetPrintCKdata(Luid);
            for (int i = 0; i < mPrints.Count; i++)
            {
                DataRow dataRow = table.NewRow();
                dataRow[0] = mPrints[i].Lpo;
                dataRow[1] = mPrints[i].Ltype;
                dataRow[2] = mPrints[i].LZDuser;
                dataRow[3] = mPrints[i].LJBuser;
                dataRow[4] = mPrints[i].LZDdate;
                dataRow[5] = mPrints[i].Sname;
                dataRow[6] = mPrints[i].Cname;
                dataRow[7] = mPrints[i].Wname;
                dataRow[8] = mPrints[i].LRemark;

                dataRow[9] = mPrints[i].Lval01;
                dataRow[10] = mPrints[i].Lval02;
                dataRow[11] = mPrints[i].Lval03;
                dataRow[12] = mPrints[i].Lqty;
                dataRow[13] = mPrints[i].Ljz;
                dataRow[14] = mPrints[i].SRemark;

                // A 1-based line number, so the first detail gets 1.
                dataRow[15] = i + 1;
                table.Rows.Add(dataRow);
            }
            return table;
        }
        /// <summary>
        /// 获取EPC
        /// </summary>
        /// <returns></returns>
        public string GetEPC()
        {
            // Each call asks for a new flow number with the fixed prefix T and returns its second
            // part.
            string[] Nos = AppCommon.GetNumberFlow("lt_arrivalnotice", "T").Split(',');//流水单号

            return Nos[1];
        }
        /// <summary>
        /// 打印收货单审核处理
        /// </summary>
        /// <param name="Luid"></param>
        public string GetChecks(int index, int Luid, List<MArrivalNoticeSub> mArrivalNoticeSubs, int LCuid)
        {
            string msg = "";
            //审核
            if (index == 1)
            {
                // The LStatus = 0 guard means the update only affects a row while the document is
                // still pending. A second audit therefore changes nothing and adds no stock.
                string sql = @"update lt_arrivalnotice set LStatus = 1 where LStatus = 0 and Luid = " + Luid;
                if (warehouseBase.UpdateSql(sql) > 0)
                {

                    List<string> sqls = new List<string>();
                    for (int i = 0; i < mArrivalNoticeSubs.Count; i++)
                    {
                        // Creates one stock row per unit of quantity, each with its own GetEPC
                        // value. Details with Lqty 3 and 2 produce five inserts and five GetEPC
                        // calls; a zero or negative quantity adds none.
                        for (int j = 0; j < mArrivalNoticeSubs[i].Lqty; j++)
                        {
                            string sqlSub = string.Format(@"insert into lt_stock (LASuid,LAuid,Lepc,LDateTime,LCuid) values ({0},{1},'{2}',now(),{3})", Luid, mArrivalNoticeSubs[i].LAuid, GetEPC(),LCuid);
                            sqls.Add(sqlSub);
                        }
                    }
                    // The stock inserts run after the status update has already been applied.
                    warehouseBase.SetExecuteSqlTransaction(sqls);
                    msg = "审核成功！";
                }
                else
                {
                    msg = "审核失败，单据非待审核状态！";
                }

            }
            else if (index == 2)
            {
                // Only reverses an audited document, moving it from status 1 back to 0.
                string sql = @"update lt_arrivalnotice set LStatus = 0 where LStatus = 1 and Luid = " + Luid;
                if (warehouseBase.UpdateSql(sql) > 0)
                {
                    List<string> sqls = new List<string>();
                    for (int i = 0; i < mArrivalNoticeSubs.Count; i++)
                    {
                        // The same delete is queued once per detail entry and removes every stock
                        // row created for this header. An empty detail list queues nothing.
                        string sqlSub = string.Format("delete from lt_stock where  LASuid={0}",Luid);
                        sqls.Add(sqlSub);
                    }
                    warehouseBase.SetExecuteSqlTransaction(sqls);
                    msg = "反审核成功";
                }
                else
                {
                    msg = "反审核失败，单据非审核状态！";
                }
            }
            else if (index == 3)
            {
                // Scrapping is only allowed from pending status 0 and touches no stock rows.
                string sql = @"update lt_arrivalnotice set LStatus = 2 where LStatus = 0 and Luid = " + Luid;
                if (warehouseBase.UpdateSql(sql) > 0)
                {
                    msg = "报废成功！";
                }
                else
                {
                    msg = "报废失败，单据非待审核状态！";
                }
            }
            // Any index other than 1, 2 or 3 returns an empty message and changes nothing.
            return msg;

        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="Luid"></param>
        public void GetDelte(string Luid)
        {
            int id;
            // A non-numeric id is ignored without a message.
            if (!int.TryParse(Luid, out id))
                return;
            //删除主表
            string sql = string.Format(@"delete from lt_arrivalnotice where (LStatus = 0 or LStatus = 2) and Luid = {0}", id);
            // Details are only deleted when the header delete removed a row, so documents in
            // status 1 keep both their header and their details.
            if (warehouseBase.UpdateSql(sql) > 0)
            {
                //删除明细
                sql = string.Format(@"delete from lt_arrivalnotice_sub where Lsuid in ({0})", id);
                warehouseBase.UpdateSql(sql);
            }

        }
    }
}
