/*
 * Reads, saves and deletes lt_Cargoarea records. GetInfo lists all records or only enabled ones,
 * GetSave inserts or updates by Luid and reports success as a boolean, and GetDelte deletes by id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using zenrara.Common;
using zenrara.DAL;
using zenrara.Model;

namespace zenrara.DLL
{
    public class DLLCargoarea
    {
        private readonly WarehouseBase<MCargoarea> warehouseBase = new WarehouseBase<MCargoarea>("lt_Cargoarea");

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="blg"></param>
        /// <returns></returns>
        public List<MCargoarea> GetInfo(bool blg)
        {
            string sql = "select * from lt_Cargoarea";
            // Passing true limits the list to rows with LEnabled set.
            if (blg)
                sql = "select * from lt_Cargoarea where LEnabled = true";
            List<MCargoarea> list = warehouseBase.FindList(sql);
            return list;

        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="mCargoarea"></param>
        public bool GetSave(MCargoarea mCargoarea)
        {
            bool saved = false;
            try
            {
                int rows = 0;
                // A nonzero Luid means an existing record; zero means a new one to insert.
                if (mCargoarea.Luid != 0)
                {
                    rows = warehouseBase.GetUpdate(mCargoarea, false);
                }
                else
                {
                    rows = warehouseBase.GetInsert(mCargoarea);
                }
                if (rows > 0)
                    saved = true;
            }
            catch (Exception ex)
            {
                // Failures are only logged under this category, and the method then returns false,
                // just as for zero affected rows.
                AppCommon.SetLog(ex.Message, "货区管理");
            }
            return saved;
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="Luids"></param>
        public int GetDelte(int Luids)
        {

            //删除主表
            string sql = string.Format(@"delete from lt_Cargoarea where Luid = {0}", Luids);
            // Returns GetDelete's result unchanged.
            return warehouseBase.GetDelete(sql);
        }
    }
}
