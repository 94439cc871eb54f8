/*
 * Shows, in one read-only grid, the stock records that the caller places in GetMStocks. On load,
 * FrmCStock_Load adds the header texts from DLLInitial.GetCKloums as columns. It then takes the
 * window title from the first record and adds one row per record. Last, it sizes every column to
 * its header text.
 */
using DevComponents.DotNetBar;
using zenrara.DLL;
using zenrara.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace zenrara.PubFrom
{
	public class FrmCStock : Office2007Form
	{
		/// <summary>
		/// This must be assigned before the form loads, because Load reads Count directly.
		/// </summary>
		public List<MStockView> GetMStocks = null;
		private ListView lvdata;
		/// <summary>
		/// Supplies the column header texts used in FrmCStock_Load.
		/// </summary>
		private DLLInitial dLLInitial = new DLLInitial();
		private IContainer components = null;
		public FrmCStock()
		{
			this.InitializeComponent();
		}

        private void FrmCStock_Load(object sender, EventArgs e)
        {
            //加载ListView列
            List<string> columns = this.dLLInitial.GetCKloums();
            // Each returned string becomes one column, in list order, so the subitems added below
            // line up only if this list keeps that order.
            for (int i = 0; i < columns.Count; i++)
            {
                this.lvdata.Columns.Add(columns[i]);
            }
            // With an empty list, the title keeps its designer text and the grid shows headers
            // only.
            if (this.GetMStocks.Count > 0)
            {
                // The title is taken from the first record's Pname.
                this.Text = "房间 " + this.GetMStocks[0].Pname + " 物品使用明细";
                for (int i = 0; i < this.GetMStocks.Count; i++)
                {
                    // Rows are numbered from the current item count, so the first row is "1".
                    ListViewItem listViewItem = new ListViewItem((this.lvdata.Items.Count + 1).ToString());
                    // The subitem order must match the column order from GetCKloums: number, Lepc,
                    // Lval01 to Lval07, Cname, Pname, SupName, LFDate.
                    listViewItem.SubItems.Add(this.GetMStocks[i].Lepc);
                    listViewItem.SubItems.Add(this.GetMStocks[i].Lval01);
                    listViewItem.SubItems.Add(this.GetMStocks[i].Lval02);
                    listViewItem.SubItems.Add(this.GetMStocks[i].Lval03);
                    listViewItem.SubItems.Add(this.GetMStocks[i].Lval04);
                    listViewItem.SubItems.Add(this.GetMStocks[i].Lval05);
                    listViewItem.SubItems.Add(this.GetMStocks[i].Lval06);
                    listViewItem.SubItems.Add(this.GetMStocks[i].Lval07);
                    listViewItem.SubItems.Add(this.GetMStocks[i].Cname);
                    listViewItem.SubItems.Add(this.GetMStocks[i].Pname);
                    listViewItem.SubItems.Add(this.GetMStocks[i].SupName);
                    listViewItem.SubItems.Add(this.GetMStocks[i].LFDate);
                    this.lvdata.Items.Add(listViewItem);
                }
            }
            // Columns are sized to their header text, which also applies when no rows were added.
            this.lvdata.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
        }
        /// <summary>
        /// The components container is disposed only during an explicit dispose and only if it
        /// exists, then the base form releases its own resources.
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
		/// The list view fills the form in Details view with grid lines and full-row selection, the
		/// form opens maximized, and FrmCStock_Load is wired to Load here.
		/// </summary>
		private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCStock));
            this.lvdata = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // lvdata
            this.lvdata.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvdata.Font = new System.Drawing.Font("宋体", 11F);
            this.lvdata.FullRowSelect = true;
            this.lvdata.GridLines = true;
            this.lvdata.HideSelection = false;
            this.lvdata.Location = new System.Drawing.Point(0, 0);
            this.lvdata.Name = "lvdata";
            this.lvdata.Size = new System.Drawing.Size(1144, 535);
            this.lvdata.TabIndex = 1;
            this.lvdata.UseCompatibleStateImageBehavior = false;
            this.lvdata.View = System.Windows.Forms.View.Details;
            // FrmCStock
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1144, 535);
            this.Controls.Add(this.lvdata);
            this.DoubleBuffered = true;
            this.EnableGlass = false;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmCStock";
            this.Text = "房间物品发放明细";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmCStock_Load);
            this.ResumeLayout(false);

        }
    }
}
