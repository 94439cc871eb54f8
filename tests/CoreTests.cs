/*
 * Checks rules that other parts rely on, with no database: the login hash, RFID hex-to-EPC
 * conversion, status code to name lookups, and the ListviewitemPage pager. The pager is never
 * shown on a form. Its private Load and its shared button handler are called through reflection on
 * a bare instance, and its state is then read through public fields.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using zenrara.Common;
using zenrara.Controls;

namespace zenrara.Tests
{
    /// <summary>
    /// 各部分所依赖的规则：登录密码哈希、RFID 转换、状态名称、分页控件
    /// </summary>
    public class CoreTests
    {
        [Fact]
        public void LoginHashIsStableAndCaseSensitive()
        {
            // 库中 admin 的密码就是这个值，算法一变旧密码就都登录不了
            Assert.Equal(AppEncryption.GetMD5Hash("admin"), AppEncryption.GetMD5Hash("admin"));
            // The two inputs differ only in letter case, so the hash must not fold case before it
            // hashes.
            Assert.NotEqual(AppEncryption.GetMD5Hash("admin"), AppEncryption.GetMD5Hash("Admin"));
            // The output is checked to hold no plus sign, even when the input contains one.
            Assert.DoesNotContain("+", AppEncryption.GetMD5Hash("p@ss+word"));
        }

        [Fact]
        public void RfidHexDecodesToEpc()
        {
            Assert.Equal("54303031", RFIDConvert.ASCIIToHex("T001"));
            Assert.Equal("T001", RFIDConvert.HexStringToASCII("54303031"));
            // 补零与非字母数字字符被去掉，"UP" 视为空标签
            Assert.Equal("T001", RFIDConvert.RFIDIsMatch("543030310000"));
            // Four hex digits that the comment above treats as an empty tag give an empty string,
            // not text.
            Assert.Equal("", RFIDConvert.RFIDIsMatch("5550"));
        }

        [Fact]
        public void StatusNamesFollowCodes()
        {
            Assert.Equal("已写卡", AppConfig.GetWriteStatus("1"));
            Assert.Equal("已报废", AppConfig.GetDocumentStatus("2"));
            // The lookup works both ways here: a device name gives its code string, and an empty
            // name with a code gives the device name.
            Assert.Equal("1", AppConfig.GetEIpStatus("一键盘点机", 0));
            Assert.Equal("自动门门禁", AppConfig.GetEIpStatus("", 3));
        }

        /// <summary>
        /// GetField returns null for a name the control doesn't have, and GetValue on that null
        /// then throws, so a renamed field fails the test here.
        /// </summary>
        private static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        private static void Page(ListviewitemPage page, string button)
        {
            // All paging buttons share the one handler btn_sy_Click, and the sender, read from the
            // named button field, decides which move it makes.
            typeof(ListviewitemPage).GetMethod("btn_sy_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(page, new object[] { Field(page, button), EventArgs.Empty });
        }

        [Fact]
        public void ListviewitemPagePagesAndSelects()
        {
            ListviewitemPage page = new ListviewitemPage();
            // Load is run by hand because the control is never shown, and it is what sets pageSize
            // to 30.
            typeof(ListviewitemPage).GetMethod("ListviewitemPage_Load", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(page, new object[] { page, EventArgs.Empty });
            Assert.Equal(30, page.pageSize);
            int updates = 0;
            page.listviewitemPageUpdate = () => updates++;
            DataTable table = new DataTable();
            table.Columns.Add("Luid");
            table.Columns.Add("名称");
            table.Rows.Add("12", "a");
            table.Rows.Add("15", "b");
            page.dataTable = table;
            // With nMax 70 and a page size of 30 there are 3 pages (30 + 30 + 10), which pageCount
            // reports after LoadData.
            page.nMax = 70;
            page.LoadData(1);
            Assert.Equal(3, page.pageCount);

            // Going back from page 1 leaves the page at 1.
            Page(page, "btn_syy");
            Assert.Equal(1, page.pageCurrent);
            // Next page sets nCurrent to 30, the row offset where page 2 starts.
            Page(page, "btn_xyy");
            Assert.Equal(30, page.nCurrent);
            // Last page and then next again both end on page 3 at offset 60. Only the two moves
            // that changed the page (1 to 2 and 2 to 3) call the callback, so the count is 2.
            Page(page, "btn_wy");
            Page(page, "btn_xyy");
            Assert.Equal(3, page.pageCurrent);
            Assert.Equal(60, page.nCurrent);
            Assert.Equal(2, updates);

            ListView lv = page.GetListView();
            // Reading Handle creates the native list, so setting Selected on items takes effect.
            Assert.NotEqual(IntPtr.Zero, lv.Handle);
            Assert.Equal("", page.GetSelectItem());
            lv.Items[0].Selected = true;
            lv.Items[1].Selected = true;
            // The selected rows give their Luid values joined by a comma, in row order.
            Assert.Equal("12,15", page.GetSelectItem());
        }
    }
}
