/*
 * Reads, saves and deletes warehouses in lt_Warehouse, each tied to a cargo area through LCuid.
 * Listing methods use a WarehouseBase typed to MCargoareaWarehouse, so the joined cargo area name
 * and the reduced id-and-name results map onto one model. Saves and deletes go through the
 * MWarehouse base.
 */
using zenrara.Common;
using zenrara.DAL;
using zenrara.Model;
using System;
using System.Collections.Generic;

namespace zenrara.DLL
{
    public class DLLWarehouse
    {
        WarehouseBase<MWarehouse> warehouseBase = new WarehouseBase<MWarehouse>("lt_Warehouse");

        /// <summary>
        /// 获取仓库信息
        /// </summary>
        public List<MCargoareaWarehouse> GetInfo()
        {
            WarehouseBase<MCargoareaWarehouse> mWarehouseBase = new WarehouseBase<MCargoareaWarehouse>("lt_Warehouse");
            // LEFT JOIN keeps warehouses with no matching cargo area; their LCname is NULL.
            string sql = @"select u1.Luid,u1.Lname,u1.Lprincipal,u1.Lmj,u1.LHJCount,u1.LEmployee,u1.LAssets,u1.LCuid,u2.Lname as LCname,u1.Lremark,u1.LEnabled
                            from lt_Warehouse u1
                            LEFT JOIN lt_cargoarea u2 on u1.LCuid = u2.Luid";
            List<MCargoareaWarehouse> mWarehouses = mWarehouseBase.FindList(sql);
            return mWarehouses;
        }

        /// <summary>
        /// 保存Warehouse
        /// </summary>
        /// <param name="mWarehouse"></param>
        /// <returns></returns>
        public bool GetSave(MWarehouse mWarehouse)
        {
            bool saved = false;
            try
            {
                int rows = 0;
                // Luid 0 means a new warehouse to insert, otherwise the existing row is updated;
                // failures are logged under 仓库管理 and return false.
                if (mWarehouse.Luid != 0)
                {
                    rows = warehouseBase.GetUpdate(mWarehouse, false);
                }
                else
                {
                    rows = warehouseBase.GetInsert(mWarehouse);
                }
                if (rows > 0) saved = true;
            }
            catch (Exception ex)
            {
                AppCommon.SetLog(ex.Message, "仓库管理");
            }
            return saved;
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="Luid"></param>
        /// <returns></returns>
        public int GetDelte(int Luid)
        {
            string sql = string.Format(@"delete from lt_Warehouse where Luid = {0}", Luid);
            // Only the warehouse row is removed; returns the affected count.
            return warehouseBase.GetDelete(sql);
        }

        /// <summary>
        /// 获取数据源
        /// </summary>
        /// <returns></returns>
        public List<MCargoareaWarehouse> GetInfos()
        {
            WarehouseBase<MCargoareaWarehouse> mWarehouseBase = new WarehouseBase<MCargoareaWarehouse>("lt_Warehouse");
            // Only enabled warehouses, with just id and name.
            string sql = "select Luid,Lname from lt_Warehouse where LEnabled = 1";
            List<MCargoareaWarehouse> mWarehouses = mWarehouseBase.FindList(sql);
            return mWarehouses;
        }

        /// <summary>
        /// 通过库区ID获取仓库信息
        /// </summary>
        /// <param name="LcaID"></param>
        /// <returns></returns>
        public List<MCargoareaWarehouse> GetInfos(int LcaID)
        {
            WarehouseBase<MCargoareaWarehouse> mWarehouseBase = new WarehouseBase<MCargoareaWarehouse>("lt_Warehouse");
            // The conditions on u2 in WHERE drop rows without a matching cargo area, so this acts
            // as an inner join: only enabled warehouses in the enabled cargo area LcaID are
            // returned.
            string sql = @"select u1.Luid,u1.Lname 
                            from lt_Warehouse u1
                            left join lt_cargoarea u2 on u1.LCuid = u2.Luid
                            where (u2.LEnabled = 1 and u1.LEnabled = 1) and u2.Luid = " + LcaID;
            List<MCargoareaWarehouse> mWarehouses = mWarehouseBase.FindList(sql);
            return mWarehouses;
        }
    }
}
