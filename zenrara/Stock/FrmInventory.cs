/*
 * Lists stock-count sheets in a paging list view, filtered by sheet number, type and date range,
 * and opens FrmInventoryAdd to create or view one sheet. Sel builds a SQL where-fragment from the
 * filter boxes and passes it, along with the paging control and the stored Sel delegate, to
 * DLLInventory.GetInfo, which returns the control that replaces the field. The constructor must
 * store Sel before any query runs. The load handler reads toolbar button states after GetQXKZ to
 * decide what the detail window may save. All three open paths share the single frmInventoryAdd
 * field, so this form keeps at most one live detail window.
 */
using DevComponents.DotNetBar;
using zenrara.DLL;
using zenrara.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace zenrara.Stock
{
    /// <summary>
    /// This is the list screen for stock-count sheets. It filters, pages, and opens FrmInventoryAdd
    /// for creating or viewing a sheet.
    /// </summary>
    public class FrmInventory : Office2007Form
    {
        private DevComponents.DotNetBar.Controls.ComboBoxEx cbo_Ltype;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txt_Lno;
        private zenrara.Controls.ListviewitemPage listviewitemPage1;
        private System.Windows.Forms.ToolStripButton QXCX;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.Label lbl_sn;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ToolStripButton QXIN;
        private System.Windows.Forms.ToolStripButton QXUP;
        private DevComponents.Editors.DateTimeAdv.DateTimeInput txt_date2;
        private DevComponents.Editors.DateTimeAdv.DateTimeInput txt_date1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private DevComponents.Editors.ComboItem comboItem1;
        private DevComponents.Editors.ComboItem comboItem2;
        private DevComponents.Editors.ComboItem comboItem3;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Data-access object used by Sel for every query.
        /// </summary>
        private DLLInventory dLLInventory = new DLLInventory();

        public FrmInventory()
        {
            InitializeComponent();
            // Sel is stored here because Sel itself passes this delegate to GetInfo, and the field
            // is null until this point.
            listviewitemPageUpdate = Sel;
            // Double-clicking a row opens the same detail window as QXUP.
            Common.LvPage_Btn_MouseDoubleClick btn = new Common.LvPage_Btn_MouseDoubleClick(ListviewitemPage1_MouseDoubleClick);
            listviewitemPage1.btn_MouseDoubleClick = btn;
        }

        /// <summary>
        /// The save right handed to the detail window when an existing sheet is opened. It stays
        /// false if the load handler throws before assigning it.
        /// </summary>
        bool IsSave = false;

        private void FrmInventory_Load(object sender, EventArgs e)
        {
            try
            {
                // The button reads below must follow this call. Any exception here is swallowed,
                // and the form still opens.
                DLL.AppCommon.GetQXKZ(toolStrip1, 68);
                // Both buttons start disabled in the designer and only GetQXKZ can enable them, so
                // this must be read after that call. IsSave ends up holding QXUP's state.
                IsSave = QXIN.Enabled;
                IsSave = QXUP.Enabled;
               
            }
            catch { }
        }


        /// <summary>
        /// The one detail window shared by QXIN_Click, QXUP_Click and the double-click handler. A
        /// disposed instance counts as absent.
        /// </summary>
        FrmInventoryAdd frmInventoryAdd = null;
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void QXIN_Click(object sender, EventArgs e)
        {
            // Only one detail window is kept. If it is still open, it is brought forward without
            // changing the sheet it shows.
            if ((frmInventoryAdd != null) && (!frmInventoryAdd.IsDisposed))
                frmInventoryAdd.Activate();
            else
            {
                frmInventoryAdd = new FrmInventoryAdd();
                // A new sheet needs the insert right; IsSave holds the update right.
                frmInventoryAdd.Val_IsSave = QXIN.Enabled;
                // The create path passes 0, while the open paths pass the selected sheet's id.
                frmInventoryAdd.Val_Luid = 0;
                frmInventoryAdd.Show();
            }
        }


        /// <summary>
        /// Assigned Sel in the constructor and passed unchanged to every GetInfo call.
        /// </summary>
        private Common.ListviewitemPageUpdate listviewitemPageUpdate = null;
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void QXCX_Click(object sender, EventArgs e)
        {
            // The query button has no logic of its own.
            Sel();
        }

        /// <summary>
        /// Example: Lno "P0'7", type empty, date1 "2018-07-01", date2 empty gives " and Lno like
        /// '%P0''7%' and LPdate &gt;= '2018-07-01'". The doubled quote keeps the literal closed.
        /// </summary>
        private void Sel()
        {
            // Every clause starts with " and ", and an empty string means no filter.
            string where = "";
            if (txt_Lno.Text.Trim() != "")
                where += " and Lno like '%" + txt_Lno.Text.Trim().Replace("'", "''") + "%'";

            if (cbo_Ltype.Text.Trim() != "")
                where += " and Ltype = '" + cbo_Ltype.Text.Trim().Replace("'", "''") + "'";

            // Each date box with text bounds the range on its side. Both ends are inclusive.
            if (txt_date1.Text.Trim() != "")
                where += string.Format(" and LPdate >= '{0}'", txt_date1.Text.Replace("'", "''"));
            if (txt_date2.Text.Trim() != "")
                where += string.Format(" and LPdate <= '{0}'", txt_date2.Text.Replace("'", "''"));

            // GetInfo takes the paging control and the result replaces the field.
            listviewitemPage1 = dLLInventory.GetInfo(where, listviewitemPage1, listviewitemPageUpdate);
        }


        /// <summary>
        /// Invoked by the paging control through the delegate set in the constructor. Nothing
        /// happens when no row is selected (null or empty key).
        /// </summary>
        private void ListviewitemPage1_MouseDoubleClick()
        {
            string ucode = listviewitemPage1.GetSelectItem();
            if (!string.IsNullOrEmpty(ucode))
            {
                // An already open window is only activated, so it keeps showing its earlier sheet,
                // not the row just double-clicked.
                if ((frmInventoryAdd != null) && (!frmInventoryAdd.IsDisposed))
                    frmInventoryAdd.Activate();
                else
                {
                    frmInventoryAdd = new FrmInventoryAdd();
                    // Opening an existing sheet uses IsSave, not QXIN's state.
                    frmInventoryAdd.Val_IsSave = IsSave;
                    // This throws if the selected key is not an integer.
                    frmInventoryAdd.Val_Luid = Convert.ToInt32(ucode);
                    frmInventoryAdd.Show();
                }
            }
        }

        /// <summary>
        /// 查看
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void QXUP_Click(object sender, EventArgs e)
        {
            // Same flow as the double-click handler, started from the toolbar.
            string ucode = listviewitemPage1.GetSelectItem();
            if (!string.IsNullOrEmpty(ucode))
            {
                if ((frmInventoryAdd != null) && (!frmInventoryAdd.IsDisposed))
                    frmInventoryAdd.Activate();
                else
                {
                    frmInventoryAdd = new FrmInventoryAdd();
                    frmInventoryAdd.Val_IsSave = IsSave;
                    // Throws on a non-integer key, as in the double-click path.
                    frmInventoryAdd.Val_Luid =Convert.ToInt32(ucode);
                    frmInventoryAdd.Show();
                }
            }
        }

        /// <summary>
        /// Releases designer-owned components before the base form's own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The date boxes use the yyyy-MM-dd custom format, so that is the text Sel compares
        /// against LPdate. QXIN and QXUP start disabled, and the paging control starts on page 1
        /// with 30 rows per page.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmInventory));
            this.cbo_Ltype = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboItem1 = new DevComponents.Editors.ComboItem();
            this.comboItem2 = new DevComponents.Editors.ComboItem();
            this.comboItem3 = new DevComponents.Editors.ComboItem();
            this.label1 = new System.Windows.Forms.Label();
            this.txt_Lno = new System.Windows.Forms.TextBox();
            this.listviewitemPage1 = new zenrara.Controls.ListviewitemPage();
            this.QXCX = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.QXIN = new System.Windows.Forms.ToolStripButton();
            this.QXUP = new System.Windows.Forms.ToolStripButton();
            this.lbl_sn = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txt_date2 = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
            this.txt_date1 = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.toolStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txt_date2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_date1)).BeginInit();
            this.SuspendLayout();
            // 
            // cbo_Ltype
            // 
            this.cbo_Ltype.DisplayMember = "Text";
            this.cbo_Ltype.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbo_Ltype.Font = new System.Drawing.Font("宋体", 12F);
            this.cbo_Ltype.FormattingEnabled = true;
            this.cbo_Ltype.ItemHeight = 21;
            this.cbo_Ltype.Items.AddRange(new object[] {
            this.comboItem1,
            this.comboItem2,
            this.comboItem3});
            this.cbo_Ltype.Location = new System.Drawing.Point(360, 10);
            this.cbo_Ltype.Name = "cbo_Ltype";
            this.cbo_Ltype.Size = new System.Drawing.Size(131, 27);
            this.cbo_Ltype.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbo_Ltype.TabIndex = 6;
            // 
            // comboItem1
            // 
            this.comboItem1.Text = "月度盘点";
            // 
            // comboItem2
            // 
            this.comboItem2.Text = "季度盘点";
            // 
            // comboItem3
            // 
            this.comboItem3.Text = "年度盘点";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(286, 15);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "盘点类型";
            // 
            // txt_Lno
            // 
            this.txt_Lno.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txt_Lno.Location = new System.Drawing.Point(85, 10);
            this.txt_Lno.Margin = new System.Windows.Forms.Padding(2);
            this.txt_Lno.Name = "txt_Lno";
            this.txt_Lno.Size = new System.Drawing.Size(145, 26);
            this.txt_Lno.TabIndex = 1;
            // 
            // listviewitemPage1
            // 
            this.listviewitemPage1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listviewitemPage1.btn_MouseDoubleClick = null;
            this.listviewitemPage1.dataTable = null;
            this.listviewitemPage1.listviewitemPageUpdate = null;
            this.listviewitemPage1.Location = new System.Drawing.Point(0, 96);
            this.listviewitemPage1.Name = "listviewitemPage1";
            this.listviewitemPage1.nCurrent = 0;
            this.listviewitemPage1.nMax = 0;
            this.listviewitemPage1.pageCount = 1;
            this.listviewitemPage1.pageCurrent = 1;
            this.listviewitemPage1.pageSize = 30;
            this.listviewitemPage1.Size = new System.Drawing.Size(922, 387);
            this.listviewitemPage1.TabIndex = 113;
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
            this.QXIN,
            this.QXUP,
            this.toolStripSeparator1,
            this.QXCX});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip1.Size = new System.Drawing.Size(922, 49);
            this.toolStrip1.TabIndex = 111;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // QXIN
            // 
            this.QXIN.Enabled = false;
            this.QXIN.Image = ((System.Drawing.Image)(resources.GetObject("QXIN.Image")));
            this.QXIN.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.QXIN.Name = "QXIN";
            this.QXIN.Size = new System.Drawing.Size(36, 46);
            this.QXIN.Text = "新增";
            this.QXIN.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.QXIN.Click += new System.EventHandler(this.QXIN_Click);
            // 
            // QXUP
            // 
            this.QXUP.Enabled = false;
            this.QXUP.Image = ((System.Drawing.Image)(resources.GetObject("QXUP.Image")));
            this.QXUP.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.QXUP.Name = "QXUP";
            this.QXUP.Size = new System.Drawing.Size(36, 46);
            this.QXUP.Text = "查看";
            this.QXUP.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.QXUP.Click += new System.EventHandler(this.QXUP_Click);
            // 
            // lbl_sn
            // 
            this.lbl_sn.AutoSize = true;
            this.lbl_sn.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_sn.Location = new System.Drawing.Point(10, 14);
            this.lbl_sn.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_sn.Name = "lbl_sn";
            this.lbl_sn.Size = new System.Drawing.Size(72, 16);
            this.lbl_sn.TabIndex = 0;
            this.lbl_sn.Text = "盘点单号";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.txt_date2);
            this.groupBox1.Controls.Add(this.txt_date1);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.cbo_Ltype);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.txt_Lno);
            this.groupBox1.Controls.Add(this.lbl_sn);
            this.groupBox1.Location = new System.Drawing.Point(0, 45);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox1.Size = new System.Drawing.Size(922, 46);
            this.groupBox1.TabIndex = 112;
            this.groupBox1.TabStop = false;
            // 
            // txt_date2
            // 
            this.txt_date2.BackgroundStyle.Class = "DateTimeInputBackground";
            this.txt_date2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txt_date2.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.txt_date2.ButtonDropDown.Visible = true;
            this.txt_date2.CustomFormat = "yyyy-MM-dd";
            this.txt_date2.Font = new System.Drawing.Font("宋体", 12F);
            this.txt_date2.Format = DevComponents.Editors.eDateTimePickerFormat.Custom;
            this.txt_date2.IsPopupCalendarOpen = false;
            this.txt_date2.Location = new System.Drawing.Point(783, 12);
            this.txt_date2.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txt_date2.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.txt_date2.MonthCalendar.ClearButtonVisible = true;
            this.txt_date2.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.txt_date2.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.txt_date2.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.txt_date2.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.txt_date2.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.txt_date2.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.txt_date2.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txt_date2.MonthCalendar.DisplayMonth = new System.DateTime(2018, 7, 1, 0, 0, 0, 0);
            this.txt_date2.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.txt_date2.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.txt_date2.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.txt_date2.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.txt_date2.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txt_date2.MonthCalendar.TodayButtonVisible = true;
            this.txt_date2.Name = "txt_date2";
            this.txt_date2.Size = new System.Drawing.Size(134, 26);
            this.txt_date2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.txt_date2.TabIndex = 10;
            // 
            // txt_date1
            // 
            this.txt_date1.BackgroundStyle.Class = "DateTimeInputBackground";
            this.txt_date1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txt_date1.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.txt_date1.ButtonDropDown.Visible = true;
            this.txt_date1.CustomFormat = "yyyy-MM-dd";
            this.txt_date1.Font = new System.Drawing.Font("宋体", 12F);
            this.txt_date1.Format = DevComponents.Editors.eDateTimePickerFormat.Custom;
            this.txt_date1.IsPopupCalendarOpen = false;
            this.txt_date1.Location = new System.Drawing.Point(625, 11);
            this.txt_date1.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txt_date1.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.txt_date1.MonthCalendar.ClearButtonVisible = true;
            this.txt_date1.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.txt_date1.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.txt_date1.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.txt_date1.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.txt_date1.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.txt_date1.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.txt_date1.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txt_date1.MonthCalendar.DisplayMonth = new System.DateTime(2018, 7, 1, 0, 0, 0, 0);
            this.txt_date1.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.txt_date1.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.txt_date1.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.txt_date1.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.txt_date1.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txt_date1.MonthCalendar.TodayButtonVisible = true;
            this.txt_date1.Name = "txt_date1";
            this.txt_date1.Size = new System.Drawing.Size(134, 26);
            this.txt_date1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.txt_date1.TabIndex = 9;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(764, 16);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(16, 16);
            this.label3.TabIndex = 7;
            this.label3.Text = "-";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(550, 16);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 16);
            this.label2.TabIndex = 8;
            this.label2.Text = "盘点日期";
            // 
            // FrmInventory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(922, 483);
            this.Controls.Add(this.listviewitemPage1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.groupBox1);
            this.DoubleBuffered = true;
            this.Name = "FrmInventory";
            this.Text = "盘点单管理";
            this.Load += new System.EventHandler(this.FrmInventory_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txt_date2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_date1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
