namespace zenrara.RFIDUnmanned
{
    partial class FrmRFIDUnmanned
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRFIDUnmanned));
            this.gb_c = new System.Windows.Forms.GroupBox();
            this.lv_Cdata = new System.Windows.Forms.ListView();
            this.time_c = new System.Windows.Forms.Timer(this.components);
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.btn_Start = new System.Windows.Forms.ToolStripButton();
            this.btn_Stop = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.labelItem1 = new DevComponents.DotNetBar.LabelItem();
            this.lbl_status = new DevComponents.DotNetBar.LabelItem();
            this.gb_r = new System.Windows.Forms.GroupBox();
            this.lv_Rdata = new System.Windows.Forms.ListView();
            this.gb_bj = new System.Windows.Forms.GroupBox();
            this.lbl_BJstatus = new System.Windows.Forms.Label();
            this.lv_BJ = new System.Windows.Forms.ListView();
            this.columnHeader18 = new System.Windows.Forms.ColumnHeader();
            this.gb_dxq = new System.Windows.Forms.GroupBox();
            this.lv_ReadInfo = new System.Windows.Forms.ListView();
            this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader19 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
            this.gb_c.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            this.gb_r.SuspendLayout();
            this.gb_bj.SuspendLayout();
            this.gb_dxq.SuspendLayout();
            this.SuspendLayout();
            // 
            // gb_c
            // 
            this.gb_c.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gb_c.Controls.Add(this.lv_Cdata);
            this.gb_c.Location = new System.Drawing.Point(548, 249);
            this.gb_c.Name = "gb_c";
            this.gb_c.Size = new System.Drawing.Size(525, 200);
            this.gb_c.TabIndex = 118;
            this.gb_c.TabStop = false;
            this.gb_c.Text = "当前货品出库记录";
            // 
            // lv_Cdata
            // 
            this.lv_Cdata.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lv_Cdata.Font = new System.Drawing.Font("宋体", 12F);
            this.lv_Cdata.FullRowSelect = true;
            this.lv_Cdata.GridLines = true;
            this.lv_Cdata.Location = new System.Drawing.Point(6, 20);
            this.lv_Cdata.Name = "lv_Cdata";
            this.lv_Cdata.Size = new System.Drawing.Size(513, 174);
            this.lv_Cdata.TabIndex = 112;
            this.lv_Cdata.UseCompatibleStateImageBehavior = false;
            this.lv_Cdata.View = System.Windows.Forms.View.Details;
            // 
            // time_c
            // 
            this.time_c.Enabled = true;
            this.time_c.Interval = 2000;
            this.time_c.Tick += new System.EventHandler(this.time_c_Tick);
            // 
            // toolStrip2
            // 
            this.toolStrip2.BackColor = System.Drawing.Color.Transparent;
            this.toolStrip2.ImageScalingSize = new System.Drawing.Size(25, 25);
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btn_Start,
            this.btn_Stop,
            this.toolStripSeparator1,
            this.toolStripButton1});
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip2.Size = new System.Drawing.Size(1073, 49);
            this.toolStrip2.TabIndex = 115;
            this.toolStrip2.Text = "toolStrip1";
            // 
            // btn_Start
            // 
            this.btn_Start.Enabled = false;
            this.btn_Start.Image = ((System.Drawing.Image)(resources.GetObject("btn_Start.Image")));
            this.btn_Start.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_Start.Name = "btn_Start";
            this.btn_Start.Size = new System.Drawing.Size(60, 46);
            this.btn_Start.Text = "开始监控";
            this.btn_Start.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.btn_Start.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btn_Start.ToolTipText = "开始扫描";
            this.btn_Start.Click += new System.EventHandler(this.btn_Start_Click);
            // 
            // btn_Stop
            // 
            this.btn_Stop.Enabled = false;
            this.btn_Stop.Image = ((System.Drawing.Image)(resources.GetObject("btn_Stop.Image")));
            this.btn_Stop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_Stop.Name = "btn_Stop";
            this.btn_Stop.Size = new System.Drawing.Size(60, 46);
            this.btn_Stop.Text = "停止监控";
            this.btn_Stop.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.btn_Stop.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btn_Stop.Click += new System.EventHandler(this.btn_Start_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 49);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(60, 46);
            this.toolStripButton1.Text = "停止报警";
            this.toolStripButton1.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.toolStripButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // bar1
            // 
            this.bar1.AntiAlias = true;
            this.bar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bar1.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.bar1.IsMaximized = false;
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem1,
            this.lbl_status});
            this.bar1.Location = new System.Drawing.Point(0, 455);
            this.bar1.Name = "bar1";
            this.bar1.Size = new System.Drawing.Size(1073, 20);
            this.bar1.Stretch = true;
            this.bar1.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            this.bar1.TabIndex = 116;
            this.bar1.TabStop = false;
            this.bar1.Text = "bar1";
            // 
            // labelItem1
            // 
            this.labelItem1.Name = "labelItem1";
            this.labelItem1.Text = "状态：";
            // 
            // lbl_status
            // 
            this.lbl_status.ForeColor = System.Drawing.Color.Blue;
            this.lbl_status.Name = "lbl_status";
            this.lbl_status.SingleLineColor = System.Drawing.Color.White;
            this.lbl_status.Text = "等待启动监控";
            // 
            // gb_r
            // 
            this.gb_r.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gb_r.Controls.Add(this.lv_Rdata);
            this.gb_r.Location = new System.Drawing.Point(3, 249);
            this.gb_r.Name = "gb_r";
            this.gb_r.Size = new System.Drawing.Size(536, 200);
            this.gb_r.TabIndex = 118;
            this.gb_r.TabStop = false;
            this.gb_r.Text = "当前货品入库记录";
            // 
            // lv_Rdata
            // 
            this.lv_Rdata.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lv_Rdata.Font = new System.Drawing.Font("宋体", 12F);
            this.lv_Rdata.FullRowSelect = true;
            this.lv_Rdata.GridLines = true;
            this.lv_Rdata.Location = new System.Drawing.Point(6, 20);
            this.lv_Rdata.Name = "lv_Rdata";
            this.lv_Rdata.Size = new System.Drawing.Size(524, 174);
            this.lv_Rdata.TabIndex = 112;
            this.lv_Rdata.UseCompatibleStateImageBehavior = false;
            this.lv_Rdata.View = System.Windows.Forms.View.Details;
            // 
            // gb_bj
            // 
            this.gb_bj.Controls.Add(this.lbl_BJstatus);
            this.gb_bj.Controls.Add(this.lv_BJ);
            this.gb_bj.Location = new System.Drawing.Point(3, 52);
            this.gb_bj.Name = "gb_bj";
            this.gb_bj.Size = new System.Drawing.Size(539, 194);
            this.gb_bj.TabIndex = 120;
            this.gb_bj.TabStop = false;
            this.gb_bj.Text = "(界面缓存)报警次数";
            // 
            // lbl_BJstatus
            // 
            this.lbl_BJstatus.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lbl_BJstatus.AutoSize = true;
            this.lbl_BJstatus.BackColor = System.Drawing.Color.White;
            this.lbl_BJstatus.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_BJstatus.ForeColor = System.Drawing.Color.Red;
            this.lbl_BJstatus.Location = new System.Drawing.Point(165, 59);
            this.lbl_BJstatus.Name = "lbl_BJstatus";
            this.lbl_BJstatus.Size = new System.Drawing.Size(121, 16);
            this.lbl_BJstatus.TabIndex = 110;
            this.lbl_BJstatus.Text = "正在报警.....";
            this.lbl_BJstatus.Visible = false;
            // 
            // lv_BJ
            // 
            this.lv_BJ.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader18});
            this.lv_BJ.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lv_BJ.Font = new System.Drawing.Font("宋体", 11F);
            this.lv_BJ.FullRowSelect = true;
            this.lv_BJ.GridLines = true;
            this.lv_BJ.Location = new System.Drawing.Point(3, 17);
            this.lv_BJ.Name = "lv_BJ";
            this.lv_BJ.Size = new System.Drawing.Size(533, 174);
            this.lv_BJ.TabIndex = 112;
            this.lv_BJ.UseCompatibleStateImageBehavior = false;
            this.lv_BJ.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader18
            // 
            this.columnHeader18.Text = "报警原因";
            this.columnHeader18.Width = 530;
            // 
            // gb_dxq
            // 
            this.gb_dxq.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.gb_dxq.Controls.Add(this.lv_ReadInfo);
            this.gb_dxq.Location = new System.Drawing.Point(545, 52);
            this.gb_dxq.Name = "gb_dxq";
            this.gb_dxq.Size = new System.Drawing.Size(531, 194);
            this.gb_dxq.TabIndex = 119;
            this.gb_dxq.TabStop = false;
            this.gb_dxq.Text = "门口读写器信息";
            // 
            // lv_ReadInfo
            // 
            this.lv_ReadInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader14,
            this.columnHeader19,
            this.columnHeader10,
            this.columnHeader13});
            this.lv_ReadInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lv_ReadInfo.Font = new System.Drawing.Font("宋体", 11F);
            this.lv_ReadInfo.FullRowSelect = true;
            this.lv_ReadInfo.GridLines = true;
            this.lv_ReadInfo.Location = new System.Drawing.Point(3, 17);
            this.lv_ReadInfo.Name = "lv_ReadInfo";
            this.lv_ReadInfo.Size = new System.Drawing.Size(525, 174);
            this.lv_ReadInfo.TabIndex = 112;
            this.lv_ReadInfo.UseCompatibleStateImageBehavior = false;
            this.lv_ReadInfo.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader14
            // 
            this.columnHeader14.Text = "IP地址";
            // 
            // columnHeader19
            // 
            this.columnHeader19.Text = "设备类型";
            this.columnHeader19.Width = 80;
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "读写器序列号";
            this.columnHeader10.Width = 180;
            // 
            // columnHeader13
            // 
            this.columnHeader13.Text = "放置位置";
            this.columnHeader13.Width = 200;
            // 
            // FrmRFIDUnmanned
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1073, 475);
            this.Controls.Add(this.gb_bj);
            this.Controls.Add(this.gb_dxq);
            this.Controls.Add(this.gb_r);
            this.Controls.Add(this.gb_c);
            this.Controls.Add(this.toolStrip2);
            this.Controls.Add(this.bar1);
            this.DoubleBuffered = true;
            this.EnableGlass = false;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmRFIDUnmanned";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "无人值守仓库监控界面";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmRFIDUnmanned_FormClosing);
            this.Load += new System.EventHandler(this.FrmRFIDUnmanned_Load);
            this.SizeChanged += new System.EventHandler(this.FrmRFIDUnmanned_SizeChanged);
            this.gb_c.ResumeLayout(false);
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            this.gb_r.ResumeLayout(false);
            this.gb_bj.ResumeLayout(false);
            this.gb_bj.PerformLayout();
            this.gb_dxq.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox gb_c;
        private System.Windows.Forms.ListView lv_Cdata;
        private System.Windows.Forms.Timer time_c;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton btn_Start;
        private System.Windows.Forms.ToolStripButton btn_Stop;
        private DevComponents.DotNetBar.Bar bar1;
        private DevComponents.DotNetBar.LabelItem labelItem1;
        private DevComponents.DotNetBar.LabelItem lbl_status;
        private System.Windows.Forms.GroupBox gb_r;
        private System.Windows.Forms.ListView lv_Rdata;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.GroupBox gb_bj;
        private System.Windows.Forms.Label lbl_BJstatus;
        private System.Windows.Forms.ListView lv_BJ;
        private System.Windows.Forms.ColumnHeader columnHeader18;
        private System.Windows.Forms.GroupBox gb_dxq;
        private System.Windows.Forms.ListView lv_ReadInfo;
        private System.Windows.Forms.ColumnHeader columnHeader14;
        private System.Windows.Forms.ColumnHeader columnHeader19;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private System.Windows.Forms.ColumnHeader columnHeader13;
    }
}
