/*
 * Builds the main window's menu from the screens table. Every entry becomes a menu item, enabled
 * only when its name is in the permission list from AppCommon.GetQXMenu. Clicking an item opens
 * that screen once and tracks it in openForms. The centre label shows five totals from
 * DLLInitial.GetSum. Any failure while loading goes to a message box, and the window still opens.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using zenrara.basis;
using zenrara.DLL;
using zenrara.RFIDUnmanned;
using zenrara.Stock;
using zenrara.Storage;
using zenrara.sys;

namespace zenrara
{
    /// <summary>
    /// 主界面：按权限启用菜单，显示当日统计
    /// </summary>
    public class FrmMain : Office2007Form
    {
        private MenuStrip menuStrip1;
        private Label lbl_Sum;
        /// <summary>
        /// Keyed by menu name. An entry is replaced, never removed, after its form is closed.
        /// </summary>
        private readonly Dictionary<string, Form> openForms = new Dictionary<string, Form>();

        /// <summary>
        /// 菜单名与其窗体，菜单名为窗体标题，与 lt_User_Character_Names 的菜单名一致
        /// </summary>
        private readonly Dictionary<string, Func<Form>> screens = new Dictionary<string, Func<Form>>
        {
            { "用户管理", () => new FrmUsers() },
            { "系统配置", () => new FrmsysConfig() },
            { "对应值管理", () => new FrmCorrespondenceTable() },
            { "商品分类", () => new FrmClassification() },
            { "模板列表", () => new FrmTemplates() },
            { "客户管理", () => new FrmCustomers() },
            { "打印记录", () => new FrmPrintRecord() },
            { "布草采购管理", () => new FrmArrivalNotice() },
            { "盘点单管理", () => new FrmInventory() },
            { "调拨记录", () => new FrmTransfer() },
            { "现有库存一键盘点", () => new FrmOneInventory() },
            { "无人值守仓库监控界面", () => new FrmRFIDUnmanned() },
        };

        public FrmMain()
        {
            InitializeComponent();
        }

        private void FrmMain_Load(object sender, EventArgs e)
        {
            try
            {
                this.Text = new DLLSysConfig().GetInfo().Ltitle + " - " + zenrara.Common.AppConfig.UserName;
                List<string> names = AppCommon.GetQXMenu();
                foreach (string name in screens.Keys)
                {
                    // The item's Name holds the screens key, and Menu_Click uses it to look up
                    // both dictionaries.
                    ToolStripMenuItem item = new ToolStripMenuItem(name, null, Menu_Click) { Name = name };
                    item.Enabled = names.Contains(name);
                    menuStrip1.Items.Add(item);
                }
                string[] sums = new DLLInitial().GetSum();
                // The string array becomes the format argument list, so GetSum must return at
                // least five values. Otherwise Format throws, and the catch shows the error.
                lbl_Sum.Text = string.Format("今日入库：{0}    今日出库：{1}    本月入库：{2}    本月出库：{3}    库存总量：{4}", sums);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "系统提示");
            }
        }

        /// <summary>
        /// 打开菜单对应的窗体，已打开的只激活
        /// </summary>
        private void Menu_Click(object sender, EventArgs e)
        {
            string name = ((ToolStripMenuItem)sender).Name;
            Form form;
            // A form shown modelessly is disposed when closed, so a disposed entry falls through
            // and a fresh instance is created instead of activating a dead one.
            if (openForms.TryGetValue(name, out form) && !form.IsDisposed)
            {
                form.Activate();
                return;
            }
            form = screens[name]();
            openForms[name] = form;
            form.Show();
        }

        private void InitializeComponent()
        {
            this.menuStrip1 = new MenuStrip();
            this.lbl_Sum = new Label();
            this.SuspendLayout();
            this.menuStrip1.Font = new Font("宋体", 11F);
            this.menuStrip1.LayoutStyle = ToolStripLayoutStyle.Flow;
            this.menuStrip1.Name = "menuStrip1";
            this.lbl_Sum.Dock = DockStyle.Fill;
            this.lbl_Sum.Font = new Font("宋体", 14F);
            this.lbl_Sum.Name = "lbl_Sum";
            this.lbl_Sum.TextAlign = ContentAlignment.MiddleCenter;
            this.ClientSize = new Size(1100, 600);
            this.Controls.Add(this.lbl_Sum);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "FrmMain";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "主界面";
            this.Load += new EventHandler(this.FrmMain_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
