/*
 * Handles system settings: updating the lt_SysConfig row, replacing the reader list in lt_Readers,
 * storing an authorization record, and checking how many days remain before it expires. The expiry
 * check compares the date held in lt_Authorization with the database server's current date. It
 * publishes the remaining days in AppConfig.AuthorizationDay.
 */
using zenrara.Common;
using zenrara.DAL;
using zenrara.Model;
using System;
using System.Collections.Generic;

namespace zenrara.DLL
{
    public class DLLSysConfig
    {
        WarehouseBase<MConfig> warehouseBase = new WarehouseBase<MConfig>("lt_SysConfig");

        /// <summary>
        /// 转义SQL字符串值
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlText(object value)
        {
            return value == null ? "" : value.ToString().Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="mConfig"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public int GetSave(MConfig mConfig, out string msg)
        {
            int rows = 0;
            try
            {
                // Only updates, never inserts, so the configuration row must already exist; 0
                // affected rows yields the 保存失败 message.
                rows = warehouseBase.GetUpdate(mConfig, false);
                if (rows > 0)
                {
                    msg = "保存成功！";
                }
                else
                {
                    msg = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                msg = ex.Message;
            }
            return rows;
        }

        /// <summary>
        /// 保存读写器
        /// </summary>
        /// <param name="mReaders"></param>
        /// <param name="msg"></param>
        public void GetIpSave(List<MReaders> mReaders, out string msg)
        {
            try
            {
                List<string> sqls = new List<string>();
                // The delete is queued first in the same batch, so the supplied list replaces the
                // whole table; an empty list just clears it.
                sqls.Add("delete from lt_Readers");
                for (int i = 0; i < mReaders.Count; i++)
                {
                    // Text fields are escaped and quoted, while Ltype and Ltypes go in unquoted as
                    // numbers.
                    string sql = string.Format(@"insert into lt_Readers (Lip,Lport,Ltype,Ltypes,Lxlh,Lwz) values ('{0}','{1}',{2},{3},'{4}','{5}')",
                        SqlText(mReaders[i].Lip), SqlText(mReaders[i].Lport), mReaders[i].Ltype, mReaders[i].Ltypes, SqlText(mReaders[i].Lxlh), SqlText(mReaders[i].Lwz));
                    sqls.Add(sql);
                }
                warehouseBase.SetExecuteSqlTransaction(sqls);
                msg = "保存成功！";
            }
            catch (Exception ex)
            {
                msg = ex.Message;
            }
        }

        /// <summary>
        /// 读取配置表
        /// </summary>
        /// <returns></returns>
        public List<MReaders> GetIPInfo()
        {
            WarehouseBase<MReaders> mWarehouse = new WarehouseBase<MReaders>("lt_Readers");
            string sql = "select * from lt_Readers ";
            List<MReaders> mReaders = mWarehouse.FindList(sql);
            return mReaders;
        }

        /// <summary>
        /// 获取配置信息
        /// </summary>
        /// <param name="LUuid"></param>
        /// <returns></returns>
        public MConfig GetInfo(int LUuid)
        {
            string sql = @"select * from lt_SysConfig where LUuid = " + LUuid;
            MConfig mConfig = warehouseBase.GetEntity(sql);
            return mConfig;
        }

        /// <summary>
        /// 获取配置信息
        /// </summary>
        /// <returns></returns>
        public MConfig GetInfo()
        {
            // Shorthand for the configuration row with LUuid 1.
            string sql = @"select * from lt_SysConfig where LUuid = 1";
            MConfig mConfig = warehouseBase.GetEntity(sql);
            return mConfig;
        }

        /// <summary>
        /// 保存授权码
        /// </summary>
        /// <param name="Red"></param>
        /// <returns></returns>
        public void GetAuthorization(string Red, out string msg)
        {
            msg = "";
            try
            {
                // Red is split on &: part 1 becomes the company name, part 2 the stored D value,
                // and part 3 the C value and its hash; part 0 is not read.
                string[] strs = Red.Split('&');

                // Steps run one at a time, not as a batch: if Red has fewer than four parts, the
                // delete and company update have already run when the index error is caught into
                // msg.
                warehouseBase.UpdateSql("delete from lt_Authorization");

                // No WHERE clause, so every configuration row gets the new company.
                warehouseBase.UpdateSql(string.Format(@"update lt_sysconfig set LCompany = '{0}'", SqlText(strs[1])));

                WarehouseBase<MAuthorization> mWarehouseBase = new WarehouseBase<MAuthorization>("lt_Authorization");
                MAuthorization mAuthorization = new MAuthorization
                {
                    LAuthorizationD = strs[2],
                    LAuthorizationC = strs[3],
                    LAuthorizationCC = AppEncryption.GetMD5Hash(strs[3])
                };
                mWarehouseBase.GetInsert(mAuthorization);
                msg = AppConfig.Rstr;
            }
            catch (Exception ex)
            {
                msg = ex.Message;
            }
        }

        public bool GetAuthorizationBlgDate(out string msg)
        {
            bool flg = false;
            msg = "";
            try
            {
                WarehouseBase<MAuthorization> mWarehouseBase = new WarehouseBase<MAuthorization>("lt_Authorization");
                MAuthorization mAuthorization = mWarehouseBase.GetEntity("select * from lt_Authorization");

                // Today's date comes from the database via curdate(), not from the local clock.
                System.Data.DataTable dataTable = mWarehouseBase.GetDataTable("select curdate();");
                DateTime now = Convert.ToDateTime(dataTable.Rows[0][0]);
                // LAuthorizationD holds hex text that decodes to a date string.
                DateTime dt = Convert.ToDateTime(RFIDConvert.HexStringToASCII(mAuthorization.LAuthorizationD));
                TimeSpan ts = dt - now;
                // TimeSpan.Days truncates toward zero: an expiry 10 days ahead gives 10, and an
                // expiry today gives 0, which already counts as expired.
                if (ts.Days <= 0)
                {
                    msg = "软件已到期，请购买后再使用！";
                    flg = true;
                }
                // Stored even when expired, so it can be zero or negative.
                AppConfig.AuthorizationDay = ts.Days;
                
            }
            catch (Exception ex)
            {
                msg = ex.Message;
            }
            // true means expired; on any exception the result stays false and msg holds the
            // exception text.
            return flg;
        }
    }
}
