/*
 * Supplies counts for a summary screen, all measured against AppConfig.Current_date. GetSum
 * returns five numbers as strings in a fixed order. GetWmsData_Count returns five one-cell tables
 * through ref parameters. GetCKloums only builds header names from configured category 7.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using zenrara.Common;
using zenrara.DAL;
using System.Windows.Forms;
using zenrara.Model;

namespace zenrara.DLL
{
    public class DLLInitial
    {
        /// <summary>
        /// Only GetScalar and GetDataTable are called on this instance, so its entity type plays no
        /// part in mapping here.
        /// </summary>
        private readonly WarehouseBase<WmsData> warehouseBase = new WarehouseBase<WmsData>("lt_data");

        //出库列
        public List<string> GetCKloums()
        {
            CorrespondenceTableComm correspondenceTableComm = new CorrespondenceTableComm();
            List<MCorrespondenceTable> mCorrespondence = correspondenceTableComm.GetInfo(7);//列
            List<string> cloums = new List<string>();
            cloums.Add("序号");
            cloums.Add("EPC");
            for (int i = 0; i < mCorrespondence.Count; i++)
            {
                cloums.Add(mCorrespondence[i].LclsName);
            }
            cloums.Add("所在园区");
            cloums.Add("所在房间");
            cloums.Add("供应商");
            cloums.Add("发放日期");
            return cloums;
        }

        /// <summary>
        /// 统计（今日入库、今日出库、本月入库、本月出库、库存总量）
        /// </summary>
        /// <returns></returns>
        public string[] GetSum()
        {
            // Current_date must convert to a date, or Convert.ToDateTime throws before any query
            // runs.
            DateTime date = Convert.ToDateTime(AppConfig.Current_date);
            string sql = "";
            // Filled in this order: today inbound, today outbound, month inbound, month outbound,
            // and total stock EPCs.
            string[] sums = new string[5];
            // Dates are matched as a text prefix on LDateTime. The yyyy-MM-dd form selects the
            // current day, and the shorter yyyy-MM form used below selects the whole month.
            sql = string.Format("select COUNT(Luid) as Qty from v_inboundrecordview where LDateTime like '{0}%'", date.ToString("yyyy-MM-dd"));
            sums[0] = warehouseBase.GetScalar(sql).ToString();
            sql = string.Format("select COUNT(Luid) as Qty from v_outboundrecordview where LDateTime like '{0}%'", date.ToString("yyyy-MM-dd"));
            sums[1] = warehouseBase.GetScalar(sql).ToString();
            sql = string.Format("select (COUNT(Luid)) as Amount from v_inboundrecordview where LDateTime like '{0}%'", date.ToString("yyyy-MM"));
            sums[2] = warehouseBase.GetScalar(sql).ToString();
            sql = string.Format("select (COUNT(Luid)) as Amount from v_outboundrecordview where LDateTime like '{0}%'", date.ToString("yyyy-MM"));
            sums[3] = warehouseBase.GetScalar(sql).ToString();
            sql = string.Format("select COUNT(Lepc) as Qty from v_stockview");
            sums[4] = warehouseBase.GetScalar(sql).ToString();
            return sums;

        }

        /// <summary>
        /// 得到统计
        /// </summary>
        /// <param name="dt_00"></param>
        /// <param name="dt_01"></param>
        /// <param name="dt_02"></param>
        /// <param name="dt_03"></param>
        /// <param name="dt_04"></param>
        public void GetWmsData_Count(ref DataTable dt_00,ref DataTable dt_01,ref DataTable dt_02,ref DataTable dt_03,ref DataTable dt_04)
        {
            DateTime date = Convert.ToDateTime(AppConfig.Current_date);
            // Washing rows at status 0 are matched on Ldate, and status 1 rows on LRdate, each for
            // the current day.
            string sql = string.Format("select COUNT(Luid) as qty from v_washing where Lstatus = 0 and Ldate LIKE '{0}%'", date.ToString("yyyy-MM-dd"));
            dt_00 = warehouseBase.GetDataTable(sql);
            sql = string.Format("select COUNT(Luid) as qty from v_washing where Lstatus = 1 and LRdate LIKE '{0}%'", date.ToString("yyyy-MM-dd"));
            dt_01 = warehouseBase.GetDataTable(sql);
            // Has no date filter, so it counts every washing row still at status 0.
            sql = string.Format("select COUNT(Luid) as qty from v_washing where Lstatus = 0");
            dt_02 = warehouseBase.GetDataTable(sql);
            // Splits stock rows by LStatus 1 and 0, counting over LAuid.
            sql = string.Format("select COUNT(LAuid) as qty from v_stockview where LStatus = 1");
            dt_03 = warehouseBase.GetDataTable(sql);
            sql = string.Format("select COUNT(LAuid) as qty from v_stockview where LStatus = 0");
            dt_04 = warehouseBase.GetDataTable(sql);

        }
    }
}
