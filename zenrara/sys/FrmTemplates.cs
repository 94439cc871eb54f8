/*
 * Shows a fixed list of template names and opens the chosen one for editing on double-click. A
 * name containing 标签 is treated as a label file and is launched from the LabelSoft folder under
 * AppConfig.AppPath. Every other name is passed to FrmFastreportDesigner, which is shown as a
 * modal dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Charts;
using DevComponents.DotNetBar.Controls;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Design;
using zenrara.DLL;
using zenrara.Common;
using zenrara.Fastreport;
using zenrara.Model;
using zenrara.Controls;

namespace zenrara.sys
{
    public class FrmTemplates : Office2007Form
    {
        private ListViewEx lvdata;
        private ColumnHeader columnHeader3;
        private IContainer components = null;

        public FrmTemplates()
        {
            InitializeComponent();
        }

        private void FrmTemplates_Load(object sender, EventArgs e)
        {
            // The order of the adds is the display order. Each string is also the key the
            // double-click handler uses, so renaming an entry here changes which file or report it
            // opens.
            List<String> templateName = new List<string>();
            templateName.Add("入库通知单模板");
            templateName.Add("标签模板一");
            templateName.Add("标签模板二");
            templateName.Add("标签模板三");
            templateName.Add("标签模板四");
            templateName.Add("标签模板五");
            templateName.Add("发货通知单模板");
            templateName.Add("库存盘点模板");            
            templateName.Add("出库统计模板");
            templateName.Add("入库统计模板");
            templateName.Add("库存明细模板");
            templateName.Add("库存汇总模板");
            
            
            for (var j = 0; j < templateName.Count; j++)
            {
                lvdata.Items.Add(templateName[j]);
            }
        }

        private void lvdata_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (lvdata.SelectedItems.Count > 0)
            {
                try
                {
                    // SubItems[0] is the item's own text. For example, 标签模板一 contains the marker
                    // and becomes AppPath\LabelSoft\标签模板一.lsf, while 库存汇总模板 does not and goes to
                    // the designer.
                    if (lvdata.SelectedItems[0].SubItems[0].Text.IndexOf("标签") != -1)
                    {
                        string path = AppConfig.AppPath + "\\LabelSoft\\" + lvdata.SelectedItems[0].SubItems[0].Text + ".lsf";
                        Process.Start(path);
                    }
                    else
                    {
                        // The using block disposes the designer once ShowDialog returns. Any
                        // exception from either branch, such as a missing .lsf file, is caught
                        // below and shown in a message box instead of propagating.
                        using (FrmFastreportDesigner f = new FrmFastreportDesigner(lvdata.SelectedItems[0].SubItems[0].Text))
                        {
                            f.ShowDialog();
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "系统提示");
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is never assigned in this form, so this check skips it and only the base
            // form is disposed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lvdata = new ListViewEx();
            this.columnHeader3 = new ColumnHeader();
            this.SuspendLayout();
            // 
            // lvdata
            // 
            this.lvdata.Border.Class = "ListViewBorder";
            this.lvdata.Border.CornerType = eCornerType.Square;
            this.lvdata.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader3});
            this.lvdata.DisabledBackColor = Color.Empty;
            this.lvdata.Dock = DockStyle.Fill;
            this.lvdata.Font = new Font("宋体", 11F);
            this.lvdata.FullRowSelect = true;
            this.lvdata.GridLines = true;
            this.lvdata.Location = new Point(0, 0);
            this.lvdata.Name = "lvdata";
            this.lvdata.Size = new Size(870, 464);
            this.lvdata.TabIndex = 2;
            this.lvdata.UseCompatibleStateImageBehavior = false;
            this.lvdata.View = View.Details;
            this.lvdata.MouseDoubleClick += new MouseEventHandler(this.lvdata_MouseDoubleClick);
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "模板名称(双击进入设计页面)";
            this.columnHeader3.Width = 500;
            // 
            // FrmTemplates
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(870, 464);
            this.Controls.Add(this.lvdata);
            this.DoubleBuffered = true;
            this.Name = "FrmTemplates";
            this.Text = "模板列表";
            this.Load += new EventHandler(this.FrmTemplates_Load);
            this.ResumeLayout(false);
        }
    }
}
