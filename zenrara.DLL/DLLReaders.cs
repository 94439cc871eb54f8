/*
 * Reads every lt_Readers row as MReaders entities and produces number strings through
 * AppCommon.GetNumber.
 */
using zenrara.DAL;
using zenrara.Model;
using System.Collections.Generic;

namespace zenrara.DLL
{
    public class DLLReaders
    {
        private readonly WarehouseBase<MReaders> warehouseBase = new WarehouseBase<MReaders>("lt_Readers");

        /// <summary>
        /// 获取字符串
        /// </summary>
        public string GetLno(string QZ)
        {
            // GetNumber's result is split on commas and only the second part is returned, so it
            // must contain at least one comma. The table key passed is lt_users, with QZ as the
            // prefix.
            string[] NOIDval = AppCommon.GetNumber("lt_users", QZ).Split(',');
            return NOIDval[1];
        }

        /// <summary>
        /// 获取读写器信息
        /// </summary>
        public List<MReaders> GetInfo()
        {
            string Sql = @"select * from lt_Readers ";
            List<MReaders> mReaders = warehouseBase.FindList(Sql);
            return mReaders;
        }
    }
}
