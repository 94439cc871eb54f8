/*
 * Edits one per-user configuration record and a shared list of network devices in one window. On
 * Load it fetches the record for AppConfig.UserID through DLLSysConfig and fills the text boxes.
 * It then fills listView1 from the stored device list, and Luid carries the record key from Load
 * to the config save. Devices are added from the IP, port, channel and type inputs and removed
 * with the Delete key; these changes exist only on screen until the device save sends the whole
 * list.
 */
namespace zenrara.sys
{
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.Editors;
    using zenrara.Common;
    using zenrara.DLL;
    using zenrara.Model;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Two independent saves: buttonX2 sends the config fields, buttonX3 sends the device list,
    /// each leaving the other section untouched.
    /// </summary>
    public class FrmsysConfig : Office2007Form
    {
        private ButtonX buttonX1;
        private ButtonX buttonX2;
        private ButtonX buttonX3;
        private ComboBoxEx cbo_Ltype;
        private ComboBoxEx cbo_types;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader6;
        private ComboItem comboItem1;
        private ComboItem comboItem10;
        private ComboItem comboItem11;
        private ComboItem comboItem13;
        private ComboItem comboItem2;
        private ComboItem comboItem7;
        private ComboItem comboItem8;
        private ComboItem comboItem9;
        private IContainer components = null;
        /// <summary>
        /// The single data-access instance that Load and both saves use for every read and write.
        /// </summary>
        private DLLSysConfig dLLSysConfig = new DLLSysConfig();
        private GroupPanel groupPanel1;
        private GroupPanel groupPanel2;
        private Label label1;
        private Label label10;
        private Label label11;
        private Label label12;
        private Label label13;
        private Label label14;
        private Label label15;
        private Label label16;
        private Label label17;
        private Label label18;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label9;
        /// <summary>
        /// Key of the loaded config record; 0 when Load finds none, and sent back unchanged on
        /// save.
        /// </summary>
        private int Luid = 0;
        private ListView listView1;
        private TextBox txt_ip;
        private TextBox txt_LCompany;
        private TextBox txt_Laddres;
        private TextBox txt_LPhone;
        private TextBox txt_LPrincipal;
        private TextBox txt_Lpd;
        private TextBox txt_Lotl;
        private TextBox txt_port;
        private TextBox txt_Lsto;
        private TextBox txt_Ltitle;
        private TextBox txt_Lwz;
        private TextBox txt_Lxlh;

