namespace zenrara.Storage
{
    partial class FrmArrivalNotice
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmArrivalNotice));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.QXIN = new System.Windows.Forms.ToolStripButton();
            this.QXUP = new System.Windows.Forms.ToolStripButton();
            this.QXDE = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.QXCX = new System.Windows.Forms.ToolStripButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txt_date2 = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
            this.label3 = new System.Windows.Forms.Label();
            this.txt_date1 = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
            this.rb_zdy = new System.Windows.Forms.RadioButton();
            this.rb_by = new System.Windows.Forms.RadioButton();
            this.rb_15 = new System.Windows.Forms.RadioButton();
            this.rb_7 = new System.Windows.Forms.RadioButton();
            this.txt_ZDUser = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txt_LWLNO = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txt_Lpo = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lbl_sn = new System.Windows.Forms.Label();
            this.lvdata = new System.Windows.Forms.ListView();
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.lbl_zsum = new DevComponents.DotNetBar.LabelItem();
            this.lbl_djSum = new DevComponents.DotNetBar.LabelItem();
            this.comboItem1 = new DevComponents.Editors.ComboItem();
            this.comboItem2 = new DevComponents.Editors.ComboItem();
            this.comboItem3 = new DevComponents.Editors.ComboItem();
            this.comboItem4 = new DevComponents.Editors.ComboItem();
            this.comboItem5 = new DevComponents.Editors.ComboItem();
            this.comboItem6 = new DevComponents.Editors.ComboItem();
            this.toolStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txt_date2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_date1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.Transparent;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(25, 25);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripSeparator1,
            this.QXIN,
            this.QXUP,
            this.QXDE,
            this.toolStripSeparator4,
            this.QXCX});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip1.Size = new System.Drawing.Size(877, 49);
            this.toolStrip1.TabIndex = 103;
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
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 49);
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
            this.QXUP.Text = "修改";
            this.QXUP.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.QXUP.Click += new System.EventHandler(this.QXUP_Click);
            // 
            // QXDE
            // 
            this.QXDE.Enabled = false;
            this.QXDE.Image = ((System.Drawing.Image)(resources.GetObject("QXDE.Image")));
            this.QXDE.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.QXDE.Name = "QXDE";
            this.QXDE.Size = new System.Drawing.Size(36, 46);
            this.QXDE.Text = "删除";
            this.QXDE.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.QXDE.Click += new System.EventHandler(this.QXDE_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 49);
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
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Controls.Add(this.rb_zdy);
            this.groupBox1.Controls.Add(this.rb_by);
            this.groupBox1.Controls.Add(this.rb_15);
            this.groupBox1.Controls.Add(this.rb_7);
            this.groupBox1.Controls.Add(this.txt_ZDUser);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.txt_LWLNO);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.txt_Lpo);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.lbl_sn);
            this.groupBox1.Location = new System.Drawing.Point(0, 45);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox1.Size = new System.Drawing.Size(877, 79);
            this.groupBox1.TabIndex = 104;
            this.groupBox1.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txt_date2);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.txt_date1);
            this.panel1.Location = new System.Drawing.Point(607, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(265, 27);
            this.panel1.TabIndex = 107;
            this.panel1.Visible = false;
            // 
            // txt_date2
            // 
            this.txt_date2.BackgroundStyle.Class = "DateTimeInputBackground";
            this.txt_date2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txt_date2.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.txt_date2.ButtonDropDown.Visible = true;
            this.txt_date2.CustomFormat = "yyyy-MM-dd";
            this.txt_date2.Format = DevComponents.Editors.eDateTimePickerFormat.Custom;
            this.txt_date2.IsPopupCalendarOpen = false;
            this.txt_date2.Location = new System.Drawing.Point(148, 3);
            this.txt_date2.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txt_date2.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.txt_date2.MonthCalendar.ClearButtonVisible = true;
            this.txt_date2.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBackgroundChecked;
            this.txt_date2.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.txt_date2.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ButtonPressedBackground;
            this.txt_date2.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.txt_date2.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemSeparator;
            this.txt_date2.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.txt_date2.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txt_date2.MonthCalendar.DisplayMonth = new System.DateTime(2018, 7, 1, 0, 0, 0, 0);
            this.txt_date2.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.txt_date2.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.MonthCalendarTitleBackColor;
            this.txt_date2.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.txt_date2.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.MonthCalendarTitleBackground;
            this.txt_date2.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txt_date2.MonthCalendar.TodayButtonVisible = true;
            this.txt_date2.Name = "txt_date2";
            this.txt_date2.Size = new System.Drawing.Size(111, 21);
            this.txt_date2.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2013;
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
            this.txt_date1.BackgroundStyle.Class = "DateTimeInputBackground";
            this.txt_date1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txt_date1.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.txt_date1.ButtonDropDown.Visible = true;
            this.txt_date1.CustomFormat = "yyyy-MM-dd";
            this.txt_date1.Format = DevComponents.Editors.eDateTimePickerFormat.Custom;
            this.txt_date1.IsPopupCalendarOpen = false;
            this.txt_date1.Location = new System.Drawing.Point(5, 3);
            this.txt_date1.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txt_date1.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.txt_date1.MonthCalendar.ClearButtonVisible = true;
            this.txt_date1.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBackgroundChecked;
            this.txt_date1.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.txt_date1.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ButtonPressedBackground;
            this.txt_date1.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.txt_date1.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemSeparator;
            this.txt_date1.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.txt_date1.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txt_date1.MonthCalendar.DisplayMonth = new System.DateTime(2018, 7, 1, 0, 0, 0, 0);
            this.txt_date1.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.txt_date1.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.MonthCalendarTitleBackColor;
            this.txt_date1.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.txt_date1.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.MonthCalendarTitleBackground;
            this.txt_date1.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txt_date1.MonthCalendar.TodayButtonVisible = true;
            this.txt_date1.Name = "txt_date1";
            this.txt_date1.Size = new System.Drawing.Size(111, 21);
            this.txt_date1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2013;
            this.txt_date1.TabIndex = 3;
            // 
            // rb_zdy
            // 
            this.rb_zdy.AutoSize = true;
            this.rb_zdy.Font = new System.Drawing.Font("宋体", 11F);
            this.rb_zdy.Location = new System.Drawing.Point(540, 15);
            this.rb_zdy.Name = "rb_zdy";
            this.rb_zdy.Size = new System.Drawing.Size(70, 19);
            this.rb_zdy.TabIndex = 2;
            this.rb_zdy.Text = "自定义";
            this.rb_zdy.UseVisualStyleBackColor = true;
            this.rb_zdy.CheckedChanged += new System.EventHandler(this.radioButton4_CheckedChanged);
            // 
            // rb_by
            // 
            this.rb_by.AutoSize = true;
            this.rb_by.Font = new System.Drawing.Font("宋体", 11F);
            this.rb_by.Location = new System.Drawing.Point(479, 15);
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
            this.rb_15.Location = new System.Drawing.Point(417, 14);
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
            this.rb_7.Location = new System.Drawing.Point(363, 14);
            this.rb_7.Name = "rb_7";
            this.rb_7.Size = new System.Drawing.Size(48, 19);
            this.rb_7.TabIndex = 2;
            this.rb_7.TabStop = true;
            this.rb_7.Text = "7天";
            this.rb_7.UseVisualStyleBackColor = true;
            // 
            // txt_ZDUser
            // 
            this.txt_ZDUser.Font = new System.Drawing.Font("宋体", 11F);
            this.txt_ZDUser.Location = new System.Drawing.Point(361, 44);
            this.txt_ZDUser.Margin = new System.Windows.Forms.Padding(2);
            this.txt_ZDUser.Name = "txt_ZDUser";
            this.txt_ZDUser.Size = new System.Drawing.Size(145, 24);
            this.txt_ZDUser.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("宋体", 11F);
            this.label4.Location = new System.Drawing.Point(306, 48);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(52, 15);
            this.label4.TabIndex = 0;
            this.label4.Text = "制单人";
            // 
            // txt_LWLNO
            // 
            this.txt_LWLNO.Font = new System.Drawing.Font("宋体", 11F);
            this.txt_LWLNO.Location = new System.Drawing.Point(80, 44);
            this.txt_LWLNO.Margin = new System.Windows.Forms.Padding(2);
            this.txt_LWLNO.Name = "txt_LWLNO";
            this.txt_LWLNO.Size = new System.Drawing.Size(145, 24);
            this.txt_LWLNO.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 11F);
            this.label1.Location = new System.Drawing.Point(10, 48);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "货品编号";
            // 
            // txt_Lpo
            // 
            this.txt_Lpo.Font = new System.Drawing.Font("宋体", 11F);
            this.txt_Lpo.Location = new System.Drawing.Point(80, 10);
            this.txt_Lpo.Margin = new System.Windows.Forms.Padding(2);
            this.txt_Lpo.Name = "txt_Lpo";
            this.txt_Lpo.Size = new System.Drawing.Size(145, 24);
            this.txt_Lpo.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 11F);
            this.label2.Location = new System.Drawing.Point(291, 14);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(67, 15);
            this.label2.TabIndex = 0;
            this.label2.Text = "制单日期";
            // 
            // lbl_sn
            // 
            this.lbl_sn.AutoSize = true;
            this.lbl_sn.Font = new System.Drawing.Font("宋体", 11F);
            this.lbl_sn.Location = new System.Drawing.Point(10, 14);
            this.lbl_sn.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_sn.Name = "lbl_sn";
            this.lbl_sn.Size = new System.Drawing.Size(67, 15);
            this.lbl_sn.TabIndex = 0;
            this.lbl_sn.Text = "单号编号";
            // 
            // lvdata
            // 
            this.lvdata.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvdata.Font = new System.Drawing.Font("宋体", 11F);
            this.lvdata.FullRowSelect = true;
            this.lvdata.GridLines = true;
            this.lvdata.HideSelection = false;
            this.lvdata.Location = new System.Drawing.Point(0, 129);
            this.lvdata.Name = "lvdata";
            this.lvdata.Size = new System.Drawing.Size(877, 328);
            this.lvdata.TabIndex = 105;
            this.lvdata.UseCompatibleStateImageBehavior = false;
            this.lvdata.View = System.Windows.Forms.View.Details;
            this.lvdata.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lvdata_MouseDoubleClick);
            // 
            // bar1
            // 
            this.bar1.AntiAlias = true;
            this.bar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bar1.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.bar1.IsMaximized = false;
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.lbl_zsum,
            this.lbl_djSum});
            this.bar1.Location = new System.Drawing.Point(0, 463);
            this.bar1.Name = "bar1";
            this.bar1.Size = new System.Drawing.Size(877, 20);
            this.bar1.Stretch = true;
            this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2013;
            this.bar1.TabIndex = 106;
            this.bar1.TabStop = false;
            this.bar1.Text = "bar1";
            // 
            // lbl_zsum
            // 
            this.lbl_zsum.Name = "lbl_zsum";
            this.lbl_zsum.Text = "总记录：0";
            // 
            // lbl_djSum
            // 
            this.lbl_djSum.BackColor = System.Drawing.Color.Transparent;
            this.lbl_djSum.FontBold = true;
            this.lbl_djSum.ForeColor = System.Drawing.Color.Blue;
            this.lbl_djSum.Name = "lbl_djSum";
            this.lbl_djSum.SingleLineColor = System.Drawing.Color.Transparent;
            this.lbl_djSum.Text = "单据总数：0";
            // 
            // comboItem1
            // 
            this.comboItem1.Text = "30";
            // 
            // comboItem2
            // 
            this.comboItem2.Text = "50";
            // 
            // comboItem3
            // 
            this.comboItem3.Text = "100";
            // 
            // comboItem4
            // 
            this.comboItem4.Text = "200";
            // 
            // comboItem5
            // 
            this.comboItem5.Text = "300";
            // 
            // comboItem6
            // 
            this.comboItem6.Text = "500";
            // 
            // FrmArrivalNotice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(877, 483);
            this.Controls.Add(this.bar1);
            this.Controls.Add(this.lvdata);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.groupBox1);
            this.DoubleBuffered = true;
            this.Name = "FrmArrivalNotice";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "布草采购管理";
            this.Load += new System.EventHandler(this.FrmArrivalNotice_Load);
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

        #endregion
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton QXIN;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton QXCX;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txt_LWLNO;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txt_Lpo;
        private System.Windows.Forms.Label lbl_sn;
        private System.Windows.Forms.RadioButton rb_7;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton rb_zdy;
        private System.Windows.Forms.RadioButton rb_by;
        private System.Windows.Forms.RadioButton rb_15;
        private DevComponents.Editors.DateTimeAdv.DateTimeInput txt_date2;
        private DevComponents.Editors.DateTimeAdv.DateTimeInput txt_date1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txt_ZDUser;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ListView lvdata;
        private DevComponents.DotNetBar.Bar bar1;
        private DevComponents.DotNetBar.LabelItem lbl_zsum;
        private DevComponents.Editors.ComboItem comboItem1;
        private DevComponents.Editors.ComboItem comboItem2;
        private DevComponents.Editors.ComboItem comboItem3;
        private DevComponents.Editors.ComboItem comboItem4;
        private DevComponents.Editors.ComboItem comboItem5;
        private DevComponents.Editors.ComboItem comboItem6;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton QXUP;
        private DevComponents.DotNetBar.LabelItem lbl_djSum;
        private System.Windows.Forms.ToolStripButton QXDE;
    }
}
