/*
 * Shows the customer rows of the given DALROTIXQuickInvoice in a read-only grid and, on Select, a
 * double-click or Enter, looks the focused row's CustomerName up again in the company file through
 * companyParm's session. Only a successful Find sets SelectedCustomer and the OK result. Every
 * other way out leaves the Cancel result set in the constructor and SelectedCustomer null.
 */
using System;
using System.Windows.Forms;
using DALROTIX.Quick;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace DALROTIX
{
    /// <summary>
    /// Picks a customer from the customer list: Select or a double-click closes the window with
    /// OK and the customer, read from the company file, in SelectedCustomer.
    /// </summary>
    public class CustomerLookupForm : BaseIIForm
    {
        private GridControl dgCustomer;
        private GridView gridViewCustomer;
        private SimpleButton btnSelect;
        private SimpleButton btnCancel;
        private TalvoRoParm companyParm;
        private Customer foundCustomer;

        public CustomerLookupForm(TalvoRoParm inParm, DALROTIXQuickInvoice inData)
            : base(false)
        {
            InitializeComponent();
            companyParm = inParm;
            dgCustomer.DataSource = inData.CustData;
            // With no rows the Select button is disabled, but a double-click still reaches
            // btnSelect_Click, which then finds no row and returns.
            btnSelect.Enabled = inData.CustData.Rows.Count > 0;
            // This must follow InitializeComponent, which sets the caption this label is built
            // from.
            Text = OrderFormParm.CustomerLabel(Text);
            DialogResult = DialogResult.Cancel;
        }

        private void InitializeComponent()
        {
            dgCustomer = new GridControl();
            gridViewCustomer = new GridView();
            btnSelect = new SimpleButton();
            btnCancel = new SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(dgCustomer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridViewCustomer)).BeginInit();
            SuspendLayout();
            dgCustomer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgCustomer.Location = new System.Drawing.Point(8, 8);
            dgCustomer.MainView = gridViewCustomer;
            dgCustomer.Name = "dgCustomer";
            dgCustomer.Size = new System.Drawing.Size(426, 226);
            gridViewCustomer.Columns.AddRange(new GridColumn[]
                {
                    Column("colCustomerName", "CustomerName", "Customer", 0),
                    Column("colCompanyName", "CompanyName", "Company", 1),
                    Column("colPhone", "Phone", "Phone", 2),
                    Column("colIsActive", "IsActive", "Active", 3)
                });
            gridViewCustomer.GridControl = dgCustomer;
            gridViewCustomer.Name = "gridViewCustomer";
            gridViewCustomer.OptionsBehavior.AllowIncrementalSearch = true;
            gridViewCustomer.OptionsBehavior.Editable = false;
            gridViewCustomer.DoubleClick += new EventHandler(btnSelect_Click);
            btnSelect.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnSelect.Location = new System.Drawing.Point(8, 240);
            btnSelect.Name = "btnSelect";
            btnSelect.Size = new System.Drawing.Size(75, 23);
            btnSelect.Text = "Select";
            btnSelect.Click += new EventHandler(btnSelect_Click);
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(89, 240);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.Text = "Cancel";
            AcceptButton = btnSelect;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(442, 270);
            Controls.Add(dgCustomer);
            Controls.Add(btnSelect);
            Controls.Add(btnCancel);
            Name = "CustomerLookupForm";
            Text = "Customer Lookup";
            ((System.ComponentModel.ISupportInitialize)(dgCustomer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridViewCustomer)).EndInit();
            ResumeLayout(false);
        }

        private static GridColumn Column(string name, string fieldName, string caption, int visibleIndex)
        {
            GridColumn column = new GridColumn();
            column.Name = name;
            column.FieldName = fieldName;
            column.Caption = caption;
            column.VisibleIndex = visibleIndex;
            return column;
        }

        public Customer SelectedCustomer
        {
            get { return foundCustomer; }
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            System.Data.DataRow row = gridViewCustomer.GetDataRow(gridViewCustomer.FocusedRowHandle);
            if (row == null)
            {
                return;
            }
            Customer customer = new Customer(companyParm.CurrentSession);
            // CustomerName holds the customer's full name, as AddCustomer writes it. If Find
            // fails, the window stays open and nothing is selected.
            if (customer.Find(new Filter(enFilterType.fltMatches, (string)row["CustomerName"])))
            {
                foundCustomer = customer;
                DialogResult = DialogResult.OK;
                Close();
            }
        }
    }
}
