/*
 * Shows one page of rows in a read-only grid with a toolbar for page size and page moves. The host
 * fills dataTable with the current page and nMax with the total, then calls LoadData to bind the
 * rows and recompute the page count and labels. The move buttons go through GoPage, which updates
 * pageCurrent and the offset nCurrent and calls datagridviewPagerUpdate. That callback is expected
 * to query the rows at nCurrent and call LoadData again.
 */
using System;
using System.Data;
using System.Windows.Forms;
using zenrara.Common;

namespace zenrara.Controls
{
    /// <summary>
    /// 分页表格：与 ListviewitemPage 相同的分页方式，数据显示在 DataGridView 中
    /// </summary>
    public class DatagridviewPager : UserControl
    {
        /// <summary>
        /// 每页条数
        /// </summary>
        public int pageSize { get; set; } = 30;

        /// <summary>
        /// 总记录数
        /// </summary>
        public int nMax { get; set; }

        /// <summary>
        /// At least 1, and only recomputed in LoadData from nMax and pageSize.
        /// </summary>
        public int pageCount { get; set; } = 1;

        public int pageCurrent { get; set; } = 1;

        /// <summary>
        /// 当前页第一行的偏移：pageSize * (pageCurrent - 1)
        /// </summary>
        public int nCurrent { get; set; } = 0;

        /// <summary>
        /// 第 0 列为记录主键，不显示
        /// </summary>
        public DataTable dataTable { get; set; }

        /// <summary>
        /// 翻页后调用，重新查询当前页
        /// </summary>
        public DatagridviewPagerUpdate datagridviewPagerUpdate { get; set; }

        private readonly DataGridView dgvdata = new DataGridView();
        private readonly ToolStrip bar = new ToolStrip();
        private readonly ToolStripComboBox cmb_size = new ToolStripComboBox();
        private readonly ToolStripLabel lbl_pages = new ToolStripLabel("共 1 页");
        private readonly ToolStripLabel lbl_zj = new ToolStripLabel("总计 0 条");

        public DatagridviewPager()
        {
            dgvdata.Dock = DockStyle.Fill;
            dgvdata.ReadOnly = true;
            dgvdata.AllowUserToAddRows = false;
            dgvdata.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            bar.Dock = DockStyle.Bottom;
            cmb_size.Items.AddRange(new object[] { "30", "50", "100", "200", "300", "500" });
            cmb_size.SelectedIndex = 0;
            // Only stores the new size; nothing reloads, so it takes effect on the next GoPage or
            // host query.
            cmb_size.SelectedIndexChanged += (s, e) => pageSize = Convert.ToInt32(cmb_size.Text);
            bar.Items.Add(new ToolStripLabel("每页条数："));
            bar.Items.Add(cmb_size);
            bar.Items.Add(new ToolStripButton("首页", null, (s, e) => GoPage(1)));
            bar.Items.Add(new ToolStripButton("上一页", null, (s, e) => GoPage(pageCurrent - 1)));
            bar.Items.Add(new ToolStripButton("下一页", null, (s, e) => GoPage(pageCurrent + 1)));
            // Uses the pageCount from the last LoadData.
            bar.Items.Add(new ToolStripButton("尾页", null, (s, e) => GoPage(pageCount)));
            bar.Items.Add(lbl_pages);
            bar.Items.Add(lbl_zj);
            Controls.Add(dgvdata);
            Controls.Add(bar);
            Size = new System.Drawing.Size(721, 449);
        }

        /// <summary>
        /// 翻到指定页，超出范围时不动
        /// </summary>
        public void GoPage(int page)
        {
            // Also makes first/previous on page 1 and next/last on the final page do nothing.
            if (page < 1 || page > pageCount)
            {
                return;
            }
            pageCurrent = page;
            nCurrent = pageSize * (pageCurrent - 1);
            // The callback must be set before any page move; invoking a null delegate throws
            // NullReferenceException.
            datagridviewPagerUpdate();
        }

        public void LoadData()
        {
            dgvdata.DataSource = dataTable;
            if (dgvdata.Columns.Count > 0)
            {
                // Hides the key column so only data columns show.
                dgvdata.Columns[0].Visible = false;
            }
            // Decimal division keeps the fraction that integer division would drop: nMax 61 with
            // pageSize 30 gives ceil(2.03) = 3 pages, and nMax 0 gives 0, lifted to 1 by Math.Max.
            pageCount = Math.Max(1, Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(nMax) / Convert.ToDecimal(pageSize))));
            lbl_zj.Text = "总计 " + nMax + " 条";
            lbl_pages.Text = "第 " + pageCurrent + " 页 共 " + pageCount + " 页";
        }
    }
}
