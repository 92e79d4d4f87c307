/*
 * A form for editing quantity-break rows that an XPO collection loads and saves, sorted by AssyID
 * and then by Quantity. Its item column picks an item's FullName from a shared item dataset. The
 * constructor fills that lookup once, then subscribes to refreshes of the dataset, and FormClosing
 * unsubscribes. On Load, if class-based breaks are enabled, the lookup is replaced by a plain text
 * editor. An order feature subclass in the same namespace sets two static order-screen labels.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;

using DevExpress.Xpo;
using DevExpress.XtraEditors;
using DevExpress.Data.Filtering;
using DevExpress.XtraReports.UI;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;

using DALROTIX;
using DALROTIX.Quick;

namespace DALROTIX
{
    /// <summary>
    /// Summary description for QtyBreakEdit.
    /// </summary>
    public class QtyBreakEdit : DALROTIX.BaseIIForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The grid's data source. Rows come back ordered by AssyID, then Quantity, and users
        /// cannot re-sort them.
        /// </summary>
        private DevExpress.Xpo.XPCollection xpCollectionQtyBreak;
        private DevExpress.XtraGrid.GridControl dgQtyBreak;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewQtyBreak;
        private DevExpress.XtraGrid.Columns.GridColumn colAssyID;
        private DevExpress.XtraGrid.Columns.GridColumn colQuantity;
        private DevExpress.XtraGrid.Columns.GridColumn colPrice;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        /// <summary>
        /// The item lookup editor. Both DisplayMember and ValueMember are FullName, so AssyID
        /// stores the item's full name, not a numeric key.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit edrowAssyID;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit edrowPrice;
        private System.Windows.Forms.BindingSource bindingSourceItem;
        /// <summary>
        /// Replaced by ItemRefreshing on every refresh; the designer-created instance only carries
        /// the schema.
        /// </summary>
        private DALROTIXQuickItem dsItem;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewItemLookup;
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
        private DevExpress.XtraGrid.Columns.GridColumn colReorderBuildPoint;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesPrice;
        private DevExpress.XtraGrid.Columns.GridColumn colType;
        private DevExpress.XtraGrid.Columns.GridColumn colIsActive;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit edrowItemLookupPrice;
        /// <summary>
        /// A plain text editor that takes the lookup's place when class-based quantity breaks are
        /// enabled.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit edrowClassID;
        private DevExpress.XtraEditors.LabelControl lblBreakType;

        private DALROTIX.Quick.TalvoRoParm companyParm;
        private DALROTIXDatasetItem companyItemData;
        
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.xpCollectionQtyBreak = new DevExpress.Xpo.XPCollection();
            this.sbarStatus.OptionsBar.AllowQuickCustomization = false;
            this.sbarStatus.OptionsBar.DrawDragBorder = false;
            this.sbarStatus.OptionsBar.UseWholeRow = true;
            this.dgQtyBreak = new DevExpress.XtraGrid.GridControl();
            this.gridViewQtyBreak = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colAssyID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.edrowAssyID = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
            this.bindingSourceItem = new System.Windows.Forms.BindingSource(this.components);
            this.dsItem = new DALROTIX.DALROTIXQuickItem();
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
            this.colReorderBuildPoint = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsActive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQuantity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.edrowPrice = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.edrowClassID = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.lblBreakType = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xpCollectionQtyBreak)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgQtyBreak)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewQtyBreak)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edrowAssyID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edrowItemLookupPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewItemLookup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edrowPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edrowClassID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            this.SuspendLayout();
            // 
            // xpCollectionQtyBreak
            // 
            this.xpCollectionQtyBreak.ObjectType = typeof(DALROTIX.XPOQtyBreak);
            this.xpCollectionQtyBreak.Sorting.AddRange(new DevExpress.Xpo.SortProperty[] {
            new DevExpress.Xpo.SortProperty("[AssyID]", DevExpress.Xpo.DB.SortingDirection.Ascending),
            new DevExpress.Xpo.SortProperty("[Quantity]", DevExpress.Xpo.DB.SortingDirection.Ascending)});
            // 
            // sbarStatus
            // 
            // 
            // dgQtyBreak
            // 
            this.dgQtyBreak.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dgQtyBreak.DataSource = this.xpCollectionQtyBreak;
            // 
            // 
            // 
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
            this.dgQtyBreak.MainView = this.gridViewQtyBreak;
            this.dgQtyBreak.MenuManager = this.BaseFormBarManager;
            this.dgQtyBreak.Name = "dgQtyBreak";
            this.dgQtyBreak.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.edrowPrice,
            this.edrowAssyID,
            this.edrowClassID});
            this.dgQtyBreak.Size = new System.Drawing.Size(460, 307);
            this.dgQtyBreak.TabIndex = 4;
            this.dgQtyBreak.UseEmbeddedNavigator = true;
            this.dgQtyBreak.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewQtyBreak,
            this.gridView2});
            // 
            // gridViewQtyBreak
            // 
            this.gridViewQtyBreak.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colAssyID,
            this.colQuantity,
            this.colPrice});
            this.gridViewQtyBreak.GridControl = this.dgQtyBreak;
            this.gridViewQtyBreak.Name = "gridViewQtyBreak";
            this.gridViewQtyBreak.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewQtyBreak.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewQtyBreak.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridViewQtyBreak.OptionsCustomization.AllowFilter = false;
            this.gridViewQtyBreak.OptionsCustomization.AllowGroup = false;
            this.gridViewQtyBreak.OptionsCustomization.AllowSort = false;
            this.gridViewQtyBreak.OptionsFilter.AllowFilterEditor = false;
            this.gridViewQtyBreak.OptionsFilter.AllowMRUFilterList = false;
            this.gridViewQtyBreak.OptionsMenu.EnableFooterMenu = false;
            this.gridViewQtyBreak.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewQtyBreak.OptionsNavigation.AutoFocusNewRow = true;
            this.gridViewQtyBreak.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            // 
            // colAssyID
            // 
            this.colAssyID.Caption = "Item";
            this.colAssyID.ColumnEdit = this.edrowAssyID;
            this.colAssyID.FieldName = "AssyID";
            this.colAssyID.Name = "colAssyID";
            this.colAssyID.Visible = true;
            this.colAssyID.VisibleIndex = 0;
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
            this.colReorderBuildPoint,
            this.colSalesDescription,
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
            // colReorderBuildPoint
            // 
            this.colReorderBuildPoint.FieldName = "ReorderBuildPoint";
            this.colReorderBuildPoint.Name = "colReorderBuildPoint";
            // 
            // colSalesDescription
            // 
            this.colSalesDescription.FieldName = "SalesDescription";
            this.colSalesDescription.Name = "colSalesDescription";
            this.colSalesDescription.Visible = true;
            this.colSalesDescription.VisibleIndex = 1;
            // 
            // colSalesPrice
            // 
            this.colSalesPrice.ColumnEdit = this.edrowItemLookupPrice;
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
            // colQuantity
            // 
            this.colQuantity.Caption = "Min Quantity";
            this.colQuantity.FieldName = "Quantity";
            this.colQuantity.Name = "colQuantity";
            this.colQuantity.Visible = true;
            this.colQuantity.VisibleIndex = 1;
            // 
            // colPrice
            // 
            this.colPrice.ColumnEdit = this.edrowPrice;
            this.colPrice.FieldName = "Price";
            this.colPrice.Name = "colPrice";
            this.colPrice.Visible = true;
            this.colPrice.VisibleIndex = 2;
            // 
            // edrowPrice
            // 
            this.edrowPrice.AutoHeight = false;
            this.edrowPrice.Mask.EditMask = "c";
            this.edrowPrice.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.edrowPrice.Name = "edrowPrice";
            // 
            // edrowClassID
            // 
            this.edrowClassID.AutoHeight = false;
            this.edrowClassID.Name = "edrowClassID";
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
            // QtyBreakEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(484, 364);
            this.Controls.Add(this.lblBreakType);
            this.Controls.Add(this.dgQtyBreak);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "QtyBreakEdit";
            this.helpBaseForm.SetShowHelp(this, true);
            this.Text = "Quantity Break";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.QtyBreakEdit_FormClosing);
            this.Load += new System.EventHandler(this.QtyBreakEdit_Load);
            this.Controls.SetChildIndex(this.dgQtyBreak, 0);
            this.Controls.SetChildIndex(this.lblBreakType, 0);
            ((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xpCollectionQtyBreak)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgQtyBreak)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewQtyBreak)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edrowAssyID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edrowItemLookupPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewItemLookup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edrowPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edrowClassID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        /// <summary>
        /// Used only by the designer; it leaves companyParm and companyItemData unset, which Load
        /// and FormClosing both dereference.
        /// </summary>
        private QtyBreakEdit()
        {
            InitializeComponent();
        }

        public QtyBreakEdit(DALROTIX.Quick.TalvoRoParm inParm, DALROTIXDatasetItem inItemData) : base (false)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // setup the items data
            this.companyItemData = inItemData;
            // Fills the lookup right away, so the grid has item choices before any refresh event
            // fires.
            ItemRefreshing(new DALROTIXDatasetEventArgs(this.companyItemData));
            // This subscription must be paired with the UnsubscribeEvent call in FormClosing, or
            // the shared dataset keeps calling this form after it closes.
            this.companyItemData.SubscribeEvent(new DALROTIXDatasetEventHandler(ItemRefreshing));
            
            this.companyParm = inParm;
            // The availability flag is static, so the quantity-break data is set up only when no
            // earlier call has made it available.
            if (!XPOQtyBreak.DataAvailable)
            {
                // load up the quantity break list (if needed)
                XPOQtyBreak.dbSetup(this.companyParm);
            }
        }

        protected void ItemRefreshing(DALROTIXDatasetEventArgs e)
        {
            // The event data must be a DALROTIXDatasetItem; any other type makes ds null here.
            DALROTIXDatasetItem ds = e.Data as DALROTIXDatasetItem;
            // Update the item lookup data source
            this.dsItem = ds.Data;
            // The binding source is pointed at the new dataset object because it would otherwise
            // keep showing the old one.
            this.bindingSourceItem.DataSource = this.dsItem;
        }

        private void QtyBreakEdit_Load(object sender, System.EventArgs e)
        {
            // Example: if ParmValue is "Class", the label reads "Using Class for quantity breaks"
            // and the item column is captioned "Class".
            if (this.companyParm.quantityBreakClass.Enabled)
            {
                this.lblBreakType.Text = String.Format("Using {0} for quantity breaks", this.companyParm.quantityBreakClass.ParmValue);
                // AssyID is then typed freely as a class value instead of being chosen from item
                // FullNames.
                this.colAssyID.ColumnEdit = this.edrowClassID;
                this.colAssyID.Caption = this.companyParm.quantityBreakClass.ParmValue;
            }
        }

        /// <summary>
        /// Replaces the navigator's Remove with an XPO session delete; other navigator buttons keep
        /// their default behaviour.
        /// </summary>
        private void dgQtyBreak_EmbeddedNavigator_ButtonClick(object sender, DevExpress.XtraEditors.NavigatorButtonClickEventArgs e)
        {
            // Custom implementation of Delete command.
            if (e.Button.ButtonType == DevExpress.XtraEditors.NavigatorButtonType.Remove)
            {
                // Get the GridControl and the current row's object
                DevExpress.XtraGrid.GridControl grid = ((DevExpress.XtraEditors.ControlNavigator)sender).NavigatableControl
                    as DevExpress.XtraGrid.GridControl;
                // Gets the current row object of the focused view's data source through the form's
                // BindingContext.
                BindingManagerBase bmBase = grid.BindingContext[grid.FocusedView.DataSource];
                DevExpress.Xpo.IXPSimpleObject xpoObj = bmBase.Current as DevExpress.Xpo.IXPSimpleObject;
                // When the current row is not an XPO object, e.Handled stays false and the grid's
                // own row removal runs.
                if (xpoObj != null)
                {
                    // Perform object deletion.
                    xpoObj.Session.Delete(xpoObj);
                    // Prevent performing standard row deletion.
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Uses the same handler method as the constructor's subscription, so the form stops
        /// receiving item refreshes once it closes.
        /// </summary>
        private void QtyBreakEdit_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // unsubscribe for item data changes
            this.companyItemData.UnsubscribeEvent(new DALROTIXDatasetEventHandler(ItemRefreshing));
        }
    }

    /// <summary>
    /// Special Order Screen related features
    /// </summary>
    public class OrderFeatureFENSANOR : OrderFeature
    {
        #region Object Methods

        /// <summary>
        /// Constructor
        /// </summary>
        public OrderFeatureFENSANOR(DALROTIX.Quick.TalvoRoParm inParm, TalvoRoForm inForm)
            : base(inParm, inForm)
        {
        }
        #endregion

        #region Static Methods

        /// <summary>
        /// Writes static OrderFormParm fields, so every order screen that reads them afterwards
        /// shows "Client" and "Estimate" as its new-customer and new-order labels.
        /// </summary>
        public static void SetLabels()
        {
            OrderFormParm.NewCustomerLabel = "Client";
            OrderFormParm.NewOrderLabel = "Estimate";
        }
        #endregion
    }
}
