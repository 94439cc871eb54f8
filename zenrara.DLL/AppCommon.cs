/*
 * Shared helpers for the rest of this layer: getting numbers from stored procedures on the
 * valsaniaLog store, writing audit rows and daily text logs, reading the current user's rights to
 * enable toolbar buttons or list menu names, turning lists into DataTables, and escaping values
 * placed inside quoted SQL literals. Everything is static except SetServerLog. Each call builds
 * its own WarehouseBase, so the calls share no state beyond the current user held by AppConfig.
 */
using zenrara.Common;
using zenrara.DAL;
using zenrara.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;

namespace zenrara.DLL
{
    public class AppCommon
    {
        /// <summary>
        /// 获取料量【要执行版本更新脚本】
        /// </summary>
        /// <param name="TableName"></param>
        /// <param name="_qz"></param>
        /// <returns></returns>
        public static string GetNumber(string TableName, string _qz)
        {
            WarehouseBase<MWMSLog> db = new WarehouseBase<MWMSLog>("valsaniaLog");
            // Each entry packs a procedure parameter name and its value into one comma-separated
            // string. GetNumber, GetmMaterialsNo and GetNumberFlow differ only in the procedure
            // called and in whether the table name is passed. Callers split the returned text on
            // commas: CustomersCls.GetCusNo reads element 0 as a Luid and element 1 as a number.
            string[] para = new string[] { "out_str,1", "Table_setName," + TableName, "Table_cln," + _qz };

            return db.GetMysqlExecuteProc("GetNumber", para);
        }
        public static string GetmMaterialsNo(string _qz)
        {
            WarehouseBase<MWMSLog> db = new WarehouseBase<MWMSLog>("valsaniaLog");
            string[] para = new string[] { "out_str,1", "Table_cln," + _qz };

            return db.GetMysqlExecuteProc("GetmMaterialsNo", para);
        }
        /// <summary>
        /// 获取料量【适用于生产中心子项表0004】
        /// </summary>
        /// <param name="TableName"></param>
        /// <param name="_qz"></param>
        /// <returns></returns>
        public static string GetNumberFlow(string TableName, string _qz)
        {
            WarehouseBase<MWMSLog> db = new WarehouseBase<MWMSLog>("valsaniaLog");
            string[] para = new string[] { "out_str,1", "Table_setName," + TableName, "Table_cln," + _qz };

            return db.GetMysqlExecuteProc("GetNumberFlow", para);
        }

        public void SetServerLog(string Content, string Fsql)
        {
            // Writes one audit row per call, stamped with the current user name and this machine's
            // IPv4 address from GetIP. The SQL text is passed through AppConfig.GetSymbol before
            // it is stored.
            WarehouseBase<MWMSLog> db = new WarehouseBase<MWMSLog>("valsaniaLog");
            MWMSLog modelServerLog = new MWMSLog
            {
                Luser = AppConfig.UserName,
                Lip = GetIP(),
                LContent = Content,
                Lsql = AppConfig.GetSymbol(Fsql)
            };
            db.GetInsert(modelServerLog);
        }

