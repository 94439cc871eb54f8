/*
 * Lists value-column mappings from CorrespondenceTableComm and lets the user rename a column and
 * toggle its visibility. LoadData fills the ListView on Load and after each successful save.
 * Selecting a row copies its key, display name and flag into the edit boxes and locks the fixed
 * columns. Save sends the key, trimmed name and check state to UpdateVal and reports the result.
 * The edit boxes are the only link between selection and save, so the key saved is the one last
 * shown in txt_val.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using zenrara.DLL;
using zenrara.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace zenrara.sys
{
    /// <summary>
    /// Edits the display name and visibility of each value column. The first three columns are
    /// fixed.
    /// </summary>
    public class FrmCorrespondenceTable : Office2007Form
    {
        private ButtonX buttonX1;
        private CheckBoxX checkBoxX1;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private IContainer components = null;
        private Label label1;
        private Label label2;
        private Label label3;
        private ListViewEx lvdata;
        /// <summary>
        /// A single helper serves both the list load and the save.
        /// </summary>
        private CorrespondenceTableComm tableComm = new CorrespondenceTableComm();
        private TextBoxX txt_name;
        private TextBoxX txt_val;

        public FrmCorrespondenceTable()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Example: selecting row LVal04 and typing " Price " sends UpdateVal("LVal04", "Price",
        /// checked), because both texts are trimmed first.
        /// </summary>
        private void buttonX1_Click(object sender, EventArgs e)
        {
            // A blank display name, or no selected row (blank key), is ignored without a message.
            if (!(this.txt_name.Text.Trim() == "") && this.txt_val.Text.Trim() != "")
            {
                // txt_val is read-only, so the key always comes from the selected row.
                if (this.tableComm.UpdateVal(this.txt_val.Text.Trim(), this.txt_name.Text.Trim(), this.checkBoxX1.Checked))
                {
                    MessageBox.Show("保存成功！", "系统提示");
                    // The list reloads only on success. After a failure the edits stay in the
                    // boxes for a retry.
                    this.LoadData();
                }
                else
                {
                    MessageBox.Show("保存失败,请稍后再试或联系管理员！", "系统提示");
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The list stays empty until this first load, so the edit boxes start blank.
        /// </summary>
        private void FrmCorrespondenceTable_Load(object sender, EventArgs e)
        {
            this.LoadData();
        }

        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(FrmCorrespondenceTable));
            this.lvdata = new ListViewEx();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.label1 = new Label();
            this.txt_val = new TextBoxX();
            this.label2 = new Label();
            this.txt_name = new TextBoxX();
            this.buttonX1 = new ButtonX();
            this.checkBoxX1 = new CheckBoxX();
            this.label3 = new Label();
            base.SuspendLayout();
            this.lvdata.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            this.lvdata.Border.Class = "ListViewBorder";
            this.lvdata.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lvdata.Columns.AddRange(new ColumnHeader[] { this.columnHeader1, this.columnHeader2, this.columnHeader3 });
            this.lvdata.DisabledBackColor = Color.Empty;
            this.lvdata.Font = new Font("宋体", 11f);
            this.lvdata.FullRowSelect = true;
            this.lvdata.GridLines = true;
            this.lvdata.Location = new Point(0, 3);
            this.lvdata.Name = "lvdata";
            this.lvdata.Size = new Size(964, 418);
            this.lvdata.TabIndex = 1;
            this.lvdata.UseCompatibleStateImageBehavior = false;
            this.lvdata.View = View.Details;
            this.lvdata.SelectedIndexChanged += new EventHandler(this.lvdata_SelectedIndexChanged);
            this.columnHeader1.Text = "值名称";
            this.columnHeader1.Width = 260;
            this.columnHeader2.Text = "显示名称";
            this.columnHeader2.Width = 260;
            this.columnHeader3.Text = "是否显示";
            this.columnHeader3.Width = 100;
            this.label1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Font = new Font("宋体", 12f);
            this.label1.Location = new Point(41, 430);
            this.label1.Name = "label1";
            this.label1.Size = new Size(56, 16);
            this.label1.TabIndex = 2;
            this.label1.Text = "值名称";
            this.txt_val.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.txt_val.Border.Class = "TextBoxBorder";
            this.txt_val.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txt_val.Font = new Font("宋体", 12f);
            this.txt_val.Location = new Point(100, 426);
            this.txt_val.Name = "txt_val";
            this.txt_val.PreventEnterBeep = true;
            this.txt_val.ReadOnly = true;
            this.txt_val.Size = new Size(136, 26);
            this.txt_val.TabIndex = 3;
            this.label2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.label2.Font = new Font("宋体", 12f);
            this.label2.Location = new Point(286, 430);
            this.label2.Name = "label2";
            this.label2.Size = new Size(72, 16);
            this.label2.TabIndex = 2;
            this.label2.Text = "显示名称";
            this.txt_name.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.txt_name.Border.Class = "TextBoxBorder";
            this.txt_name.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txt_name.Font = new Font("宋体", 12f);
            this.txt_name.Location = new Point(361, 426);
            this.txt_name.Name = "txt_name";
            this.txt_name.PreventEnterBeep = true;
            this.txt_name.Size = new Size(136, 26);
            this.txt_name.TabIndex = 1;
            this.buttonX1.AccessibleRole = AccessibleRole.PushButton;
            this.buttonX1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonX1.ColorTable = eButtonColor.OrangeWithBackground;
            this.buttonX1.Location = new Point(665, 426);
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Size = new Size(75, 26);
            this.buttonX1.Style = eDotNetBarStyle.Office2010;
            this.buttonX1.TabIndex = 4;
            this.buttonX1.Text = "保  存";
            this.buttonX1.Click += new EventHandler(this.buttonX1_Click);
            this.checkBoxX1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.checkBoxX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX1.CheckSignSize = new Size(18, 18);
            this.checkBoxX1.Font = new Font("宋体", 11f);
            this.checkBoxX1.Location = new Point(533, 427);
            this.checkBoxX1.Name = "checkBoxX1";
            this.checkBoxX1.Size = new Size(100, 23);
            this.checkBoxX1.Style = eDotNetBarStyle.Office2010;
            this.checkBoxX1.TabIndex = 5;
            this.checkBoxX1.Text = "是否显示";
            this.label3.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label3.AutoSize = true;
            this.label3.ForeColor = Color.Red;
            this.label3.Location = new Point(746, 440);
            this.label3.Name = "label3";
            this.label3.Size = new Size(203, 12);
            this.label3.TabIndex = 6;
            this.label3.Text = "*前三列为固定列，可联系管理员修改";
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(964, 464);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.checkBoxX1);
            base.Controls.Add(this.buttonX1);
            base.Controls.Add(this.txt_name);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.txt_val);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.lvdata);
            base.DoubleBuffered = true;
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Icon = (Icon) manager.GetObject("$this.Icon");
            base.Name = "FrmCorrespondenceTable";
            this.Text = "对应值管理";
            base.Load += new EventHandler(this.FrmCorrespondenceTable_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void LoadData()
        {
            try
            {
                // Cleared first so a reload after saving replaces the rows instead of appending
                // duplicates.
                this.lvdata.Items.Clear();
                List<MCorrespondenceTable> info = this.tableComm.GetInfo(false);
                for (int i = 0; i < info.Count; i++)
                {
                    // The sub-item order must match the column headers and the indexes 0, 1 and 2
                    // read in lvdata_SelectedIndexChanged. "是" is parsed back as the flag.
                    this.lvdata.Items.Add(new ListViewItem(new string[] { info[i].Lval, info[i].LclsName, info[i].LEnabled ? "是" : "否" }));
                }
            }
            catch (Exception exception)
            {
                // Load errors are shown and swallowed, so the list may stay empty or hold only the
                // rows added before the failure.
                MessageBox.Show(exception.Message, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void lvdata_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A change that leaves no row selected takes the else branch and clears the boxes.
            if (this.lvdata.SelectedItems.Count > 0)
            {
                this.txt_val.Text = this.lvdata.SelectedItems[0].SubItems[0].Text;
                this.txt_name.Text = this.lvdata.SelectedItems[0].SubItems[1].Text;
                // LVal01, LVal02 and LVal03 are the fixed columns named in label3. Their name is
                // locked and their visibility is forced on and locked.
                if (((this.txt_val.Text.Trim() == "LVal01") || (this.txt_val.Text.Trim() == "LVal02")) || (this.txt_val.Text.Trim() == "LVal03"))
                {
                    this.txt_name.ReadOnly = true;
                    this.checkBoxX1.Checked = true;
                    this.checkBoxX1.Enabled = false;
                }
                else
                {
                    // The same boxes are reused across selections, so a non-fixed row must undo
                    // the locks that a fixed row may have set.
                    this.txt_name.ReadOnly = false;
                    this.checkBoxX1.Enabled = true;
                    this.checkBoxX1.Checked = this.lvdata.SelectedItems[0].SubItems[2].Text == "是";
                }
            }
            else
            {
                // With no selection the boxes clear and visibility defaults to checked.
                this.txt_val.Text = "";
                this.txt_name.Text = "";
                this.checkBoxX1.Checked = true;
            }
        }
    }
}
