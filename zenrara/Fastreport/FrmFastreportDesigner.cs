/*
 * Hosts a FastReport designer for one .frx template in the application's Report folder. The
 * constructor loads the file into a single Report instance, and the designer control edits that
 * instance in place. The save button writes the same instance back to the same path. The form owns
 * the Report and disposes it along with itself.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using FastReport;
using FastReport.Design;
using zenrara.Common;

namespace zenrara.Fastreport
{
    /// <summary>
    /// 报表模板设计：打开程序目录 Report 下同名模板，在设计器中编辑并保存回原文件
    /// </summary>
    public class FrmFastreportDesigner : Office2007Form
    {
        private ToolStrip toolStrip1;
        private ToolStripButton btn_Save;
        private DesignerControl designerControl1;
        private IContainer components = null;
        private readonly Report report = new Report();
        private readonly string path;

        public FrmFastreportDesigner(string templateName)
        {
            InitializeComponent();
            //模板文件路径
            path = AppConfig.AppPath + "\\Report\\" + templateName + ".frx";
            // The template is loaded before the designer receives the report, so the designer
            // opens already showing the file's content.
            report.Load(path);
            designerControl1.Report = report;
            this.Text = "模板设计 - " + templateName;
        }

        /// <summary>
        /// 保存模板
        /// </summary>
        private void btn_Save_Click(object sender, EventArgs e)
        {
            // Overwrites the file that was loaded, using the path fixed in the constructor.
            report.Save(path);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                report.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.toolStrip1 = new ToolStrip();
            this.btn_Save = new ToolStripButton();
            this.designerControl1 = new DesignerControl();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.btn_Save});
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = ToolStripRenderMode.System;
            this.toolStrip1.Size = new Size(870, 25);
            this.toolStrip1.TabIndex = 0;
            // 
            // btn_Save
            // 
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Size = new Size(36, 22);
            this.btn_Save.Text = "保存";
            this.btn_Save.Click += new EventHandler(this.btn_Save_Click);
            // 
            // designerControl1
            // 
            this.designerControl1.Dock = DockStyle.Fill;
            this.designerControl1.Location = new Point(0, 25);
            this.designerControl1.Name = "designerControl1";
            this.designerControl1.Size = new Size(870, 439);
            this.designerControl1.TabIndex = 1;
            // 
            // FrmFastreportDesigner
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(870, 464);
            this.Controls.Add(this.designerControl1);
            this.Controls.Add(this.toolStrip1);
            this.DoubleBuffered = true;
            this.Name = "FrmFastreportDesigner";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "模板设计";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
