/*
 * Main application window: it builds a DevExpress menu bar and, during company setup, validates
 * the licence and loads the company parameters and the shared lookup datasets. Setup runs in a
 * fixed order: licence, then parameters (saved on first run), then enabled menus, then the
 * datasets and unit-of-measure list, and finally MenuActivate, which shows or hides menus from the
 * company feature switches. The menu handlers pass the same companyParm and dataset instances to
 * every order, pricing and report window they open. The refresh items reload those shared datasets
 * in place.
 */
using System;
using System.Drawing;
using DALROTIX.Quick;
using DALROTIXForm;
using DALROTIXMisc;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using System.ComponentModel;

namespace DALROTIX
{
	/// <summary>
	/// Lets LicenseManager.Validate in setupCompany find the Xheo extended licence provider for
	/// this type.
	/// </summary>
	[LicenseProvider(typeof(Xheo.Licensing.ExtendedLicenseProvider))]
	public class TalvoRoRoot : CCRQAppBase
	{
		private BarButtonItem mnuInvoice;
		private BarButtonItem mnuPreference;
		private Bar MenuApplication;
		private IContainer components = null;


		/// <summary>
		/// Null until setupCompany builds it, and every menu handler reads it without a null check,
		/// so those handlers rely on setup having finished.
		/// </summary>
		private TalvoRoParm companyParm = null;
		/// <summary>
		/// These datasets are shared by every window opened from the menus, so reloading one
		/// through a refresh item affects all open windows that use it.
		/// </summary>
		private DALROTIXDatasetCustomer companyCustomerData = null;
		private DALROTIXDatasetVendor companyVendorData = null;
		private DALROTIXDatasetSalesTaxCode companySalesTaxData = null;
		private DALROTIXDatasetSalesRep companySalesRepData = null;
		private DALROTIXDatasetItem companyItemData = null;
		private DALROTIXDatasetCustomerMsg companyCustomerMsgData = null;
		private DALROTIXDataSetShipMethod companyShipMethodData = null;
		private BarButtonItem mnuRefreshCustomer;
		private BarButtonItem mnuRefreshMisc;
		private BarButtonItem mnuSalesOrder;
		private BarButtonItem mnuEstimate;
		private BarSubItem mnuForms;
		private BarButtonItem mnuOrders;
		private BarSubItem mnuTables;
		private BarButtonItem mnuQtyBreak;
		private BarButtonItem btnReprintOrders;
		private BarButtonItem mnuCustomerSpecialPricing;
		private BarSubItem mnuReports;
		private BarButtonItem mnuReportSymphony;
		private BarButtonItem mnuReportSymphonyEdit;
		private BarButtonItem mnuRefreshItem;

