/*
 * Serves the unmanned stock screens. It builds header caption lists from config group 3, looks up
 * single print-record and stock-view rows by EPC, and batches stock-movement SQL. SetInboundSql
 * and SetOutboundSql only queue statements in the shared Sqls list. Nothing reaches the database
 * until SetOutboundRecord runs the whole queue in one transaction call and empties it. Every
 * string value placed in SQL text goes through EscapeSql first.
 */
using System;
using System.Collections.Generic;
using zenrara.DAL;
using zenrara.Model;
using System.Windows.Forms;
using zenrara.Common;
using zenrara.Controls;

namespace zenrara.DLL
{
    /// <summary>
    /// 无人通知单
    /// </summary>
    public class DLLNoticeUnmanned
    {
        /// <summary>
        /// Only SetOutboundRecord uses this field, to run the queued statements.
        /// </summary>
        private readonly WarehouseBase<WmsData> warehouseBase = new WarehouseBase<WmsData>("lt_OutboundRecord");
        private readonly WarehouseBase<MStockView> warehouseBase_StockView = new WarehouseBase<MStockView>("V_StockView");
        private readonly WarehouseBase<MPrintrecord> warehouseBase_Printrecord = new WarehouseBase<MPrintrecord>("v_printrecord");
        /// <summary>
        /// 获取汇总表头
        /// </summary>
        /// <returns></returns>
        public List<string> GetHZCloums()
        {
            CorrespondenceTableComm CTC = new CorrespondenceTableComm();
            List<MCorrespondenceTable> mCTC = CTC.GetInfo(3);//获取从表参数
            // Captions: a row number, one caption per config-group-3 field in config order, then
            // the count column.
            List<string> list = new List<string>() { "序号" };
            for (int i = 0; i < mCTC.Count; i++)
            {
                list.Add(mCTC[i].LclsName);
            }
            list.Add("盘点数量");
            return list;
        }
        /// <summary>
        /// 获取花名册抬头
        /// </summary>
        /// <returns></returns>
        public List<string> GetPDCloums()
        {
            CorrespondenceTableComm CTC = new CorrespondenceTableComm();
            List<MCorrespondenceTable> mCTC = CTC.GetInfo(3);//获取从表参数
            // This list starts with EPC and has no row-number caption, unlike the other three
            // lists.
            List<string> list = new List<string>() { "EPC" };
            for (int i = 0; i < mCTC.Count; i++)
            {
                list.Add(mCTC[i].LclsName);
            }
            list.Add("读写器序列号");
            return list;
        }
        /// <summary>
        /// 获取入库抬头
        /// </summary>
        /// <returns></returns>
        public List<string> GetRCloums()
        {
            CorrespondenceTableComm CTC = new CorrespondenceTableComm();
            List<MCorrespondenceTable> mCTC = CTC.GetInfo(3);//获取从表参数
            // The inbound and outbound lists have the same shape; only the final time caption
            // differs.
            List<string> list = new List<string>() { "序号", "EPC" };
            for (int i = 0; i < mCTC.Count; i++)
            {
                list.Add(mCTC[i].LclsName);
            }
            list.Add("读写器序列号");
            list.Add("入库时间");
            return list;
        }
        /// <summary>
        /// 获取出库抬头
        /// </summary>
        /// <returns></returns>
        public List<string> GetCCloums()
        {
            CorrespondenceTableComm CTC = new CorrespondenceTableComm();
            List<MCorrespondenceTable> mCTC = CTC.GetInfo(3);//获取从表参数
            List<string> list = new List<string>() {"序号", "EPC"};
            for (int i = 0; i < mCTC.Count; i++)
            {
                list.Add(mCTC[i].LclsName);
            }
            list.Add("读写器序列号");
            list.Add("出库时间");
            return list;
        }

