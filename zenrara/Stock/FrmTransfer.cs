/*
 * Lets the user search transfer records and export the results. Load fills the custom-field combo
 * from CorrespondenceTableComm. The query button calls Sel, which builds a where fragment from the
 * EPC box, the chosen field and its value, and the date range. Sel hands that fragment to
 * DLLTransfer.GetInfo along with the paging control and the listviewitemPageUpdate delegate. The
 * control that comes back replaces listviewitemPage1, and export reads from that field.
 */
using DevComponents.DotNetBar;
using zenrara.Common;
using zenrara.Controls;
using zenrara.DLL;
using zenrara.Model;
using zenrara.PubFrom;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace zenrara.Stock
{
	public class FrmTransfer : Office2007Form
	{
		private DevComponents.Editors.DateTimeAdv.DateTimeInput txt_date2;
		private DevComponents.Editors.DateTimeAdv.DateTimeInput txt_date1;
		private Label label2;
		private GroupBox groupBox1;
		private Label label3;
		private ToolStrip toolStrip1;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripButton QXCX;
		private ListviewitemPage listviewitemPage1;
		private ToolStripButton toolStripButton1;
		private DevComponents.DotNetBar.Controls.ComboBoxEx cbo_zdy;
		private TextBox txt_zdy;
		private Label label7;
		private TextBox txt_epc;
		private Label label8;
		private DLLTransfer dLLTransfer = new DLLTransfer();
		/// <summary>
		/// Set to Sel in the constructor and passed to GetInfo with every query.
		/// </summary>
		private ListviewitemPageUpdate listviewitemPageUpdate = null;
		private IContainer components = null;
		public FrmTransfer()
		{
			this.InitializeComponent();
			this.listviewitemPageUpdate = this.Sel;
			LvPage_Btn_MouseDoubleClick btn_MouseDoubleClick = new LvPage_Btn_MouseDoubleClick(this.ListviewitemPage1_MouseDoubleClick);
			this.listviewitemPage1.btn_MouseDoubleClick = btn_MouseDoubleClick;
		}
		private void ListviewitemPage1_MouseDoubleClick()
		{
		}
		private void FrmTransfer_Load(object sender, EventArgs e)
		{
			CorrespondenceTableComm correspondenceTableComm = new CorrespondenceTableComm();
			// Lval holds the column name used by Sel and LclsName the caption the user sees, so
			// the combo shows captions but filters by column.
			List<MCorrespondenceTable> info = correspondenceTableComm.GetInfo(true);
			this.cbo_zdy.DataSource = info;
			this.cbo_zdy.ValueMember = "Lval";
			this.cbo_zdy.DisplayMember = "LclsName";
		}
		private void QXCX_Click(object sender, EventArgs e)
		{
			this.Sel();
		}
		private void Sel()
		{
			// Every clause starts with " and ", so the clauses can be chained in any order, and
			// the string stays empty when no filter box is filled.
			string where = "";
			// Typing A1 appends " and Lepc like '%A1%'", which matches any EPC that contains A1.
			if (this.txt_epc.Text.Trim() != "")
			{
				// Each single quote is doubled so the typed text stays inside the quoted like
				// literal: O'Neil becomes O''Neil.
				where += " and Lepc like '%" + this.txt_epc.Text.Trim().Replace("'", "''") + "%'";
			}
			// If the value box is empty, the field chosen in the combo is ignored.
			if (this.txt_zdy.Text.Trim() != "")
			{
				// SelectedValue is the Lval of the chosen field, set as ValueMember on load, and
				// it goes in as the column name.
				where += string.Format(" and {0} like '%{1}%'", this.cbo_zdy.SelectedValue, this.txt_zdy.Text.Trim().Replace("'", "''"));
			}
			// Each filled date box bounds the range on its side. The time bounds stretch the range
			// to whole days, from 00:00:00 on the first day to 23:59:59 on the last.
			if (this.txt_date1.Text.Trim() != "")
			{
				where += string.Format(" and LdateTime >= '{0} 00:00:00'", this.txt_date1.Text);
			}
			// Text follows the yyyy-MM-dd CustomFormat set in InitializeComponent, so the appended
			// time forms one date-time literal. Picking the same day in both boxes selects just
			// that day.
			if (this.txt_date2.Text.Trim() != "")
			{
				where += string.Format(" and LdateTime <= '{0} 23:59:59'", this.txt_date2.Text);
			}
			// The control that GetInfo returns replaces the field, and export reads from that
			// field.
			this.listviewitemPage1 = this.dLLTransfer.GetInfo(where, this.listviewitemPage1, this.listviewitemPageUpdate);
		}
		private void toolStripButton1_Click(object sender, EventArgs e)
		{
			// Exports whatever the paging control shows from the last query. Before any query,
			// that is the empty control built in InitializeComponent.
			FrmExportcs frmExportcs = new FrmExportcs("调拨记录", this.listviewitemPage1.GetListView());
			if (frmExportcs.ShowDialog() == DialogResult.OK)
			{
				MessageBox.Show("导出成功！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}
		/// <summary>
		/// Disposes the components container only during an explicit dispose and only if it exists,
		/// then lets the base form clean up.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Gives the paging control a page size of 30 starting on page 1, gives both date boxes the
		/// yyyy-MM-dd format, and wires the Load and button handlers.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmTransfer));
			this.txt_date2 = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
			this.txt_date1 = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
			this.label2 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.txt_epc = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.cbo_zdy = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.txt_zdy = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.QXCX = new System.Windows.Forms.ToolStripButton();
			this.listviewitemPage1 = new zenrara.Controls.ListviewitemPage();
			((System.ComponentModel.ISupportInitialize)(this.txt_date2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txt_date1)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			base.SuspendLayout();
			this.txt_date2.BackgroundStyle.Class = "DateTimeInputBackground";
			this.txt_date2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.txt_date2.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
			this.txt_date2.ButtonDropDown.Visible = true;
			this.txt_date2.CustomFormat = "yyyy-MM-dd";
			this.txt_date2.Font = new System.Drawing.Font("宋体", 12f);
			this.txt_date2.Format = DevComponents.Editors.eDateTimePickerFormat.Custom;
			this.txt_date2.IsPopupCalendarOpen = false;
			this.txt_date2.Location = new System.Drawing.Point(818, 12);
			this.txt_date2.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.txt_date2.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
			this.txt_date2.MonthCalendar.ClearButtonVisible = true;
			this.txt_date2.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.txt_date2.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
			this.txt_date2.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.txt_date2.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.txt_date2.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
			this.txt_date2.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
			this.txt_date2.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.txt_date2.MonthCalendar.DisplayMonth = new System.DateTime(2018, 7, 1, 0, 0, 0, 0);
			this.txt_date2.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
			this.txt_date2.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBackground2;
			this.txt_date2.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
			this.txt_date2.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBackground;
			this.txt_date2.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.txt_date2.MonthCalendar.TodayButtonVisible = true;
			this.txt_date2.Name = "txt_date2";
			this.txt_date2.Size = new System.Drawing.Size(134, 26);
			this.txt_date2.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
			this.txt_date2.TabIndex = 10;
			this.txt_date1.BackgroundStyle.Class = "DateTimeInputBackground";
			this.txt_date1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.txt_date1.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
			this.txt_date1.ButtonDropDown.Visible = true;
			this.txt_date1.CustomFormat = "yyyy-MM-dd";
			this.txt_date1.Font = new System.Drawing.Font("宋体", 12f);
			this.txt_date1.Format = DevComponents.Editors.eDateTimePickerFormat.Custom;
			this.txt_date1.IsPopupCalendarOpen = false;
			this.txt_date1.Location = new System.Drawing.Point(660, 11);
			this.txt_date1.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.txt_date1.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
			this.txt_date1.MonthCalendar.ClearButtonVisible = true;
			this.txt_date1.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.txt_date1.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
			this.txt_date1.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.txt_date1.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.txt_date1.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
			this.txt_date1.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
			this.txt_date1.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.txt_date1.MonthCalendar.DisplayMonth = new System.DateTime(2018, 7, 1, 0, 0, 0, 0);
			this.txt_date1.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
			this.txt_date1.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBackground2;
			this.txt_date1.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
			this.txt_date1.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBackground;
			this.txt_date1.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.txt_date1.MonthCalendar.TodayButtonVisible = true;
			this.txt_date1.Name = "txt_date1";
			this.txt_date1.Size = new System.Drawing.Size(134, 26);
			this.txt_date1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
			this.txt_date1.TabIndex = 9;
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("宋体", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.label2.Location = new System.Drawing.Point(585, 16);
			this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 16);
			this.label2.TabIndex = 8;
			this.label2.Text = "调拨日期";
			this.groupBox1.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.groupBox1.Controls.Add(this.txt_epc);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.cbo_zdy);
			this.groupBox1.Controls.Add(this.txt_zdy);
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.txt_date2);
			this.groupBox1.Controls.Add(this.txt_date1);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Location = new System.Drawing.Point(0, 45);
			this.groupBox1.Margin = new System.Windows.Forms.Padding(2);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Padding = new System.Windows.Forms.Padding(2);
			this.groupBox1.Size = new System.Drawing.Size(956, 46);
			this.groupBox1.TabIndex = 115;
			this.groupBox1.TabStop = false;
			this.txt_epc.Font = new System.Drawing.Font("宋体", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.txt_epc.Location = new System.Drawing.Point(46, 10);
			this.txt_epc.Margin = new System.Windows.Forms.Padding(2);
			this.txt_epc.Name = "txt_epc";
			this.txt_epc.Size = new System.Drawing.Size(145, 26);
			this.txt_epc.TabIndex = 15;
			this.label8.AutoSize = true;
			this.label8.Font = new System.Drawing.Font("宋体", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.label8.Location = new System.Drawing.Point(10, 15);
			this.label8.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(32, 16);
			this.label8.TabIndex = 14;
			this.label8.Text = "EPC";
			this.cbo_zdy.DisplayMember = "Text";
			this.cbo_zdy.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cbo_zdy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbo_zdy.Font = new System.Drawing.Font("宋体", 12f);
			this.cbo_zdy.FormattingEnabled = true;
			this.cbo_zdy.ItemHeight = 21;
			this.cbo_zdy.Location = new System.Drawing.Point(271, 10);
			this.cbo_zdy.Name = "cbo_zdy";
			this.cbo_zdy.Size = new System.Drawing.Size(134, 27);
			this.cbo_zdy.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
			this.cbo_zdy.TabIndex = 13;
			this.txt_zdy.Font = new System.Drawing.Font("宋体", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.txt_zdy.Location = new System.Drawing.Point(410, 11);
			this.txt_zdy.Margin = new System.Windows.Forms.Padding(2);
			this.txt_zdy.Name = "txt_zdy";
			this.txt_zdy.Size = new System.Drawing.Size(153, 26);
			this.txt_zdy.TabIndex = 12;
			this.label7.AutoSize = true;
			this.label7.Font = new System.Drawing.Font("宋体", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.label7.Location = new System.Drawing.Point(212, 15);
			this.label7.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(56, 16);
			this.label7.TabIndex = 11;
			this.label7.Text = "自定义";
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("宋体", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.label3.Location = new System.Drawing.Point(799, 16);
			this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(16, 16);
			this.label3.TabIndex = 7;
			this.label3.Text = "-";
			this.toolStrip1.BackColor = System.Drawing.Color.Transparent;
			this.toolStrip1.ImageScalingSize = new System.Drawing.Size(25, 25);
			this.toolStrip1.Items.AddRange(new ToolStripItem[]
			{
				this.toolStripButton1,
				this.toolStripSeparator1,
				this.QXCX
			});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.toolStrip1.Size = new System.Drawing.Size(956, 49);
			this.toolStrip1.TabIndex = 114;
			this.toolStrip1.Text = "toolStrip1";
			this.toolStripButton1.Image = (System.Drawing.Image)resources.GetObject("toolStripButton1.Image");
			this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton1.Name = "toolStripButton1";
			this.toolStripButton1.Size = new System.Drawing.Size(36, 46);
			this.toolStripButton1.Text = "导出";
			this.toolStripButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.toolStripButton1.Click += new EventHandler(this.toolStripButton1_Click);
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 49);
			this.QXCX.Image = (System.Drawing.Image)resources.GetObject("QXCX.Image");
			this.QXCX.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.QXCX.Name = "QXCX";
			this.QXCX.Size = new System.Drawing.Size(36, 46);
			this.QXCX.Text = "查询";
			this.QXCX.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.QXCX.Click += new EventHandler(this.QXCX_Click);
			this.listviewitemPage1.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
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
			this.listviewitemPage1.Size = new System.Drawing.Size(956, 387);
			this.listviewitemPage1.TabIndex = 116;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(956, 483);
			base.Controls.Add(this.toolStrip1);
			base.Controls.Add(this.listviewitemPage1);
			base.Controls.Add(this.groupBox1);
			this.DoubleBuffered = true;
			base.Name = "FrmTransfer";
			this.Text = "调拨记录";
			base.Load += new EventHandler(this.FrmTransfer_Load);
			((System.ComponentModel.ISupportInitialize)(this.txt_date2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txt_date1)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
