/*
 * Handles stock-take documents, made of a header in lt_Inventory and one line per EPC in
 * lt_inventory_sub. Creating a header copies every current lt_stock row of the chosen LCuid and
 * LWuid into the sub table. SetInventorySub then marks scanned EPCs with LStatus 1, and
 * SetImportInv rebuilds that stock from the marked lines only. The other methods supply header
 * lists, paged queries, single-record reads and scrapping.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using zenrara.Common;
using zenrara.DAL;
using System.Windows.Forms;
using zenrara.Controls;
using zenrara.Model;

namespace zenrara.DLL
{
    public class DLLInventory
    {
        private readonly WarehouseBase<MInventory> warehouseBase = new WarehouseBase<MInventory>("lt_Inventory");
        private readonly WarehouseBase<MInventorySub> warehouseBase_sub = new WarehouseBase<MInventorySub>("lt_Inventory_sub");

        /// <summary>
        /// Turns null into an empty string and doubles backslashes and single quotes before the
        /// text is placed inside quotes.
        /// </summary>
        private static string SqlText(string value)
        {
            return (value ?? "").Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// 流水号
        /// </summary>
        /// <returns></returns>
        public string GetLno()
        {
            DLLSysConfig sysConfigDll = new DLLSysConfig();
            MConfig mConfig = sysConfigDll.GetInfo();
            // The number string is comma-separated, and only element 1, the document number, is
            // returned; the prefix comes from config Lpd.
            string[] Nos = AppCommon.GetNumber("lt_Inventory", mConfig.Lpd).Split(',');//流水单号
            return Nos[1];
        }

        public int GetLastLuid()
        {
            // Reads the row with the highest Luid; Save calls this right after an insert to get
            // the new header's id.
            MInventory mInventory = warehouseBase.GetEntity("select * from lt_Inventory order by Luid DESC limit 1");
            return mInventory.Luid;
        }

        /// <summary>
        /// 主表列
        /// </summary>
        /// <returns></returns>
        public List<string> GetCxCloums()
        {
            // These ten headers are applied by position to the columns of lt_pcInventoryView in
            // GetInfo.
            return new List<string>() { "序号", "盘点单号", "盘点类型", "盘点日期", "所在货区", "盘点仓库","单据状态","备注","制单人","制单时间"};
        }
        /// <summary>
        /// 子表列
        /// </summary>
        /// <returns></returns>
        public List<string> GetSubCxCloums()
        {
            CorrespondenceTableComm correspondenceTableComm = new CorrespondenceTableComm();
            List<MCorrespondenceTable> mCorrespondence = correspondenceTableComm.GetInfo(5);//列
            List<string> cloums = new List<string>();
            cloums.Add("序号");
            for (int i = 0; i < mCorrespondence.Count; i++)
            {
                cloums.Add(mCorrespondence[i].LclsName);
            }
            // The last two headers follow the configured item columns.
            cloums.Add("现有库存");
           
            cloums.Add("盘点数量");
           
            return cloums;
        }

        public List<string> GetDetailCxCloums()
        {
            CorrespondenceTableComm correspondenceTableComm = new CorrespondenceTableComm();
            List<MCorrespondenceTable> mCorrespondence = correspondenceTableComm.GetInfo(5);//列
            List<string> cloums = new List<string>() { "序号", "EPC" };
         
            for (int i = 0; i < mCorrespondence.Count; i++)
            {
                cloums.Add(mCorrespondence[i].LclsName);
            }
            return cloums;
        }
        /// <summary>
        /// 保存订单主表
        /// </summary>
        /// <param name="mInventory"></param>
        public void Save(MInventory mInventory,out string msg, out string Lno, out int NewLuid)
        {
            msg = "";
            Lno = "";
            NewLuid = 0;
            try
            {
                if (mInventory.Luid == 0)
                {
                     Lno = GetLno();
                    mInventory.Lno = Lno;
                    warehouseBase.GetInsert(mInventory);
                    
                    // The id comes from the largest Luid read after the insert.
                    NewLuid = GetLastLuid();
                    msg = "新增成功！";
                    // Copies every stock row with this header's LCuid and LWuid into the sub table
                    // under the new id, so the lines start as a snapshot of current stock.
                    string sql = string.Format(@"insert into lt_inventory_sub(LSuid,LASuid,LAuid,Lepc,LPuid) 
                                            select {0},LASuid,LAuid,Lepc,LPuid 
                                            from lt_stock where LCuid = {1} and LWuid = {2}",NewLuid,mInventory.LCuid,mInventory.LWuid);
                    warehouseBase.UpdateSql(sql);
                }
                else
                {
                    // Updates leave NewLuid at 0 and Lno empty, and do not touch the lines.
                    warehouseBase.GetUpdate(mInventory,false);
                    msg = "修改成功！";
                }
            }
            catch (Exception ex)
            {
                msg = ex.Message;
            }

        }

        /// <summary>
        /// 盘点查询
        /// </summary>
        /// <param name="where"></param>
        /// <param name="listviewitemPage"></param>
        /// <param name="listviewitemPageUpdate"></param>
        /// <returns></returns>
        public ListviewitemPage GetInfo(string where, ListviewitemPage listviewitemPage, ListviewitemPageUpdate listviewitemPageUpdate)
        {
            // The paging total uses the same filter as the page query.
            listviewitemPage.nMax = Convert.ToInt32(warehouseBase.GetScalar(string.Format("select count(Luid) from lt_pcInventoryView where 1=1 {0}", where)));
            string sql = "select *  from lt_pcInventoryView where 1=1";

            if (where != "")
                sql += where;
            // Puts the newest stock-take date first, using the limit offset,count form.
            sql += string.Format(" order by LPdate desc limit {0},{1}", listviewitemPage.nCurrent, listviewitemPage.pageSize);

            DataTable dt = warehouseBase.GetDataTable(sql);

            List<string> columsName = GetCxCloums();
            // This positional renaming needs the view to have at least ten columns.
            for (int j = 0; j < columsName.Count; j++)
            {
                dt.Columns[j].ColumnName = columsName[j];
            }

            listviewitemPage.dataTable = dt;
            listviewitemPage.listviewitemPageUpdate = listviewitemPageUpdate;
            listviewitemPage.LoadData(1);
            return listviewitemPage;
        }

        //获取选中的主表部分
        public MInventory GetUpdateInfos(int Luid)
        {
            string sql = "select * from lt_inventory where Luid = " + Luid;
            MInventory mInventory = warehouseBase.GetEntity(sql);

            return mInventory;
        }

        //获取选中的子表项
        public List<MInventoryQuerySub> GetUpdateInfo_Sub(int Luid,bool group)
        {
            WarehouseBase<MInventoryQuerySub> warehouseBase = new WarehouseBase<MInventoryQuerySub>("lt_inventory_subview");
            string sql = string.Format(@"select * from lt_inventory_subview where LSuid = {0} and LStatus = 1", Luid);
            // Without grouping, only lines marked LStatus 1 are returned. With grouping, every
            // line of the header is included and rows are collapsed to one per LAuid.
            if (group)
                sql = string.Format(@"select * from lt_inventory_subview 
                                         where LSuid = {0} 
                                         GROUP BY LAuid", Luid);
            List<MInventoryQuerySub> list = warehouseBase.FindList(sql);
            return list;
        }

        /// <summary>
        /// 导入盘点数据（默认只导入输入户的库存数据）
        /// </summary>
        /// <param name="Luid"></param>
        /// <param name="LCuid"></param>
        /// <param name="LWuid"></param>
        /// <param name="msg"></param>
        public void SetImportInv(int Luid,int LCuid,int LWuid ,out string msg)
        {
            try
            {
                msg = "";
                List<string> sql = new List<string>();
                // Queued first so the existing stock for this location is cleared before the
                // marked lines are inserted. If no line is marked, the stock for that location
                // ends up empty.
                sql.Add("delete from lt_stock where LCuid = " + LCuid + " and LWuid = "+ LWuid);

                List<MInventorySub> mInventorySubs = warehouseBase_sub.FindList("select * from lt_inventory_sub where LStatus = 1 and LSuid = " + Luid);
                for (int i = 0; i < mInventorySubs.Count; i++)
                {
                    // Each marked line is written back with its own LASuid, LAuid, EPC and LPuid,
                    // plus the location ids passed in and the current time.
                    string sqlSub = string.Format(@"insert into lt_stock(LASuid,LAuid,LCuid,LWuid,Lepc,LPuid,LDateTime) 
                                                 values ({0},{1},{2},{3},'{4}',{5},NOW())",
                                                    mInventorySubs[i].LASuid, mInventorySubs[i].LAuid,LCuid,LWuid,mInventorySubs[i].Lepc,mInventorySubs[i].LPuid);
                    sql.Add(sqlSub);
                }
                warehouseBase_sub.SetExecuteSqlTransaction(sql);
                msg = "更新成功，请查看库存！";
            }
            catch (Exception ex)
            {
                msg = ex.Message;
            }
        }

        public void GetScrapped(int Luid, out string msg)
        {
            msg = "";
            try
            {
                // Status 3 is the scrapped state, and the guard means a repeat call affects no
                // row.
                string sql = "update lt_Inventory set LStatus=3 where LStatus <> 3 and Luid =" + Luid;
                int i = warehouseBase.UpdateSql(sql);
                // Success requires exactly one affected row.
                if (i == 1)
                {
                    msg = "报废成功！";
                }
                else
                {
                    msg = "报废失败,单据已报废或检查网络是否通畅。或联系管理员解决！";
                }
            }
            catch (Exception ex)
            {
                msg = ex.Message;
            }
        }

        /// <summary>
        /// 移动盘点
        /// </summary>
        /// <param name="Luid"></param>
        /// <param name="Vals"></param>
        /// <param name="msg"></param>
        public void SetInventorySub(int Luid,List<string> Vals, ref string msg)
        {
            List<string> SQLs = new List<string>();
            for (int i = 0; i < Vals.Count; i++)
            {
                // Queues one update per scanned EPC; an EPC that is not among this header's lines
                // matches no row.
                string sql = string.Format("update lt_inventory_sub set LStatus =1 where LSuid = {0} and Lepc = '{1}'", Luid, SqlText(Vals[i]));
                SQLs.Add(sql);
            }
            warehouseBase.SetExecuteSqlTransaction(SQLs);
        }

    }
}