        /// <summary>
        /// 获取标签打印记录对象
        /// </summary>
        /// <param name="epc"></param>
        /// <returns></returns>
        public MPrintrecord GetPrintrecord(string epc)
        {
            // The EPC is escaped before being quoted. GetEntity's result is returned as it comes,
            // so what a miss returns depends on WarehouseBase.
            string Sql = $"select * from v_printrecord where lepc = '{EscapeSql(epc)}'";
            MPrintrecord mPrintrecord = warehouseBase_Printrecord.GetEntity(Sql);
            return mPrintrecord;
        }

        /// <summary>
        /// 获取库存表的视图
        /// </summary>
        /// <param name="epc"></param>
        /// <returns></returns>
        public MStockView GetStockView(string epc)
        {
            string Sql = $"select * from V_StockView where lepc = '{EscapeSql(epc)}'";
            // Same lookup as GetPrintrecord, but against the V_StockView view.
            MStockView mStockView = warehouseBase_StockView.GetEntity(Sql);

            return mStockView;
        }

        /// <summary>
        /// Pending statements shared by SetInboundSql, SetOutboundSql and SetOutboundRecord. The
        /// list lives as long as this instance, so anything queued runs only when SetOutboundRecord
        /// is called on the same instance.
        /// </summary>
        List<string> Sqls = new List<string>();
        /// <summary>
        /// 加载出库记录的sql
        /// </summary>
        /// <param name="mOutboundrecord"></param>
        public void SetOutboundSql(MOutboundrecord mOutboundrecord)
        {
            //出库记录
            string Sql = $"insert into lt_OutboundRecord(LAuid,Lxlh,Lepc,LUser,LDatetime) values ({mOutboundrecord.LAuid},'{EscapeSql(mOutboundrecord.Lxlh)}','{EscapeSql(mOutboundrecord.Lepc)}','',NOW())";
            // Each outbound EPC queues two statements in this order: the lt_OutboundRecord insert,
            // then the lt_stock delete. LAuid goes in unquoted, so it must be numeric. LUser is
            // left empty, and the time comes from the database's NOW().
            Sqls.Add(Sql);
            //删除库存
            Sql = $"delete from lt_stock where Lepc = '{EscapeSql(mOutboundrecord.Lepc)}'";
            // The delete removes every stock row with this EPC, not just one.
            Sqls.Add(Sql);
        }

        /// <summary>
        /// 加载入库记录的sql
        /// </summary>
        /// <param name="mNoticeUnmanned"></param>
        public void SetInboundSql(MNoticeUnmanned mNoticeUnmanned)
        {
            //入库记录
            string Sql = $"insert into lt_InboundRecord(LAuid,Lxlh,Lepc,LUser,LDatetime) values ({mNoticeUnmanned.LAuid},'{EscapeSql(mNoticeUnmanned.Lxlh)}','{EscapeSql(mNoticeUnmanned.Lepc)}','',NOW())";
            // Inbound mirrors outbound: an lt_InboundRecord insert, then an lt_stock insert for
            // the same LAuid and EPC, both stamped by the database's NOW().
            Sqls.Add(Sql);
            //插入库存
            Sql = $"insert into lt_stock (LAuid,Lepc,LDateTime) values ({mNoticeUnmanned.LAuid},'{EscapeSql(mNoticeUnmanned.Lepc)}',NOW())";
            Sqls.Add(Sql);
        }

        /// <summary>
        /// 批量提交出入库记录
        /// </summary>
        /// <returns></returns>
        public void SetOutboundRecord()
        {
            // An empty queue makes no database call.
            if (Sqls.Count > 0)
            {
                warehouseBase.SetExecuteSqlTransaction(Sqls);
                // The queue is cleared only after SetExecuteSqlTransaction returns. If that call
                // throws, the statements stay queued and are sent again on the next call, together
                // with any newly queued ones.
                Sqls.Clear();
            }
        }

        /// <summary>
        /// Doubles backslashes and single quotes so a value can sit inside single quotes in the SQL
        /// text; for example a'b becomes a''b. A null value comes back as an empty string.
        /// </summary>
        private static string EscapeSql(object value)
        {
            string text = Convert.ToString(value);
            return text == null ? "" : text.Replace("\\", "\\\\").Replace("'", "''");
        }
    }
}