        public FrmsysConfig()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Appends one device row built from the input controls; nothing reaches the backend until
        /// buttonX3_Click runs.
        /// </summary>
        private void buttonX1_Click(object sender, EventArgs e)
        {
            // An empty IP or port does nothing and shows no message.
            if ((this.txt_ip.Text.Trim() != "") && (this.txt_port.Text.Trim() != ""))
            {
                // Duplicates are matched on trimmed IP alone, so the same IP with another port is
                // still rejected.
                for (int i = 0; i < this.listView1.Items.Count; i++)
                {
                    if (this.listView1.Items[i].SubItems[0].Text.Trim() == this.txt_ip.Text.Trim())
                    {
                        // Returning here leaves every input as typed, so only the IP needs
                        // changing before pressing Add again.
                        MessageBox.Show("重复IP地址！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        this.txt_ip.Focus();
                        return;
                    }
                }
                // Cell order here (IP, port, channel count, device type text, serial, location)
                // must match Load and the indices read in buttonX3_Click.
                this.listView1.Items.Add(new ListViewItem(new string[] { this.txt_ip.Text, this.txt_port.Text, this.cbo_Ltype.SelectedItem.ToString(), AppConfig.GetEIpStatus("", this.cbo_types.SelectedIndex), this.txt_Lxlh.Text, this.txt_Lwz.Text }));
            }
        }

        /// <summary>
        /// Builds an MConfig from the trimmed text boxes plus Luid and the current user ID, and
        /// hands it to GetSave. If Load found no record or failed, the record goes out with key 0.
        /// </summary>
        private void buttonX2_Click(object sender, EventArgs e)
        {
            // LPrefix is always sent empty and LIsEPC always true; this form never edits them.
            MConfig mconfig = new MConfig();
            string strErrMsg = "";
            mconfig.Luid = this.Luid;
            // LUuid is the same user ID that Load used to fetch the record.
            mconfig.LUuid = AppConfig.UserID;
            mconfig.LPrefix = "";
            mconfig.Lsto = this.txt_Lsto.Text.Trim();
            mconfig.Lotl = this.txt_Lotl.Text.Trim();
            mconfig.Lpd = this.txt_Lpd.Text.Trim();
            mconfig.LIsEPC = true;
            mconfig.Ltitle = this.txt_Ltitle.Text.Trim();
            mconfig.LCompany = this.txt_LCompany.Text.Trim();
            mconfig.LPrincipal = this.txt_LPrincipal.Text.Trim();
            mconfig.LPhone = this.txt_LPhone.Text.Trim();
            mconfig.Laddres = this.txt_Laddres.Text.Trim();
            this.dLLSysConfig.GetSave(mconfig, out strErrMsg);
            // The message from GetSave is shown whether the save succeeded or not.
            MessageBox.Show(strErrMsg, "系统提示");
        }

        private void buttonX3_Click(object sender, EventArgs e)
        {
            // Ltypes is taken by passing column 3's text back through GetEIpStatus and converting
            // the result to int. Rows from buttonX1_Click and from Load both get that text from
            // GetEIpStatus called with a numeric index.
            List<MReaders> mList = new List<MReaders>();
            string strMessg = "";
            // The whole list is sent each time, so rows removed with Delete leave the backend only
            // when this runs.
            for (int i = 0; i < this.listView1.Items.Count; i++)
            {
                // Column 2 must hold numeric text or Convert.ToInt32 throws and nothing is saved;
                // rows added through the combo hold 4, 8, 12 or 16.
                MReaders item = new MReaders
                {
                    Lip = this.listView1.Items[i].SubItems[0].Text,
                    Lport = this.listView1.Items[i].SubItems[1].Text,
                    Ltype = Convert.ToInt32(this.listView1.Items[i].SubItems[2].Text),
                    Ltypes = Convert.ToInt32(AppConfig.GetEIpStatus(this.listView1.Items[i].SubItems[3].Text, 0)),
                    Lxlh = this.listView1.Items[i].SubItems[4].Text,
                    Lwz = this.listView1.Items[i].SubItems[5].Text
                };
                // Rows are added in their on-screen order.
                mList.Add(item);
            }
            this.dLLSysConfig.GetIpSave(mList, out strMessg);
            MessageBox.Show(strMessg, "系统提示");
        }

        /// <summary>
        /// Fills the config fields first and then the device list. A failure in GetIPInfo or in the
        /// row loop therefore leaves the fields filled but disables the device save, while buttonX2
        /// stays usable.
        /// </summary>
        private void FrmsysConfig_Load(object sender, EventArgs e)
        {
            MConfig info;
            // Any exception is shown, and the device list, possibly partial, can no longer be
            // saved over the stored one.
            try
            {
                // Selecting index 0 before anything else keeps SelectedItem non-null for
                // buttonX1_Click, which calls ToString on it.
                this.cbo_Ltype.SelectedIndex = 0;
                this.cbo_types.SelectedIndex = 0;
                // A returned LUuid of 0 marks that no record exists for this user; a null result
                // would throw and land in the catch below.
                info = this.dLLSysConfig.GetInfo(AppConfig.UserID);
                // With no saved record the designer defaults (STO, OTL, PD and the title) stay on
                // screen and Luid stays 0.
                if (info.LUuid != 0)
                {
                    // Keeping this key lets buttonX2_Click send the loaded record's key back
                    // instead of 0.
                    this.Luid = info.Luid;
                    this.txt_Lsto.Text = info.Lsto;
                    this.txt_Lotl.Text = info.Lotl;
                    this.txt_Lpd.Text = info.Lpd;
                    this.txt_Ltitle.Text = info.Ltitle;
                    this.txt_LCompany.Text = info.LCompany;
                    this.txt_LPrincipal.Text = info.LPrincipal;
                    this.txt_LPhone.Text = info.LPhone;
                    this.txt_Laddres.Text = info.Laddres;
                }
                // Called with no user ID, unlike GetInfo above.
                List<MReaders> readers = this.dLLSysConfig.GetIPInfo();
                for (int i = 0; i < readers.Count; i++)
                {
                    // Ltype is shown as its number text and Ltypes through GetEIpStatus, in the
                    // same cell order buttonX1_Click writes. For example, Ltype 8 becomes the cell
                    // "8", which buttonX3_Click turns back into 8.
                    this.listView1.Items.Add(new ListViewItem(new string[] { readers[i].Lip, readers[i].Lport, readers[i].Ltype.ToString(), AppConfig.GetEIpStatus("", readers[i].Ltypes), readers[i].Lxlh, readers[i].Lwz }));
                }
            }
            catch (Exception exception)
            {
                this.buttonX3.Enabled = false;
                MessageBox.Show(exception.Message, "系统提示");
            }
        }

        private void listView1_KeyDown(object sender, KeyEventArgs e)
        {
            // Only the first selected row is removed, and only from the screen until the device
            // list is saved.
            if ((e.KeyCode == Keys.Delete) && (this.listView1.SelectedItems.Count > 0))
            {
                // Remove takes the row out of listView1.Items, so the next buttonX3_Click leaves
                // it out.
                this.listView1.SelectedItems[0].Remove();
            }
        }

        /// <summary>
        /// Disposes the designer component container, if one was created, and then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds two panels. The upper one holds the config text boxes and buttonX2; the lower one
        /// holds the device inputs, listView1, buttonX1 and buttonX3. It seeds the defaults STO,
        /// OTL, PD and the title, which Load replaces when a record exists, and port 27011, which
        /// Load never touches. It fills cbo_Ltype with 4, 8, 12 and 16 and cbo_types with four
        /// device types, and wires the Load, click and KeyDown handlers. The column headers are
        /// added in the order 1, 2, 3, 6, 4, 5, so the fourth heading sits over the device-type
        /// cell.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmsysConfig));
            this.groupPanel1 = new GroupPanel();
            this.txt_LPhone = new TextBox();
            this.buttonX2 = new ButtonX();
            this.label9 = new Label();
            this.txt_Laddres = new TextBox();
            this.label8 = new Label();
            this.txt_LPrincipal = new TextBox();
            this.label7 = new Label();
            this.txt_Lpd = new TextBox();
            this.txt_Lotl = new TextBox();
            this.label14 = new Label();
            this.txt_Lsto = new TextBox();
            this.label13 = new Label();
            this.label12 = new Label();
            this.label10 = new Label();
            this.label11 = new Label();
            this.label15 = new Label();
            this.txt_LCompany = new TextBox();
            this.label2 = new Label();
            this.txt_Ltitle = new TextBox();
            this.label1 = new Label();
            this.groupPanel2 = new GroupPanel();
            this.listView1 = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.columnHeader6 = new ColumnHeader();
            this.columnHeader4 = new ColumnHeader();
            this.columnHeader5 = new ColumnHeader();
            this.txt_Lwz = new TextBox();
            this.label18 = new Label();
            this.txt_Lxlh = new TextBox();
            this.label17 = new Label();
            this.cbo_types = new ComboBoxEx();
            this.comboItem10 = new ComboItem();
            this.comboItem1 = new ComboItem();
            this.comboItem11 = new ComboItem();
            this.comboItem13 = new ComboItem();
            this.label16 = new Label();
            this.cbo_Ltype = new ComboBoxEx();
            this.comboItem7 = new ComboItem();
            this.comboItem8 = new ComboItem();
            this.comboItem9 = new ComboItem();
            this.comboItem2 = new ComboItem();
            this.label5 = new Label();
            this.label6 = new Label();
            this.buttonX3 = new ButtonX();
            this.buttonX1 = new ButtonX();
            this.label3 = new Label();
            this.label4 = new Label();
            this.txt_port = new TextBox();
            this.txt_ip = new TextBox();
            this.groupPanel1.SuspendLayout();
            this.groupPanel2.SuspendLayout();
            base.SuspendLayout();
            this.groupPanel1.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            this.groupPanel1.CanvasColor = SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.txt_LPhone);
            this.groupPanel1.Controls.Add(this.buttonX2);
            this.groupPanel1.Controls.Add(this.label9);
            this.groupPanel1.Controls.Add(this.txt_Laddres);
            this.groupPanel1.Controls.Add(this.label8);
            this.groupPanel1.Controls.Add(this.txt_LPrincipal);
            this.groupPanel1.Controls.Add(this.label7);
            this.groupPanel1.Controls.Add(this.txt_Lpd);
            this.groupPanel1.Controls.Add(this.txt_Lotl);
            this.groupPanel1.Controls.Add(this.label14);
            this.groupPanel1.Controls.Add(this.txt_Lsto);
            this.groupPanel1.Controls.Add(this.label13);
            this.groupPanel1.Controls.Add(this.label12);
            this.groupPanel1.Controls.Add(this.label10);
            this.groupPanel1.Controls.Add(this.label11);
            this.groupPanel1.Controls.Add(this.label15);
            this.groupPanel1.Controls.Add(this.txt_LCompany);
            this.groupPanel1.Controls.Add(this.label2);
            this.groupPanel1.Controls.Add(this.txt_Ltitle);
            this.groupPanel1.Controls.Add(this.label1);
            this.groupPanel1.DisabledBackColor = Color.Empty;
            this.groupPanel1.Location = new Point(5, 0);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new Size(1047, 187);
            this.groupPanel1.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.groupPanel1.Style.BorderBottom = eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.groupPanel1.Style.BorderLeft = eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRight = eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTop = eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.CornerType = eCornerType.Rounded;
            this.groupPanel1.Style.TextAlignment = eStyleTextAlignment.Center;
            this.groupPanel1.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.groupPanel1.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.groupPanel1.StyleMouseDown.CornerType = eCornerType.Square;
            this.groupPanel1.StyleMouseOver.CornerType = eCornerType.Square;
            this.groupPanel1.TabIndex = 0;
            this.groupPanel1.Text = "系统配置(管理员配置有效)";
            this.txt_LPhone.Font = new Font("宋体", 11f);
            this.txt_LPhone.Location = new Point(478, 90);
            this.txt_LPhone.Name = "txt_LPhone";
            this.txt_LPhone.Size = new Size(262, 24);
            this.txt_LPhone.TabIndex = 8;
            this.buttonX2.AccessibleRole = AccessibleRole.PushButton;
            this.buttonX2.ColorTable = eButtonColor.OrangeWithBackground;
            this.buttonX2.Location = new Point(796, 113);
            this.buttonX2.Name = "buttonX2";
            this.buttonX2.Size = new Size(82, 45);
            this.buttonX2.Style = eDotNetBarStyle.StyleManagerControlled;
            this.buttonX2.TabIndex = 2;
            this.buttonX2.Text = "保存";
            this.buttonX2.Click += new EventHandler(this.buttonX2_Click);
            this.label9.AutoSize = true;
            this.label9.BackColor = Color.Transparent;
            this.label9.Font = new Font("宋体", 11f);
            this.label9.Location = new Point(407, 94);
            this.label9.Name = "label9";
            this.label9.Size = new Size(67, 15);
            this.label9.TabIndex = 0;
            this.label9.Text = "联系电话";
            this.txt_Laddres.Font = new Font("宋体", 11f);
            this.txt_Laddres.Location = new Point(95, 134);
            this.txt_Laddres.Name = "txt_Laddres";
            this.txt_Laddres.Size = new Size(645, 24);
            this.txt_Laddres.TabIndex = 9;
            this.label8.AutoSize = true;
            this.label8.BackColor = Color.Transparent;
            this.label8.Font = new Font("宋体", 11f);
            this.label8.Location = new Point(24, 138);
            this.label8.Name = "label8";
            this.label8.Size = new Size(67, 15);
            this.label8.TabIndex = 0;
            this.label8.Text = "联系地址";
            this.txt_LPrincipal.Font = new Font("宋体", 11f);
            this.txt_LPrincipal.Location = new Point(95, 90);
            this.txt_LPrincipal.Name = "txt_LPrincipal";
            this.txt_LPrincipal.Size = new Size(262, 24);
            this.txt_LPrincipal.TabIndex = 7;
            this.label7.AutoSize = true;
            this.label7.BackColor = Color.Transparent;
            this.label7.Font = new Font("宋体", 11f);
            this.label7.Location = new Point(40, 95);
            this.label7.Name = "label7";
            this.label7.Size = new Size(52, 15);
            this.label7.TabIndex = 0;
            this.label7.Text = "负责人";
            this.txt_Lpd.Font = new Font("宋体", 11f);
            this.txt_Lpd.Location = new Point(533, 15);
            this.txt_Lpd.Name = "txt_Lpd";
            this.txt_Lpd.Size = new Size(46, 24);
            this.txt_Lpd.TabIndex = 4;
            this.txt_Lpd.Text = "PD";
            this.txt_Lotl.Font = new Font("宋体", 11f);
            this.txt_Lotl.Location = new Point(311, 15);
            this.txt_Lotl.Name = "txt_Lotl";
            this.txt_Lotl.Size = new Size(46, 24);
            this.txt_Lotl.TabIndex = 3;
            this.txt_Lotl.Text = "OTL";
            this.label14.AutoSize = true;
            this.label14.BackColor = Color.Transparent;
            this.label14.Font = new Font("宋体", 11f);
            this.label14.Location = new Point(463, 19);
            this.label14.Name = "label14";
            this.label14.Size = new Size(67, 15);
            this.label14.TabIndex = 0;
            this.label14.Text = "盘点前缀";
            this.txt_Lsto.Font = new Font("宋体", 11f);
            this.txt_Lsto.Location = new Point(95, 15);
            this.txt_Lsto.Name = "txt_Lsto";
            this.txt_Lsto.Size = new Size(46, 24);
            this.txt_Lsto.TabIndex = 2;
            this.txt_Lsto.Text = "STO";
            this.label13.AutoSize = true;
            this.label13.BackColor = Color.Transparent;
            this.label13.Font = new Font("宋体", 11f);
            this.label13.Location = new Point(241, 19);
            this.label13.Name = "label13";
            this.label13.Size = new Size(67, 15);
            this.label13.TabIndex = 0;
            this.label13.Text = "出库前缀";
            this.label12.AutoSize = true;
            this.label12.BackColor = Color.Transparent;
            this.label12.Font = new Font("宋体", 11f);
            this.label12.Location = new Point(25, 19);
            this.label12.Name = "label12";
            this.label12.Size = new Size(67, 15);
            this.label12.TabIndex = 0;
            this.label12.Text = "入库前缀";
            this.label10.AutoSize = true;
            this.label10.BackColor = Color.Transparent;
            this.label10.Font = new Font("宋体", 9f);
            this.label10.Location = new Point(144, 22);
            this.label10.Name = "label10";
            this.label10.Size = new Size(65, 12);
            this.label10.TabIndex = 0;
            this.label10.Text = "(入库生成)";
            this.label11.AutoSize = true;
            this.label11.BackColor = Color.Transparent;
            this.label11.Font = new Font("宋体", 9f);
            this.label11.Location = new Point(361, 21);
            this.label11.Name = "label11";
            this.label11.Size = new Size(65, 12);
            this.label11.TabIndex = 0;
            this.label11.Text = "(出库生成)";
            this.label15.AutoSize = true;
            this.label15.BackColor = Color.Transparent;
            this.label15.Font = new Font("宋体", 9f);
            this.label15.Location = new Point(582, 22);
            this.label15.Name = "label15";
            this.label15.Size = new Size(65, 12);
            this.label15.TabIndex = 0;
            this.label15.Text = "(盘点生成)";
            this.txt_LCompany.Font = new Font("宋体", 11f);
            this.txt_LCompany.Location = new Point(478, 50);
            this.txt_LCompany.Name = "txt_LCompany";
            this.txt_LCompany.Size = new Size(262, 24);
            this.txt_LCompany.TabIndex = 6;
            this.label2.AutoSize = true;
            this.label2.BackColor = Color.Transparent;
            this.label2.Font = new Font("宋体", 11f);
            this.label2.Location = new Point(407, 54);
            this.label2.Name = "label2";
            this.label2.Size = new Size(67, 15);
            this.label2.TabIndex = 0;
            this.label2.Text = "公司名称";
            this.txt_Ltitle.Font = new Font("宋体", 11f);
            this.txt_Ltitle.Location = new Point(95, 50);
            this.txt_Ltitle.Name = "txt_Ltitle";
            this.txt_Ltitle.Size = new Size(262, 24);
            this.txt_Ltitle.TabIndex = 5;
            this.txt_Ltitle.Text = "智能化(RFID)仓储管理系统";
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.Font = new Font("宋体", 11f);
            this.label1.Location = new Point(24, 53);
            this.label1.Name = "label1";
            this.label1.Size = new Size(67, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "程序名称";
            this.groupPanel2.Anchor = ((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
            this.groupPanel2.CanvasColor = SystemColors.Control;
            this.groupPanel2.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            this.groupPanel2.Controls.Add(this.listView1);
            this.groupPanel2.Controls.Add(this.txt_Lwz);
            this.groupPanel2.Controls.Add(this.label18);
            this.groupPanel2.Controls.Add(this.txt_Lxlh);
            this.groupPanel2.Controls.Add(this.label17);
            this.groupPanel2.Controls.Add(this.cbo_types);
            this.groupPanel2.Controls.Add(this.label16);
            this.groupPanel2.Controls.Add(this.cbo_Ltype);
            this.groupPanel2.Controls.Add(this.label5);
            this.groupPanel2.Controls.Add(this.label6);
            this.groupPanel2.Controls.Add(this.buttonX3);
            this.groupPanel2.Controls.Add(this.buttonX1);
            this.groupPanel2.Controls.Add(this.label3);
            this.groupPanel2.Controls.Add(this.label4);
            this.groupPanel2.Controls.Add(this.txt_port);
            this.groupPanel2.Controls.Add(this.txt_ip);
            this.groupPanel2.DisabledBackColor = Color.Empty;
            this.groupPanel2.Location = new Point(1, 193);
            this.groupPanel2.Name = "groupPanel2";
            this.groupPanel2.Size = new Size(1047, 308);
            this.groupPanel2.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.groupPanel2.Style.BackColorGradientAngle = 90;
            this.groupPanel2.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.groupPanel2.Style.BorderBottom = eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderBottomWidth = 1;
            this.groupPanel2.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.groupPanel2.Style.BorderLeft = eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderLeftWidth = 1;
            this.groupPanel2.Style.BorderRight = eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderRightWidth = 1;
            this.groupPanel2.Style.BorderTop = eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderTopWidth = 1;
            this.groupPanel2.Style.CornerDiameter = 4;
            this.groupPanel2.Style.CornerType = eCornerType.Rounded;
            this.groupPanel2.Style.TextAlignment = eStyleTextAlignment.Center;
            this.groupPanel2.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.groupPanel2.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.groupPanel2.StyleMouseDown.CornerType = eCornerType.Square;
            this.groupPanel2.StyleMouseOver.CornerType = eCornerType.Square;
            this.groupPanel2.TabIndex = 8;
            this.groupPanel2.Text = "门口监控/一键盘点机配置";
            this.listView1.Anchor = ((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
            this.listView1.Columns.AddRange(new ColumnHeader[] { this.columnHeader1, this.columnHeader2, this.columnHeader3, this.columnHeader6, this.columnHeader4, this.columnHeader5 });
            this.listView1.Font = new Font("宋体", 11f);
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.HideSelection = false;
            this.listView1.Location = new Point(6, 107);
            this.listView1.Name = "listView1";
            this.listView1.Size = new Size(1031, 171);
            this.listView1.TabIndex = 28;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = View.Details;
            this.listView1.KeyDown += new KeyEventHandler(this.listView1_KeyDown);
            this.columnHeader1.Text = "设备IP";
            this.columnHeader1.Width = 150;
            this.columnHeader2.Text = "端口";
            this.columnHeader2.Width = 100;
            this.columnHeader3.Text = "天线接口";
            this.columnHeader3.Width = 90;
            this.columnHeader6.Text = "设备类型";
            this.columnHeader6.Width = 130;
            this.columnHeader4.Text = "设备序列号";
            this.columnHeader4.Width = 150;
            this.columnHeader5.Text = "安装地址";
            this.columnHeader5.Width = 170;
            this.txt_Lwz.Font = new Font("宋体", 11f);
            this.txt_Lwz.Location = new Point(75, 77);
            this.txt_Lwz.Name = "txt_Lwz";
            this.txt_Lwz.Size = new Size(558, 24);
            this.txt_Lwz.TabIndex = 27;
            this.label18.AutoSize = true;
            this.label18.BackColor = Color.Transparent;
            this.label18.Font = new Font("宋体", 12f);
            this.label18.Location = new Point(3, 81);
            this.label18.Name = "label18";
            this.label18.Size = new Size(72, 16);
            this.label18.TabIndex = 26;
            this.label18.Text = "安装地址";
            this.txt_Lxlh.Font = new Font("宋体", 11f);
            this.txt_Lxlh.Location = new Point(347, 46);
            this.txt_Lxlh.Name = "txt_Lxlh";
            this.txt_Lxlh.Size = new Size(286, 24);
            this.txt_Lxlh.TabIndex = 25;
            this.label17.AutoSize = true;
            this.label17.BackColor = Color.Transparent;
            this.label17.Font = new Font("宋体", 12f);
            this.label17.Location = new Point(288, 48);
            this.label17.Name = "label17";
            this.label17.Size = new Size(56, 16);
            this.label17.TabIndex = 24;
            this.label17.Text = "序列号";
            this.cbo_types.DisplayMember = "Text";
            this.cbo_types.DrawMode = DrawMode.OwnerDrawFixed;
            this.cbo_types.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbo_types.Font = new Font("宋体", 11f);
            this.cbo_types.FormattingEnabled = true;
            this.cbo_types.ItemHeight = 19;
            this.cbo_types.Items.AddRange(new object[] { this.comboItem10, this.comboItem1, this.comboItem11, this.comboItem13 });
            this.cbo_types.Location = new Point(76, 44);
            this.cbo_types.Name = "cbo_types";
            this.cbo_types.Size = new Size(182, 25);
            this.cbo_types.Style = eDotNetBarStyle.StyleManagerControlled;
            this.cbo_types.TabIndex = 23;
            this.comboItem10.Text = "门口读写器";
            this.comboItem1.Text = "一键盘点机";
            this.comboItem11.Text = "摄像头";
            this.comboItem13.Text = "自动门门禁";
            this.label16.AutoSize = true;
            this.label16.BackColor = Color.Transparent;
            this.label16.Font = new Font("宋体", 12f);
            this.label16.Location = new Point(1, 48);
            this.label16.Name = "label16";
            this.label16.Size = new Size(72, 16);
            this.label16.TabIndex = 22;
            this.label16.Text = "设备类型";
            this.cbo_Ltype.DisplayMember = "Text";
            this.cbo_Ltype.DrawMode = DrawMode.OwnerDrawFixed;
            this.cbo_Ltype.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbo_Ltype.Font = new Font("宋体", 11f);
            this.cbo_Ltype.FormattingEnabled = true;
            this.cbo_Ltype.ItemHeight = 19;
            this.cbo_Ltype.Items.AddRange(new object[] { this.comboItem7, this.comboItem8, this.comboItem9, this.comboItem2 });
            this.cbo_Ltype.Location = new Point(547, 9);
            this.cbo_Ltype.Name = "cbo_Ltype";
            this.cbo_Ltype.Size = new Size(86, 25);
            this.cbo_Ltype.Style = eDotNetBarStyle.StyleManagerControlled;
            this.cbo_Ltype.TabIndex = 19;
            this.comboItem7.Text = "4";
            this.comboItem8.Text = "8";
            this.comboItem9.Text = "12";
            this.comboItem2.Text = "16";
            this.label5.AutoSize = true;
            this.label5.BackColor = Color.Transparent;
            this.label5.Font = new Font("宋体", 12f);
            this.label5.Location = new Point(456, 13);
            this.label5.Name = "label5";
            this.label5.Size = new Size(88, 16);
            this.label5.TabIndex = 18;
            this.label5.Text = "读写器通道";
            this.label6.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            this.label6.AutoSize = true;
            this.label6.BackColor = Color.Transparent;
            this.label6.Font = new Font("宋体", 9f);
            this.label6.ForeColor = Color.Red;
            this.label6.Location = new Point(942, 91);
            this.label6.Name = "label6";
            this.label6.Size = new Size(95, 12);
            this.label6.TabIndex = 10;
            this.label6.Text = "*按delete键删除";
            this.buttonX3.AccessibleRole = AccessibleRole.PushButton;
            this.buttonX3.ColorTable = eButtonColor.OrangeWithBackground;
            this.buttonX3.Location = new Point(767, 26);
            this.buttonX3.Name = "buttonX3";
            this.buttonX3.Size = new Size(83, 75);
            this.buttonX3.Style = eDotNetBarStyle.StyleManagerControlled;
            this.buttonX3.TabIndex = 2;
            this.buttonX3.Text = "保存";
            this.buttonX3.Click += new EventHandler(this.buttonX3_Click);
            this.buttonX1.AccessibleRole = AccessibleRole.PushButton;
            this.buttonX1.ColorTable = eButtonColor.OrangeWithBackground;
            this.buttonX1.Location = new Point(665, 26);
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Size = new Size(79, 75);
            this.buttonX1.Style = eDotNetBarStyle.StyleManagerControlled;
            this.buttonX1.TabIndex = 2;
            this.buttonX1.Text = "添加";
            this.buttonX1.Click += new EventHandler(this.buttonX1_Click);
            this.label3.AutoSize = true;
            this.label3.BackColor = Color.Transparent;
            this.label3.Font = new Font("宋体", 12f);
            this.label3.Location = new Point(304, 14);
            this.label3.Name = "label3";
            this.label3.Size = new Size(40, 16);
            this.label3.TabIndex = 1;
            this.label3.Text = "端口";
            this.label4.AutoSize = true;
            this.label4.BackColor = Color.Transparent;
            this.label4.Font = new Font("宋体", 12f);
            this.label4.Location = new Point(17, 14);
            this.label4.Name = "label4";
            this.label4.Size = new Size(56, 16);
            this.label4.TabIndex = 1;
            this.label4.Text = "设备IP";
            this.txt_port.Font = new Font("宋体", 12f);
            this.txt_port.Location = new Point(347, 9);
            this.txt_port.Name = "txt_port";
            this.txt_port.Size = new Size(84, 26);
            this.txt_port.TabIndex = 2;
            this.txt_port.Text = "27011";
            this.txt_ip.Font = new Font("宋体", 12f);
            this.txt_ip.Location = new Point(76, 10);
            this.txt_ip.Name = "txt_ip";
            this.txt_ip.Size = new Size(182, 26);
            this.txt_ip.TabIndex = 1;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(1060, 504);
            base.Controls.Add(this.groupPanel2);
            base.Controls.Add(this.groupPanel1);
            this.DoubleBuffered = true;
            base.Icon = (Icon) resources.GetObject("$this.Icon");
            base.Name = "FrmsysConfig";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "系统配置";
            base.Load += new EventHandler(this.FrmsysConfig_Load);
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel1.PerformLayout();
            this.groupPanel2.ResumeLayout(false);
            this.groupPanel2.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}
