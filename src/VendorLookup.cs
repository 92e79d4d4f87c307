/*
 * A WinForms user control that lists vendors in a DevExpress grid with a type-ahead lookup box,
 * and raises Changed when the user picks one. Setup must run first. It stores the company
 * parameters, loads active vendors unless the caller passes a dataset, and binds that dataset to
 * the grid and to the binding source behind the lookup. Choosing a name in the lookup moves the
 * grid's focused row. Select or a grid double-click reads the name in the first selected row,
 * re-finds that vendor and raises Changed with it. The optional All button raises Changed with a
 * blank vendor and the all flag set.
 */
using System;
using System.Data;
using System.Windows.Forms;

using DALROTIX.Quick;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.XtraTabbedMdi;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;

namespace DALROTIX
{
	/// <summary>
	/// Summary description for VendorLookup.
	/// </summary>
	public class VendorLookup : System.Windows.Forms.UserControl
	{
		DevExpress.XtraEditors.GroupControl groupVendorLookup;
		DevExpress.XtraGrid.GridControl dgVendor;
		DevExpress.XtraGrid.Columns.GridColumn colName;
		DevExpress.XtraGrid.Columns.GridColumn colCompanyName;
		DevExpress.XtraGrid.Columns.GridColumn colLastName;
		DevExpress.XtraGrid.Columns.GridColumn colFirstName;
		DevExpress.XtraGrid.Columns.GridColumn colEmail;
		DevExpress.XtraGrid.Columns.GridColumn colAccountNumber;
		DevExpress.XtraGrid.Columns.GridColumn colIsActive;
		DevExpress.XtraGrid.Columns.GridColumn colSalutation;
		DevExpress.XtraGrid.Columns.GridColumn colMiddleName;
		DevExpress.XtraGrid.Columns.GridColumn colPhone;
		DevExpress.XtraGrid.Columns.GridColumn colAltPhone;
		DevExpress.XtraGrid.Columns.GridColumn colFax;
		DevExpress.XtraGrid.Columns.GridColumn colContact;
		DevExpress.XtraGrid.Columns.GridColumn colAltContact;
		DevExpress.XtraGrid.Columns.GridColumn colTerms;
		DevExpress.XtraGrid.Columns.GridColumn colCreditLimit;
		DevExpress.XtraGrid.Columns.GridColumn colNotes;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private DevExpress.XtraEditors.SimpleButton btnSelect;
		/// <summary>
		/// Vendor object tied to the current session; Setup uses it only to fetch the active vendor
		/// list when no dataset is supplied.
		/// </summary>
		private DALROTIX.Quick.Vendor workVendor;
		private CCRQParmCommon companyParm;
		/// <summary>
		/// Becomes true only once Setup has bound the data without throwing; callers read it
		/// through IsSetup.
		/// </summary>
		bool isSetup = false;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Display and value members are both VendorName, so EditValue holds a vendor name rather
		/// than a key.
		/// </summary>
		public DevExpress.XtraEditors.LookUpEdit lookupVendor;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewVendor;
        private SimpleButton btnAll;
        /// <summary>
        /// Public/External Methods/Functions
        /// </summary>
		public void Setup( CCRQParmCommon inParm, DALROTIXQuickVendor inDataset)
		{
            try
            {
                companyParm = inParm;
                workVendor = new DALROTIX.Quick.Vendor(companyParm.ApplicationParm.CurrentSession);

                // With no dataset, only active vendors are loaded; a supplied dataset is used as
                // is, with whatever rows it holds.
                if (inDataset == null)
                {
                    dsVendorInv = workVendor.DataList(new Quick.Filter(DALROTIX.Quick.enActiveStatus.Active));
                }
                else
                {
                    dsVendorInv = inDataset;
                }
                // Grid and binding source share one dataset, so row indexes in the lookup map onto
                // grid rows.
                dgVendor.DataSource = dsVendorInv.VendorData;
                bindingSourceVendor.DataSource = dsVendorInv;
                isSetup = true;
                // The designer leaves Select disabled, so it stays disabled when no vendor rows
                // are loaded.
                if (dsVendorInv.VendorData.Count > 0)
                {
                    btnSelect.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                // The failure is logged and rethrown wrapped with code 4000, leaving isSetup
                // false.
                DALROTIXInfo.CurrentLogger.logCritical(ex.Message);
                throw new DALROTIXException(4000, "Cannot set up the Vendor  Lookup function", ex);
            }
		}

		public DevExpress.XtraGrid.GridControl DataGrid
		{
			get
			{
				return dgVendor;
			}
		}

		public bool IsSetup
		{
			get
			{
				return isSetup;
			}
		}

		/// <summary>
		/// Write-only; shows or hides the group box caption.
		/// </summary>
		public bool CaptionVisible
		{
			set
			{
				groupVendorLookup.ShowCaption = value;
			}
		}

        /// <summary>
        /// Internal Methods/Functions
        /// </summary>
		public VendorLookup()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            // Runs after InitializeComponent so the designer's caption text is what CustomerLabel
            // receives.
            groupVendorLookup.Text =
                OrderFormParm.CustomerLabel(groupVendorLookup.Text);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.groupVendorLookup = new DevExpress.XtraEditors.GroupControl();
            this.btnAll = new DevExpress.XtraEditors.SimpleButton();
			this.lookupVendor = new DevExpress.XtraEditors.LookUpEdit();
			this.bindingSourceVendor = new System.Windows.Forms.BindingSource(this.components);
			this.dsVendorInv = new DALROTIX.DALROTIXQuickVendor();
			this.btnSelect = new DevExpress.XtraEditors.SimpleButton();
			this.dgVendor = new DevExpress.XtraGrid.GridControl();
			this.gridViewVendor = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colVendorName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLastName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colFirstName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colEmail = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colAccountNumber = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colIsActive = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSalutation = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colMiddleName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colPhone = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colAltPhone = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colFax = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colContact = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colAltContact = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colTerms = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCreditLimit = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colNotes = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCity = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colState = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colVendorType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colVendorTaxID = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCountry = new DevExpress.XtraGrid.Columns.GridColumn();
						((System.ComponentModel.ISupportInitialize)(this.groupVendorLookup)).BeginInit();
			this.groupVendorLookup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lookupVendor.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceVendor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dsVendorInv)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgVendor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewVendor)).BeginInit();
			this.SuspendLayout();
			// 
			// groupVendorLookup
			// 
			this.groupVendorLookup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.groupVendorLookup.Controls.Add(this.btnAll);
			this.groupVendorLookup.Controls.Add(this.lookupVendor);
			this.groupVendorLookup.Controls.Add(this.btnSelect);
			this.groupVendorLookup.Controls.Add(this.dgVendor);
			this.groupVendorLookup.Location = new System.Drawing.Point(0, 0);
			this.groupVendorLookup.Name = "groupVendorLookup";
			this.groupVendorLookup.Size = new System.Drawing.Size(400, 281);
			this.groupVendorLookup.TabIndex = 0;
			this.groupVendorLookup.Text = "Vendor Lookup";
			// 
            // btnAll
            // 
            this.btnAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAll.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAll.Location = new System.Drawing.Point(40, 258);
            this.btnAll.Name = "btnAll";
            this.btnAll.Size = new System.Drawing.Size(75, 23);
            this.btnAll.TabIndex = 3;
            this.btnAll.Text = "All";
            this.btnAll.ToolTip = "Select \"All\" customers";
            this.btnAll.Visible = false;
            this.btnAll.Click += new System.EventHandler(this.btnAll_Click);
            // 
			// lookupVendor
			// 
			this.lookupVendor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.lookupVendor.Location = new System.Drawing.Point(121, 233);
			this.lookupVendor.Name = "lookupVendor";
			this.lookupVendor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.lookupVendor.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("CustomerName", "Customer Name", 72, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near)});
			this.lookupVendor.Properties.DataSource = this.bindingSourceVendor;
			this.lookupVendor.Properties.DisplayMember = "VendorName";
			this.lookupVendor.Properties.NullText = "";
			this.lookupVendor.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoFilter;
			this.lookupVendor.Properties.ValueMember = "VendorName";
			this.lookupVendor.Size = new System.Drawing.Size(257, 22);
			this.lookupVendor.TabIndex = 0;
			this.lookupVendor.EditValueChanged += new System.EventHandler(this.lookUpEdit1_EditValueChanged);
			// 
			// bindingSourceVendor
			// 
			this.bindingSourceVendor.DataMember = "VendorData";
			this.bindingSourceVendor.DataSource = this.dsVendorInv;
			// 
			// dsVendorInv
			// 
			this.dsVendorInv.DataSetName = "DALROTIXQuickVendor";
			this.dsVendorInv.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// btnSelect
			// 
			this.btnSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))); 
			this.btnSelect.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnSelect.Enabled = false;
			this.btnSelect.Location = new System.Drawing.Point(40, 232);
			this.btnSelect.Name = "btnSelect";
			this.btnSelect.Size = new System.Drawing.Size(75, 23);
			this.btnSelect.TabIndex = 1;
			this.btnSelect.Text = "Select";
			this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
			// 
			// dgVendor
			// 
			this.dgVendor.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.dgVendor.DataMember = "VendorData";
			this.dgVendor.DataSource = this.dsVendorInv;
			this.dgVendor.Location = new System.Drawing.Point(8, 24);
			this.dgVendor.MainView = this.gridViewVendor;
			this.dgVendor.Name = "dgVendor";
			this.dgVendor.Size = new System.Drawing.Size(384, 203);
			this.dgVendor.TabIndex = 2;
		    this.dgVendor.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewVendor});
			// 
			// gridViewVendor
			// 
			this.gridViewVendor.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colVendorName,
            colName,
			colCompanyName,
			colLastName,
			colFirstName,
			colEmail,
			colAccountNumber,
			colIsActive,
			colSalutation,
			colMiddleName,
			colPhone,
			colAltPhone,
			colFax,
			colContact,
			colAltContact,
			colTerms,
			colCreditLimit,
			colNotes,
			this.colCity,
			this.colState,
			this.colVendorType,
			this.colVendorTaxID,
			this.colCountry});
			this.gridViewVendor.GridControl = this.dgVendor;
			this.gridViewVendor.Name = "gridViewVendor";
			this.gridViewVendor.OptionsBehavior.AllowIncrementalSearch = true;
			this.gridViewVendor.OptionsBehavior.Editable = false;
			this.gridViewVendor.DoubleClick += new System.EventHandler(this.gridView1_DoubleClick);
			// 
			// colVendorName
			// 
			colVendorName.FieldName = "VendorName";
			colVendorName.Name = "colVendorName";
			colVendorName.Visible = true;
			colVendorName.VisibleIndex = 3;
			// 
			// colName
			// 
			colName.Caption = "Name";
			colName.FieldName = "Name";
			colName.Name = "colName";
			// 
			// colCompanyName
			// 
			colCompanyName.Caption = "CompanyName";
			colCompanyName.FieldName = "CompanyName";
			colCompanyName.Name = "colCompanyName";
			colCompanyName.Visible = true;
			colCompanyName.VisibleIndex = 0;
			// 
			// colLastName
			// 
			colLastName.Caption = "LastName";
			colLastName.FieldName = "LastName";
			colLastName.Name = "colLastName";
			// 
			// colFirstName
			// 
			colFirstName.Caption = "FirstName";
			colFirstName.FieldName = "FirstName";
			colFirstName.Name = "colFirstName";
			// 
			// colEmail
			// 
			colEmail.Caption = "Email";
			colEmail.FieldName = "Email";
			colEmail.Name = "colEmail";
			// 
			// colAccountNumber
			// 
			colAccountNumber.Caption = "AccountNumber";
			colAccountNumber.FieldName = "AccountNumber";
			colAccountNumber.Name = "colAccountNumber";
			// 
			// colIsActive
			// 
			colIsActive.Caption = "IsActive";
			colIsActive.FieldName = "IsActive";
			colIsActive.Name = "colIsActive";
			// 
			// colSalutation
			// 
			colSalutation.Caption = "Salutation";
			colSalutation.FieldName = "Salutation";
			colSalutation.Name = "colSalutation";
			// 
			// colMiddleName
			// 
			colMiddleName.Caption = "MiddleName";
			colMiddleName.FieldName = "MiddleName";
			colMiddleName.Name = "colMiddleName";
			// 
			// colPhone
			// 
			colPhone.Caption = "Phone";
			colPhone.FieldName = "Phone";
			colPhone.Name = "colPhone";
			colPhone.Visible = true;
			colPhone.VisibleIndex = 1;
			// 
			// colAltPhone
			// 
			colAltPhone.Caption = "AltPhone";
			colAltPhone.FieldName = "AltPhone";
			colAltPhone.Name = "colAltPhone";
			// 
			// colFax
			// 
			colFax.Caption = "Fax";
			colFax.FieldName = "Fax";
			colFax.Name = "colFax";
			// 
			// colContact
			// 
			colContact.Caption = "Contact";
			colContact.FieldName = "Contact";
			colContact.Name = "colContact";
			colContact.Visible = true;
			colContact.VisibleIndex = 2;
			// 
			// colAltContact
			// 
			colAltContact.Caption = "AltContact";
			colAltContact.FieldName = "AltContact";
			colAltContact.Name = "colAltContact";
			// 
			// colTerms
			// 
			colTerms.Caption = "Terms";
			colTerms.FieldName = "Terms";
			colTerms.Name = "colTerms";
			// 
			// colCreditLimit
			// 
			colCreditLimit.Caption = "CreditLimit";
			colCreditLimit.FieldName = "CreditLimit";
			colCreditLimit.Name = "colCreditLimit";
			// 
			// colNotes
			// 
			colNotes.Caption = "Notes";
			colNotes.FieldName = "Notes";
			colNotes.Name = "colNotes";
			// 
			// colCity
			// 
			this.colCity.FieldName = "City";
			this.colCity.Name = "colCity";
			// 
			// colState
			// 
			this.colState.FieldName = "State";
			this.colState.Name = "colState";
			// 
			// colVendorType
			// 
			this.colVendorType.FieldName = "VendorType";
			this.colVendorType.Name = "colVendorType";
			// 
			// colVendorTaxID
			// 
			this.colVendorTaxID.FieldName = "VendorTaxID";
			this.colVendorTaxID.Name = "colVendorTaxID";
			// 
			// colCountry
			// 
			this.colCountry.FieldName = "Country";
			this.colCountry.Name = "colCountry";
			// 
			// VendorLookup
			// 
			this.Controls.Add(this.groupVendorLookup);
			this.Name = "VendorLookup";
			this.Size = new System.Drawing.Size(400, 284);
			((System.ComponentModel.ISupportInitialize)(this.groupVendorLookup)).EndInit();
			this.groupVendorLookup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.lookupVendor.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceVendor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dsVendorInv)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgVendor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewVendor)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion


        // New Style User Events
        #region Event Admin
        public delegate void ChangedEventHandler(object sender, VendorLookupEventArgs args);

        /// <summary>
        /// Payload for Changed: with all false, selected is the vendor Find loaded; with all true,
        /// it is a freshly built blank vendor.
        /// </summary>
        public class VendorLookupEventArgs : System.EventArgs
        {
            public readonly DALROTIX.Quick.Vendor selected;
            public readonly bool all;
            public VendorLookupEventArgs(DALROTIX.Quick.Vendor selected, bool all)
                : base()
            {
                this.selected = selected;
                this.all = all;
            }
        }
        public event ChangedEventHandler Changed;
        protected virtual void OnChanged(VendorLookupEventArgs e)
        {
            // With no subscribers, raising the event does nothing.
            if (Changed != null)
                Changed(this, e);
        }
        #endregion
        private bool _AllowAllLookup = false;
        private DALROTIXQuickVendor dsVendorInv;
        private DevExpress.XtraGrid.Columns.GridColumn colVendorName;
        private DevExpress.XtraGrid.Columns.GridColumn colCity;
        private DevExpress.XtraGrid.Columns.GridColumn colState;
        private DevExpress.XtraGrid.Columns.GridColumn colVendorType;
        private DevExpress.XtraGrid.Columns.GridColumn colVendorTaxID;
        private DevExpress.XtraGrid.Columns.GridColumn colCountry;
        public System.Windows.Forms.BindingSource bindingSourceVendor;
        /// <summary>
        /// Setting this also shows or hides the All button, which the designer hides.
        /// </summary>
        public bool AllowAllLookup
        {
            get
            {
                return _AllowAllLookup;
            }
            set
            {
                _AllowAllLookup = value;
                btnAll.Visible = value;
            }
        }
        /// <summary>
        /// A double-click on the grid takes exactly the Select path.
        /// </summary>
        private void gridView1_DoubleClick(object sender, System.EventArgs e)
        {
            btnSelect_Click(sender, e);
        }
        private void btnAll_Click(object sender, System.EventArgs e)
        {
            // Takes its session from Session.ActiveSession, not companyParm, so this path does not
            // depend on Setup's stored parameters.
            Vendor blankVendor = new Vendor(Session.ActiveSession);
            VendorLookup.VendorLookupEventArgs eArgs = new VendorLookup.VendorLookupEventArgs(blankVendor, true);
            OnChanged(eArgs);
        }
        private void btnSelect_Click(object sender, System.EventArgs e)
        {
            string vendorName = "";
            int[] nRow;
            // Needs companyParm, so Setup must have run before Select or a double-click.
            Vendor foundVendor = new Vendor(companyParm.ApplicationParm.CurrentSession);

            DevExpress.XtraGrid.Views.Grid.GridView vwGrid = (DevExpress.XtraGrid.Views.Grid.GridView)dgVendor.MainView;
            if (vwGrid != null)
            {
                // Row handles of the selection; only the first is used, so with several rows
                // selected the first one wins.
                nRow = vwGrid.GetSelectedRows();
                if (nRow != null)
                {
                    if (nRow.Length > 0)
                    {
                        DataRow rSelect = vwGrid.GetDataRow(nRow[0]);

                        vendorName = (string)rSelect["VendorName"];
                        // The vendor is re-read by an Equal filter on its name; Changed is raised
                        // only when Find returns true, otherwise nothing is raised.
                        if (foundVendor.Find(new Filter(DALROTIX.Quick.enFilterType.Equal, vendorName), new Filter(new DALROTIXGuidCustom())))
                        {
                            VendorLookup.VendorLookupEventArgs eArgs = new VendorLookup.VendorLookupEventArgs(foundVendor, false);
                            OnChanged(eArgs);
                        }
                    }
                }
            }
            // From here on this button closes a hosting dialog with Cancel, whether or not a vendor
            // was found.
            this.btnSelect.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private void lookUpEdit1_EditValueChanged(object sender, EventArgs e)
        {
            // Maps the chosen name to its row in the data source, then GetRowHandle turns that
            // index into a grid row handle, which can differ once the grid is sorted or filtered.
            // Focusing that handle brings the row into view.
            int nPos = lookupVendor.Properties.GetDataSourceRowIndex("VendorName", lookupVendor.EditValue);
            gridViewVendor.FocusedRowHandle = gridViewVendor.GetRowHandle(nPos);
        }
	}
}