		/// <summary>
		/// The command-line arguments go only to the base application class.
		/// </summary>
		public TalvoRoRoot(String[] args) : base(args)
		{

			InitializeComponent();
			// The title icon comes from this form's resources and is passed on so other DALROTIX
			// forms show the same icon.
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TalvoRoRoot));
			System.Drawing.Icon titleIcon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			DALROTIXFormControl.SetIcon(titleIcon);
			// Add search facilities
			StripSearch.AddSearch(new StripSearchTrademark());
		}


		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Windows Form Designer generated code

		/// <summary>
		/// Ids 46 to 66 stay below MaxItemId 68. The Quantity Breaks and Symphony report items
		/// start hidden, and MenuActivate reveals them when their feature is on.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TalvoRoRoot));
            this.mnuInvoice = new DevExpress.XtraBars.BarButtonItem();
            this.mnuPreference = new DevExpress.XtraBars.BarButtonItem();
            this.MenuApplication = new DevExpress.XtraBars.Bar();
            this.mnuForms = new DevExpress.XtraBars.BarSubItem();
            this.mnuOrders = new DevExpress.XtraBars.BarButtonItem();
            this.btnReprintOrders = new DevExpress.XtraBars.BarButtonItem();
            this.mnuSalesOrder = new DevExpress.XtraBars.BarButtonItem();
            this.mnuEstimate = new DevExpress.XtraBars.BarButtonItem();
            this.mnuTables = new DevExpress.XtraBars.BarSubItem();
            this.mnuQtyBreak = new DevExpress.XtraBars.BarButtonItem();
            this.mnuCustomerSpecialPricing = new DevExpress.XtraBars.BarButtonItem();
            this.mnuReports = new DevExpress.XtraBars.BarSubItem();
            this.mnuReportSymphony = new DevExpress.XtraBars.BarButtonItem();
            this.mnuReportSymphonyEdit = new DevExpress.XtraBars.BarButtonItem();
            this.mnuRefreshCustomer = new DevExpress.XtraBars.BarButtonItem();
            this.mnuRefreshMisc = new DevExpress.XtraBars.BarButtonItem();
            this.mnuRefreshItem = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).BeginInit();
            this.SuspendLayout();
            // 
            // mnuRefresh
            // 
            this.mnuRefresh.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuRefreshCustomer),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuRefreshItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuRefreshMisc)});
            // 
            // BaseFormBarManager
            // 
            this.BaseFormBarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.MenuApplication});
            this.BaseFormBarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.mnuInvoice,
            this.mnuPreference,
            this.mnuRefreshCustomer,
            this.mnuRefreshMisc,
            this.mnuRefreshItem,
            this.mnuSalesOrder,
            this.mnuEstimate,
            this.mnuForms,
            this.mnuOrders,
            this.mnuTables,
            this.mnuQtyBreak,
            this.btnReprintOrders,
            this.mnuCustomerSpecialPricing,
            this.mnuReports,
            this.mnuReportSymphony,
            this.mnuReportSymphonyEdit});
            this.BaseFormBarManager.MaxItemId = 68;
            // 
            // sbarStatus
            // 
            this.sbarStatus.OptionsBar.AllowQuickCustomization = false;
            this.sbarStatus.OptionsBar.DrawDragBorder = false;
            this.sbarStatus.OptionsBar.UseWholeRow = true;
            // 
            // mnuInvoice
            // 
            this.mnuInvoice.Caption = "&Invoice";
            this.mnuInvoice.Id = 46;
            this.mnuInvoice.Name = "mnuInvoice";
            this.mnuInvoice.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInvoice_ItemClick);
            // 
            // mnuPreference
            // 
            this.mnuPreference.Caption = "&Preferences  ";
            this.mnuPreference.Id = 47;
            this.mnuPreference.Name = "mnuPreference";
            this.mnuPreference.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuPreference_ItemClick);
            // 
            // MenuApplication
            // 
            this.MenuApplication.BarName = "Application Menu Bar";
            this.MenuApplication.DockCol = 1;
            this.MenuApplication.DockRow = 0;
            this.MenuApplication.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.MenuApplication.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuPreference),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuForms),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuInvoice),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuSalesOrder),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuEstimate),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTables),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuReports)});
            this.MenuApplication.Offset = 223;
            this.MenuApplication.OptionsBar.AllowRename = true;
            this.MenuApplication.Text = "Application";
            // 
            // mnuForms
            // 
            this.mnuForms.Caption = "Forms";
            this.mnuForms.Id = 57;
            this.mnuForms.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuOrders),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnReprintOrders)});
            this.mnuForms.Name = "mnuForms";
            // 
            // mnuOrders
            // 
            this.mnuOrders.Caption = "Edit Order Form";
            this.mnuOrders.Id = 58;
            this.mnuOrders.Name = "mnuOrders";
            this.mnuOrders.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuOrders_ItemClick);
            // 
            // btnReprintOrders
            // 
            this.btnReprintOrders.Caption = "Reprint Orders";
            this.btnReprintOrders.Id = 61;
            this.btnReprintOrders.Name = "btnReprintOrders";
            this.btnReprintOrders.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnReprintOrders_ItemClick);
            // 
            // mnuSalesOrder
            // 
            this.mnuSalesOrder.Caption = "&Sales Order";
            this.mnuSalesOrder.Id = 55;
            this.mnuSalesOrder.Name = "mnuSalesOrder";
            this.mnuSalesOrder.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuSalesOrder_ItemClick);
            // 
            // mnuEstimate
            // 
            this.mnuEstimate.Caption = "&Estimate";
            this.mnuEstimate.Id = 56;
            this.mnuEstimate.Name = "mnuEstimate";
            this.mnuEstimate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEstimate_ItemClick);
            // 
            // mnuTables
            // 
            this.mnuTables.Caption = "Tables";
            this.mnuTables.Id = 59;
            this.mnuTables.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuQtyBreak),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuCustomerSpecialPricing)});
            this.mnuTables.Name = "mnuTables";
            // 
            // mnuQtyBreak
            // 
            this.mnuQtyBreak.Caption = "Quantity Breaks";
            this.mnuQtyBreak.Id = 60;
            this.mnuQtyBreak.Name = "mnuQtyBreak";
            this.mnuQtyBreak.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.mnuQtyBreak.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuQtyBreak_ItemClick);
            // 
            // mnuCustomerSpecialPricing
            // 
            this.mnuCustomerSpecialPricing.Caption = "Customer Special Pricing";
            this.mnuCustomerSpecialPricing.Id = 63;
            this.mnuCustomerSpecialPricing.Name = "mnuCustomerSpecialPricing";
            this.mnuCustomerSpecialPricing.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuCustomerSpecialPricing_ItemClick);
            // 
            // mnuReports
            // 
            this.mnuReports.Caption = "Reports";
            this.mnuReports.Id = 64;
            this.mnuReports.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuReportSymphony),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuReportSymphonyEdit)});
            this.mnuReports.Name = "mnuReports";
            // 
            // mnuReportSymphony
            // 
            this.mnuReportSymphony.Caption = "Symphony Order Report";
            this.mnuReportSymphony.Id = 65;
            this.mnuReportSymphony.Name = "mnuReportSymphony";
            this.mnuReportSymphony.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.mnuReportSymphony.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuReportSymphony_ItemClick);
            // 
            // mnuReportSymphonyEdit
            // 
            this.mnuReportSymphonyEdit.Caption = "Edit Symphony Report";
            this.mnuReportSymphonyEdit.Id = 66;
            this.mnuReportSymphonyEdit.Name = "mnuReportSymphonyEdit";
            this.mnuReportSymphonyEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuReportSymphonyEdit_ItemClick);
            // 
            // mnuRefreshCustomer
            // 
            this.mnuRefreshCustomer.Caption = "Customer";
            this.mnuRefreshCustomer.Id = 48;
            this.mnuRefreshCustomer.Name = "mnuRefreshCustomer";
            this.mnuRefreshCustomer.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuRefreshCustomer_ItemClick);
            // 
            // mnuRefreshMisc
            // 
            this.mnuRefreshMisc.Caption = "Misc Lists";
            this.mnuRefreshMisc.Id = 49;
            this.mnuRefreshMisc.Name = "mnuRefreshMisc";
            this.mnuRefreshMisc.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuRefreshMisc_ItemClick);
            // 
            // mnuRefreshItem
            // 
            this.mnuRefreshItem.Caption = "Item";
            this.mnuRefreshItem.Id = 50;
            this.mnuRefreshItem.Name = "mnuRefreshItem";
            this.mnuRefreshItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuRefreshItem_ItemClick);
            // 
            // TalvoRoRoot
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(760, 534);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "TalvoRoRoot";
            this.helpBaseForm.SetShowHelp(this, true);
            this.Text = "urchase";
            this.Load += new System.EventHandler(this.TalvoRoRoot_Load);
            ((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).EndInit();
            this.ResumeLayout(false);

		}


		#endregion

		/// <summary>
		/// The order matters: the licence fills DALROTIXInfo, the parameters depend on that, the
		/// datasets depend on the parameters, and MenuActivate depends on all of them.
		/// </summary>
		protected override void setupCompany()
		{

			// The finally block closes this dialog, so it goes away even when a licence or
			// permission exception ends setup early.
			Waiting f = new Waiting("While we get ready");
			
			try
			{
				f.Show();

				// Check the license
				this._license = System.ComponentModel.LicenseManager.Validate(typeof(TalvoRoRoot),this);
				Xheo.Licensing.ExtendedLicense el = this._license as Xheo.Licensing.ExtendedLicense;
				// Licence user, organisation and serial number are registered before any company
				// data is built, so later setup can read them from DALROTIXInfo.CurrentInfo.
				DALROTIXInfo.CurrentInfo.LicenseSetup(el.User,el.Organization, el.SerialNumber);
				
				// Must be first as all other initialization will depend on the existance of this
                companyParm = new TalvoRoParm(DALROTIXInfo.CurrentInfo.ApplicationName, this.parmApplication, this.helpBaseForm.HelpNamespace);

				// On first run the parameters are saved before anything else reads them.
				if (companyParm.IsNew)
				{
					// We must create the CompanyParm so that the Customer ParmTable can be managed
					companyParm.Save();
					installationWizardFinal();
				}

				// Enabled does not override Visibility, so items that start hidden stay hidden
				// until MenuActivate shows them.
				setupOpt1(true);
				
				// Because of these null checks, a repeated call keeps the datasets from the first
				// call and does not rebuild them with the new companyParm.
				if (companyCustomerData == null) 
				{
					companyCustomerData = new DALROTIXDatasetCustomer(this.companyParm, this);
				}
				if (companyVendorData == null) 
				{
					companyVendorData = new DALROTIXDatasetVendor(this.companyParm, this);
				}
				if (companySalesRepData == null) 
				{
					companySalesRepData = new DALROTIXDatasetSalesRep(this.companyParm, this);
				}
				if (companySalesTaxData == null) 
				{
					companySalesTaxData = new DALROTIXDatasetSalesTaxCode(this.companyParm, this);
				}
				if (companyItemData == null) 
				{
					// The item dataset gets one handler per item kind, all bound to the same
					// CurrentSession. The custom filter is added only when the dataset is first
					// created.
					companyItemData = new DALROTIXDatasetItem(this.companyParm, this, new Inventory(companyParm.CurrentSession),new NonInventory(companyParm.CurrentSession), new Service(companyParm.CurrentSession), new OtherCharge(companyParm.CurrentSession), new Assembly(companyParm.CurrentSession));
					companyItemData.AddFilter(new Filter(new DALROTIXGuidCustom()));
				}
				if (companyCustomerMsgData == null) 
				{
					companyCustomerMsgData = new DALROTIXDatasetCustomerMsg(this.companyParm, this);
				}
				if (companyShipMethodData == null) 
				{
					companyShipMethodData = new DALROTIXDataSetShipMethod(this.companyParm, this);
				}

				// Init the UOMs
				UnitOfMeasure.GetUOMList();

				MenuActivate();	// Must be last as this depends on the data set up above
			}
			catch (LicenseException)
			{
			}
			catch(DALROTIXPermissionException pe)
			{
				// Only licence and permission exceptions are caught here; any other exception
				// propagates once the finally block has closed the waiting dialog.
				CCRQAppBase.displayPermissionError(pe);
			}
			finally
			{
				f.Close();
			}
		}

		/// <summary>
		/// Tables and Reports are not toggled here, so they are governed only by the visibility
		/// that MenuActivate sets.
		/// </summary>
		protected override void setupOpt1(bool value)
		{
            this.mnuInvoice.Enabled = value;
            this.mnuEstimate.Enabled = value;
            this.mnuSalesOrder.Enabled = value;
			this.mnuPreference.Enabled = value;
			this.mnuRefresh.Enabled = value;
			this.mnuForms.Enabled = value;
			this.mnuQtyBreak.Enabled = value;
			this.mnuCustomerSpecialPricing.Enabled = value;
		}

		protected override void installationWizardFinal()
		{
		}

		/// <summary>
		/// openCompany comes first, then the single parameter window is registered, and the install
		/// item is disabled last.
		/// </summary>
		private void TalvoRoRoot_Load(object sender, System.EventArgs e)
		{
			openCompany();

			// Only one parameter window, for the TalvoRo application parameters, is registered
			// with the base form.
			ParmletWindow parmlet = new ParmletWindow("TalvoRo", parmApplication, this);
			ParmletWindow[] windows = {parmlet};
			this.SetParmlet(windows);

			this.mnuInstall.Enabled = false;
		}

		/// <summary>
		/// Sets menu visibility from the company feature switches. When companyParm is null it only
		/// shows Refresh. It can be run again after preferences change.
		/// </summary>
		private void MenuActivate()
		{
			this.mnuRefresh.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
			if (this.companyParm != null)
			{
				try
				{
					// Example: if quantity breaks are off and special pricing is on, Tables is
					// shown with only the pricing entry; if both are off, Tables is hidden.
					bool anyTableOn = false;
					// Order form labels are reset first, so FENSANOR labels apply only while that
					// feature is on.
					OrderFormParm.ResetLabel();
					if (this.companyParm.FENSANORSolutions.Enabled)
					{
						OrderFeatureFENSANOR.SetLabels();
					}

					if (this.companyParm.quantityBreaks.Enabled)
					{
						this.mnuQtyBreak.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
						anyTableOn = true;
					}
					else
					{
						this.mnuQtyBreak.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
					}
					if (this.companyParm.customerSpecialPricing.Enabled)
					{
						this.mnuCustomerSpecialPricing.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
						anyTableOn = true;
					}
					else
					{
						this.mnuCustomerSpecialPricing.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
					}
					if (anyTableOn)
					{
						this.mnuTables.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
					}
					else
					{
						this.mnuTables.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
					}
					Item.SetCustomFieldDefinitions(this.companyParm);
					// There is no else branch, so once the Symphony report is shown in a session
					// it stays visible even if the switch is later turned off.
					if (this.companyParm.GalbeVio.Enabled)
					{
						this.mnuReportSymphony.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
					}
				}
				catch (Exception ex)
				{
					// Menus whose visibility was set before the failure keep that state.
					using (DALROTIXError cr = new DALROTIXError("There is a problem setting up the program, you should exit now", ex))
					{
						cr.ShowDialog();
					}
				}
			}
		}

		private void mnuPreference_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Only a supervisor password opens preferences, and the menus are recomputed only
			// after an authorised edit.
			if (Password.Authorize(this.companyParm.supervisor))
			{
				using (TalvoRoPreference companyPreference = new TalvoRoPreference(this.companyParm, this.companyItemData))
				{
					companyPreference.ShowDialog();
				}
				// Reset the menus incase changed
				this.MenuActivate();
			}
		}

		private void mnuRefreshMisc_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Each dataset is checked and reloaded on its own, so a null one (before setup) is
			// skipped without stopping the rest.
			if (this.companySalesRepData != null)
			{
				this.companySalesRepData.Refresh();
			}
			if (this.companySalesTaxData != null)
			{
				this.companySalesTaxData.Refresh();
			}
			if (this.companyCustomerMsgData != null)
			{
				this.companyCustomerMsgData.Refresh();
			}
			if (this.companyShipMethodData != null)
			{
				this.companyShipMethodData.Refresh();
			}
			if (this.companyVendorData != null)
			{
				this.companyVendorData.Refresh();
			}
		}

		private void mnuRefreshCustomer_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (this.companyCustomerData != null)
			{
				this.companyCustomerData.Refresh();
			}
		}

		private void mnuRefreshItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (this.companyItemData != null)
			{
				this.companyItemData.Refresh();
			}
		}

		private void mnuInvoice_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Invoice, sales order and estimate differ only in enObjectType. The window is
			// modeless, so several can be open at once, all sharing the same datasets.
			TalvoRoForm companyOrderForm = new TalvoRoForm(this.companyParm, enObjectType.Sale, this.companyCustomerData, this.companySalesTaxData, this.companySalesRepData, this.companyItemData, this.companyCustomerMsgData, this.companyShipMethodData, this.companyVendorData);
			companyOrderForm.Show();
		}
		
		private void mnuSalesOrder_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			TalvoRoForm companyOrderForm = new TalvoRoForm(this.companyParm, enObjectType.SalesOrder, this.companyCustomerData, this.companySalesTaxData, this.companySalesRepData, this.companyItemData, this.companyCustomerMsgData, this.companyShipMethodData, this.companyVendorData);
			companyOrderForm.Show();
		}
		
		private void mnuEstimate_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			TalvoRoForm companyOrderForm = new TalvoRoForm(this.companyParm, enObjectType.Estimate, this.companyCustomerData, this.companySalesTaxData, this.companySalesRepData, this.companyItemData, this.companyCustomerMsgData, this.companyShipMethodData, this.companyVendorData);
			companyOrderForm.Show();
		}

		private void mnuOrders_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// The report and table are disposed only after the modal editor closes, because the
			// editor uses both while it is open.
			dtaOrder orderTable = new dtaOrder();
			rptOrder aReportOrder = new rptOrder();
			DALROTIXReportExpress aReportType = new DALROTIXReportExpress(this.companyParm.Prefix, "Standard", this.companyParm, aReportOrder);
			using (DALROTIXReportEdit customReport = new DALROTIXReportEdit(this.companyParm.Prefix, enReportPrint.Forms, orderTable, this.companyParm, aReportType))
			{
				customReport.ShowDialog();
			}
			aReportOrder.Dispose();
			orderTable.Dispose();
		}

		private void mnuQtyBreak_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			using (QtyBreakEdit brkEdt = new QtyBreakEdit(this.companyParm, this.companyItemData))
			{
				brkEdt.ShowDialog();
			}
		}

		private void btnReprintOrders_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			rptOrder aReportOrder = new rptOrder();
			// This uses TalvoRoParm.DefaultFormName rather than the "Standard" name passed by the
			// order-form editor. The window is modeless, so the report is not disposed here.
			DALROTIXReportExpress aReportType = new DALROTIXReportExpress(this.companyParm.Prefix, TalvoRoParm.DefaultFormName, this.companyParm, aReportOrder);

			ReprintOrder aForm = new ReprintOrder(
				this.companyParm, 
				this.companyCustomerData,
				aReportType
				);
			aForm.Show();
		}

		private void mnuCustomerSpecialPricing_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			using (CustomerSpecialPricingEdit pricingEdit = new CustomerSpecialPricingEdit(this.companyParm, this.companyItemData, this.companyCustomerData))
			{
				pricingEdit.ShowDialog();
			}
		}

		private void mnuReportSymphony_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Modeless, so the report window can stay open alongside other windows.
			ReportSymphony aForm = new ReportSymphony(
				this.companyItemData,
				this.companyParm
				);
			aForm.Show();
		}

		private void mnuReportSymphonyEdit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// The nested using blocks dispose the editor first, then the report, then the table.
			using (dtaOrderItem orderItemTable = new dtaOrderItem())
			{
				using (rptSymphonyItem symphonyReport = new rptSymphonyItem())
				{
					DALROTIXReportExpress aReportType = new DALROTIXReportExpress(TalvoRoParm.SymphonyReportName, "Standard", this.companyParm, symphonyReport);
					using (DALROTIXReportEdit customReport = new DALROTIXReportEdit(TalvoRoParm.SymphonyReportName, enReportPrint.Forms, orderItemTable, this.companyParm, aReportType))
					{
						customReport.ShowDialog();
					}
				}
			}
		}
	}
}
