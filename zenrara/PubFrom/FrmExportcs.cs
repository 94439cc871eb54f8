/*
 * Exports a caller's ListView to an .xls file. Export copies the column headers and each row's
 * subitem texts into a DataTable and passes it to ExcelHelper.RenderToExcel. The boolean result
 * decides whether the dialog closes with OK or shows a failure message.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using zenrara.DLL;

namespace zenrara.PubFrom
{
    /// <summary>
    /// 导出列表到 Excel：列表的列头与行写入用户指定的 .xls 文件
    /// </summary>
    public class FrmExportcs : Office2007Form
    {
        private Label label1;
        private TextBox txt_Path;
        private Button btn_Browse;
        private Button btn_Export;
        private readonly ListView listView;

        public FrmExportcs(string title, ListView listView)
        {
            InitializeComponent();
            this.listView = listView;
            this.Text = "导出 - " + title;
            // The default file is in the user's documents folder, named with the title plus a
            // yyyyMMddHHmmss stamp. Repeated exports therefore get distinct names unless two are
            // made within the same second.
            this.txt_Path.Text = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), title + DateTime.Now.ToString("yyyyMMddHHmmss") + ".xls");
        }

        /// <summary>
        /// 把列表写入文件
        /// </summary>
        public bool Export(string fileName)
        {
            DataTable table = new DataTable();
            foreach (ColumnHeader header in listView.Columns)
            {
                // Column names are "c" plus the header index, so headers with the same text still
                // get unique names. The visible text goes into Caption.
                table.Columns.Add("c" + header.Index).Caption = header.Text;
            }
            foreach (ListViewItem item in listView.Items)
            {
                DataRow row = table.NewRow();
                // Copies only as many cells as both the table and the row have. Short rows leave
                // their later cells empty, and extra subitems are dropped.
                for (int i = 0; i < table.Columns.Count && i < item.SubItems.Count; i++)
                {
                    row[i] = item.SubItems[i].Text;
                }
                table.Rows.Add(row);
            }
            return new ExcelHelper().RenderToExcel(table, fileName);
        }

        private void btn_Browse_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog { Filter = "Excel 文件|*.xls", FileName = txt_Path.Text };
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                txt_Path.Text = dialog.FileName;
            }
        }

        private void btn_Export_Click(object sender, EventArgs e)
        {
            if (Export(txt_Path.Text.Trim()))
            {
                DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show("导出失败！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.txt_Path = new TextBox();
            this.btn_Browse = new Button();
            this.btn_Export = new Button();
            this.SuspendLayout();
            this.label1.Location = new Point(20, 25);
            this.label1.Size = new Size(70, 20);
            this.label1.Text = "文件：";
            this.txt_Path.Location = new Point(90, 22);
            this.txt_Path.Name = "txt_Path";
            this.txt_Path.Size = new Size(380, 21);
            this.btn_Browse.Location = new Point(480, 20);
            this.btn_Browse.Name = "btn_Browse";
            this.btn_Browse.Size = new Size(70, 25);
            this.btn_Browse.Text = "浏览";
            this.btn_Browse.Click += new EventHandler(this.btn_Browse_Click);
            this.btn_Export.Location = new Point(230, 65);
            this.btn_Export.Name = "btn_Export";
            this.btn_Export.Size = new Size(100, 30);
            this.btn_Export.Text = "导出";
            this.btn_Export.Click += new EventHandler(this.btn_Export_Click);
            this.ClientSize = new Size(570, 110);
            this.Controls.AddRange(new Control[] { this.label1, this.txt_Path, this.btn_Browse, this.btn_Export });
            this.Font = new Font("宋体", 10F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FrmExportcs";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
