/*
 * Keeps the MySQL connection string in a local SQLite file beside the program. Every call opens
 * its own connection, and the first open creates the file with its tables and a default connection
 * row. LoadCon copies the stored string into ConnectionString, which the data access layer reads
 * for every query.
 */
using System;
using System.IO;
using Microsoft.Data.Sqlite;
using zenrara.Common;

namespace zenrara.DAL
{
    /// <summary>
    /// 本地配置库（程序目录下的 SQLite 文件）：lt_connStr 存数据库连接字符串，lt_Users 存上次登录名
    /// </summary>
    public class SqliteDBHelper
    {
        /// <summary>
        /// 缺少配置库时写入的连接，指向本机的 db/server.sh 数据库
        /// </summary>
        private const string DefaultConnStr = "Server=127.0.0.1;Port=3307;Database=zenrara;User ID=zenrara;Password=zenrara;CharSet=utf8mb4;SslMode=None;AllowUserVariables=true";

        public static string DbFile { get { return Path.Combine(AppConfig.AppPath, "zenrara.db"); } }

        public static string ConnectionString { get; private set; }

        private static SqliteConnection Open()
        {
            // Checked before opening, because opening a missing SQLite file creates it and would
            // then make it look existing.
            bool isNew = !File.Exists(DbFile);
            SqliteConnection con = new SqliteConnection("Data Source=" + DbFile);
            con.Open();
            if (isNew)
            {
                using (SqliteCommand cmd = con.CreateCommand())
                {
                    // Both tables and the default row are made in one command; the connection
                    // string goes in as a parameter rather than inside the SQL text.
                    cmd.CommandText = "create table lt_connStr (Lstr text); create table lt_Users (Lname text); insert into lt_connStr (Lstr) values (@s)";
                    cmd.Parameters.AddWithValue("@s", DefaultConnStr);
                    cmd.ExecuteNonQuery();
                }
            }
            return con;
        }

        public static object GetSC(string sql)
        {
            using (SqliteConnection con = Open())
            using (SqliteCommand cmd = new SqliteCommand(sql, con))
            {
                return cmd.ExecuteScalar();
            }
        }

        public static int IUData(string sql)
        {
            using (SqliteConnection con = Open())
            using (SqliteCommand cmd = new SqliteCommand(sql, con))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 读取数据库连接字符串
        /// </summary>
        public static void LoadCon()
        {
            // Must run before any database query; ExecuteScalar reads only the first column of the
            // first row, so only one stored string is ever used.
            ConnectionString = Convert.ToString(GetSC("select Lstr from lt_connStr"));
        }
    }
}
