namespace zenrara.Controls
{
    partial class ListviewitemPage
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lvdata = new System.Windows.Forms.ListView();
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.labelItem1 = new DevComponents.DotNetBar.LabelItem();
            this.comboBoxItem1 = new DevComponents.DotNetBar.ComboBoxItem();
            this.comboItem1 = new DevComponents.Editors.ComboItem();
            this.comboItem2 = new DevComponents.Editors.ComboItem();
            this.comboItem3 = new DevComponents.Editors.ComboItem();
            this.comboItem4 = new DevComponents.Editors.ComboItem();
            this.comboItem5 = new DevComponents.Editors.ComboItem();
            this.comboItem6 = new DevComponents.Editors.ComboItem();
            this.btn_sy = new DevComponents.DotNetBar.ButtonItem();
            this.btn_syy = new DevComponents.DotNetBar.ButtonItem();
            this.labelItem2 = new DevComponents.DotNetBar.LabelItem();
            this.txt_ym = new DevComponents.DotNetBar.TextBoxItem();
            this.labelItem3 = new DevComponents.DotNetBar.LabelItem();
            this.btn_xyy = new DevComponents.DotNetBar.ButtonItem();
            this.btn_wy = new DevComponents.DotNetBar.ButtonItem();
            this.lbl_pages = new DevComponents.DotNetBar.LabelItem();
            this.lbl_zj = new DevComponents.DotNetBar.LabelItem();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            this.SuspendLayout();
            // 
            // lvdata
            // 
            this.lvdata.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvdata.Font = new System.Drawing.Font("宋体", 11F);
            this.lvdata.FullRowSelect = true;
            this.lvdata.GridLines = true;
            this.lvdata.Location = new System.Drawing.Point(0, 3);
            this.lvdata.Name = "lvdata";
            this.lvdata.Size = new System.Drawing.Size(718, 406);
            this.lvdata.TabIndex = 0;
            this.lvdata.UseCompatibleStateImageBehavior = false;
            this.lvdata.View = System.Windows.Forms.View.Details;
            this.lvdata.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseDoubleClick);
            // 
            // bar1
            // 
            this.bar1.AntiAlias = true;
            this.bar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bar1.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.bar1.IsMaximized = false;
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem1,
            this.comboBoxItem1,
            this.btn_sy,
            this.btn_syy,
            this.labelItem2,
            this.txt_ym,
            this.labelItem3,
            this.btn_xyy,
            this.btn_wy,
            this.lbl_pages,
            this.lbl_zj});
            this.bar1.Location = new System.Drawing.Point(0, 415);
            this.bar1.Name = "bar1";
            this.bar1.Size = new System.Drawing.Size(721, 34);
            this.bar1.Stretch = true;
            this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bar1.TabIndex = 2;
            this.bar1.TabStop = false;
            this.bar1.Text = "bar1";
            // 
            // labelItem1
            // 
            this.labelItem1.Name = "labelItem1";
            this.labelItem1.Text = "每页条数：";
            // 
            // comboBoxItem1
            // 
            this.comboBoxItem1.DropDownHeight = 106;
            this.comboBoxItem1.ItemHeight = 18;
            this.comboBoxItem1.Items.AddRange(new object[] {
            this.comboItem1,
            this.comboItem2,
            this.comboItem3,
            this.comboItem4,
            this.comboItem5,
            this.comboItem6});
            this.comboBoxItem1.Name = "comboBoxItem1";
            this.comboBoxItem1.TextChanged += new System.EventHandler(this.comboBoxItem1_TextChanged);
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
            // btn_sy
            // 
            this.btn_sy.Name = "btn_sy";
            this.btn_sy.Symbol = "\uF048";
            this.btn_sy.SymbolSize = 13F;
            this.btn_sy.Text = "buttonItem1";
            this.btn_sy.Click += new System.EventHandler(this.btn_sy_Click);
            // 
            // btn_syy
            // 
            this.btn_syy.Name = "btn_syy";
            this.btn_syy.Symbol = "\uF0D9";
            this.btn_syy.SymbolSize = 19F;
            this.btn_syy.Text = "buttonItem2";
            this.btn_syy.Click += new System.EventHandler(this.btn_sy_Click);
            // 
            // labelItem2
            // 
            this.labelItem2.Name = "labelItem2";
            this.labelItem2.Text = "第";
            // 
            // txt_ym
            // 
            this.txt_ym.Name = "txt_ym";
            this.txt_ym.TextBoxWidth = 30;
            this.txt_ym.WatermarkColor = System.Drawing.SystemColors.GrayText;
            this.txt_ym.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_ym_KeyDown);
            // 
            // labelItem3
            // 
            this.labelItem3.Name = "labelItem3";
            this.labelItem3.Text = "页";
            // 
            // btn_xyy
            // 
            this.btn_xyy.Name = "btn_xyy";
            this.btn_xyy.Symbol = "\uF0DA";
            this.btn_xyy.SymbolSize = 19F;
            this.btn_xyy.Text = "buttonItem3";
            this.btn_xyy.Click += new System.EventHandler(this.btn_sy_Click);
            // 
            // btn_wy
            // 
            this.btn_wy.Name = "btn_wy";
            this.btn_wy.Symbol = "\uF051";
            this.btn_wy.SymbolSize = 13F;
            this.btn_wy.Text = "buttonItem4";
            this.btn_wy.Click += new System.EventHandler(this.btn_sy_Click);
            // 
            // lbl_pages
            // 
            this.lbl_pages.Name = "lbl_pages";
            this.lbl_pages.Text = "      共 1 页";
            // 
            // lbl_zj
            // 
            this.lbl_zj.ImageTextSpacing = 0;
            this.lbl_zj.Name = "lbl_zj";
            this.lbl_zj.Text = "     总计  0 条";
            // 
            // ListviewitemPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bar1);
            this.Controls.Add(this.lvdata);
            this.Name = "ListviewitemPage";
            this.Size = new System.Drawing.Size(721, 449);
            this.Load += new System.EventHandler(this.ListviewitemPage_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ListView lvdata;
        private DevComponents.DotNetBar.Bar bar1;
        private DevComponents.DotNetBar.LabelItem labelItem1;
        private DevComponents.DotNetBar.ComboBoxItem comboBoxItem1;
        private DevComponents.Editors.ComboItem comboItem1;
        private DevComponents.Editors.ComboItem comboItem2;
        private DevComponents.Editors.ComboItem comboItem3;
        private DevComponents.Editors.ComboItem comboItem4;
        private DevComponents.Editors.ComboItem comboItem5;
        private DevComponents.Editors.ComboItem comboItem6;
        private DevComponents.DotNetBar.ButtonItem btn_sy;
        private DevComponents.DotNetBar.ButtonItem btn_syy;
        private DevComponents.DotNetBar.LabelItem labelItem2;
        private DevComponents.DotNetBar.TextBoxItem txt_ym;
        private DevComponents.DotNetBar.LabelItem labelItem3;
        private DevComponents.DotNetBar.ButtonItem btn_xyy;
        private DevComponents.DotNetBar.ButtonItem btn_wy;
        private DevComponents.DotNetBar.LabelItem lbl_pages;
        private DevComponents.DotNetBar.LabelItem lbl_zj;
    }
}
