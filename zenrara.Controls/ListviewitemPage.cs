/*
 * Shows a DataTable in a details ListView with a paging bar underneath. The host fills dataTable,
 * nMax and the two delegates, then calls LoadData, which rebuilds every column and row through
 * DefLoad or FilterLoad and recomputes pageCount. The paging buttons and the page box only change
 * pageCurrent and nCurrent and then call listviewitemPageUpdate; the control never queries data
 * itself. The Load event sets pageSize from the first combo entry before any paging can happen.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using static zenrara.Common.AppConfig;
using zenrara.Common;

namespace zenrara.Controls
{
    public partial class ListviewitemPage : UserControl
    {
        /// <summary>
        /// Rows per page. It is set on Load and on every combo text change, and it is the divisor
        /// when pageCount is computed.
        /// </summary>
        public int pageSize { get; set; }


        /// <summary>
        /// Total row count supplied by the host. It is not derived from dataTable.Rows and drives
        /// both the total label and pageCount.
        /// </summary>
        public int nMax { get; set; }

        public int pageCount { get; set; }

        /// <summary>
        /// One-based current page, kept between 1 and pageCount by the paging handlers.
        /// </summary>
        public int pageCurrent { get; set; }


        /// <summary>
        /// Zero-based row offset of the current page, always pageSize * (pageCurrent - 1). For
        /// example, page 3 at 50 rows per page gives 100.
        /// </summary>
        public int nCurrent { get; set; } = 0;

        /// <summary>
        /// Must be set before LoadData. Column 0 is stored in each item's Tag rather than shown as
        /// text.
        /// </summary>
        public DataTable dataTable { get; set; }


        /// <summary>
        /// Invoked with no arguments after every accepted page change, once pageCurrent and
        /// nCurrent are updated.
        /// </summary>
        public ListviewitemPageUpdate listviewitemPageUpdate { get; set; }


        public LvPage_Btn_MouseDoubleClick btn_MouseDoubleClick { get; set; }


        public ListviewitemPage()
        {
            InitializeComponent();



        }




        /// <summary>
        /// index 1 selects DefLoad and index 2 selects FilterLoad. Any other value leaves the list
        /// cleared with no columns. Exceptions are reported in a message box.
        /// </summary>
        public void LoadData(int index)
        {
            try
            {



                // Both loaders add every column again, so without clearing them the headers would
                // pile up on each load.
                lvdata.Columns.Clear();
                lvdata.Items.Clear();

                if (dataTable.Rows.Count > 0)
                {

                    if (index == 1)
                    {
                        DefLoad();
                    }
                    if (index == 2)
                    {
                        FilterLoad();
                    }




                }
                else
                {
                    lbl_zj.Text = "     总计  0 条";
                    // pageCount is kept at 1 even though the label reads 0 pages, so the last-page
                    // button still lands on page 1.
                    pageCount = 1;
                    lbl_pages.Text = "      共 0 页";
                }





            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message);
            }




        }



   





        /// <summary>
        /// Column 0 is skipped as a header because it only feeds Tag. Adjacent rows that share the
        /// column 1 value form a group: only the first row of the run shows columns 1 to 4. The
        /// same value appears again if another value separates the rows.
        /// </summary>
        private void FilterLoad()
        {


            for (int i = 1; i < dataTable.Columns.Count; i++)
            {
                this.lvdata.Columns.Add("name" + i,dataTable.Columns[i].ColumnName);
            }


            string IDtemp = "";

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {

                ListViewItem item;


                if (IDtemp == dataTable.Rows[i][1].ToString())
                {
                    // One text cell plus three subitems blank out columns 1 to 4, keeping the
                    // later cells aligned.
                    item = new ListViewItem("");
                    item.SubItems.Add("");
                    item.SubItems.Add("");
                    item.SubItems.Add("");
                }
                else
                {
                    IDtemp = dataTable.Rows[i][1].ToString();


                    item = new ListViewItem(IDtemp);
                    item.SubItems.Add(dataTable.Rows[i][2].ToString());
                    item.SubItems.Add(dataTable.Rows[i][3].ToString());
                    item.SubItems.Add(dataTable.Rows[i][4].ToString());
                }


                // Columns from 5 onward are shown on every row. Any one of them equal to "待复核"
                // colours the whole row yellow.
                for (int j = 5; j < dataTable.Columns.Count; j++)
                {
                    item.SubItems.Add(dataTable.Rows[i][j].ToString());

                    if (dataTable.Rows[i][j].ToString() == "待复核")
                    {
                        item.BackColor = Color.Yellow;
                    }

                }
                item.Tag = dataTable.Rows[i][0];

                this.lvdata.Items.Add(item);

            }

            lvdata.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);

            // pageCount uses a decimal ceiling so a partial last page counts. For example, nMax
            // 125 with pageSize 50 gives 2.5, which rounds up to 3.
            lbl_zj.Text = "     总计  " + this.nMax + " 条";

            //计算页数
            pageCount = Convert.ToInt32(Math.Ceiling((Convert.ToDecimal(nMax) / Convert.ToDecimal(pageSize))));
            lbl_pages.Text = "      共 " + pageCount + " 页";

        }




        /// <summary>
        /// Every column gets a header, including column 0. Each row's first cell shows a running
        /// number from 1 instead of column 0, and numbering restarts on every load.
        /// </summary>
        private void DefLoad()
        {



            for (int i = 0; i < dataTable.Columns.Count; i++)
            {

                this.lvdata.Columns.Add("name" + i, dataTable.Columns[i].ColumnName);
            }


            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                var item = new ListViewItem((lvdata.Items.Count + 1).ToString());

                for (int j = 1; j < dataTable.Columns.Count; j++)
                {

                    if (dataTable.Columns[j].ColumnName == "单据状态")
                    {
                        string status = dataTable.Rows[i][j].ToString();


                        // Raw value "3" makes the row red with strikeout. The cell text is the
                        // value mapped by AppConfig.GetDocumentStatus, not the raw code.
                        if (status == "3")
                        {
                            item.Font = new System.Drawing.Font("宋体", 11f, FontStyle.Strikeout);

                            item.ForeColor = Color.Red;
                        }


                        item.SubItems.Add(AppConfig.GetDocumentStatus(status));
                    }
                    else if (dataTable.Columns[j].ColumnName == "洗涤状态")
                    {

                        // A "洗涤中" value turns the row text blue; the raw value is shown unchanged.
                        string status = dataTable.Rows[i][j].ToString();

                        if (status == "洗涤中")
                        {
                            item.ForeColor = Color.Blue;
                        }

                        item.SubItems.Add(status);

                    }
                    else
                    {
                        item.SubItems.Add(dataTable.Rows[i][j].ToString());
                    }



                }


                item.Tag = dataTable.Rows[i][0];
                this.lvdata.Items.Add(item);


            }


            lvdata.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            lbl_zj.Text = "     总计  " + this.nMax + " 条";
            //计算页数
            pageCount = Convert.ToInt32(Math.Ceiling((Convert.ToDecimal(nMax) / Convert.ToDecimal(pageSize))));
            lbl_pages.Text = "      共 " + pageCount + " 页";

        }




        /// <summary>
        /// Joins the Tag of every selected item with commas and trims the trailing comma, so tags 7
        /// and 9 give "7,9". Returns an empty string when nothing is selected.
        /// </summary>
        public string GetSelectItem()
        {
            string res = "";


            if (this.lvdata.SelectedItems.Count > 0)
            {

                for (int i = 0; i < this.lvdata.SelectedItems.Count; i++)
                {
                    res += lvdata.SelectedItems[i].Tag + ",";
                }

                res = res.Substring(0, res.Length - 1);



            }


            return res;

        }



        /// <summary>
        /// 窗体load加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ListviewitemPage_Load(object sender, EventArgs e)
        {
            // Selecting index 0 puts "30" in the combo text, so pageSize reads as 30 on the next
            // line.
            this.comboBoxItem1.SelectedIndex = 0;
            this.txt_ym.Text = "1";
            this.pageSize = Convert.ToInt32(this.comboBoxItem1.Text);

            this.pageCount = 1;
            this.pageCurrent = 1;



        }

        /// <summary>
        /// 设置页数大小
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxItem1_TextChanged(object sender, EventArgs e)
        {
            // Changing the page size does not reload or reset pageCurrent. It only affects later
            // offset and pageCount calculations.
            pageSize = Convert.ToInt32(comboBoxItem1.Text);
        }


        /// <summary>
        /// 翻页按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_sy_Click(object sender, EventArgs e)
        {
            try
            {
                // All four paging buttons share this handler and are told apart by Name.
                var button = (DevComponents.DotNetBar.ButtonItem)sender;

                if (button.Name == "btn_syy")
                {

                    
                    // The page is moved first and then restored if it leaves the range. That keeps
                    // page 1 in place without calling the update delegate.
                    pageCurrent--;
                    if (pageCurrent <=0)
                    {
                        pageCurrent++;

                        return;
                    }

                    nCurrent = pageSize * (pageCurrent - 1);

                    listviewitemPageUpdate();
                }

                if (button.Name == "btn_xyy")
                {


                    pageCurrent++;
                    if (pageCurrent > pageCount)
                    {
                        pageCurrent--;
                        return;
                    }

                    nCurrent = pageSize * (pageCurrent - 1);

                    listviewitemPageUpdate();
                }


                if (button.Name == "btn_sy")
                {
                    pageCurrent = 1;
                    nCurrent = 0;

                    listviewitemPageUpdate();
                }


                if (button.Name == "btn_wy")
                {
                    // For example, pageCount 3 with pageSize 50 gives an offset of 100.
                    pageCurrent = pageCount;
                    nCurrent = pageSize * (pageCurrent - 1);

                    listviewitemPageUpdate();
                }


                // The early returns at a boundary skip this line. Any exception, including one
                // thrown by the update delegate, is swallowed by the empty catch.
                this.txt_ym.Text = pageCurrent.ToString();

            }
            catch
            {


            }


        }






        /// <summary>
        /// 页码textbox事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txt_ym_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter acts. Text that does not parse as a short is ignored, with no change and
            // no update.
            if (e.KeyCode == Keys.Enter)
            {

                if (this.txt_ym.Text.Trim() == "")
                {
                    return;
                }



                short page;
                if (!short.TryParse(this.txt_ym.Text.Trim(), out page))
                {
                    return;
                }
                this.pageCurrent = page;


                // Pages above pageCount go to the last page. Pages below 1 go to page 1 and also
                // rebuild from the current dataTable before the delegate runs. The box keeps the
                // typed text.
                if (this.pageCurrent > this.pageCount)
                {
                    pageCurrent = pageCount;
                    nCurrent = pageSize * (pageCurrent - 1);
                }
                else if (this.pageCurrent < 1)
                {
                    pageCurrent = 1;
                    nCurrent = 0;
                    //尝试加载
                    LoadData(1);
                }
                else {

                    nCurrent = pageSize * (pageCurrent - 1);
                }

                listviewitemPageUpdate();
            }


        }





        private void listView1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // The delegate receives no item, so the host reads the selection through GetSelectItem
            // or GetListView.
            btn_MouseDoubleClick();
        }


        public ListView GetListView()
        {

            return this.lvdata;
        }



    }


}
