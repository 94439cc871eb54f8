/*
 * Reads and updates lookup rows in lt_CorrespondenceTable through one shared WarehouseBase. The
 * GetInfo overloads return all rows, only enabled rows, or the first k enabled rows. UpdateVal
 * finds a row by its Lval among all rows, changes its class name and enabled flag, and writes it
 * back.
 */
using zenrara.DAL;
using zenrara.Model;
using System;
using System.Collections.Generic;

namespace zenrara.DLL
{
    public  class CorrespondenceTableComm
    {
        /// <summary>
        /// 对应表操作类
        /// </summary>
        private readonly WarehouseBase<MCorrespondenceTable> Correspondence_Rep = new WarehouseBase<MCorrespondenceTable>("lt_CorrespondenceTable");

        /// <summary>
        /// 获取对应值
        /// </summary>
        /// <param name="blg">true 启用</param>
        /// <returns></returns>
        public List<MCorrespondenceTable> GetInfo(bool blg)
        {
            string sql = "select * from lt_CorrespondenceTable";
            if (blg)
                sql = "select * from lt_CorrespondenceTable where LEnabled = true";

            List<MCorrespondenceTable> listResult = Correspondence_Rep.FindList(sql);
            return listResult;
        }

        public List<MCorrespondenceTable> GetInfo(int k)
        {
            // MySQL limit 0,k returns at most k enabled rows starting from offset 0, so k of 0
            // gives an empty list.
            string sql = string.Format(@"select * from lt_CorrespondenceTable where LEnabled = true limit 0,{0}",k);

            List<MCorrespondenceTable> listResult = Correspondence_Rep.FindList(sql);
            return listResult;
        }

        /// <summary>
        /// 修改启用值
        /// </summary>
        /// <param name="val">值</param>
        /// <param name="ClsName">类名</param>
        /// <param name="IsEnabled">是否启用</param>
        /// <returns></returns>
        public bool UpdateVal(string val, string ClsName, bool IsEnabled)
        {
            bool status = false;
            try
            {
                // The search covers all rows, not only enabled ones, so a disabled value can be
                // enabled again. With no match, Find returns null, the next line throws, and the
                // catch logs it and returns false.
                MCorrespondenceTable mCorrespondenceTable = GetInfo(false).Find(x => x.Lval == val);
                mCorrespondenceTable.LclsName = ClsName;
                mCorrespondenceTable.LEnabled = IsEnabled;
              
                int Lres = Correspondence_Rep.GetUpdate(mCorrespondenceTable, false);
                // status becomes true only when the update reports at least one affected row.
                if (Lres > 0)
                {
                    status = true;
                }
            }
            catch (Exception ex)
            {
                AppCommon.SetLog(ex.Message, "对应值管理");
            }
            return status;
        }
    }
}
