/*
 * A Windows form for editing special prices per customer. Its grid is bound to an XPO collection
 * of XPOCustomerSpecialPricing rows, and its item and customer columns are picked from lookup
 * grids fed by item and customer datasets passed in by the caller. The constructor fills both
 * lookups at once and subscribes to the datasets' refresh events so later reloads rebind them.
 * FormClosing removes those subscriptions again. The navigator's Remove button deletes the focused
 * persistent object through its own XPO session.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DALROTIX.Quick;
using DevExpress.Xpo;

using DevExpress.Utils;

namespace DALROTIX
{
	public class CustomerSpecialPricingEdit : BaseIIForm
	{
		private IContainer components;

        /// <summary>
        /// Grid data source; its ObjectType is set to XPOCustomerSpecialPricing, so each grid row
        /// is one persistent pricing object.
        /// </summary>
        private DevExpress.Xpo.XPCollection xpCollectionSpecialPricing;
        private DevExpress.XtraGrid.GridControl dgQtyBreak;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewCustomerSpecial;
        private DevExpress.XtraGrid.Columns.GridColumn colAssyID;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        /// <summary>
        /// Both DisplayMember and ValueMember are "FullName", so the AssyID field stores the item's
        /// FullName text, not some other key.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit edrowAssyID;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit edrowPrice;
        private System.Windows.Forms.BindingSource bindingSourceItem;
        private DALROTIXQuickItem dsItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit edrowItemLookupPrice;
		private LabelControl lblBreakType;
        private DALROTIXQuickInvoice dsCustomer;
        private System.Windows.Forms.BindingSource bindingSourceCustomer;
        private DevExpress.XtraGrid.Columns.GridColumn colCustomer;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewItemLookup;
        /// <summary>
        /// Both DisplayMember and ValueMember are "CustomerName", so the row's CustomerName field
        /// holds the chosen customer's name text.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit edrowCustomer;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewCustomerLookup;
        private DevExpress.XtraGrid.Columns.GridColumn colFullName;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colAverageCost;
        private DevExpress.XtraGrid.Columns.GridColumn colCOGSAccount;
        private DevExpress.XtraGrid.Columns.GridColumn colIncomeAccount;
        private DevExpress.XtraGrid.Columns.GridColumn colItemCost;
        private DevExpress.XtraGrid.Columns.GridColumn colItemOption001;
        private DevExpress.XtraGrid.Columns.GridColumn colItemOption002;
        private DevExpress.XtraGrid.Columns.GridColumn colItemOption003;
        private DevExpress.XtraGrid.Columns.GridColumn colItemOption004;
        private DevExpress.XtraGrid.Columns.GridColumn colItemOption005;
        private DevExpress.XtraGrid.Columns.GridColumn colManPartNumber;
        private DevExpress.XtraGrid.Columns.GridColumn colPreferredVendor;
        private DevExpress.XtraGrid.Columns.GridColumn colPurchaseDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colQuantityOnHand;
        private DevExpress.XtraGrid.Columns.GridColumn colQuantityOnOrder;
        private DevExpress.XtraGrid.Columns.GridColumn colQuantityOnSalesOrder;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colReorderBuildPoint;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesPrice;
        private DevExpress.XtraGrid.Columns.GridColumn colType;
        private DevExpress.XtraGrid.Columns.GridColumn colIsActive;
        private DevExpress.XtraGrid.Columns.GridColumn colCustomerName;
        private DevExpress.XtraGrid.Columns.GridColumn colCompanyName;
        private DevExpress.XtraGrid.Columns.GridColumn colAccountNumber;
        private DevExpress.XtraGrid.Columns.GridColumn colCustomerOption001;
        private DevExpress.XtraGrid.Columns.GridColumn colCustomerOption002;
        private DevExpress.XtraGrid.Columns.GridColumn colCustomerOption003;
        private DevExpress.XtraGrid.Columns.GridColumn colCustomerOption004;
        private DevExpress.XtraGrid.Columns.GridColumn colCustomerOption005;
        private DevExpress.XtraGrid.Columns.GridColumn colCustomerOption006;
        private DevExpress.XtraGrid.Columns.GridColumn colCustomerOption007;
        private DevExpress.XtraGrid.Columns.GridColumn colCustomerType;
        private DevExpress.XtraGrid.Columns.GridColumn colIsActive1;
        private DevExpress.XtraGrid.Columns.GridColumn colPhone;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesRep;
        /// <summary>
        /// Kept after construction; used here only to pass to XPOCustomerSpecialPricing.dbSetup.
        /// </summary>
        private DALROTIX.Quick.TalvoRoParm companyParm;
        /// <summary>
        /// Item and customer sources are held so FormClosing can unsubscribe from the same
        /// instances it subscribed to.
        /// </summary>
        private DALROTIXDatasetItem companyItemData;
        private DALROTIXDatasetCustomer companyCustomerData;
        private GridColumn colPrice;

		#region Dispose

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// The navigator hides Append, Edit, EndEdit and CancelEdit, so rows are added through the
		/// new-item row at the bottom. Sorting, grouping and filtering are turned off.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            this.xpCollectionSpecialPricing = new DevExpress.Xpo.XPCollection();
            this.dgQtyBreak = new DevExpress.XtraGrid.GridControl();
            this.gridViewCustomerSpecial = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colAssyID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.edrowAssyID = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
            this.bindingSourceItem = new System.Windows.Forms.BindingSource(this.components);
            this.dsItem = new DALROTIXQuickItem();
            this.edrowItemLookupPrice = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.gridViewItemLookup = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colFullName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAverageCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCOGSAccount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIncomeAccount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemOption001 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemOption002 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemOption003 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemOption004 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemOption005 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colManPartNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPreferredVendor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPurchaseDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQuantityOnHand = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQuantityOnOrder = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQuantityOnSalesOrder = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReorderBuildPoint = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsActive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.edrowPrice = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colCustomer = new DevExpress.XtraGrid.Columns.GridColumn();
            this.edrowCustomer = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
            this.bindingSourceCustomer = new System.Windows.Forms.BindingSource(this.components);
            this.dsCustomer = new DALROTIXQuickInvoice();
            this.gridViewCustomerLookup = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colCustomerName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAccountNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCustomerOption001 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCustomerOption002 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCustomerOption003 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCustomerOption004 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCustomerOption005 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCustomerOption006 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCustomerOption007 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCustomerType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsActive1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPhone = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesRep = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.lblBreakType = new DevExpress.XtraEditors.LabelControl();
            this.colPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xpCollectionSpecialPricing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgQtyBreak)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewCustomerSpecial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edrowAssyID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edrowItemLookupPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewItemLookup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edrowPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edrowCustomer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceCustomer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsCustomer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewCustomerLookup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            this.SuspendLayout();
            // 
            // sbarStatus
            // 
            this.sbarStatus.OptionsBar.AllowQuickCustomization = false;
            this.sbarStatus.OptionsBar.DrawDragBorder = false;
            this.sbarStatus.OptionsBar.UseWholeRow = true;
            // 
            // xpCollectionSpecialPricing
            // 
            this.xpCollectionSpecialPricing.ObjectType = typeof(XPOCustomerSpecialPricing);
            // 
            // dgQtyBreak
            // 
            this.dgQtyBreak.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgQtyBreak.DataSource = this.xpCollectionSpecialPricing;
            this.dgQtyBreak.EmbeddedNavigator.AllowDrop = true;
            this.dgQtyBreak.EmbeddedNavigator.Buttons.Append.Enabled = false;
            this.dgQtyBreak.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.dgQtyBreak.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.dgQtyBreak.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.dgQtyBreak.EmbeddedNavigator.Buttons.Edit.Enabled = false;
            this.dgQtyBreak.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.dgQtyBreak.EmbeddedNavigator.Buttons.EndEdit.Enabled = false;
            this.dgQtyBreak.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.dgQtyBreak.EmbeddedNavigator.ButtonClick += new DevExpress.XtraEditors.NavigatorButtonClickEventHandler(this.dgQtyBreak_EmbeddedNavigator_ButtonClick);
            this.dgQtyBreak.Location = new System.Drawing.Point(12, 25);
            this.dgQtyBreak.MainView = this.gridViewCustomerSpecial;
            this.dgQtyBreak.MenuManager = this.BaseFormBarManager;
            this.dgQtyBreak.Name = "dgQtyBreak";
            this.dgQtyBreak.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.edrowPrice,
            this.edrowAssyID,
            this.edrowCustomer});
            this.dgQtyBreak.Size = new System.Drawing.Size(460, 307);
            this.dgQtyBreak.TabIndex = 4;
            this.dgQtyBreak.UseEmbeddedNavigator = true;
            this.dgQtyBreak.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewCustomerSpecial,
            this.gridView2});
            // 
            // gridViewCustomerSpecial
            // 
            this.gridViewCustomerSpecial.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colAssyID,
            this.colCustomer,
            this.colPrice});
            this.gridViewCustomerSpecial.GridControl = this.dgQtyBreak;
            this.gridViewCustomerSpecial.Name = "gridViewCustomerSpecial";
            this.gridViewCustomerSpecial.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewCustomerSpecial.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewCustomerSpecial.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridViewCustomerSpecial.OptionsCustomization.AllowFilter = false;
            this.gridViewCustomerSpecial.OptionsCustomization.AllowGroup = false;
            this.gridViewCustomerSpecial.OptionsCustomization.AllowSort = false;
            this.gridViewCustomerSpecial.OptionsFilter.AllowFilterEditor = false;
            this.gridViewCustomerSpecial.OptionsFilter.AllowMRUFilterList = false;
            this.gridViewCustomerSpecial.OptionsMenu.EnableFooterMenu = false;
            this.gridViewCustomerSpecial.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewCustomerSpecial.OptionsNavigation.AutoFocusNewRow = true;
            this.gridViewCustomerSpecial.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            // 
            // colAssyID
            // 
            this.colAssyID.Caption = "Item";
            this.colAssyID.ColumnEdit = this.edrowAssyID;
            this.colAssyID.FieldName = "AssyID";
            this.colAssyID.Name = "colAssyID";
            this.colAssyID.Visible = true;
            this.colAssyID.VisibleIndex = 1;
            // 
            // edrowAssyID
            // 
            this.edrowAssyID.AutoHeight = false;
            this.edrowAssyID.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.edrowAssyID.DataSource = this.bindingSourceItem;
            this.edrowAssyID.DisplayMember = "FullName";
            this.edrowAssyID.Name = "edrowAssyID";
            this.edrowAssyID.NullText = "";
            this.edrowAssyID.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.edrowItemLookupPrice});
            this.edrowAssyID.ValueMember = "FullName";
            this.edrowAssyID.View = this.gridViewItemLookup;
            this.edrowAssyID.ViewType = DevExpress.XtraEditors.Repository.GridLookUpViewType.GridView;
            // 
            // bindingSourceItem
            // 
            this.bindingSourceItem.DataMember = "ItemData";
            this.bindingSourceItem.DataSource = this.dsItem;
            // 
            // dsItem
            // 
            this.dsItem.DataSetName = "DALROTIXQuickItem";
            this.dsItem.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // edrowItemLookupPrice
            // 
            this.edrowItemLookupPrice.AutoHeight = false;
            this.edrowItemLookupPrice.Mask.EditMask = "c3";
            this.edrowItemLookupPrice.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.edrowItemLookupPrice.Name = "edrowItemLookupPrice";
            // 
            // gridViewItemLookup
            // 
            this.gridViewItemLookup.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colFullName,
            this.colName,
            this.colAverageCost,
            this.colCOGSAccount,
            this.colIncomeAccount,
            this.colItemCost,
            this.colItemOption001,
            this.colItemOption002,
            this.colItemOption003,
            this.colItemOption004,
            this.colItemOption005,
            this.colManPartNumber,
            this.colPreferredVendor,
            this.colPurchaseDescription,
            this.colQuantityOnHand,
            this.colQuantityOnOrder,
            this.colQuantityOnSalesOrder,
            this.colSalesDescription,
            this.colReorderBuildPoint,
            this.colSalesPrice,
            this.colType,
            this.colIsActive});
            this.gridViewItemLookup.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewItemLookup.Name = "gridViewItemLookup";
            this.gridViewItemLookup.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewItemLookup.OptionsView.ShowGroupPanel = false;
            // 
            // colFullName
            // 
            this.colFullName.FieldName = "FullName";
            this.colFullName.Name = "colFullName";
            this.colFullName.Visible = true;
            this.colFullName.VisibleIndex = 0;
            // 
            // colName
            // 
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            // 
            // colAverageCost
            // 
            this.colAverageCost.FieldName = "AverageCost";
            this.colAverageCost.Name = "colAverageCost";
            // 
            // colCOGSAccount
            // 
            this.colCOGSAccount.FieldName = "COGSAccount";
            this.colCOGSAccount.Name = "colCOGSAccount";
            // 
            // colIncomeAccount
            // 
            this.colIncomeAccount.FieldName = "IncomeAccount";
            this.colIncomeAccount.Name = "colIncomeAccount";
            // 
            // colItemCost
            // 
            this.colItemCost.FieldName = "ItemCost";
            this.colItemCost.Name = "colItemCost";
            // 
            // colItemOption001
            // 
            this.colItemOption001.FieldName = "ItemOption001";
            this.colItemOption001.Name = "colItemOption001";
            // 
            // colItemOption002
            // 
            this.colItemOption002.FieldName = "ItemOption002";
            this.colItemOption002.Name = "colItemOption002";
            // 
            // colItemOption003
            // 
            this.colItemOption003.FieldName = "ItemOption003";
            this.colItemOption003.Name = "colItemOption003";
            // 
            // colItemOption004
            // 
            this.colItemOption004.FieldName = "ItemOption004";
            this.colItemOption004.Name = "colItemOption004";
            // 
            // colItemOption005
            // 
            this.colItemOption005.FieldName = "ItemOption005";
            this.colItemOption005.Name = "colItemOption005";
            // 
            // colManPartNumber
            // 
            this.colManPartNumber.FieldName = "ManPartNumber";
            this.colManPartNumber.Name = "colManPartNumber";
            // 
            // colPreferredVendor
            // 
            this.colPreferredVendor.FieldName = "PreferredVendor";
            this.colPreferredVendor.Name = "colPreferredVendor";
            // 
            // colPurchaseDescription
            // 
            this.colPurchaseDescription.FieldName = "PurchaseDescription";
            this.colPurchaseDescription.Name = "colPurchaseDescription";
            // 
            // colQuantityOnHand
            // 
            this.colQuantityOnHand.FieldName = "QuantityOnHand";
            this.colQuantityOnHand.Name = "colQuantityOnHand";
            // 
            // colQuantityOnOrder
            // 
            this.colQuantityOnOrder.FieldName = "QuantityOnOrder";
            this.colQuantityOnOrder.Name = "colQuantityOnOrder";
            // 
            // colQuantityOnSalesOrder
            // 
            this.colQuantityOnSalesOrder.FieldName = "QuantityOnSalesOrder";
            this.colQuantityOnSalesOrder.Name = "colQuantityOnSalesOrder";
            // 
            // colSalesDescription
            // 
            this.colSalesDescription.FieldName = "SalesDescription";
            this.colSalesDescription.Name = "colSalesDescription";
            this.colSalesDescription.Visible = true;
            this.colSalesDescription.VisibleIndex = 1;
            // 
            // colReorderBuildPoint
            // 
            this.colReorderBuildPoint.FieldName = "ReorderBuildPoint";
            this.colReorderBuildPoint.Name = "colReorderBuildPoint";
            // 
            // colSalesPrice
            // 
            this.colSalesPrice.FieldName = "SalesPrice";
            this.colSalesPrice.Name = "colSalesPrice";
            // 
            // colType
            // 
            this.colType.FieldName = "Type";
            this.colType.Name = "colType";
            // 
            // colIsActive
            // 
            this.colIsActive.FieldName = "IsActive";
            this.colIsActive.Name = "colIsActive";
            // 
            // edrowPrice
            // 
            this.edrowPrice.AutoHeight = false;
            this.edrowPrice.Mask.EditMask = "c";
            this.edrowPrice.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.edrowPrice.Name = "edrowPrice";
            // 
            // colCustomer
            // 
            this.colCustomer.Caption = "Customer";
            this.colCustomer.ColumnEdit = this.edrowCustomer;
            this.colCustomer.FieldName = "CustomerName";
            this.colCustomer.Name = "colCustomer";
            this.colCustomer.Visible = true;
            this.colCustomer.VisibleIndex = 0;
            // 
            // edrowCustomer
            // 
            this.edrowCustomer.AutoHeight = false;
            this.edrowCustomer.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.edrowCustomer.DataSource = this.bindingSourceCustomer;
            this.edrowCustomer.DisplayMember = "CustomerName";
            this.edrowCustomer.Name = "edrowCustomer";
            this.edrowCustomer.NullText = "";
            this.edrowCustomer.ValueMember = "CustomerName";
            this.edrowCustomer.View = this.gridViewCustomerLookup;
            this.edrowCustomer.ViewType = DevExpress.XtraEditors.Repository.GridLookUpViewType.GridView;
            // 
            // bindingSourceCustomer
            // 
            this.bindingSourceCustomer.DataMember = "CustData";
            this.bindingSourceCustomer.DataSource = this.dsCustomer;
            // 
            // dsCustomer
            // 
            this.dsCustomer.DataSetName = "DALROTIXQuickInvoice";
            this.dsCustomer.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // gridViewCustomerLookup
            // 
            this.gridViewCustomerLookup.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colCustomerName,
            this.colCompanyName,
            this.colAccountNumber,
            this.colCustomerOption001,
            this.colCustomerOption002,
            this.colCustomerOption003,
            this.colCustomerOption004,
            this.colCustomerOption005,
            this.colCustomerOption006,
            this.colCustomerOption007,
            this.colCustomerType,
            this.colIsActive1,
            this.colPhone,
            this.colSalesRep});
            this.gridViewCustomerLookup.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewCustomerLookup.Name = "gridViewCustomerLookup";
            this.gridViewCustomerLookup.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewCustomerLookup.OptionsView.ShowGroupPanel = false;
            // 
            // colCustomerName
            // 
            this.colCustomerName.FieldName = "CustomerName";
            this.colCustomerName.Name = "colCustomerName";
            this.colCustomerName.Visible = true;
            this.colCustomerName.VisibleIndex = 0;
            // 
            // colCompanyName
            // 
            this.colCompanyName.FieldName = "CompanyName";
            this.colCompanyName.Name = "colCompanyName";
            // 
            // colAccountNumber
            // 
            this.colAccountNumber.FieldName = "AccountNumber";
            this.colAccountNumber.Name = "colAccountNumber";
            // 
            // colCustomerOption001
            // 
            this.colCustomerOption001.FieldName = "CustomerOption001";
            this.colCustomerOption001.Name = "colCustomerOption001";
            // 
            // colCustomerOption002
            // 
            this.colCustomerOption002.FieldName = "CustomerOption002";
            this.colCustomerOption002.Name = "colCustomerOption002";
            // 
            // colCustomerOption003
            // 
            this.colCustomerOption003.FieldName = "CustomerOption003";
            this.colCustomerOption003.Name = "colCustomerOption003";
            // 
            // colCustomerOption004
            // 
            this.colCustomerOption004.FieldName = "CustomerOption004";
            this.colCustomerOption004.Name = "colCustomerOption004";
            // 
            // colCustomerOption005
            // 
            this.colCustomerOption005.FieldName = "CustomerOption005";
            this.colCustomerOption005.Name = "colCustomerOption005";
            // 
            // colCustomerOption006
            // 
            this.colCustomerOption006.FieldName = "CustomerOption006";
            this.colCustomerOption006.Name = "colCustomerOption006";
            // 
            // colCustomerOption007
            // 
            this.colCustomerOption007.FieldName = "CustomerOption007";
            this.colCustomerOption007.Name = "colCustomerOption007";
            // 
            // colCustomerType
            // 
            this.colCustomerType.FieldName = "CustomerType";
            this.colCustomerType.Name = "colCustomerType";
            // 
            // colIsActive1
            // 
            this.colIsActive1.FieldName = "IsActive";
            this.colIsActive1.Name = "colIsActive1";
            this.colIsActive1.Visible = true;
            this.colIsActive1.VisibleIndex = 1;
            // 
            // colPhone
            // 
            this.colPhone.FieldName = "Phone";
            this.colPhone.Name = "colPhone";
            // 
            // colSalesRep
            // 
            this.colSalesRep.FieldName = "SalesRep";
            this.colSalesRep.Name = "colSalesRep";
            // 
            // gridView2
            // 
            this.gridView2.GridControl = this.dgQtyBreak;
            this.gridView2.Name = "gridView2";
            // 
            // lblBreakType
            // 
            this.lblBreakType.Location = new System.Drawing.Point(20, 8);
            this.lblBreakType.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.lblBreakType.Name = "lblBreakType";
            this.lblBreakType.Size = new System.Drawing.Size(162, 13);
            this.lblBreakType.TabIndex = 5;
            this.lblBreakType.Text = "Using Item ID for Quantity Breaks";
            // 
            // colPrice
            // 
            this.colPrice.Caption = "Special Price";
            this.colPrice.ColumnEdit = this.edrowPrice;
            this.colPrice.FieldName = "Price";
            this.colPrice.Name = "colPrice";
            this.colPrice.Visible = true;
            this.colPrice.VisibleIndex = 2;
            // 
            // CustomerSpecialPricingEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(484, 364);
            this.Controls.Add(this.lblBreakType);
            this.Controls.Add(this.dgQtyBreak);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "CustomerSpecialPricingEdit";
            this.helpBaseForm.SetShowHelp(this, true);
            this.Text = "Customer Special Pricing";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CustomerSpecialPricingEdit_FormClosing);
            this.Controls.SetChildIndex(this.dgQtyBreak, 0);
            this.Controls.SetChildIndex(this.lblBreakType, 0);
            ((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xpCollectionSpecialPricing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgQtyBreak)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewCustomerSpecial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edrowAssyID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edrowItemLookupPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewItemLookup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edrowPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edrowCustomer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceCustomer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsCustomer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewCustomerLookup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Private, so outside code must use the constructor that supplies the datasets and
		/// parameters.
		/// </summary>
		private CustomerSpecialPricingEdit()
		{
			InitializeComponent();
		}

        public CustomerSpecialPricingEdit(DALROTIX.Quick.TalvoRoParm inParm, DALROTIXDatasetItem inItemData, DALROTIXDatasetCustomer inCustData)
			: base(false)
		{
			InitializeComponent();
            companyItemData = inItemData;
            // Calling the handler directly fills the item lookup now instead of waiting for the
            // first refresh event.
            this.ItemRefreshing(new DALROTIXDatasetEventArgs(companyItemData));
            companyItemData.SubscribeEvent(this.ItemRefreshing);

            companyCustomerData = inCustData;
            this.CustomerRefreshing(new DALROTIXDatasetEventArgs(companyCustomerData));
            companyCustomerData.SubscribeEvent(this.CustomerRefreshing);

            companyParm = inParm;
            // XPO setup runs only when the pricing data is not yet available, so opening the form
            // again does not set it up twice.
            if (! XPOCustomerSpecialPricing.DataAvailable)
            {
                XPOCustomerSpecialPricing.dbSetup(companyParm);
            }
			
		}

        /// <summary>
        /// e.Data must be a DALROTIXDatasetCustomer, because the cast result is used without a null
        /// check. The binding source is given the CustData table itself.
        /// </summary>
        private void CustomerRefreshing(DALROTIXDatasetEventArgs e)
        {
            DALROTIXDatasetCustomer tmpCustData = e.Data as DALROTIXDatasetCustomer;
            dsCustomer = tmpCustData.Data;
            bindingSourceCustomer.DataSource = dsCustomer.CustData;
        }

        /// <summary>
        /// Unlike the customer handler, this binds the whole dataset and relies on the DataMember
        /// "ItemData" set in InitializeComponent to pick the table.
        /// </summary>
        protected void ItemRefreshing(DALROTIXDatasetEventArgs e)
        {
            DALROTIXDatasetItem tmpItemData = e.Data as DALROTIXDatasetItem;
            dsItem = tmpItemData.Data;
            bindingSourceItem.DataSource = dsItem;
        }

		/// <summary>
		/// Only Remove is intercepted; every other button keeps the grid's default behavior.
		/// </summary>
		private void dgQtyBreak_EmbeddedNavigator_ButtonClick(object sender, DevExpress.XtraEditors.NavigatorButtonClickEventArgs e)
		{
			if (e.Button.ButtonType == DevExpress.XtraEditors.NavigatorButtonType.Remove)
			{
				DevExpress.XtraGrid.GridControl control = 
					((DevExpress.XtraEditors.ControlNavigator)sender).NavigatableControl as DevExpress.XtraGrid.GridControl;
				// The current record comes from the form's BindingContext for the focused view's
				// data source, which is the XPO collection.
				System.Windows.Forms.BindingManagerBase manager = 
					control.BindingContext[control.FocusedView.DataSource];
				DevExpress.Xpo.IXPSimpleObject xpoObj = manager.Current as DevExpress.Xpo.IXPSimpleObject;	
				// When the current record is not an XPO object, Handled stays false and the
				// navigator's default removal runs instead.
				if (xpoObj != null)
				{
					xpoObj.Session.Delete(xpoObj);
					// Marking the event handled stops the grid from also removing the row itself
					// after the session delete.
					e.Handled = true;
				}
			}
		}

        
        /// <summary>
        /// Unsubscribing keeps the datasets from calling ItemRefreshing or CustomerRefreshing on
        /// this form after it closes.
        /// </summary>
        private void CustomerSpecialPricingEdit_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            companyItemData.UnsubscribeEvent(this.ItemRefreshing);
            companyCustomerData.UnsubscribeEvent(this.CustomerRefreshing);
        }
		
	}
}
