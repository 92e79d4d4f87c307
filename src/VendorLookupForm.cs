/*
 * Shows a vendor lookup control as a dialog and reports the choice back to the caller. The dialog
 * starts with a Cancel result. When the control raises Changed, the handler stores the chosen
 * vendor and the control's all flag, switches the result to OK and closes. After it closes, the
 * caller reads SelectedVendor and FoundAll.
 */
namespace DALROTIX
{
    using DALROTIX.Quick;
    using System;
    using System.Windows.Forms;

    public partial class VendorLookupForm : BaseIIForm
    {
        private Vendor foundVendor;
        private CCRQParmCommon companyParm;

        /// <summary>
        /// This constructor leaves companyParm unset, so Load skips the grid parameter setup.
        /// </summary>
        private VendorLookupForm()
        {
            this.InitializeComponent();
            this.AllowAllLookup = false;
            this.FoundAll = false;
        }

        public VendorLookupForm(CCRQParmCommon inParm, DALROTIXQuickVendor inData) : base(false)
        {
            this.InitializeComponent();
            base.Text = OrderFormParm.CustomerLabel(base.Text);
            this.AllowAllLookup = false;
            this.FoundAll = false;
            this.companyParm = inParm;
            this.vendorLookup1.Setup(inParm, inData);
            // Cancel is the default, so closing without a choice reports Cancel and leaves
            // SelectedVendor null.
            base.DialogResult = DialogResult.Cancel;
        }

        private void vendorLookup1_Changed(object sender, VendorLookup.VendorLookupEventArgs args)
        {
            this.foundVendor = args.selected;
            this.FoundAll = args.all;
            base.DialogResult = DialogResult.OK;
            base.Close();
        }

        private void VendorLookupForm_Load(object sender, EventArgs e)
        {
            if (this.companyParm != null)
            {
                string[] windowsAndParameterFiles = new string[] { this.companyParm.ParmFileName(typeof(VendorLookupForm), ""), this.companyParm.ParmFileName(typeof(VendorLookupForm), "Parameters") };
                base.SetParmlet(new ParmletGrid("VendorLookupForm", this.companyParm.ApplicationParm, this.vendorLookup1.DataGrid, this, windowsAndParameterFiles, this.companyParm.CurrentParameterFileName()));
            }
            this.vendorLookup1.CaptionVisible = false;
            this.vendorLookup1.lookupVendor.Focus();
            // FoundAll is cleared on each load, so a reused form does not report an earlier all
            // choice.
            this.FoundAll = false;
        }

        public DALROTIX.Quick.Vendor SelectedVendor
        {
            get
            {
                return this.foundVendor;
            }
        }

        public string FormTitle
        {
            set
            {
                base.Text = value;
            }
        }

        public bool AllowAllLookup
        {
            get
            {
                return this.vendorLookup1.AllowAllLookup;
            }
            set
            {
                this.vendorLookup1.AllowAllLookup = value;
            }
        }

        public bool FoundAll { get; set; }
    }
}
