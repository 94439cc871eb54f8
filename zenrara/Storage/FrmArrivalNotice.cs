/*
 * Shows arrival-notice records in a list view filtered by text fields and a date choice, and opens
 * a detail form to add, edit or view one record. Sel builds a SQL condition fragment and passes it
 * through GetSel to the data-access object, which fills lvdata and sets zsum and djSum by
 * reference; Sel then shows those counts in the status bar. Add, edit and double-click share one
 * detail-form field, so these handlers never open a second form while the first is alive. Delete
 * removes the selected row's record by its Tag and then reruns the query.
 */
using zenrara.DLL;
using zenrara.PubFrom;
using System;
using System.Windows.Forms;

namespace zenrara.Storage
{
    public partial class FrmArrivalNotice : DevComponents.DotNetBar.Office2007Form
    {
        public FrmArrivalNotice()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 入库通知类
        /// </summary>
        DLLArrivalNotice dLLArrivalNotice = new DLLArrivalNotice();
        /// <summary>
        /// 入库通知子界面
        /// </summary>
        FrmArrivalNoticeAdd frmArrivalNoticeAdd = null;
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void QXIN_Click(object sender, EventArgs e)
        {
            // A detail form that is still open is brought forward instead; once closed it reports
            // IsDisposed and a new one is created.
            if (frmArrivalNoticeAdd != null && !frmArrivalNoticeAdd.IsDisposed)
            {
                frmArrivalNoticeAdd.Activate();
                return;
            }
            frmArrivalNoticeAdd = new FrmArrivalNoticeAdd { WindowState = FormWindowState.Maximized };
            // Val_Luid 0 passes no record id for a new record; edit and double-click pass the
            // selected row's Tag instead.
            frmArrivalNoticeAdd.Val_Luid = 0;
            frmArrivalNoticeAdd.Show();
        }
        /// <summary>
        /// 窗体加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmArrivalNotice_Load(object sender, EventArgs e)
        {
            try
            {
                // Any exception from the permission check is swallowed, so the form still opens,
                // with add, edit and delete left disabled as the designer set them.
                AppCommon.GetQXKZ(toolStrip1, 64);
            }
            catch
            {
            }
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void QXCX_Click(object sender, EventArgs e)
        {
            Sel();
        }
        private void Sel()
        {
            // Columns are cleared as well as rows, so the list view is fully empty before GetInfo
            // fills it.
            lvdata.Columns.Clear();
            lvdata.Items.Clear();
            //查询条件
            string where = "";
            if (txt_Lpo.Text.Trim() != "")
                where += " and Lpo like '%" + SqlText(txt_Lpo.Text.Trim()) + "%'";
            if (txt_LWLNO.Text.Trim() != "")
                where += " and Lval01 = '" + SqlText(txt_LWLNO.Text.Trim()) + "'";
            if (txt_ZDUser.Text.Trim() != "")
                where += " and LZDuser = '" + SqlText(txt_ZDUser.Text.Trim()) + "'";


            // Only one date choice applies. For 7 or 15 days, rows with LZDdate on or after today
            // minus that many days are kept, so on day 20 with 7 days, day 13 onward. The month
            // choice compares yyyyMM strings, and custom uses both picker texts inclusively.
            if (rb_7.Checked)
            {
                where += " and date_sub(curdate(), INTERVAL 7 DAY) <= LZDdate";
            }
            else if (rb_15.Checked)
            {
                where += " and date_sub(curdate(), INTERVAL 15 DAY) <= LZDdate";
            }
            else if (rb_by.Checked)
            {
                where += " and date_format(LZDdate, '%Y%m') = date_format(curdate() , '%Y%m')";
            }
            else if (rb_zdy.Checked)
            {
                where += string.Format(" and (LZDdate >= '{0}' and LZDdate <= '{1}')", SqlText(txt_date1.Text), SqlText(txt_date2.Text));
            }
            // Invoking the delegate runs GetSel synchronously, so zsum and djSum are already
            // updated when the labels below read them.
            Action<string> action = new Action<string>(GetSel);
            action(where);

            lbl_zsum.Text = "总记录：" + zsum.ToString();
            lbl_djSum.Text = "单据总数：" + djSum.ToString();
        }
        /// <summary>
        /// 转义SQL字符串中的特殊字符
        /// </summary>
        private static string SqlText(string text)
        {
            // Doubles backslashes and single quotes so typed text stays inside the quoted SQL
            // literal; null becomes an empty string.
            return (text ?? "").Replace("\\", "\\\\").Replace("'", "''");
        }
        /// <summary>
        /// Set by GetInfo through ref: the total record count and the document count shown in the
        /// status bar.
        /// </summary>
        int zsum = 0;
        int djSum = 0;
        private void GetSel(string where)
        {
            dLLArrivalNotice.GetInfo(where, ref lvdata, ref zsum, ref djSum);
        }
        /// <summary>
        /// 自定义
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioButton4_CheckedChanged(object sender, EventArgs e)
        {
            // Attached only to rb_zdy; CheckedChanged also fires when it is unchecked, which hides
            // the date panel again.
            if (rb_zdy.Checked == true)
            {
                panel1.Visible = true;
            }
            else
            {
                panel1.Visible = false;
            }
        }
        /// <summary>
        /// 双击打开子窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvdata_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (lvdata.SelectedItems.Count > 0)
            {
                if (frmArrivalNoticeAdd != null && !frmArrivalNoticeAdd.IsDisposed)
                {
                    frmArrivalNoticeAdd.Activate();
                    return;
                }
                frmArrivalNoticeAdd = new FrmArrivalNoticeAdd();
                // The row's Tag is read as the record id and passed to the detail form.
                frmArrivalNoticeAdd.Val_Luid = Convert.ToInt32(lvdata.SelectedItems[0].Tag);
                frmArrivalNoticeAdd.Show();
            }

        }
        /// <summary>
        /// 导出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            // The export form gets the list view itself; a success message appears only when it
            // returns OK.
            FrmExportcs frmExportcs = new FrmExportcs("入库记录", lvdata);
            if (frmExportcs.ShowDialog() == DialogResult.OK)
            {
                MessageBox.Show("导出成功！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void QXDE_Click(object sender, EventArgs e)
        {
            if (lvdata.SelectedItems.Count > 0)
            {
                DialogResult dr = MessageBox.Show("是否删除选择数据？", "系统提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (dr == DialogResult.OK)
                {
                    // Only the first selected row is deleted even if several are selected; the
                    // query then reruns so the list matches the stored data.
                    this.dLLArrivalNotice.GetDelte(this.lvdata.SelectedItems[0].Tag.ToString());
                    Sel();
                }
            }
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void QXUP_Click(object sender, EventArgs e)
        {
            if (lvdata.SelectedItems.Count > 0)
            {
                // As in the add path, an already-open detail form is activated even if it shows
                // another record, and the newly selected row is not loaded.
                if (frmArrivalNoticeAdd != null && !frmArrivalNoticeAdd.IsDisposed)
                {
                    frmArrivalNoticeAdd.Activate();
                    return;
                }
                frmArrivalNoticeAdd = new FrmArrivalNoticeAdd();
                frmArrivalNoticeAdd.Val_Luid = Convert.ToInt32(lvdata.SelectedItems[0].Tag);
                frmArrivalNoticeAdd.Show();
            }
        }
    }
}
