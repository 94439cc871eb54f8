/*
 * Edits one inventory count sheet identified by Val_Luid. Zero means a new sheet, where only the
 * header fields and save are usable. After a save, the new id is stored and the form reloads in
 * count mode, where tag entry, stock update and scrapping are enabled instead. Val_IsSave gates
 * all of these actions. Each entered tag is sent to DLLInventory, and both lists are then rebuilt
 * from its data: summary rows in lv_sub and per-tag rows in lv_detail.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using zenrara.Common;
using zenrara.DLL;
using zenrara.Model;
using static zenrara.PubFrom.FrmComm;

namespace zenrara.Stock
{
    /// <summary>
    /// 盘点单：新建时复制所选仓库的库存为盘点明细；打开后扫描标签标记已盘点，可按盘点结果更新库存
    /// </summary>
    public class FrmInventoryAdd : Office2007Form
    {
        private ToolStrip toolStrip1;
        private ToolStripButton btn_Save;
        private ToolStripButton btn_Import;
        private ToolStripButton btn_Scrapped;
        private GroupBox groupBox1;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private TextBox txt_Lno;
        private ComboBox cbo_Ltype;
        private DateTimePicker dt_LPdate;
        private ComboBox cbo_Cargoarea;
        private ComboBox cbo_Warehouse;
        private TextBox txt_LRemark;
        private TextBox txt_Epc;
        private ListView lv_sub;
        private ListView lv_detail;

        /// <summary>
        /// Zero selects new-sheet mode in LoadData. It is read during Load, so it must be set
        /// before the form is shown.
        /// </summary>
        public int Val_Luid { get; set; }
        /// <summary>
        /// When false, save, stock update, scrapping and tag entry all stay disabled in either
        /// mode.
        /// </summary>
        public bool Val_IsSave { get; set; }

        DLLInventory dLLInventory = new DLLInventory();
        /// <summary>
        /// Holds the loaded sheet. ImportInv takes its cargo area and warehouse ids from here, and
        /// LoadData refills it after a save.
        /// </summary>
        MInventory mInventory = new MInventory();
        /// <summary>
        /// 明细显示列对应的字段（与 GetSubCxCloums 同序）
        /// </summary>
        List<MCorrespondenceTable> cloumVals = new List<MCorrespondenceTable>();

        public FrmInventoryAdd()
        {
            InitializeComponent();
        }

        private void FrmInventoryAdd_Load(object sender, EventArgs e)
        {
            cbo_Cargoarea.Items.AddRange(new DLLCargoarea().GetInfo(true).ToArray());
            // The same field list also fills the detail rows after the tag column, so it must line
            // up with GetDetailCxCloums too.
            cloumVals = new CorrespondenceTableComm().GetInfo(5);
            foreach (string s in dLLInventory.GetSubCxCloums())
                lv_sub.Columns.Add(s);
            foreach (string s in dLLInventory.GetDetailCxCloums())
                lv_detail.Columns.Add(s);
            // Must run after the combo boxes and columns are filled. SelectLuid on the cargo area
            // fires its change handler, which loads the warehouses that the next SelectLuid
            // searches.
            LoadData();
        }

        private void LoadData()
        {
            bool isNew = Val_Luid == 0;
            // The header group is editable only for a new sheet; saved sheets show their header
            // read-only.
            groupBox1.Enabled = isNew;
            btn_Save.Enabled = Val_IsSave && isNew;
            btn_Import.Enabled = Val_IsSave && !isNew;
            btn_Scrapped.Enabled = Val_IsSave && !isNew;
            txt_Epc.Enabled = Val_IsSave && !isNew;
            if (isNew)
                return;
            mInventory = dLLInventory.GetUpdateInfos(Val_Luid);
            txt_Lno.Text = mInventory.Lno;
            cbo_Ltype.Text = mInventory.Ltype;
            DateTime date;
            // LPdate is text; if it does not parse, the picker keeps its current value.
            if (DateTime.TryParse(mInventory.LPdate, out date))
                dt_LPdate.Value = date;
            SelectLuid(cbo_Cargoarea, mInventory.LCuid);
            SelectLuid(cbo_Warehouse, mInventory.LWuid);
            txt_LRemark.Text = mInventory.LRemark;
            LoadSubs();
        }

        /// <summary>
        /// 盘点汇总与已盘点标签
        /// </summary>
        private void LoadSubs()
        {
            lv_sub.Items.Clear();
            List<MInventoryQuerySub> subs = dLLInventory.GetUpdateInfo_Sub(Val_Luid, true);
            for (int i = 0; i < subs.Count; i++)
            {
                // Each summary row holds the sequence number, one cell per cloumVals field read by
                // name through GetVal, then the stock quantity and the counted quantity. For
                // example, two fields give 1 + 2 + 2 = 5 cells.
                ListViewItem item = new ListViewItem((i + 1).ToString());
                foreach (MCorrespondenceTable c in cloumVals)
                    item.SubItems.Add(GetVal(subs[i], c.Lval));
                item.SubItems.Add(subs[i].KCqty.ToString());
                item.SubItems.Add(subs[i].PDqty.ToString());
                lv_sub.Items.Add(item);
            }
            lv_detail.Items.Clear();
            List<MInventoryQuerySub> details = dLLInventory.GetUpdateInfo_Sub(Val_Luid, false);
            for (int i = 0; i < details.Count; i++)
            {
                // Detail rows put the tag right after the sequence number, ahead of the field
                // cells.
                ListViewItem item = new ListViewItem((i + 1).ToString());
                item.SubItems.Add(details[i].Lepc);
                foreach (MCorrespondenceTable c in cloumVals)
                    item.SubItems.Add(GetVal(details[i], c.Lval));
                lv_detail.Items.Add(item);
            }
            lv_sub.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            lv_detail.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
        }

        private void cbo_Cargoarea_SelectedIndexChanged(object sender, EventArgs e)
        {
            cbo_Warehouse.Items.Clear();
            if (cbo_Cargoarea.SelectedItem != null)
                cbo_Warehouse.Items.AddRange(new DLLWarehouse().GetInfos(GetLuid(cbo_Cargoarea.SelectedItem)).ToArray());
        }

        /// <summary>
        /// 新建盘点单，返回提示信息
        /// </summary>
        private string SaveData()
        {
            // Checked alone because warehouses load only from a chosen cargo area, so a selected
            // warehouse implies a selected area.
            if (cbo_Warehouse.SelectedItem == null)
                return "请选择盘点仓库！";
            MInventory m = new MInventory
            {
                Ltype = cbo_Ltype.Text,
                LPdate = dt_LPdate.Value.ToString("yyyy-MM-dd"),
                LCuid = GetLuid(cbo_Cargoarea.SelectedItem),
                LWuid = GetLuid(cbo_Warehouse.SelectedItem),
                LRemark = txt_LRemark.Text.Trim(),
                Luser = AppConfig.UserName,
                LdateTime = AppConfig.Current_date
            };
            string msg;
            string Lno;
            int NewLuid;
            dLLInventory.Save(m, out msg, out Lno, out NewLuid);
            // A nonzero NewLuid means the sheet was created, so the form switches to count mode
            // and loads it. Otherwise only msg is shown.
            if (NewLuid != 0)
            {
                Val_Luid = NewLuid;
                LoadData();
            }
            return msg;
        }

        private void btn_Save_Click(object sender, EventArgs e)
        {
            MessageBox.Show(SaveData(), "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 标记标签已盘点
        /// </summary>
        private void CountEpc(string epc)
        {
            string msg = "";
            // The returned message is not shown; the visible result is the reloaded lists.
            dLLInventory.SetInventorySub(Val_Luid, new List<string> { epc }, ref msg);
            LoadSubs();
        }

        private void txt_Epc_KeyDown(object sender, KeyEventArgs e)
        {
            // 手输或扫描枪输入标签后回车
            if (e.KeyCode == Keys.Enter && txt_Epc.Text.Trim() != "")
            {
                // The trimmed text is sent, and the box is cleared so the next scan starts empty.
                CountEpc(txt_Epc.Text.Trim());
                txt_Epc.Clear();
            }
        }

        /// <summary>
        /// 以已盘点标签更新该仓库库存
        /// </summary>
        private string ImportInv()
        {
            string msg;
            // Uses the ids of the loaded sheet, not the current combo box selections.
            dLLInventory.SetImportInv(Val_Luid, mInventory.LCuid, mInventory.LWuid, out msg);
            return msg;
        }

        private void btn_Import_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("是否以已盘点标签更新该仓库库存？", "系统提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                MessageBox.Show(ImportInv(), "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void btn_Scrapped_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("是否报废该盘点单？", "系统提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                string msg;
                // The form stays open and the lists are not reloaded after this call.
                dLLInventory.GetScrapped(Val_Luid, out msg);
                MessageBox.Show(msg, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void InitializeComponent()
        {
            this.toolStrip1 = new ToolStrip();
            this.btn_Save = new ToolStripButton();
            this.btn_Import = new ToolStripButton();
            this.btn_Scrapped = new ToolStripButton();
            this.groupBox1 = new GroupBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.label6 = new Label();
            this.label7 = new Label();
            this.txt_Lno = new TextBox();
            this.cbo_Ltype = new ComboBox();
            this.dt_LPdate = new DateTimePicker();
            this.cbo_Cargoarea = new ComboBox();
            this.cbo_Warehouse = new ComboBox();
            this.txt_LRemark = new TextBox();
            this.txt_Epc = new TextBox();
            this.lv_sub = new ListView();
            this.lv_detail = new ListView();
            this.toolStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.btn_Save, this.btn_Import, this.btn_Scrapped });
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = ToolStripRenderMode.System;
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Text = "保存";
            this.btn_Save.Click += new EventHandler(this.btn_Save_Click);
            this.btn_Import.Name = "btn_Import";
            this.btn_Import.Text = "更新库存";
            this.btn_Import.Click += new EventHandler(this.btn_Import_Click);
            this.btn_Scrapped.Name = "btn_Scrapped";
            this.btn_Scrapped.Text = "报废";
            this.btn_Scrapped.Click += new EventHandler(this.btn_Scrapped_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox1.Location = new Point(0, 28);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(1000, 80);
            Label[] labels = { label1, label2, label3, label4, label5, label6 };
            string[] texts = { "盘点单号", "盘点类型", "盘点日期", "所在货区", "盘点仓库", "备注" };
            Control[] boxes = { txt_Lno, cbo_Ltype, dt_LPdate, cbo_Cargoarea, cbo_Warehouse, txt_LRemark };
            string[] names = { "txt_Lno", "cbo_Ltype", "dt_LPdate", "cbo_Cargoarea", "cbo_Warehouse", "txt_LRemark" };
            for (int i = 0; i < labels.Length; i++)
            {
                labels[i].Location = new Point(10 + (i % 4) * 245, 23 + (i / 4) * 30);
                labels[i].Size = new Size(70, 20);
                labels[i].Text = texts[i];
                boxes[i].Location = new Point(80 + (i % 4) * 245, 20 + (i / 4) * 30);
                boxes[i].Name = names[i];
                boxes[i].Size = new Size(155, 23);
            }
            this.txt_Lno.ReadOnly = true;
            this.txt_LRemark.Size = new Size(400, 23);
            this.cbo_Ltype.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbo_Ltype.Items.AddRange(new object[] { "月度盘点", "季度盘点", "年度盘点" });
            this.cbo_Ltype.SelectedIndex = 0;
            this.dt_LPdate.Format = DateTimePickerFormat.Custom;
            this.dt_LPdate.CustomFormat = "yyyy-MM-dd";
            this.cbo_Cargoarea.DisplayMember = "Lname";
            this.cbo_Cargoarea.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbo_Cargoarea.SelectedIndexChanged += new EventHandler(this.cbo_Cargoarea_SelectedIndexChanged);
            this.cbo_Warehouse.DisplayMember = "Lname";
            this.cbo_Warehouse.DropDownStyle = ComboBoxStyle.DropDownList;
            this.groupBox1.Controls.AddRange(labels);
            this.groupBox1.Controls.AddRange(boxes);
            // 
            // txt_Epc
            // 
            this.label7.Location = new Point(10, 118);
            this.label7.Size = new Size(70, 20);
            this.label7.Text = "盘点标签";
            this.txt_Epc.Location = new Point(80, 115);
            this.txt_Epc.Name = "txt_Epc";
            this.txt_Epc.Size = new Size(400, 23);
            this.txt_Epc.KeyDown += new KeyEventHandler(this.txt_Epc_KeyDown);
            // 
            // lv_sub
            // 
            this.lv_sub.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.lv_sub.FullRowSelect = true;
            this.lv_sub.GridLines = true;
            this.lv_sub.Location = new Point(0, 145);
            this.lv_sub.Name = "lv_sub";
            this.lv_sub.Size = new Size(520, 415);
            this.lv_sub.View = View.Details;
            // 
            // lv_detail
            // 
            this.lv_detail.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lv_detail.FullRowSelect = true;
            this.lv_detail.GridLines = true;
            this.lv_detail.Location = new Point(525, 145);
            this.lv_detail.Name = "lv_detail";
            this.lv_detail.Size = new Size(475, 415);
            this.lv_detail.View = View.Details;
            // 
            // FrmInventoryAdd
            // 
            this.ClientSize = new Size(1000, 560);
            this.Controls.Add(this.lv_detail);
            this.Controls.Add(this.lv_sub);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txt_Epc);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.toolStrip1);
            this.Font = new Font("宋体", 10F);
            this.Name = "FrmInventoryAdd";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "盘点单";
            this.Load += new EventHandler(this.FrmInventoryAdd_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
