/*
 * Lets a user search label print records, export the rows shown, and reprint the checked ones. A
 * query builds a SQL where string from the EPC box, a field picked in cbo_zd with its text, and a
 * date range, then dLLRFIDPrint fills lvdata with the matches. Load must run first: it binds the
 * field list and adds the list view columns whose order WiteTxt relies on. A reprint writes the
 * checked rows to a comma-separated file in the LabelSoft folder, starts LabelSoft.exe with the
 * chosen template, and then runs one update per row that raises its print count and stamps the
 * date.
 */
using DevComponents.DotNetBar;
using zenrara.Common;
using zenrara.DLL;
using zenrara.Model;
using zenrara.PubFrom;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace zenrara.basis
{
    /// <summary>
    /// Searches label print records, exports them, and reprints checked rows through LabelSoft,
    /// raising each reprinted EPC's count.
    /// </summary>
    public class FrmPrintRecord : Office2007Form
    {
        private ToolStripSeparator toolStripSeparator1;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButton1;
        private ToolStripButton QXCX;
        private GroupBox groupBox1;
        private Panel panel1;
        /// <summary>
        /// Uses the yyyy-MM-dd custom format, and QXCX_Click puts this text straight into the date
        /// range, so the format is what the SQL comparison sees.
        /// </summary>
        private DevComponents.Editors.DateTimeAdv.DateTimeInput txt_date2;
        private Label label3;
        private DevComponents.Editors.DateTimeAdv.DateTimeInput txt_date1;
        private RadioButton rb_zdy;
        private RadioButton rb_by;
        private RadioButton rb_15;
        private RadioButton rb_7;
        private TextBox txt_Lepc;
        private Label label2;
        private Label lbl_sn;
        private DevComponents.Editors.ComboItem comboItem5;
        private DevComponents.Editors.ComboItem comboItem6;
        private DevComponents.Editors.ComboItem comboItem4;
        private DevComponents.Editors.ComboItem comboItem3;
        private DevComponents.Editors.ComboItem comboItem2;
        private DevComponents.Editors.ComboItem comboItem1;
        /// <summary>
        /// Filled by the query and read by both export and reprint; its checkboxes decide which
        /// rows are reprinted, and subitem 1 of each row is taken as the EPC.
        /// </summary>
        private ListView lvdata;
        private LabelItem lbl_zsum;
        private Bar bar1;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cbo_zd;
        private TextBox txt_cbo;
        private ToolStripButton toolStripButton2;
        /// <summary>
        /// Its five template names are also the .lsf file names that SenCmd opens from the
        /// LabelSoft folder.
        /// </summary>
        private DevComponents.DotNetBar.Controls.ComboBoxEx cbo_Tem;
        private DevComponents.Editors.ComboItem comboItem7;
        private DevComponents.Editors.ComboItem comboItem8;
        private DevComponents.Editors.ComboItem comboItem9;
        private DevComponents.Editors.ComboItem comboItem10;
        private DevComponents.Editors.ComboItem comboItem11;
        private Label label1;
        /// <summary>
        /// One instance serves the query, both column lists and the count updates for the life of
        /// the form.
        /// </summary>
        private DLLRFIDPrint dLLRFIDPrint = new DLLRFIDPrint();
        private System.ComponentModel.IContainer components = null;
        public FrmPrintRecord()
        {
            // Builds the controls and wires the click, checked-change and Load handlers; the list
            // view has no columns until Load runs.
            InitializeComponent();
        }
        private void QXCX_Click(object sender, EventArgs e)
        {
            // Old rows are cleared first so the total shows only this query's rows.
            lvdata.Items.Clear();
            // Each clause added below starts with " and "; with every box empty and rb_7 checked,
            // the string holds only the 7-day clause.
            string where = "";
            // Backslashes and single quotes are doubled so the typed text stays inside the quoted
            // like pattern, so ab'c gives like '%ab''c%'.
            if (txt_Lepc.Text.Trim() != "")
                where = where + " and Lepc like '%" + txt_Lepc.Text.Trim().Replace("\\", "\\\\").Replace("'", "''") + "%'";
            // SelectedValue is the Lval of the chosen item bound in Load and goes in unquoted as
            // the column name; the typed text gets the same doubling as the EPC filter.
            if (txt_cbo.Text.Trim() != "")
                where += string.Format(" and {0} like '%{1}%'", cbo_zd.SelectedValue.ToString(), txt_cbo.Text.Trim().Replace("\\", "\\\\").Replace("'", "''"));
            // Only one option applies, and rb_7 is checked by default. For custom, the range is
            // added only when both dates have text; otherwise no date filter applies.
            if (rb_7.Checked)
                where += " and date_sub(curdate(), INTERVAL 7 DAY) <= LDateTime";
            else
                if (rb_15.Checked)
                where += " and date_sub(curdate(), INTERVAL 15 DAY) <= LDateTime";
            else
                    if (rb_by.Checked)
                where += " and date_format(LDateTime, '%Y%m') = date_format(curdate() , '%Y%m')";
            else
                        if (rb_zdy.Checked)
                if (txt_date1.Text.Trim() != "" && txt_date2.Text.Trim() != "")
                    where += string.Format(" and (date(LDateTime) >= '{0}' and date(LDateTime) <= '{1}')", txt_date1.Text, txt_date2.Text);
            //GetSel 查询并在表格中显示
            Action<string> action = new Action<string>(GetSel);
            // Invoke runs GetSel on this thread before the count below is read.
            action.Invoke(where);
            //得到表格行数
            lbl_zsum.Text = "总记录：" + lvdata.Items.Count.ToString();
        }

        /// <summary>
        /// Gives GetInfo the one-string signature that the Action in QXCX_Click needs.
        /// </summary>
        private void GetSel(string where)
        {
            // lvdata is passed by ref so GetInfo can add the matching rows to it.
            dLLRFIDPrint.GetInfo(where, ref this.lvdata);
        }
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            FrmExportcs frmExportcs = new FrmExportcs("标签打印记录", this.lvdata);
            // Only an OK result shows the success message; any other result closes with no
            // message.
            if (frmExportcs.ShowDialog() == DialogResult.OK)
            {
                MessageBox.Show("导出成功！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 日期选择按钮：自定义
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rb_zdy_CheckedChanged(object sender, EventArgs e)
        {
            // The date pickers are shown only for the custom range. Hiding them does not clear
            // their values.
            if (rb_zdy.Checked)
            {
                // panel1 holds both date pickers and the 至 label, so one flag shows or hides the
                // whole range.
                panel1.Visible = true;
            }
            else
            {
                panel1.Visible = false;
            }
        }
        /// <summary>
        /// 窗体加载：绑定查询字段，添加列表列
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmPrintRecord_Load(object sender, EventArgs e)
        {
            //获取查询字段
            CorrespondenceTableComm correspondenceTableComm = new CorrespondenceTableComm();
            // Each entry's Lval later becomes the SQL column in QXCX_Click, and LclsName is the
            // text the user picks from.
            List<MCorrespondenceTable> corList = correspondenceTableComm.GetInfo(true);
            //绑定查询字段
            this.cbo_zd.DataSource = corList;
            this.cbo_zd.ValueMember = "Lval";
            this.cbo_zd.DisplayMember = "LclsName";

            //获取打印字段集合并添加到列表列
            List<string> columns = this.dLLRFIDPrint.GetPrintCloums();
            // Columns are added in the order GetPrintCloums returns, and WiteTxt reads subitems by
            // that position.
            for (int i = 0; i < columns.Count; i++)
            {
                this.lvdata.Columns.Add(columns[i]);
                // Every column starts 80 pixels wide whatever its header length.
                this.lvdata.Columns[i].Width = 80;
            }

            //模板集合默认的第一个值
            this.cbo_Tem.SelectedIndex = 0;
        }

        /// <summary>
        /// 补打，功能与打印一样！
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            // With no checked rows, nothing is written, printed or counted.
            if (lvdata.CheckedItems.Count > 0)
            {
                // Runs the whole file, launch and update sequence for the checked rows only.
                PrintLable();
            }
        }

        /// <summary>
        /// 补打/打印标签处理
        /// </summary>
        private void PrintLable()
        {
            //构建打印Txt文件
            List<string> sqlStrList = WiteTxt();
            // The file must be written before the label program starts. SenCmd does not wait for
            // it to exit, so counts are raised once it starts, not once labels come out.
            string Tem = this.cbo_Tem.Text.Trim();
            //调用标签软件打印标签
            SenCmd(Tem);
            //更新打印记录表数据
            this.dLLRFIDPrint.SetPrintRecord(sqlStrList);
            // Shown after the updates have run; the labels themselves come out of the printer
            // later.
            MessageBox.Show("缓存打印完成，请等待打印机列印！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// 调用标签软件打印标签
        /// </summary>
        /// <param name="Tem">标签模板名称</param> 
        private void SenCmd(string Tem)
        {
            // Disposing the Process releases only the handle; the label program keeps running.
            using (Process process = new Process())
            {
                //标签模板文件路径及打印参数
                string arguments = "\"" + AppConfig.AppPath + "\\LabelSoft\\" + Tem + ".lsf\" /p";
                // The template name is the combo text, so picking 标签模板一 opens LabelSoft\标签模板一.lsf;
                // the quotes keep a path with spaces as one argument, with /p after it.
                process.StartInfo.FileName = AppConfig.AppPath + "\\LabelSoft\\LabelSoft.exe";
                //不使用系统外壳程序启动
                process.StartInfo.UseShellExecute = false;
                //重定向标准输出
                process.StartInfo.RedirectStandardOutput = true;
                //重定向标准错误输出
                process.StartInfo.RedirectStandardError = true;
                //不显示程序窗口
                process.StartInfo.CreateNoWindow = true;
                //运行模板文件
                process.StartInfo.Arguments = arguments;
                // If LabelSoft.exe is missing, Start throws; the exception leaves PrintLable
                // before SetPrintRecord, so the file is written but no counts rise.
                process.Start();
            }
        }

        /// <summary>
        /// 构建打印文件
        /// </summary>
        /// <returns></returns>
        private List<string> WiteTxt()
        {
            // One update statement per checked row, in the same order as the data lines.
            List<string> sqls = new List<string>();
            List<string> lines = new List<string>();
            // The extra columns written after EPC and code; each Clval names one header field.
            List<MCloums> cXCloums = dLLRFIDPrint.GetCXCloums();
            // Every data row puts the EPC first and the same fixed value under code, matching this
            // header.
            string header = "EPC,code,";
            for (int i = 0; i < cXCloums.Count; i++)
            {
                header = header + cXCloums[i].Clval + ",";
            }
            // Drops the trailing comma. With columns A and B the header is "EPC,code,A,B"; with
            // none it is "EPC,code".
            header = header.Substring(0, header.Length - 1);
            // The header is always the first line of the file.
            lines.Add(header);
            //构建打印数据与更新语句
            for (int j = 0; j < lvdata.CheckedItems.Count; j++)
            {
                //获取选中行的EPC数据
                string epc = this.lvdata.CheckedItems[j].SubItems[1].Text;
                //构建打印数据
                string line = epc + ",05102015,";
                for (int k = 0; k < cXCloums.Count; k++)
                {
                    // Subitem k+2 is read for column k of GetCXCloums, so the list view columns
                    // from index 2 on must follow that order. Subitem 1 is the EPC.
                    line += string.Format("{0},", this.lvdata.CheckedItems[j].SubItems[k + 2].Text);
                }
                // Every line ends with a comma after the fixed code value, so cutting the last
                // character leaves epc,code,X,Y when the columns hold X and Y.
                line = line.Substring(0, line.Length - 1);
                lines.Add(line);
                //更新打印数量
                string item = string.Format("update lt_PrintRecord set LBqty = LBqty+1,LBdate=now() where Lepc = '{0}'", epc.Replace("\\", "\\\\").Replace("'", "''"));
                // The EPC is escaped as in the query filters. The update matches every record with
                // that Lepc, and an EPC checked on two rows gives two statements, raising LBqty by
                // 2.
                sqls.Add(item);
            }
            //构建打印文件路径
            string path = AppConfig.AppPath + "\\LabelSoft\\LabelSoft_Com.dll";
            // File.Create truncates any existing file, so each reprint file holds only the header
            // and the rows checked now.
            using (FileStream fileStream = File.Create(path))
            {
                // On .NET Framework, Encoding.Default is the system ANSI code page, so non-ASCII
                // field text is written in that code page.
                StreamWriter streamWriter = new StreamWriter(fileStream, Encoding.Default);
                // Writes the header and then the rows in checked order; PrintLable is only reached
                // with at least one checked row, so there is always a data line.
                for (int l = 0; l < lines.Count; l++)
                {
                    streamWriter.WriteLine(lines[l]);
                }
                // Close flushes the buffered lines and also closes fileStream, so the file is
                // complete before SenCmd starts the label program.
                streamWriter.Close();
                streamWriter.Dispose();
            }
            //返回Sql
            return sqls;
        }
        /// <summary>
        /// 清理资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The designer's component container is released only when disposing is true.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base form is disposed on both the disposing and the finalizer path.
            base.Dispose(disposing);
        }

        /// <summary>
        /// 窗体初始化方式
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPrintRecord));
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.QXCX = new System.Windows.Forms.ToolStripButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbo_Tem = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboItem7 = new DevComponents.Editors.ComboItem();
            this.comboItem8 = new DevComponents.Editors.ComboItem();
            this.comboItem9 = new DevComponents.Editors.ComboItem();
            this.comboItem10 = new DevComponents.Editors.ComboItem();
            this.comboItem11 = new DevComponents.Editors.ComboItem();
            this.label1 = new System.Windows.Forms.Label();
            this.cbo_zd = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txt_date2 = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
            this.label3 = new System.Windows.Forms.Label();
            this.txt_date1 = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
            this.rb_zdy = new System.Windows.Forms.RadioButton();
            this.txt_cbo = new System.Windows.Forms.TextBox();
            this.rb_by = new System.Windows.Forms.RadioButton();
            this.rb_15 = new System.Windows.Forms.RadioButton();
            this.rb_7 = new System.Windows.Forms.RadioButton();
            this.txt_Lepc = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lbl_sn = new System.Windows.Forms.Label();
            this.comboItem5 = new DevComponents.Editors.ComboItem();
            this.comboItem6 = new DevComponents.Editors.ComboItem();
            this.comboItem4 = new DevComponents.Editors.ComboItem();
            this.comboItem3 = new DevComponents.Editors.ComboItem();
            this.comboItem2 = new DevComponents.Editors.ComboItem();
            this.comboItem1 = new DevComponents.Editors.ComboItem();
            this.lvdata = new System.Windows.Forms.ListView();
            this.lbl_zsum = new DevComponents.DotNetBar.LabelItem();
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.toolStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txt_date2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_date1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 49);
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.Transparent;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(25, 25);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripButton2,
            this.toolStripSeparator1,
            this.QXCX});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip1.Size = new System.Drawing.Size(995, 49);
            this.toolStrip1.TabIndex = 111;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(36, 46);
            this.toolStripButton1.Text = "导出";
            this.toolStripButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton2.Image")));
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(36, 46);
            this.toolStripButton2.Text = "补打";
            this.toolStripButton2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // QXCX
            // 
            this.QXCX.Image = ((System.Drawing.Image)(resources.GetObject("QXCX.Image")));
            this.QXCX.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.QXCX.Name = "QXCX";
            this.QXCX.Size = new System.Drawing.Size(36, 46);
            this.QXCX.Text = "查询";
            this.QXCX.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.QXCX.Click += new System.EventHandler(this.QXCX_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.cbo_Tem);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.cbo_zd);
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Controls.Add(this.rb_zdy);
            this.groupBox1.Controls.Add(this.txt_cbo);
            this.groupBox1.Controls.Add(this.rb_by);
            this.groupBox1.Controls.Add(this.rb_15);
            this.groupBox1.Controls.Add(this.rb_7);
            this.groupBox1.Controls.Add(this.txt_Lepc);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.lbl_sn);
            this.groupBox1.Location = new System.Drawing.Point(0, 45);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox1.Size = new System.Drawing.Size(995, 79);
            this.groupBox1.TabIndex = 112;
            this.groupBox1.TabStop = false;
            // 
            // cbo_Tem
            // 
            this.cbo_Tem.DisplayMember = "Text";
            this.cbo_Tem.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbo_Tem.Font = new System.Drawing.Font("宋体", 12F);
            this.cbo_Tem.FormattingEnabled = true;
            this.cbo_Tem.ItemHeight = 21;
            this.cbo_Tem.Items.AddRange(new object[] {
            this.comboItem7,
            this.comboItem8,
            this.comboItem9,
            this.comboItem10,
            this.comboItem11});
            this.cbo_Tem.Location = new System.Drawing.Point(789, 9);
            this.cbo_Tem.Name = "cbo_Tem";
            this.cbo_Tem.Size = new System.Drawing.Size(138, 27);
            this.cbo_Tem.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbo_Tem.TabIndex = 111;
            // 
            // comboItem7
            // 
            this.comboItem7.Text = "标签模板一";
            // 
            // comboItem8
            // 
            this.comboItem8.Text = "标签模板二";
            // 
            // comboItem9
            // 
            this.comboItem9.Text = "标签模板三";
            // 
            // comboItem10
            // 
            this.comboItem10.Text = "标签模板四";
            // 
            // comboItem11
            // 
            this.comboItem11.Text = "标签模板五";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 11F);
            this.label1.Location = new System.Drawing.Point(719, 14);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 15);
            this.label1.TabIndex = 110;
            this.label1.Text = "模板选择";
            // 
            // cbo_zd
            // 
            this.cbo_zd.DisplayMember = "Text";
            this.cbo_zd.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbo_zd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_zd.Font = new System.Drawing.Font("宋体", 11F);
            this.cbo_zd.FormattingEnabled = true;
            this.cbo_zd.ItemHeight = 19;
            this.cbo_zd.Location = new System.Drawing.Point(331, 9);
            this.cbo_zd.Name = "cbo_zd";
            this.cbo_zd.Size = new System.Drawing.Size(111, 25);
            this.cbo_zd.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbo_zd.TabIndex = 108;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txt_date2);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.txt_date1);
            this.panel1.Location = new System.Drawing.Point(326, 47);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(265, 27);
            this.panel1.TabIndex = 107;
            this.panel1.Visible = false;
            // 
            // txt_date2
            // 
            // 
            // 
            // 
            this.txt_date2.BackgroundStyle.Class = "DateTimeInputBackground";
            this.txt_date2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.txt_date2.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.txt_date2.ButtonDropDown.Visible = true;
            this.txt_date2.CustomFormat = "yyyy-MM-dd";
            this.txt_date2.Format = DevComponents.Editors.eDateTimePickerFormat.Custom;
            this.txt_date2.IsPopupCalendarOpen = false;
            this.txt_date2.Location = new System.Drawing.Point(148, 3);
            // 
            // 
            // 
            // 
            // 
            // 
            this.txt_date2.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txt_date2.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.txt_date2.MonthCalendar.ClearButtonVisible = true;
            // 
            // 
            // 
            this.txt_date2.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.txt_date2.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.txt_date2.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.txt_date2.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.txt_date2.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.txt_date2.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.txt_date2.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.txt_date2.MonthCalendar.DisplayMonth = new System.DateTime(2018, 7, 1, 0, 0, 0, 0);
            this.txt_date2.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            // 
            // 
            // 
            this.txt_date2.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.txt_date2.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.txt_date2.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.txt_date2.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txt_date2.MonthCalendar.TodayButtonVisible = true;
            this.txt_date2.Name = "txt_date2";
            this.txt_date2.Size = new System.Drawing.Size(111, 21);
            this.txt_date2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.txt_date2.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 11F);
            this.label3.Location = new System.Drawing.Point(121, 7);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(22, 15);
            this.label3.TabIndex = 0;
            this.label3.Text = "至";
            // 
            // txt_date1
            // 
            // 
            // 
            // 
            this.txt_date1.BackgroundStyle.Class = "DateTimeInputBackground";
            this.txt_date1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.txt_date1.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.txt_date1.ButtonDropDown.Visible = true;
            this.txt_date1.CustomFormat = "yyyy-MM-dd";
            this.txt_date1.Format = DevComponents.Editors.eDateTimePickerFormat.Custom;
            this.txt_date1.IsPopupCalendarOpen = false;
            this.txt_date1.Location = new System.Drawing.Point(5, 3);
            // 
            // 
            // 
            // 
            // 
            // 
            this.txt_date1.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txt_date1.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.txt_date1.MonthCalendar.ClearButtonVisible = true;
            // 
            // 
            // 
            this.txt_date1.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.txt_date1.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.txt_date1.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.txt_date1.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.txt_date1.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.txt_date1.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.txt_date1.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.txt_date1.MonthCalendar.DisplayMonth = new System.DateTime(2018, 7, 1, 0, 0, 0, 0);
            this.txt_date1.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            // 
            // 
            // 
            this.txt_date1.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.txt_date1.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.txt_date1.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.txt_date1.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txt_date1.MonthCalendar.TodayButtonVisible = true;
            this.txt_date1.Name = "txt_date1";
            this.txt_date1.Size = new System.Drawing.Size(111, 21);
            this.txt_date1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.txt_date1.TabIndex = 3;
            // 
            // rb_zdy
            // 
            this.rb_zdy.AutoSize = true;
            this.rb_zdy.Font = new System.Drawing.Font("宋体", 11F);
            this.rb_zdy.Location = new System.Drawing.Point(259, 50);
            this.rb_zdy.Name = "rb_zdy";
            this.rb_zdy.Size = new System.Drawing.Size(70, 19);
            this.rb_zdy.TabIndex = 2;
            this.rb_zdy.Text = "自定义";
            this.rb_zdy.UseVisualStyleBackColor = true;
            this.rb_zdy.CheckedChanged += new System.EventHandler(this.rb_zdy_CheckedChanged);
            // 
            // txt_cbo
            // 
            this.txt_cbo.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txt_cbo.Location = new System.Drawing.Point(444, 9);
            this.txt_cbo.Margin = new System.Windows.Forms.Padding(2);
            this.txt_cbo.Name = "txt_cbo";
            this.txt_cbo.Size = new System.Drawing.Size(227, 26);
            this.txt_cbo.TabIndex = 109;
            // 
            // rb_by
            // 
            this.rb_by.AutoSize = true;
            this.rb_by.Font = new System.Drawing.Font("宋体", 11F);
            this.rb_by.Location = new System.Drawing.Point(198, 50);
            this.rb_by.Name = "rb_by";
            this.rb_by.Size = new System.Drawing.Size(55, 19);
            this.rb_by.TabIndex = 2;
            this.rb_by.Text = "本月";
            this.rb_by.UseVisualStyleBackColor = true;
            // 
            // rb_15
            // 
            this.rb_15.AutoSize = true;
            this.rb_15.Font = new System.Drawing.Font("宋体", 11F);
            this.rb_15.Location = new System.Drawing.Point(136, 49);
            this.rb_15.Name = "rb_15";
            this.rb_15.Size = new System.Drawing.Size(56, 19);
            this.rb_15.TabIndex = 2;
            this.rb_15.Text = "15天";
            this.rb_15.UseVisualStyleBackColor = true;
            // 
            // rb_7
            // 
            this.rb_7.AutoSize = true;
            this.rb_7.Checked = true;
            this.rb_7.Font = new System.Drawing.Font("宋体", 11F);
            this.rb_7.Location = new System.Drawing.Point(82, 49);
            this.rb_7.Name = "rb_7";
            this.rb_7.Size = new System.Drawing.Size(48, 19);
            this.rb_7.TabIndex = 2;
            this.rb_7.TabStop = true;
            this.rb_7.Text = "7天";
            this.rb_7.UseVisualStyleBackColor = true;
            // 
            // txt_Lepc
            // 
            this.txt_Lepc.Font = new System.Drawing.Font("宋体", 11F);
            this.txt_Lepc.Location = new System.Drawing.Point(80, 10);
            this.txt_Lepc.Margin = new System.Windows.Forms.Padding(2);
            this.txt_Lepc.Name = "txt_Lepc";
            this.txt_Lepc.Size = new System.Drawing.Size(173, 24);
            this.txt_Lepc.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 11F);
            this.label2.Location = new System.Drawing.Point(9, 51);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(67, 15);
            this.label2.TabIndex = 0;
            this.label2.Text = "打印日期";
            // 
            // lbl_sn
            // 
            this.lbl_sn.AutoSize = true;
            this.lbl_sn.Font = new System.Drawing.Font("宋体", 11F);
            this.lbl_sn.Location = new System.Drawing.Point(45, 14);
            this.lbl_sn.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_sn.Name = "lbl_sn";
            this.lbl_sn.Size = new System.Drawing.Size(31, 15);
            this.lbl_sn.TabIndex = 0;
            this.lbl_sn.Text = "EPC";
            // 
            // comboItem5
            // 
            this.comboItem5.Text = "300";
            // 
            // comboItem6
            // 
            this.comboItem6.Text = "500";
            // 
            // comboItem4
            // 
            this.comboItem4.Text = "200";
            // 
            // comboItem3
            // 
            this.comboItem3.Text = "100";
            // 
            // comboItem2
            // 
            this.comboItem2.Text = "50";
            // 
            // comboItem1
            // 
            this.comboItem1.Text = "30";
            // 
            // lvdata
            // 
            this.lvdata.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvdata.CheckBoxes = true;
            this.lvdata.Font = new System.Drawing.Font("宋体", 11F);
            this.lvdata.FullRowSelect = true;
            this.lvdata.GridLines = true;
            this.lvdata.Location = new System.Drawing.Point(0, 129);
            this.lvdata.Name = "lvdata";
            this.lvdata.Size = new System.Drawing.Size(995, 328);
            this.lvdata.TabIndex = 113;
            this.lvdata.UseCompatibleStateImageBehavior = false;
            this.lvdata.View = System.Windows.Forms.View.Details;
            // 
            // lbl_zsum
            // 
            this.lbl_zsum.Name = "lbl_zsum";
            this.lbl_zsum.Text = "总记录：0";
            // 
            // bar1
            // 
            this.bar1.AntiAlias = true;
            this.bar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bar1.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.bar1.IsMaximized = false;
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.lbl_zsum});
            this.bar1.Location = new System.Drawing.Point(0, 463);
            this.bar1.Name = "bar1";
            this.bar1.Size = new System.Drawing.Size(995, 20);
            this.bar1.Stretch = true;
            this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bar1.TabIndex = 114;
            this.bar1.TabStop = false;
            this.bar1.Text = "bar1";
            // 
            // FrmPrintRecord
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(995, 483);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lvdata);
            this.Controls.Add(this.bar1);
            this.DoubleBuffered = true;
            this.Name = "FrmPrintRecord";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "打印记录";
            this.Load += new System.EventHandler(this.FrmPrintRecord_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txt_date2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_date1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
