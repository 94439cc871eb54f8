/*
 * Reads, saves and deletes storehouse rows in lt_storehouse through one WarehouseBase bound to
 * that table.
 */
using zenrara.Common;
using zenrara.DAL;
using zenrara.Model;
using System;
using System.Collections.Generic;

namespace zenrara.DLL
{
    public class DLLStorehouse
    {
        WarehouseBase<MStorehouse> warehouseBase = new WarehouseBase<MStorehouse>("lt_storehouse");
        /// <summary>
        /// 获取仓库信息
        /// </summary>
        public List<MStorehouse> GetInfo()
        {
            string sql = "select * from lt_storehouse ";
            List<MStorehouse> mWarehouses = warehouseBase.FindList(sql);
            return mWarehouses;
        }

        /// <summary>
        /// 保存Warehouse
        /// </summary>
        /// <param name="mWarehouse"></param>
        /// <returns></returns>
        public bool GetSave(MStorehouse mWarehouse)
        {
            bool saved = false;
            try
            {
                int rows = 0;
                // A Luid of 0 marks a new record, which is inserted; any other value updates the
                // existing row.
                if (mWarehouse.Luid != 0)
                {
                    rows = warehouseBase.GetUpdate(mWarehouse, false);
                }
                else
                {
                    rows = warehouseBase.GetInsert(mWarehouse);
                }
                // Success means at least one affected row; any exception is logged under 仓库管理 and
                // reported as false.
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
            string sql = string.Format(@"delete from lt_storehouse where Luid = {0}", Luid);
            // Returns the affected row count, 0 when no row has that Luid.
            return warehouseBase.GetDelete(sql);
        }
    }
}
