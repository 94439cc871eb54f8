/*
 * Imports, lists, deletes and reads product data rows in lt_data, whose columns are partly
 * configurable through MCorrespondenceTable entries that pair a display name with a column name.
 * An Excel import becomes one parameterized insert per row, run as a single batch. Listings read
 * the v_datas view, build the column list from the configured entries, and map WmsData properties
 * back to columns by name. GetWmsDatas(string) depends on GetCloums refilling ColounmVal just
 * before it runs.
 */
using zenrara.Common;
using zenrara.Controls;
using zenrara.DAL;
using zenrara.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace zenrara.DLL
{
    public class DLLWmsData
    {
        private readonly WarehouseBase<WmsData> WarehouseBase = new WarehouseBase<WmsData>("lt_data");
        /// <summary>
        /// Column names matching GetCloums' headers, rebuilt on every GetCloums call.
        /// </summary>
        private List<string> ColounmVal = new List<string>();
        private List<string> CXColounmVal = new List<string>();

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
        /// 导入数据
        /// </summary>
        /// <param name="dataTable"></param>
        /// <returns></returns>
        public string ImportExcel(DataTable dataTable)
        {
            string msg = "";
            try
            {
                List<string> sqls = new List<string>();
                List<object[]> paras = new List<object[]>();
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    string cols = "";
                    string value = "";
                    object[] para = new object[dataTable.Columns.Count + 1];
                    for (int j = 0; j < dataTable.Columns.Count; j++)
                    {
                        // 列名（表头）加反引号作标识符，值作参数
                        string columnName = dataTable.Columns[j].ColumnName;
                        // Headers become column names: backticks are doubled and the name is
                        // wrapped in backticks, so each header must match a column of lt_data.
                        cols += "`" + columnName.Replace("`", "``") + "`,";
                        value += "@p" + j + ",";
                        // Every cell is sent as text; an empty DBNull cell becomes an empty
                        // string.
                        para[j] = Convert.ToString(dataTable.Rows[i][j]);
                    }
                    para[dataTable.Columns.Count] = AppConfig.UserName;
                    // For headers A and B this gives insert into lt_data (`A`,`B`,LNewUser) values
                    // (@p0,@p1,@p2), with @p2 holding the current user name.
                    string sql = string.Format("insert into lt_data ({0}LNewUser) values ({1}@p{2})", cols, value, dataTable.Columns.Count);
                    sqls.Add(sql);
                    paras.Add(para);
                }
                WarehouseBase.SetExecuteSqlTransaction(sqls, paras);
                // Counts one statement per row, so 0 rows reports 0; any failure returns the
                // exception text instead.
                msg = sqls.Count + " 条 导入成功！";
            }
            catch (Exception ex)
            {
                msg = ex.Message;
            }
            return msg;
        }

        public void Save(string sql)
        {
            WarehouseBase.UpdateSql(sql);
        }

        /// <summary>
        /// 获取units信息
        /// </summary>
        /// <param name="where"></param>
        public DatagridviewPager GetDatas(string where, List<MCorrespondenceTable> tables, DatagridviewPager datagridviewPager1, DatagridviewPagerUpdate datagridviewPagerUpdate)
        {
            DataTable dataTable = new DataTable();
            string cx = "Luid,";
            for (int i = 0; i < tables.Count; i++)
            {
                cx += tables[i].Lval + ",";
            }
            // cx lists Luid, the configured columns, then five fixed ones; the DataTable below
            // gets one header per entry in the same order.
            cx += "LLowQty,LNewUser,LNewDate,LUpUser,LUpdate";

            // The count reads lt_data while the page reads v_datas, both filtered by the same
            // where text, which must start with its own connector.
            datagridviewPager1.nMax = Convert.ToInt32(WarehouseBase.GetScalar(string.Format(@"select count(Luid) from lt_data where 1=1 {0}", where)));

            string sql = string.Format("select {0} from v_datas where 1=1 ", cx);
            if (where != "") sql += where;
            sql += string.Format(" limit {0},{1}", datagridviewPager1.nCurrent, datagridviewPager1.pageSize);
            List<WmsData> wmsDatas = WarehouseBase.FindList(sql);
            // strs holds the selected column names in header order and is used to place each
            // property value.
            string[] strs = cx.Split(',');

            dataTable.Columns.Add("Luid");
            for (int i = 0; i < tables.Count; i++)
            {
                dataTable.Columns.Add(tables[i].LclsName);
            }
            dataTable.Columns.Add("洗涤次数");
            dataTable.Columns.Add("新建人");
            dataTable.Columns.Add("新建时间");
            dataTable.Columns.Add("最后修改人");
            dataTable.Columns.Add("最后修改时间");
            for (int i = 0; i < wmsDatas.Count; i++)
            {
                PropertyInfo[] propertys = wmsDatas[i].GetType().GetProperties();
                object[] objs = new object[dataTable.Columns.Count];
                for (int j = 0; j < propertys.Length; j++)
                {
                    for (int ii = 0; ii < strs.Length; ii++)
                    {
                        // Values are placed by matching property name to column name, not by
                        // property order: with configured columns Lval01 and Lval03, the Lval03
                        // property lands at index 2, under the second configured header;
                        // unselected properties are skipped.
                        if (strs[ii] == propertys[j].Name)
                        {
                            try
                            {
                                // A null property makes ToString throw; the catch leaves that cell
                                // empty.
                                objs[ii] = propertys[j].GetValue(wmsDatas[i], null).ToString();
                            }
                            catch
                            { }
                            break;
                        }
                    }
                }
                dataTable.Rows.Add(objs);
            }
            datagridviewPager1.dataTable = dataTable;
            datagridviewPager1.datagridviewPagerUpdate = datagridviewPagerUpdate;
            datagridviewPager1.LoadData();
            return datagridviewPager1;
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="Luid"></param>
        /// <returns></returns>
        public int GetDelte(string Luid)
        {
            // Luid is a comma-separated id list placed inside IN; returns the affected count.
            string sql = string.Format(@"delete from lt_data where Luid in ({0})", Luid);
            return WarehouseBase.GetDelete(sql);
        }

        /// <summary>
        /// 获取产品信息
        /// </summary>
        public List<WmsData> GetWmsDatas()
        {
            List<WmsData> wmsDatas = WarehouseBase.FindList("select * from lt_data");

            return wmsDatas;
        }

        /// <summary>
        /// 获取查询栏目
        /// </summary>
        /// <returns></returns>
        public List<string> GetCloums()
        {
            ColounmVal.Clear();
            CorrespondenceTableComm correspondenceTableComm = new CorrespondenceTableComm();
            List<MCorrespondenceTable> tables = correspondenceTableComm.GetInfo(20);

            List<string> cl = new List<string>();
            for (int i = 0; i < tables.Count; i++)
            {
                cl.Add(tables[i].LclsName);
                ColounmVal.Add(tables[i].Lval);
            }
            return cl;
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="where"></param>
        public List<WmsData> GetWmsDatas(string where)
        {
            List<string> cl = GetCloums();
            string cx = "";
            for (int i = 0; i < ColounmVal.Count; i++)
            {
                cx += ColounmVal[i] + ",";
            }
            // Drops the trailing comma. At least one configured column is needed, because with
            // none cx is empty and Substring(0, -1) throws.
            cx = cx.Substring(0, cx.Length - 1);

            string sql = string.Format(@"select Luid,{0},LLowQty,Ltype from v_datas where 1=1 ", cx);
            if (where != "") sql += where;
            List<WmsData> wmsDatas = WarehouseBase.FindList(sql);
            return wmsDatas;
        }

        /// <summary>
        /// 获取满足条件的数据在打印预览表格中显示
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public List<WmsData> GetDatagridShow(string where)
        {
            // Fixed preview columns and at most the first 10 matching rows; where is inserted
            // after 1=1 and must start with its connector.
            string sql = string.Format(@"select Luid,Lval01,Lval02,Lval03,Lval04,Lval05 from lt_data where 1=1 {0} LIMIT 0,10", where);
            List<WmsData> wmsDatas = WarehouseBase.FindList(sql);
            return wmsDatas;
        }
    }
}
