/*
 * Manages user accounts through a repository bound to the lt_users table, and keeps a few local
 * settings through SqliteDBHelper. Login loads every user, matches by name and compares the MD5
 * hash of the entered password with the stored one. On success it fills the session fields on
 * AppConfig and records the login time and IP. Most methods report failures through a message
 * string rather than by throwing.
 */
using zenrara.Common;
using zenrara.DAL;
using zenrara.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace zenrara.DLL
{
    public class UsersComm
    { 
        readonly WarehouseBase<Users> User_Rep = new WarehouseBase<Users>("lt_users");

        /// <param name="u"></param>
        /// <param name="msg"></param>
        public void SaveUser(Users u, out string msg)
        {
            try
            {
                // A Luid of 0 marks an unsaved user and leads to an insert, while any other value
                // updates the existing record. msg is set on every path, failures included.
                if (u.Luid == 0)
                {
                    User_Rep.GetInsert(u);
                    msg = "新增成功";
                }
                else
                {
                    User_Rep.GetUpdate(u, false);
                    msg = "修改成功";
                }
            }
            catch (Exception ex)
            {
                msg = ex.Message;
            }
        }

      

          

        /// <summary>
        /// 用户登录
        /// </summary>
        /// <returns></returns>
        public bool GetLogoResult(string UserName, string UserPwd, out string msg)
        {
            msg = "";
            bool issuccess = false; 
            try
            {
                // Both inputs pass through AppConfig.GetSymbol before matching. The name must then
                // equal Lname exactly, case included, and with duplicate names the first one found
                // is used.
                UserName = AppConfig.GetSymbol(UserName);
                UserPwd = AppConfig.GetSymbol(UserPwd);

                List<Users> lstUser = GetUsers();
                Users e = lstUser.Find(t => t.Lname == UserName);
                if (e != null)
                {
                    // Lpwd must hold the hash string in exactly the form GetMD5Hash returns,
                    // because the check is an exact string comparison.
                    String toMd5 = AppEncryption.GetMD5Hash(UserPwd);
                    if (toMd5.Equals(e.Lpwd))
                    {
                        CharacterCls ch = new CharacterCls();
                        Characters role = ch.GetCharacterName(e.Lrose); 
                        // These static fields hold the logged-in user for the rest of the program.
                        AppConfig.UserRole = role.Lname;
                        AppConfig.UserName = e.Lname;
                        AppConfig.UserID = e.Luid;
                        AppConfig.UserNo = e.Lno;

                        DateTime dt = DateTime.Now;
                        // The login time is stored as text in yyyy-MM-dd HH:mm:ss form and written
                        // back together with the result of AppCommon.GetIP.
                        e.LDLdate = dt.ToString("yyyy-MM-dd HH:mm:ss");
                        e.Lip = AppCommon.GetIP();

                        User_Rep.GetUpdate(e, false);
                        issuccess = true;
                    }
                    else
                    {
                        msg = "密码不正确，请重新输入";
                    }
                }
                else
                {
                    msg = "账户不存在，请重新输入";
                }

            }
            catch (Exception ex)
            {
                msg = ex.Message;
            }
            return issuccess;
        }
        

        /// <summary>
        /// 获取用户实体类
        /// </summary>
        /// <returns></returns>
        public List<Users> GetUsers()
        {
            List<Users> users = new List<Users>(); 
          
            try
            {
                users = User_Rep.FindList("select * from lt_users");
            }
            catch (Exception er)
            {
                AppCommon.SetLog(er.Message, "用户管理");
                // The error is logged under the user-management category and rethrown with the
                // same message, which GetLogoResult then turns into its msg.
                throw new Exception(er.Message);
            }

            return users;
        }



        /// <summary>
        /// 获取用户实体类
        /// </summary>
        /// <returns></returns>
        public Users GetUsers(int Luid)
        {
            // Loads all users and uses Single, which throws when no user, or more than one, has
            // this Luid.
            return GetUsers().Single(x => x.Luid == Luid);
        }



        public string GetDLUname()
        {
            // Convert.ToString turns a null result into an empty string.
            return Convert.ToString(SqliteDBHelper.GetSC("select Lname from lt_Users"));
        }


        public void SetDLUname(string Uname)
        {
            // Deleting every row first keeps at most one saved name. Quotes are doubled so that a
            // name like a'b stays inside the SQL literal.
            string sql = "delete from lt_Users";
            SqliteDBHelper.IUData(sql);
            sql = "insert into lt_Users(Lname) values ('" + (Uname ?? "").Replace("'", "''") + "')";
            SqliteDBHelper.IUData(sql);
        }

        /// <summary>
        /// 获取服务器路径
        /// </summary>
        /// <returns></returns>
        public string GetSerPath()
        {
            return SqliteDBHelper.GetSC("select Lstr from lt_connStr").ToString();
        }

        /// <summary>
        /// 设置服务器路径
        /// </summary>
        /// <param name="path"></param>
        public void SetSerPath(string path)
        {
            // The update has no WHERE clause, so every row of lt_connStr gets the new path;
            // AppCommon.SetCon runs only after it is stored.
            string sql = "update lt_connStr set Lstr = '" + (path ?? "").Replace("'", "''") + "'";
            SqliteDBHelper.IUData(sql);

            AppCommon.SetCon(); 

        }

        public int DeleteUsers(int Luid)
        {
            // Luid is an int, so the built condition always holds a plain number; the return value
            // is whatever GetDelete reports.
            string sql = "delete from lt_Users where Luid = " + Luid + "";
            return User_Rep.GetDelete(sql);
        }
    }
}
