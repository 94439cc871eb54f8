/*
 * Runs the data access layer against a live database. It covers WarehouseBase reads and writes,
 * the refused update of an audited notice, rollback of a failed transaction, the numbering
 * helpers, and the local settings store kept by UsersComm. Each test makes its rows unique with a
 * GUID slice and queries only by that value, so earlier data and other runs don't affect the
 * counts.
 */
using System;
using System.Collections.Generic;
using Xunit;
using zenrara.DAL;
using zenrara.DLL;
using zenrara.Model;

namespace zenrara.Tests
{
    /// <summary>
    /// 数据访问层与编号过程、本地配置库（需要 db/server.sh 启动的数据库）
    /// </summary>
    public class DatabaseTests
    {
        /// <summary>
        /// Bound to lt_Customers and shared by the tests that insert customers.
        /// </summary>
        private readonly WarehouseBase<MCustomers> customers = new WarehouseBase<MCustomers>("lt_Customers");

        public DatabaseTests()
        {
            // Each test instance configures the connection before any query, since xUnit builds a
            // new instance for every test.
            AppCommon.SetCon();
        }

        [Fact]
        public void WarehouseBaseRoundTrip()
        {
            // The first eight hex digits of a new GUID keep the name unique for each run.
            string name = "库测试" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Assert.Equal(1, customers.GetInsert(new MCustomers { Lname = name, LContact = "张三" }));
            // 列名按名称匹配，大小写不同也能读到
            List<MCustomers> found = customers.FindList("select luid, lname, lcontact from lt_customers where Lname = '" + name + "'");
            Assert.Single(found);
            Assert.Equal("张三", found[0].LContact);
            MCustomers one = customers.GetEntity("select * from lt_Customers where Luid = " + found[0].Luid);
            one.LContact = "李四";
            // The second argument is false here. With true, as the next test shows, an update of a
            // row whose LStatus is 1 is refused and returns 0.
            Assert.Equal(1, customers.GetUpdate(one, false));
            Assert.Equal("李四", customers.GetScalar("select LContact from lt_Customers where Luid = " + one.Luid));
            Assert.Equal(1, customers.GetDataTable("select * from lt_Customers where Lname = '" + name + "'").Rows.Count);
            Assert.Equal(1, customers.UpdateSql("update lt_Customers set LRemark = 'x' where Luid = " + one.Luid));
            Assert.Equal(1, customers.GetDelete("delete from lt_Customers where Luid = " + one.Luid));
            // 无数据时返回新实体而不是 null
            Assert.Equal(0, customers.GetEntity("select * from lt_Customers where Luid = " + one.Luid).Luid);
        }

        [Fact]
        public void UpdateOfAuditedNoticeIsRefused()
        {
            WarehouseBase<MArrivalNotice> notices = new WarehouseBase<MArrivalNotice>("lt_arrivalnotice");
            string po = "PO" + Guid.NewGuid().ToString("N").Substring(0, 10);
            notices.GetInsert(new MArrivalNotice { Lpo = po, LRemark = "a" });
            MArrivalNotice notice = notices.GetEntity("select * from lt_arrivalnotice where Lpo = '" + po + "'");
            notice.LRemark = "b";
            // LStatus still has its inserted value, so the checked update goes through.
            Assert.Equal(1, notices.GetUpdate(notice, true));
            // Marks the notice as audited directly in SQL, without going through any audit
            // routine.
            notices.UpdateSql("update lt_arrivalnotice set LStatus = 1 where Luid = " + notice.Luid);
            notice.LRemark = "c";
            // Now the checked update returns 0, and LRemark keeps the value b from the earlier
            // update.
            Assert.Equal(0, notices.GetUpdate(notice, true));
            Assert.Equal("b", notices.GetScalar("select LRemark from lt_arrivalnotice where Luid = " + notice.Luid));
        }

        [Fact]
        public void FailingStatementRollsBackTransaction()
        {
            string name = "事务" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The second statement names a table that doesn't exist, so the batch throws partway
            // through.
            Assert.ThrowsAny<Exception>(() => customers.SetExecuteSqlTransaction(new List<string>
            {
                "insert into lt_Customers (Lname) values ('" + name + "')",
                "insert into lt_no_such_table (Lname) values ('x')"
            }));
            // A count of 0 shows that the first insert, which ran before the failing one, was
            // rolled back as well.
            Assert.Equal(0L, Convert.ToInt64(customers.GetScalar("select count(*) from lt_Customers where Lname = '" + name + "'")));
        }

        [Fact]
        public void NumberGivesNextLuidAndNeverRepeats()
        {
            // The result is "luid,number": index 0 is the Luid the next insert will receive, and
            // index 1 is the number with its prefix.
            string[] no = AppCommon.GetNumber("lt_Customers", "CS").Split(',');
            Assert.StartsWith("CS", no[1]);
            string name = "编号" + Guid.NewGuid().ToString("N").Substring(0, 8);
            customers.GetInsert(new MCustomers { Lname = name, Lno = no[1] });
            Assert.Equal(no[0], customers.GetScalar("select Luid from lt_Customers where Lname = '" + name + "'").ToString());
            // It is called twice with no insert in between and must still give two different
            // numbers, so each call moves the sequence on.
            string a = AppCommon.GetNumberFlow("lt_stock", "T").Split(',')[1];
            string b = AppCommon.GetNumberFlow("lt_stock", "T").Split(',')[1];
            Assert.StartsWith("T", a);
            Assert.NotEqual(a, b);
        }

        [Fact]
        public void SettingsStoreKeepsServerAndLastLogin()
        {
            UsersComm usersComm = new UsersComm();
            string con = usersComm.GetSerPath();
            // Restored in finally, so a failed assert doesn't leave the store pointing at an
            // unusable server.
            try
            {
                usersComm.SetSerPath("Server=127.0.0.1;Port=1;Database=none");
                Assert.Equal("Server=127.0.0.1;Port=1;Database=none", usersComm.GetSerPath());
                // SetSerPath also sets SqliteDBHelper.ConnectionString straight away, not only the
                // stored value.
                Assert.Equal("Server=127.0.0.1;Port=1;Database=none", SqliteDBHelper.ConnectionString);
            }
            finally
            {
                usersComm.SetSerPath(con);
            }
            // A name containing a quote must be stored without error, and the next call replaces
            // it.
            usersComm.SetDLUname("o'brien");
            usersComm.SetDLUname("admin");
            Assert.Equal("admin", usersComm.GetDLUname());
            // lt_Users keeps a single row, so saving the last login overwrites the earlier value
            // instead of adding a row.
            Assert.Equal(1L, Convert.ToInt64(SqliteDBHelper.GetSC("select count(*) from lt_Users")));
        }
    }
}