        public static void SetLog(string msg, string name)
        {
            try
            {
                DateTime dt = DateTime.Now;
                // There is one file per day under AppPath\Log, named yyyyMMdd.txt, so all messages
                // from the same day append to the same file.
                string filename = AppConfig.AppPath + "\\Log\\" + dt.ToString("yyyyMMdd") + ".txt";
                System.IO.FileInfo file = new System.IO.FileInfo(filename);
                // The file is created only when absent and its handle is closed at once, so the
                // Append open below can take it. A missing Log folder makes Create throw; the
                // outer catch swallows that and nothing is written.
                if (!file.Exists)
                    file.Create().Close();

                using (System.IO.FileStream fos = file.Open(System.IO.FileMode.Append, System.IO.FileAccess.Write))
                {
                    System.IO.StreamWriter sw = new System.IO.StreamWriter(fos, System.Text.Encoding.UTF8);
                    // Each line holds the local time, the caller-supplied name and the message,
                    // separated by commas.
                    string content = dt + "," + name + ",错误：" + msg;
                    sw.WriteLine(content);
                    sw.Close();
                    sw.Dispose();
                }
            }
            catch { }
        }
        /// <summary>
        /// 获取IP
        /// </summary>
        /// <returns></returns>
        public static string GetIP()
        {
            string ip = string.Empty;
            IPAddress[] arrayIP = Dns.GetHostEntry(Dns.GetHostName()).AddressList;
            foreach (IPAddress ipaddress in arrayIP)
            {
                // Matching InterNetwork keeps only IPv4 addresses. The loop keeps overwriting ip,
                // so the last IPv4 address in the host entry wins, and an empty string comes back
                // when the host has none.
                if (ipaddress.AddressFamily.ToString() == "InterNetwork")
                {
                    ip = ipaddress.ToString();
                }
            }
            return ip;
        }
        /// <summary>
        /// 权限控制
        /// </summary>
        /// <param name="ts"></param>
        /// <param name="QXCSID"></param>
        public static void GetQXKZ(ToolStrip ts, int QXCSID)
        {
            WarehouseBase<CharacterRights> db = new WarehouseBase<CharacterRights>("lt_User_Character_Sub");
            // Joins the current user's role (Lrose) to its rights rows for the screen id QXCSID,
            // giving the six Lqx flags.
            string sql = string.Format(@"select u2.Lqx_in,u2.Lqx_up,u2.Lqx_de,u2.Lqx_cx,u2.Lqx_sh,u2.Lqx_fsh 
                                        from lt_Users u1
                                        left join lt_User_Character_Sub u2 on u1.Lrose = u2.Lcuid
                                        where u1.Luid = {0} and u2.LnameUid = {1}", AppConfig.UserID, QXCSID);
            List<CharacterRights> listRights = db.FindList(sql);
            // With no rights row nothing changes, so buttons keep their designer-set Enabled
            // state. Otherwise only the first row is used.
            if (listRights.Count > 0)
                for (int i = 0; i < ts.Items.Count; i++)
                {
                    // Each item is handled inside its own try, so one failing assignment does not
                    // stop the remaining items. Items whose Name matches none of the QX codes are
                    // left alone.
                    try
                    {
                        if (ts.Items[i].Name == "QXIN")
                        {
                            ts.Items[i].Enabled = listRights[0].Lqx_in;
                        }
                        else if (ts.Items[i].Name == "QXUP")
                        {
                            ts.Items[i].Enabled = listRights[0].Lqx_up;
                        }
                        else if (ts.Items[i].Name == "QXDE")
                        {
                            ts.Items[i].Enabled = listRights[0].Lqx_de;
                        }
                        else if (ts.Items[i].Name == "QXCX")
                        {
                            ts.Items[i].Enabled = listRights[0].Lqx_cx;
                        }
                        else if (ts.Items[i].Name == "QXSH")
                        {
                            ts.Items[i].Enabled = listRights[0].Lqx_sh;
                        }
                        else if (ts.Items[i].Name == "QXFSH")
                        {
                            ts.Items[i].Enabled = listRights[0].Lqx_fsh;
                        }
                        else if (ts.Items[i].Name == "QXBF")
                        {
                            ts.Items[i].Enabled = listRights[0].Lqx_fsh;
                        }
                    }
                    catch { }
                }
        }
        /// <summary>
        /// 获取菜单权限
        /// </summary>
        /// <returns></returns>
        public static List<string> GetQXMenu()
        {
            List<string> names = new List<string>();
            WarehouseBase<CharacterRights> db = new WarehouseBase<CharacterRights>("lt_User_Character_Sub");
            // Returns the first column (Lnames) of every lt_pcGetQxMenu row for the current user
            // whose query flag Lqx_cx is 1. An empty list means no menu entry is granted.
            string sql = string.Format(@"select Lnames from lt_pcGetQxMenu where Luid = {0} and Lqx_cx = 1", AppConfig.UserID);
            DataTable dt = db.GetDataTable(sql);
            foreach (DataRow dr in dt.Rows)
            {
                names.Add(dr[0].ToString());
            }
            return names;
        }
        /// <summary>
        /// 重新加载数据库连接文件
        /// </summary>
        public static void SetCon()
        {
            SqliteDBHelper.LoadCon();
        }
        public static DataTable ListToDataTable<T>(List<T> list)
        {
            DataTable dt = new DataTable();
            T first = list.FirstOrDefault();
            // Columns come from the runtime type of the first element, falling back to T for an
            // empty list, which yields a table with columns but no rows.
            Type type = first != null ? first.GetType() : typeof(T);
            foreach (PropertyInfo propertyInfo in type.GetProperties())
            {
                dt.Columns.Add(propertyInfo.Name);
            }
            foreach (var item in list)
            {
                DataRow dataRow = dt.NewRow();
                foreach (DataColumn dataColumn in dt.Columns)
                {
                    int index = dt.Columns.IndexOf(dataColumn);
                    // Each value is looked up by column name on the item's own runtime type, so
                    // every item must expose all the properties of the first item. An item lacking
                    // one makes GetProperty return null and this line throw.
                    dataRow[index] = item.GetType().GetProperty(dataColumn.ColumnName).GetValue(item, null);
                }
                dt.Rows.Add(dataRow);
            }
            return dt;
        }
        /// <summary>
        /// 转义SQL字符串值
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        internal static string EscapeSql(string value)
        {
            if (value == null)
                return null;
            // Backslashes and single quotes are both doubled, so O'Neil\x becomes O''Neil\\x and
            // the value stays inside a single-quoted MySQL literal. Null passes through unchanged.
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }
    }
}
