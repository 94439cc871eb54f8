/*
 * Writes alarm entries to lt_AlarmLog and pages them into a ListviewitemPage. GetInfo selects
 * three columns and renames them by position with the headings from GetCxCloums. It then hands the
 * table to the page control and loads page 1.
 */
using zenrara.Common;
using zenrara.Controls;
using zenrara.DAL;
using zenrara.Model;
using System;
using System.Collections.Generic;
using System.Data;

namespace zenrara.DLL
{
    public class DLLAlarmLog
    {
        private readonly WarehouseBase<MAlarmLog> warehouseBase = new WarehouseBase<MAlarmLog>("lt_AlarmLog");
        /// <summary>
        /// 设置报警日志信息
        /// </summary>
        /// <param name="LReason"></param>
        public void SetAlarmLog(string LReason)
        {
            // The timestamp comes from the database's NOW(), not the client clock. The user name
            // and reason are escaped for their quoted literals.
            string strSql = string.Format(@"insert into lt_AlarmLog(LDateTime,Lname,LReason) values (NOW(),'{0}','{1}')",
                AppCommon.EscapeSql(AppConfig.UserName), AppCommon.EscapeSql(LReason));
            warehouseBase.UpdateSql(strSql);
        }
        /// <summary>
        /// 获取查询列
        /// </summary>
        /// <returns></returns>
        public List<string> GetCxCloums()
        {
            List<string> myobj = new List<string>();
            // The three headings match, in order, the Luid, LDateTime and LReason columns selected
            // in GetInfo. Adding or reordering one needs the same change in that select.
            myobj.Add("序号");
            myobj.Add("日期");
            myobj.Add("报警内容");
            return myobj;
        }

        public ListviewitemPage GetInfo(string where, ListviewitemPage listviewitemPage, ListviewitemPageUpdate listviewitemPageUpdate)
        {
            // The same filter drives both the count and the page. where must begin with a space,
            // for example " and LReason like '%x%'", because the page query appends it right after
            // 1=1 with no separator.
            listviewitemPage.nMax = Convert.ToInt32(warehouseBase.GetScalar(string.Format(@"select count(Luid) from lt_AlarmLog where 1=1 {0}", where)));
            string sql = "select Luid,LDateTime,LReason  from lt_AlarmLog where 1=1";
            if (where != "")
                sql += where;
            // nCurrent is the row offset and pageSize the row count, with the newest alarms first.
            sql += string.Format(" order by LDateTime desc limit {0},{1}",
                listviewitemPage.nCurrent, listviewitemPage.pageSize);

            DataTable newdt = warehouseBase.GetDataTable(sql);
            List<string> myobj = GetCxCloums();
            for (int i = 0; i < myobj.Count; i++)
            {
                newdt.Columns[i].ColumnName = myobj[i];
            }
            listviewitemPage.dataTable = newdt;
            listviewitemPage.listviewitemPageUpdate = listviewitemPageUpdate;
            listviewitemPage.LoadData(1);
            return listviewitemPage;
        }
    }
}
