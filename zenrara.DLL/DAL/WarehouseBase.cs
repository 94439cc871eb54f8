/*
 * Generic MySQL access for entity type T over one table. Reads run any SQL and copy each result
 * column onto the T property of the same name, ignoring case and converting values with ToType.
 * Writes build insert and update statements from the properties whose names match the table's
 * columns, which are read once per table from information_schema and cached. Every call opens and
 * disposes its own connection from SqliteDBHelper.ConnectionString, so LoadCon must have run
 * first. The raw-SQL helpers do not use the table name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using MySqlConnector;

namespace zenrara.DAL
{
    /// <summary>
    /// 数据访问基类：按表名读写实体，列名与属性名按名称匹配（不区分大小写）
    /// </summary>
    public class WarehouseBase<T> where T : new()
    {
        /// <summary>
        /// 数据库连接字符串，由 SqliteDBHelper.LoadCon 从本地配置库读入
        /// </summary>
        public static string ConnectionString { get { return SqliteDBHelper.ConnectionString; } }

        /// <summary>
        /// Static in a generic class, so each closed type such as WarehouseBase&lt;MStock&gt; has
        /// its own cache; entries are never refreshed while the program runs.
        /// </summary>
        private static readonly Dictionary<string, List<string>> tableColumns = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);

        private readonly string tableName;

        public WarehouseBase(string tableName)
        {
            this.tableName = tableName;
        }

        private static MySqlConnection Open()
        {
            MySqlConnection con = new MySqlConnection(ConnectionString);
            con.Open();
            return con;
        }

        public List<T> FindList(string sql)
        {
            DataTable dt = GetDataTable(sql);
            List<T> list = new List<T>();
            PropertyInfo[] props = typeof(T).GetProperties();
            foreach (DataRow dr in dt.Rows)
            {
                T item = new T();
                foreach (DataColumn dc in dt.Columns)
                {
                    PropertyInfo p = props.FirstOrDefault(x => string.Equals(x.Name, dc.ColumnName, StringComparison.OrdinalIgnoreCase));
                    // Columns with no matching writable property are skipped, and SQL NULL leaves
                    // the property at its default.
                    if (p != null && p.CanWrite && dr[dc] != DBNull.Value)
                    {
                        p.SetValue(item, ToType(dr[dc], p.PropertyType), null);
                    }
                }
                list.Add(item);
            }
            return list;
        }

        private static object ToType(object value, Type type)
        {
            // Nullable types are converted to their underlying type, so an int? property is filled
            // like an int.
            Type t = Nullable.GetUnderlyingType(type) ?? type;
            if (t == typeof(string))
            {
                // DateTime values become text in yyyy-MM-dd HH:mm:ss form; anything else uses
                // Convert.ToString.
                return value is DateTime ? ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss") : Convert.ToString(value);
            }
            if (t == typeof(bool) && value is string)
            {
                // For bool targets only "1" or "true" in any case give true; every other string
                // gives false.
                return (string)value == "1" || string.Equals((string)value, "true", StringComparison.OrdinalIgnoreCase);
            }
            if (value is string && (string)value == "")
            {
                // An empty string gives the target type's default, e.g. "" into an int property
                // gives 0 instead of a FormatException.
                return Activator.CreateInstance(t);
            }
            return Convert.ChangeType(value, t);
        }

        /// <summary>
        /// 取第一行；无数据时返回新实体
        /// </summary>
        public T GetEntity(string sql)
        {
            // A query with no rows yields a fresh T with default values rather than null.
            return FindList(sql).FirstOrDefault() ?? new T();
        }

        public DataTable GetDataTable(string sql)
        {
            using (MySqlConnection con = Open())
            using (MySqlDataAdapter da = new MySqlDataAdapter(sql, con))
            {
                DataTable dt = new DataTable();
                // Fill reads every row into memory before the connection is disposed.
                da.Fill(dt);
                return dt;
            }
        }

        public object GetScalar(string sql)
        {
            using (MySqlConnection con = Open())
            using (MySqlCommand cmd = new MySqlCommand(sql, con))
            {
                return cmd.ExecuteScalar();
            }
        }

        private List<string> GetColumns(MySqlConnection con)
        {
            lock (tableColumns)
            {
                List<string> cols;
                // The lock also covers the schema query, so concurrent first uses of a table fill
                // the cache once; database() limits the lookup to the connected schema.
                if (!tableColumns.TryGetValue(tableName, out cols))
                {
                    cols = new List<string>();
                    using (MySqlCommand cmd = new MySqlCommand("select COLUMN_NAME from information_schema.COLUMNS where TABLE_SCHEMA = database() and TABLE_NAME = @t", con))
                    {
                        cmd.Parameters.AddWithValue("@t", tableName);
                        using (MySqlDataReader dr = cmd.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                cols.Add(dr.GetString(0));
                            }
                        }
                    }
                    tableColumns[tableName] = cols;
                }
                return cols;
            }
        }

        /// <summary>
        /// 实体中与表列同名且有值的属性，Luid 除外
        /// </summary>
        private List<KeyValuePair<string, object>> GetValues(MySqlConnection con, T model)
        {
            List<string> cols = GetColumns(con);
            List<KeyValuePair<string, object>> values = new List<KeyValuePair<string, object>>();
            foreach (PropertyInfo p in typeof(T).GetProperties())
            {
                string col = cols.FirstOrDefault(c => string.Equals(c, p.Name, StringComparison.OrdinalIgnoreCase));
                object val = p.GetValue(model, null);
                // Null properties are left out, so an update leaves those columns unchanged;
                // non-nullable value properties are never null and are always written, e.g. an
                // unset int goes in as 0. Luid is left out because the database assigns it and
                // updates match on it.
                if (col != null && val != null && !string.Equals(p.Name, "Luid", StringComparison.OrdinalIgnoreCase))
                {
                    values.Add(new KeyValuePair<string, object>(col, val));
                }
            }
            return values;
        }

        /// <summary>
        /// 新增，Luid 由数据库生成
        /// </summary>
        public int GetInsert(T model)
        {
            using (MySqlConnection con = Open())
            using (MySqlCommand cmd = con.CreateCommand())
            {
                List<KeyValuePair<string, object>> values = GetValues(con, model);
                // E.g. Lname and LEnabled give insert into `table` (`Lname`,`LEnabled`) values
                // (@p0,@p1), with parameters added in the same order.
                cmd.CommandText = string.Format("insert into `{0}` ({1}) values ({2})", tableName,
                    string.Join(",", values.Select(v => "`" + v.Key + "`")),
                    string.Join(",", values.Select((v, i) => "@p" + i)));
                for (int i = 0; i < values.Count; i++)
                {
                    cmd.Parameters.AddWithValue("@p" + i, values[i].Value);
                }
                // Returns the affected row count, not the new Luid.
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 按 Luid 修改；onlyUnaudited 为 true 时只修改未审核（LStatus = 0）的单据
        /// </summary>
        public int GetUpdate(T model, bool onlyUnaudited)
        {
            using (MySqlConnection con = Open())
            using (MySqlCommand cmd = con.CreateCommand())
            {
                List<KeyValuePair<string, object>> values = GetValues(con, model);
                // With onlyUnaudited true this reads where Luid = @Luid and LStatus = 0, so an
                // audited or missing record updates 0 rows and the caller can tell from the
                // result.
                cmd.CommandText = string.Format("update `{0}` set {1} where Luid = @Luid{2}", tableName,
                    string.Join(",", values.Select((v, i) => "`" + v.Key + "` = @p" + i)),
                    onlyUnaudited ? " and LStatus = 0" : "");
                for (int i = 0; i < values.Count; i++)
                {
                    cmd.Parameters.AddWithValue("@p" + i, values[i].Value);
                }
                // T must have a property named exactly Luid; GetProperty matches case-sensitively.
                cmd.Parameters.AddWithValue("@Luid", typeof(T).GetProperty("Luid").GetValue(model, null));
                return cmd.ExecuteNonQuery();
            }
        }

        public int GetDelete(string sql)
        {
            // Runs the given SQL as is; the table name plays no part.
            return UpdateSql(sql);
        }

        public int UpdateSql(string sql)
        {
            using (MySqlConnection con = Open())
            using (MySqlCommand cmd = new MySqlCommand(sql, con))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 事务执行，任一语句失败则全部回滚；给出 paras 时第 k 条语句的 @p0、@p1 ... 取 paras[k] 的值
        /// </summary>
        public int SetExecuteSqlTransaction(List<string> sqls, List<object[]> paras = null)
        {
            int rows = 0;
            using (MySqlConnection con = Open())
            using (MySqlTransaction tran = con.BeginTransaction())
            {
                for (int k = 0; k < sqls.Count; k++)
                {
                    using (MySqlCommand cmd = new MySqlCommand(sqls[k], con, tran))
                    {
                        // When paras is given it needs an entry for every statement, since
                        // paras[k] is read for each k.
                        for (int i = 0; paras != null && i < paras[k].Length; i++)
                        {
                            cmd.Parameters.AddWithValue("@p" + i, paras[k][i]);
                        }
                        // The sum of affected rows over all statements.
                        rows += cmd.ExecuteNonQuery();
                    }
                }
                // If any statement throws, Commit is never reached and disposing the uncommitted
                // transaction rolls everything back.
                tran.Commit();
            }
            return rows;
        }

        /// <summary>
        /// 执行存储过程，参数为 "名称,值"，返回输出参数 out_str
        /// </summary>
        public string GetMysqlExecuteProc(string procName, string[] paras)
        {
            using (MySqlConnection con = Open())
            using (MySqlCommand cmd = new MySqlCommand(procName, con))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                foreach (string para in paras)
                {
                    // Splits at the first comma only, so a value may itself contain commas, e.g.
                    // "in_name,a,b" gives the name in_name and the value "a,b"; every value is
                    // passed as a string.
                    string[] kv = para.Split(new[] { ',' }, 2);
                    MySqlParameter p = cmd.Parameters.AddWithValue(kv[0], kv[1]);
                    if (kv[0] == "out_str")
                    {
                        p.Direction = ParameterDirection.Output;
                        p.MySqlDbType = MySqlDbType.VarChar;
                        p.Size = 200;
                    }
                }
                cmd.ExecuteNonQuery();
                // paras must include an out_str entry; its supplied value is replaced by the
                // procedure's output of up to 200 characters.
                return Convert.ToString(cmd.Parameters["out_str"].Value);
            }
        }
    }
}
