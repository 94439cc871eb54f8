/*
 * Edits one arrival notice: a header (type, supplier, area, warehouse, handler, date, remark) plus
 * a grid of material lines. Load builds the grid columns from the display-column list, fills
 * suppliers, areas and the material cache, then LoadData fills the form when Val_Luid is nonzero.
 * Lines come from a scanned material code or from the stored notice, and edits recompute each line
 * total. Save sends header and lines, takes the new id for a new notice and reloads. The three
 * status buttons share one handler and act on the stored lines, not the grid.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using zenrara.Common;
using zenrara.DLL;
using zenrara.Model;
using static zenrara.PubFrom.FrmComm;

namespace zenrara.Storage
{
    /// <summary>
    /// 入库通知单：Val_Luid 为 0 时新建，否则打开该单据；审核后按数量生成库存标签
    /// </summary>
    public class FrmArrivalNoticeAdd : Office2007Form
    {
        private ToolStrip toolStrip1;
        private ToolStripButton btn_Save;
        private ToolStripButton QXSH;
        private ToolStripButton QXFSH;
        private ToolStripButton QXBF;
        private GroupBox groupBox1;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label9;
        private Label label10;
        private Label lbl_Status;
        private TextBox txt_Lpo;
        private ComboBox cbo_Ltype;
        private ComboBox cbo_Suppliers;
        private ComboBox cbo_Cargoarea;
        private ComboBox cbo_Warehouse;
        private TextBox txt_LJBuser;
        private DateTimePicker dt_LZDdate;
        private TextBox txt_LZDuser;
        private TextBox txt_LRemark;
        private TextBox txt_Code;
        private DataGridView dgv_data;

        /// <summary>
        /// 0 means an unsaved notice; SaveData replaces it with the new id after a successful add,
        /// and LoadData and Check both read it.
        /// </summary>
        public int Val_Luid { get; set; }

        DLLArrivalNotice dLLArrivalNotice = new DLLArrivalNotice();
        /// <summary>
        /// 物料（按 LVal01 选取）
        /// </summary>
        List<WmsData> wmsDatas = new List<WmsData>();
        /// <summary>
        /// 明细显示列对应的字段（与 GetCloums 同序）
        /// </summary>
        List<MCorrespondenceTable> cloumVals = new List<MCorrespondenceTable>();

        public FrmArrivalNoticeAdd()
        {
            InitializeComponent();
        }

        private void FrmArrivalNoticeAdd_Load(object sender, EventArgs e)
        {
            try
            {
                // Any exception here is swallowed so the form still opens; the audit, unaudit and
                // scrap buttons start disabled in InitializeComponent.
                AppCommon.GetQXKZ(toolStrip1, 64);
            }
            catch { }
            txt_LZDuser.Text = AppConfig.UserName;
            cbo_Suppliers.Items.AddRange(new DLLSuppliers().GetInfos().ToArray());
            cbo_Cargoarea.Items.AddRange(new DLLCargoarea().GetInfo(true).ToArray());

            // Columns c0..cN must exist before LoadData or AddLine runs, since AddLine writes
            // cells by these names. cloumVals must have no more entries than cloums, in the same
            // order, or the lookup of "c"+i throws.
            List<string> cloums = dLLArrivalNotice.GetCloums();
            cloumVals = new CorrespondenceTableComm().GetInfo(5);
            // The hidden LAuid column carries the line key that SaveData reads back.
            dgv_data.Columns[dgv_data.Columns.Add("LAuid", "LAuid")].Visible = false;
            for (int i = 0; i < cloums.Count; i++)
            {
                dgv_data.Columns[dgv_data.Columns.Add("c" + i, cloums[i])].ReadOnly = true;
            }
            dgv_data.Columns.Add("Lqty", "入库数量");
            dgv_data.Columns.Add("Lprice", "入库单价");
            dgv_data.Columns[dgv_data.Columns.Add("Lsum", "总金额")].ReadOnly = true;
            dgv_data.Columns.Add("LRemark", "物料备注");

            wmsDatas = new DLLWmsData().GetWmsDatas();
            LoadData();
        }

        /// <summary>
        /// 读取单据
        /// </summary>
        private void LoadData()
        {
            // A new notice has nothing stored, so the header keeps its defaults.
            if (Val_Luid == 0)
                return;
            // Each returned row repeats the header fields, so the header is read from the first
            // row only.
            List<Mv_ArrivalNoticeView> rows = dLLArrivalNotice.GetCKdata(" and Luid = " + Val_Luid);
            if (rows.Count == 0)
                return;
            Mv_ArrivalNoticeView m = rows[0];
            txt_Lpo.Text = m.Lpo;
            cbo_Ltype.Text = m.Ltype;
            txt_LZDuser.Text = m.LZDuser;
            txt_LJBuser.Text = m.LJBuser;
            DateTime date;
            if (DateTime.TryParse(m.LZDdate, out date))
                dt_LZDdate.Value = date;
            SelectLuid(cbo_Suppliers, m.LSuid);
            // Area is selected before warehouse because changing the area refills the warehouse
            // list; reversed, the list would still be empty or stale.
            SelectLuid(cbo_Cargoarea, m.LCuid);
            SelectLuid(cbo_Warehouse, m.LWuid);
            txt_LRemark.Text = m.LRemark;
            lbl_Status.Text = "单据状态：" + AppConfig.GetDocumentStatus(m.LStatus.ToString());

            // Rows with LAuid 0 carry only header data, so a notice without lines leaves the grid
            // empty.
            dgv_data.Rows.Clear();
            foreach (Mv_ArrivalNoticeView row in rows.Where(x => x.LAuid != 0))
            {
                AddLine(row.LAuid, row, row.Lqty, row.Lprice, row.SRemark);
            }
        }

        private void cbo_Cargoarea_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing first drops the previous area's warehouses; with no area selected the list
            // stays empty.
            cbo_Warehouse.Items.Clear();
            if (cbo_Cargoarea.SelectedItem != null)
                cbo_Warehouse.Items.AddRange(new DLLWarehouse().GetInfos(GetLuid(cbo_Cargoarea.SelectedItem)).ToArray());
        }

        /// <summary>
        /// data is read through the field names in cloumVals, so it can be a stored view row or a
        /// WmsData; the total is filled in last.
        /// </summary>
        private void AddLine(int LAuid, object data, int qty, string price, string remark)
        {
            DataGridViewRow row = dgv_data.Rows[dgv_data.Rows.Add()];
            row.Cells["LAuid"].Value = LAuid;
            for (int i = 0; i < cloumVals.Count; i++)
            {
                row.Cells["c" + i].Value = GetVal(data, cloumVals[i].Lval);
            }
            row.Cells["Lqty"].Value = qty;
            row.Cells["Lprice"].Value = price;
            row.Cells["LRemark"].Value = remark;
            SetSum(row);
        }

        private static decimal ToDecimal(object value)
        {
            decimal d;
            // TryParse leaves d at 0 on failure, so null, empty or text such as "abc" counts as 0;
            // parsing uses the current culture.
            decimal.TryParse(Convert.ToString(value), out d);
            return d;
        }

        private static void SetSum(DataGridViewRow row)
        {
            // Example: qty 3 and price "2.5" give "7.5"; an invalid price gives "0".
            row.Cells["Lsum"].Value = (ToDecimal(row.Cells["Lqty"].Value) * ToDecimal(row.Cells["Lprice"].Value)).ToString();
        }

        private void dgv_data_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Runs after an edit to any cell, not only quantity or price.
            SetSum(dgv_data.Rows[e.RowIndex]);
        }

        /// <summary>
        /// 按物料编码（LVal01）添加明细
        /// </summary>
        private bool AddMaterial(string code)
        {
            // Find takes the first material with this code; scanning the same code again adds a
            // second line instead of raising the quantity.
            WmsData data = wmsDatas.Find(x => x.LVal01 == code);
            if (data == null)
                return false;
            // The material's Luid goes into the LAuid column, with quantity 1 and price "0" for
            // the user to edit.
            AddLine(data.Luid, data, 1, "0", "");
            return true;
        }

        private void txt_Code_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && txt_Code.Text.Trim() != "")
            {
                // On a miss the code stays in the box so it can be corrected.
                if (AddMaterial(txt_Code.Text.Trim()))
                    txt_Code.Clear();
                else
                    MessageBox.Show("未找到该物料！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 保存，返回提示信息
        /// </summary>
        private string SaveData()
        {
            // This counts only real lines, because the grid does not let users add rows.
            if (dgv_data.Rows.Count == 0)
                return "请添加物料！";
            List<MArrivalNoticeSub> subs = new List<MArrivalNoticeSub>();
            foreach (DataGridViewRow row in dgv_data.Rows)
            {
                // The cast drops the fraction: "2.7" becomes 2, and Lsum below is recomputed from
                // that, so with price 3 it stores "6".
                int qty = (int)ToDecimal(row.Cells["Lqty"].Value);
                decimal price = ToDecimal(row.Cells["Lprice"].Value);
                // Price and sum use the invariant culture, so the decimal separator is always a
                // period.
                subs.Add(new MArrivalNoticeSub
                {
                    LAuid = Convert.ToInt32(row.Cells["LAuid"].Value),
                    Lqty = qty,
                    Lprice = price.ToString(System.Globalization.CultureInfo.InvariantCulture),
                    Lsum = (qty * price).ToString(System.Globalization.CultureInfo.InvariantCulture),
                    LRemark = Convert.ToString(row.Cells["LRemark"].Value)
                });
            }
            MArrivalNotice mArrivalNotice = new MArrivalNotice
            {
                Luid = Val_Luid,
                Ltype = cbo_Ltype.Text.Trim(),
                LZDuser = txt_LZDuser.Text,
                LJBuser = txt_LJBuser.Text.Trim(),
                LZDdate = dt_LZDdate.Value.ToString("yyyy-MM-dd"),
                LSuid = GetLuid(cbo_Suppliers.SelectedItem),
                LCuid = GetLuid(cbo_Cargoarea.SelectedItem),
                LWuid = GetLuid(cbo_Warehouse.SelectedItem),
                LRemark = txt_LRemark.Text.Trim()
            };
            string msg;
            string Lno;
            int NewLuid;
            dLLArrivalNotice.Save(mArrivalNotice, subs, out msg, out Lno, out NewLuid);
            // The new id is taken only on this exact message, so a failed add leaves Val_Luid at 0
            // and the reload below does nothing, keeping the grid as entered.
            if (Val_Luid == 0 && msg == "新增成功！")
                Val_Luid = NewLuid;
            // After a successful save the grid is rebuilt from stored data, which discards
            // anything not saved.
            LoadData();
            return msg;
        }

        private void btn_Save_Click(object sender, EventArgs e)
        {
            MessageBox.Show(SaveData(), "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 1 审核，2 反审核，3 报废
        /// </summary>
        private string Check(int index)
        {
            if (Val_Luid == 0)
                return "请先保存单据！";
            // Lines come from storage, not the grid, so unsaved edits are not sent; only key and
            // quantity are passed, plus the first row's area or 0.
            List<Mv_ArrivalNoticeView> rows = dLLArrivalNotice.GetCKdata(" and Luid = " + Val_Luid);
            List<MArrivalNoticeSub> subs = rows.Where(x => x.LAuid != 0)
                .Select(x => new MArrivalNoticeSub { LAuid = x.LAuid, Lqty = x.Lqty }).ToList();
            string msg = dLLArrivalNotice.GetChecks(index, Val_Luid, subs, rows.Count > 0 ? rows[0].LCuid : 0);
            LoadData();
            return msg;
        }

        private void QXSH_Click(object sender, EventArgs e)
        {
            // All three buttons share this handler; any sender other than audit or unaudit maps to
            // 3.
            int index = sender == QXSH ? 1 : sender == QXFSH ? 2 : 3;
            MessageBox.Show(Check(index), "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// The header fields sit in a four-column layout: field i goes to column i % 4 and row i /
        /// 4, so field 5 gets its box at x 325, y 50. Labels sit 3 pixels lower to line up with the
        /// box text.
        /// </summary>
        private void InitializeComponent()
        {
            this.toolStrip1 = new ToolStrip();
            this.btn_Save = new ToolStripButton();
            this.QXSH = new ToolStripButton();
            this.QXFSH = new ToolStripButton();
            this.QXBF = new ToolStripButton();
            this.groupBox1 = new GroupBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.label6 = new Label();
            this.label7 = new Label();
            this.label8 = new Label();
            this.label9 = new Label();
            this.label10 = new Label();
            this.lbl_Status = new Label();
            this.txt_Lpo = new TextBox();
            this.cbo_Ltype = new ComboBox();
            this.cbo_Suppliers = new ComboBox();
            this.cbo_Cargoarea = new ComboBox();
            this.cbo_Warehouse = new ComboBox();
            this.txt_LJBuser = new TextBox();
            this.dt_LZDdate = new DateTimePicker();
            this.txt_LZDuser = new TextBox();
            this.txt_LRemark = new TextBox();
            this.txt_Code = new TextBox();
            this.dgv_data = new DataGridView();
            this.toolStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_data)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.btn_Save, this.QXSH, this.QXFSH, this.QXBF });
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = ToolStripRenderMode.System;
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Text = "保存";
            this.btn_Save.Click += new EventHandler(this.btn_Save_Click);
            this.QXSH.Enabled = false;
            this.QXSH.Name = "QXSH";
            this.QXSH.Text = "审核";
            this.QXSH.Click += new EventHandler(this.QXSH_Click);
            this.QXFSH.Enabled = false;
            this.QXFSH.Name = "QXFSH";
            this.QXFSH.Text = "反审核";
            this.QXFSH.Click += new EventHandler(this.QXSH_Click);
            this.QXBF.Enabled = false;
            this.QXBF.Name = "QXBF";
            this.QXBF.Text = "报废";
            this.QXBF.Click += new EventHandler(this.QXSH_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox1.Location = new Point(0, 28);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(1000, 140);
            Label[] labels = { label1, label2, label3, label4, label5, label6, label7, label8, label9 };
            string[] texts = { "单据编号", "入库类型", "供应商", "入库园区", "入库仓库", "经办人", "制单日期", "制单人", "备注" };
            Control[] boxes = { txt_Lpo, cbo_Ltype, cbo_Suppliers, cbo_Cargoarea, cbo_Warehouse, txt_LJBuser, dt_LZDdate, txt_LZDuser, txt_LRemark };
            string[] names = { "txt_Lpo", "cbo_Ltype", "cbo_Suppliers", "cbo_Cargoarea", "cbo_Warehouse", "txt_LJBuser", "dt_LZDdate", "txt_LZDuser", "txt_LRemark" };
            for (int i = 0; i < labels.Length; i++)
            {
                labels[i].Location = new Point(10 + (i % 4) * 245, 23 + (i / 4) * 30);
                labels[i].Size = new Size(70, 20);
                labels[i].Text = texts[i];
                boxes[i].Location = new Point(80 + (i % 4) * 245, 20 + (i / 4) * 30);
                boxes[i].Name = names[i];
                boxes[i].Size = new Size(155, 23);
            }
            this.txt_Lpo.ReadOnly = true;
            this.txt_LZDuser.ReadOnly = true;
            this.txt_LRemark.Size = new Size(645, 23);
            this.cbo_Ltype.Items.AddRange(new object[] { "采购入库", "退货入库", "其他入库" });
            this.cbo_Ltype.Text = "采购入库";
            this.cbo_Suppliers.DisplayMember = "Lname";
            this.cbo_Suppliers.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbo_Cargoarea.DisplayMember = "Lname";
            this.cbo_Cargoarea.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbo_Cargoarea.SelectedIndexChanged += new EventHandler(this.cbo_Cargoarea_SelectedIndexChanged);
            this.cbo_Warehouse.DisplayMember = "Lname";
            this.cbo_Warehouse.DropDownStyle = ComboBoxStyle.DropDownList;
            this.dt_LZDdate.Format = DateTimePickerFormat.Custom;
            this.dt_LZDdate.CustomFormat = "yyyy-MM-dd";
            this.label10.Location = new Point(10, 113);
            this.label10.Size = new Size(70, 20);
            this.label10.Text = "物料编码";
            this.txt_Code.Location = new Point(80, 110);
            this.txt_Code.Name = "txt_Code";
            this.txt_Code.Size = new Size(155, 23);
            this.txt_Code.KeyDown += new KeyEventHandler(this.txt_Code_KeyDown);
            this.lbl_Status.Location = new Point(255, 113);
            this.lbl_Status.Name = "lbl_Status";
            this.lbl_Status.Size = new Size(300, 20);
            this.lbl_Status.Text = "单据状态：新建";
            this.groupBox1.Controls.AddRange(labels);
            this.groupBox1.Controls.AddRange(boxes);
            this.groupBox1.Controls.AddRange(new Control[] { this.label10, this.txt_Code, this.lbl_Status });
            // 
            // dgv_data
            // 
            this.dgv_data.AllowUserToAddRows = false;
            this.dgv_data.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgv_data.Location = new Point(0, 172);
            this.dgv_data.Name = "dgv_data";
            this.dgv_data.RowHeadersWidth = 25;
            this.dgv_data.Size = new Size(1000, 388);
            this.dgv_data.CellEndEdit += new DataGridViewCellEventHandler(this.dgv_data_CellEndEdit);
            // 
            // FrmArrivalNoticeAdd
            // 
            this.ClientSize = new Size(1000, 560);
            this.Controls.Add(this.dgv_data);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.toolStrip1);
            this.Font = new Font("宋体", 10F);
            this.Name = "FrmArrivalNoticeAdd";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "入库通知单";
            this.Load += new EventHandler(this.FrmArrivalNoticeAdd_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_data)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
