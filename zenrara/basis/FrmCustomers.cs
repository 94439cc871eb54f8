/*
 * Lists customers in a paged list view and opens, edits and deletes them. Each query runs through
 * Sel, which builds an extra filter and hands it, together with the list control and Sel itself as
 * the refresh delegate, to CustomersCls.GetInfo. Add, edit and double-click share one
 * FrmCustomerAdd field, so only one edit window exists at a time. Button rights are set on load
 * and passed on to that window.
 */
using DevComponents.DotNetBar;
using zenrara.Common;
using zenrara.DLL;
using System;
using System.Windows.Forms;

namespace zenrara.basis
{
    public partial class FrmCustomers : Office2007Form
    {
        public FrmCustomers()
        {
            InitializeComponent();
            // Sel is kept as a delegate and passed to GetInfo on every query.
            listviewitemPageUpdate = Sel;
            LvPage_Btn_MouseDoubleClick e = this.ListviewitemPage1_MouseDoubleClick;
            this.listviewitemPage1.btn_MouseDoubleClick = e;
        }
        bool IsSave = false;
        FrmCustomerAdd frmCustomerAdd = null;
        ListviewitemPageUpdate listviewitemPageUpdate = null;
        CustomersCls customersCls = new CustomersCls();

        private void FrmCustomers_Load(object sender, EventArgs e)
        {
            try
            {
                // If this throws, the catch keeps the designer state: add, edit and delete stay
                // disabled and IsSave stays false.
                AppCommon.GetQXKZ(this.toolStrip1, 56);
                IsSave = this.QXIN.Enabled;
                IsSave = this.QXUP.Enabled;
            }
            catch{}
        }
        private void QXIN_Click(object sender, EventArgs e)
        {
            // If an edit window is already open, it is brought to the front and not reloaded.
            if (frmCustomerAdd != null && !frmCustomerAdd.IsDisposed)
            {
                frmCustomerAdd.Activate();
            }
            else
            {
                frmCustomerAdd = new FrmCustomerAdd();
                // A new customer needs the insert right; IsSave holds the update right.
                frmCustomerAdd.Val_IsSave = this.QXIN.Enabled;
                // Zero as Luid marks a new customer rather than an existing one.
                frmCustomerAdd.Val_Luid = 0;
                frmCustomerAdd.Show();
            }
        }

        private void QXUP_Click(object sender, EventArgs e)
        {
            string ID = this.listviewitemPage1.GetSelectItem();
            if (!string.IsNullOrEmpty(ID))
            {
                if (frmCustomerAdd != null && !frmCustomerAdd.IsDisposed)
                {
                    frmCustomerAdd.Activate();
                }
                else
                {
                    frmCustomerAdd = new FrmCustomerAdd();
                    frmCustomerAdd.Val_IsSave = this.IsSave;
                    // Convert.ToInt32 throws if the selected key is not numeric.
                    frmCustomerAdd.Val_Luid = Convert.ToInt32(ID);
                    frmCustomerAdd.Show();
                }
            }
        }

        private void QXCX_Click(object sender, EventArgs e)
        {
            Sel();
        }
        private void Sel()
        {
            string Sql = "";
            // Quotes are doubled so the text stays inside its literal, e.g. A'1 becomes " and
            // Lno='A''1'". Both boxes empty leaves Sql as "".
            if (txt_Lno.Text.Trim() != "") Sql = Sql + " and Lno='" + txt_Lno.Text.Trim().Replace("'", "''") + "'";
            if (txt_Lname.Text.Trim() != "") Sql = Sql + " and Lname='" + txt_Lname.Text.Trim().Replace("'", "''") + "'";
            // The control returned by GetInfo replaces the field.
            this.listviewitemPage1 = customersCls.GetInfo(Sql, this.listviewitemPage1, listviewitemPageUpdate);
        }
        /// <summary>
        /// Behaves like the edit button, so a double-click also reuses an open edit window.
        /// </summary>
        private void ListviewitemPage1_MouseDoubleClick()
        {
            string ID = this.listviewitemPage1.GetSelectItem();
            if (!string.IsNullOrEmpty(ID))
            {
                if (frmCustomerAdd != null && !frmCustomerAdd.IsDisposed)
                {
                    frmCustomerAdd.Activate();
                }
                else
                {
                    frmCustomerAdd = new FrmCustomerAdd();
                    frmCustomerAdd.Val_IsSave = this.IsSave;
                    frmCustomerAdd.Val_Luid = Convert.ToInt32(ID);
                    frmCustomerAdd.Show();
                }
            }
        }

        private void QXDE_Click(object sender, EventArgs e)
        {
            string ID = this.listviewitemPage1.GetSelectItem();
            if (!string.IsNullOrEmpty(ID))
            {
                DialogResult dr = MessageBox.Show("是否删除选择数据？", "系统提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (dr == DialogResult.OK)
                {
                    int n = customersCls.GetDelte(ID);
                    // The list is queried again only when at least one row was deleted.
                    if(n>0)
                    {
                        Sel();
                    }
                }
            }
        }
    }
}
