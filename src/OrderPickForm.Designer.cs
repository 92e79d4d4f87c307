namespace DALROTIX
{
    partial class OrderPickForm
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dsOrderLines = new DALROTIX.OrderLines();
            this.dgDetail = new DevExpress.XtraGrid.GridControl();
            this.bindingSourceLines = new System.Windows.Forms.BindingSource(this.components);
            this.gridviewDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colOrderID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTxnID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemRef = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQuantity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repNumeric = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.editPrice = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colClass = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositDollar = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colSalesTaxCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.comboSalesTaxCode = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.colItemType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRateType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOption001 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repEditCustomTextField = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colOption002 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOption003 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOption004 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOption005 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAlternate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colParmBool001 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.edrowCheck = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colIndex = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colParmBool002 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPicked = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colToPick = new DevExpress.XtraGrid.Columns.GridColumn();
            this.edrowPickCheck = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.GridLookupItem = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
            this.gridViewLookup = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colFullName2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colType1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsActive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colParent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colManPartNumber1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUnitOfMeasure = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesTaxCode1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIncomeAccount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPurchaseDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCOGSAccount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPreferredVendor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAssetAccount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReorderBuildPoint = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQuantityOnHand = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAverageCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQuantityOnOrder = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQuantityOnSalesOrder = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemOption001 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemOption002 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemOption003 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemOption004 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemOption005 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colParameterString1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colParameterString2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colParameterDouble1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colParameterDouble2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.mnuView = new DevExpress.XtraBars.BarButtonItem();
            this.mnuPickOrder = new DevExpress.XtraBars.BarButtonItem();
            this.btnMarkSelected = new DevExpress.XtraBars.BarButtonItem();
            this.mnuClose = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsOrderLines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceLines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridviewDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositDollar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboSalesTaxCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repEditCustomTextField)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edrowCheck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edrowPickCheck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridLookupItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewLookup)).BeginInit();
            this.SuspendLayout();
            // 
            // BaseFormBarManager
            // 
            this.BaseFormBarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.BaseFormBarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.mnuView,
            this.mnuPickOrder,
            this.mnuClose,
            this.btnMarkSelected});
            this.BaseFormBarManager.MainMenu = this.bar1;
            this.BaseFormBarManager.MaxItemId = 22;
            // 
            // sbarStatus
            // 
            this.sbarStatus.OptionsBar.AllowQuickCustomization = false;
            this.sbarStatus.OptionsBar.DrawDragBorder = false;
            this.sbarStatus.OptionsBar.UseWholeRow = true;
            // 
            // dsOrderLines
            // 
            this.dsOrderLines.DataSetName = "OrderLines";
            this.dsOrderLines.Locale = new System.Globalization.CultureInfo("en-US");
            this.dsOrderLines.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // dgDetail
            // 
            this.dgDetail.DataSource = this.bindingSourceLines;
            this.dgDetail.Dock = System.Windows.Forms.DockStyle.Top;
            this.dgDetail.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.dgDetail.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.dgDetail.EmbeddedNavigator.Buttons.Edit.Enabled = false;
            this.dgDetail.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.dgDetail.EmbeddedNavigator.Buttons.EndEdit.Enabled = false;
            this.dgDetail.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.dgDetail.Location = new System.Drawing.Point(0, 30);
            this.dgDetail.MainView = this.gridviewDetail;
            this.dgDetail.Name = "dgDetail";
            this.dgDetail.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repNumeric,
            this.repositDollar,
            this.repEditCustomTextField,
            this.GridLookupItem,
            this.editPrice,
            this.edrowCheck,
            this.comboSalesTaxCode,
            this.edrowPickCheck});
            this.dgDetail.Size = new System.Drawing.Size(686, 304);
            this.dgDetail.TabIndex = 4;
            this.dgDetail.UseEmbeddedNavigator = true;
            this.dgDetail.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridviewDetail});
            // 
            // bindingSourceLines
            // 
            this.bindingSourceLines.DataMember = "DetailData";
            this.bindingSourceLines.DataSource = this.dsOrderLines;
            // 
            // gridviewDetail
            // 
            this.gridviewDetail.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colOrderID,
            this.colTxnID,
            this.colItemRef,
            this.colDescription,
            this.colQuantity,
            this.colRate,
            this.colClass,
            this.colAmount,
            this.colSalesTaxCode,
            this.colItemType,
            this.colRateType,
            this.colOption001,
            this.colOption002,
            this.colOption003,
            this.colOption004,
            this.colOption005,
            this.colAlternate,
            this.colParmBool001,
            this.colIndex,
            this.colParmBool002,
            this.colPicked,
            this.colToPick});
            this.gridviewDetail.GridControl = this.dgDetail;
            this.gridviewDetail.Name = "gridviewDetail";
            this.gridviewDetail.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridviewDetail.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridviewDetail.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridviewDetail.OptionsCustomization.AllowGroup = false;
            this.gridviewDetail.OptionsCustomization.AllowSort = false;
            this.gridviewDetail.OptionsLayout.Columns.StoreAllOptions = true;
            this.gridviewDetail.OptionsLayout.StoreAllOptions = true;
            this.gridviewDetail.OptionsNavigation.EnterMoveNextColumn = true;
            this.gridviewDetail.OptionsSelection.MultiSelect = true;
            this.gridviewDetail.OptionsView.ShowFooter = true;
            this.gridviewDetail.OptionsView.ShowGroupPanel = false;
            this.gridviewDetail.CustomRowFilter += new DevExpress.XtraGrid.Views.Base.RowFilterEventHandler(this.gridviewDetail_CustomRowFilter);
            // 
            // colOrderID
            // 
            this.colOrderID.Caption = "OrderID";
            this.colOrderID.FieldName = "OrderID";
            this.colOrderID.Name = "colOrderID";
            this.colOrderID.OptionsColumn.AllowEdit = false;
            this.colOrderID.OptionsColumn.AllowFocus = false;
            this.colOrderID.OptionsColumn.TabStop = false;
            // 
            // colTxnID
            // 
            this.colTxnID.Caption = "TxnID";
            this.colTxnID.FieldName = "TxnID";
            this.colTxnID.Name = "colTxnID";
            this.colTxnID.OptionsColumn.AllowEdit = false;
            this.colTxnID.OptionsColumn.AllowFocus = false;
            this.colTxnID.OptionsColumn.TabStop = false;
            // 
            // colItemRef
            // 
            this.colItemRef.Caption = "Item";
            this.colItemRef.FieldName = "ItemRef";
            this.colItemRef.Name = "colItemRef";
            this.colItemRef.OptionsColumn.AllowEdit = false;
            this.colItemRef.OptionsColumn.AllowFocus = false;
            this.colItemRef.OptionsColumn.TabStop = false;
            this.colItemRef.Visible = true;
            this.colItemRef.VisibleIndex = 0;
            // 
            // colDescription
            // 
            this.colDescription.Caption = "Description";
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.AllowEdit = false;
            this.colDescription.OptionsColumn.AllowFocus = false;
            this.colDescription.OptionsColumn.TabStop = false;
            this.colDescription.Visible = true;
            this.colDescription.VisibleIndex = 1;
            // 
            // colQuantity
            // 
            this.colQuantity.AppearanceCell.Options.UseTextOptions = true;
            this.colQuantity.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.colQuantity.Caption = "Quantity";
            this.colQuantity.ColumnEdit = this.repNumeric;
            this.colQuantity.DisplayFormat.FormatString = "n";
            this.colQuantity.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colQuantity.FieldName = "Quantity";
            this.colQuantity.Name = "colQuantity";
            this.colQuantity.OptionsColumn.AllowEdit = false;
            this.colQuantity.OptionsColumn.AllowFocus = false;
            this.colQuantity.OptionsColumn.TabStop = false;
            this.colQuantity.Visible = true;
            this.colQuantity.VisibleIndex = 2;
            // 
            // repNumeric
            // 
            this.repNumeric.Appearance.Options.UseTextOptions = true;
            this.repNumeric.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.repNumeric.AutoHeight = false;
            this.repNumeric.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.repNumeric.Mask.UseMaskAsDisplayFormat = true;
            this.repNumeric.Name = "repNumeric";
            this.repNumeric.ValidateOnEnterKey = true;
            // 
            // colRate
            // 
            this.colRate.AppearanceCell.Options.UseTextOptions = true;
            this.colRate.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.colRate.Caption = "Price";
            this.colRate.ColumnEdit = this.editPrice;
            this.colRate.DisplayFormat.FormatString = "c2";
            this.colRate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colRate.FieldName = "Rate";
            this.colRate.Name = "colRate";
            this.colRate.OptionsColumn.AllowEdit = false;
            this.colRate.OptionsColumn.AllowFocus = false;
            this.colRate.OptionsColumn.TabStop = false;
            this.colRate.Visible = true;
            this.colRate.VisibleIndex = 3;
            // 
            // editPrice
            // 
            this.editPrice.AutoHeight = false;
            this.editPrice.DisplayFormat.FormatString = "c3";
            this.editPrice.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editPrice.EditFormat.FormatString = "c3";
            this.editPrice.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editPrice.Mask.EditMask = "c3";
            this.editPrice.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.editPrice.Mask.UseMaskAsDisplayFormat = true;
            this.editPrice.Name = "editPrice";
            // 
            // colClass
            // 
            this.colClass.Caption = "Class";
            this.colClass.FieldName = "Class";
            this.colClass.Name = "colClass";
            this.colClass.OptionsColumn.AllowEdit = false;
            this.colClass.OptionsColumn.AllowFocus = false;
            this.colClass.OptionsColumn.TabStop = false;
            // 
            // colAmount
            // 
            this.colAmount.AppearanceCell.Options.UseTextOptions = true;
            this.colAmount.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.colAmount.Caption = "Amount";
            this.colAmount.ColumnEdit = this.repositDollar;
            this.colAmount.DisplayFormat.FormatString = "c2";
            this.colAmount.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAmount.FieldName = "Amount";
            this.colAmount.Name = "colAmount";
            this.colAmount.OptionsColumn.AllowEdit = false;
            this.colAmount.OptionsColumn.AllowFocus = false;
            this.colAmount.OptionsColumn.AllowMove = false;
            this.colAmount.OptionsColumn.TabStop = false;
            this.colAmount.Visible = true;
            this.colAmount.VisibleIndex = 4;
            // 
            // repositDollar
            // 
            this.repositDollar.Appearance.Options.UseTextOptions = true;
            this.repositDollar.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.repositDollar.AutoHeight = false;
            this.repositDollar.DisplayFormat.FormatString = "C2";
            this.repositDollar.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositDollar.EditFormat.FormatString = "c2";
            this.repositDollar.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositDollar.Mask.EditMask = "c2";
            this.repositDollar.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.repositDollar.Mask.UseMaskAsDisplayFormat = true;
            this.repositDollar.Name = "repositDollar";
            // 
            // colSalesTaxCode
            // 
            this.colSalesTaxCode.Caption = "SalesTaxCode";
            this.colSalesTaxCode.ColumnEdit = this.comboSalesTaxCode;
            this.colSalesTaxCode.FieldName = "SalesTaxCode";
            this.colSalesTaxCode.Name = "colSalesTaxCode";
            this.colSalesTaxCode.OptionsColumn.AllowEdit = false;
            this.colSalesTaxCode.OptionsColumn.AllowFocus = false;
            this.colSalesTaxCode.OptionsColumn.TabStop = false;
            // 
            // comboSalesTaxCode
            // 
            this.comboSalesTaxCode.AutoHeight = false;
            this.comboSalesTaxCode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboSalesTaxCode.Name = "comboSalesTaxCode";
            this.comboSalesTaxCode.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // colItemType
            // 
            this.colItemType.Caption = "ItemType";
            this.colItemType.FieldName = "ItemType";
            this.colItemType.Name = "colItemType";
            this.colItemType.OptionsColumn.AllowEdit = false;
            this.colItemType.OptionsColumn.AllowFocus = false;
            this.colItemType.OptionsColumn.TabStop = false;
            // 
            // colRateType
            // 
            this.colRateType.Caption = "RateType";
            this.colRateType.FieldName = "RateType";
            this.colRateType.Name = "colRateType";
            this.colRateType.OptionsColumn.AllowEdit = false;
            this.colRateType.OptionsColumn.AllowFocus = false;
            this.colRateType.OptionsColumn.TabStop = false;
            // 
            // colOption001
            // 
            this.colOption001.Caption = "Option001";
            this.colOption001.ColumnEdit = this.repEditCustomTextField;
            this.colOption001.FieldName = "Option001";
            this.colOption001.Name = "colOption001";
            this.colOption001.OptionsColumn.AllowEdit = false;
            this.colOption001.OptionsColumn.AllowFocus = false;
            this.colOption001.OptionsColumn.TabStop = false;
            // 
            // repEditCustomTextField
            // 
            this.repEditCustomTextField.AutoHeight = false;
            this.repEditCustomTextField.MaxLength = 30;
            this.repEditCustomTextField.Name = "repEditCustomTextField";
            // 
            // colOption002
            // 
            this.colOption002.Caption = "Option002";
            this.colOption002.FieldName = "Option002";
            this.colOption002.Name = "colOption002";
            this.colOption002.OptionsColumn.AllowEdit = false;
            this.colOption002.OptionsColumn.AllowFocus = false;
            this.colOption002.OptionsColumn.TabStop = false;
            // 
            // colOption003
            // 
            this.colOption003.Caption = "Option003";
            this.colOption003.FieldName = "Option003";
            this.colOption003.Name = "colOption003";
            this.colOption003.OptionsColumn.AllowEdit = false;
            this.colOption003.OptionsColumn.AllowFocus = false;
            this.colOption003.OptionsColumn.TabStop = false;
            // 
            // colOption004
            // 
            this.colOption004.Caption = "Option004";
            this.colOption004.FieldName = "Option004";
            this.colOption004.Name = "colOption004";
            this.colOption004.OptionsColumn.AllowEdit = false;
            this.colOption004.OptionsColumn.AllowFocus = false;
            this.colOption004.OptionsColumn.TabStop = false;
            // 
            // colOption005
            // 
            this.colOption005.Caption = "Option005";
            this.colOption005.FieldName = "Option005";
            this.colOption005.Name = "colOption005";
            this.colOption005.OptionsColumn.AllowEdit = false;
            this.colOption005.OptionsColumn.AllowFocus = false;
            this.colOption005.OptionsColumn.TabStop = false;
            // 
            // colAlternate
            // 
            this.colAlternate.Caption = "Alternate";
            this.colAlternate.FieldName = "Alternate";
            this.colAlternate.Name = "colAlternate";
            this.colAlternate.OptionsColumn.AllowEdit = false;
            this.colAlternate.OptionsColumn.AllowFocus = false;
            this.colAlternate.OptionsColumn.TabStop = false;
            // 
            // colParmBool001
            // 
            this.colParmBool001.ColumnEdit = this.edrowCheck;
            this.colParmBool001.FieldName = "ParmBool001";
            this.colParmBool001.Name = "colParmBool001";
            this.colParmBool001.OptionsColumn.AllowEdit = false;
            this.colParmBool001.OptionsColumn.AllowFocus = false;
            this.colParmBool001.OptionsColumn.TabStop = false;
            // 
            // edrowCheck
            // 
            this.edrowCheck.AutoHeight = false;
            this.edrowCheck.Name = "edrowCheck";
            // 
            // colIndex
            // 
            this.colIndex.Caption = "Row";
            this.colIndex.FieldName = "Index";
            this.colIndex.Name = "colIndex";
            this.colIndex.OptionsColumn.AllowEdit = false;
            this.colIndex.OptionsColumn.AllowFocus = false;
            this.colIndex.OptionsColumn.TabStop = false;
            // 
            // colParmBool002
            // 
            this.colParmBool002.FieldName = "ParmBool002";
            this.colParmBool002.Name = "colParmBool002";
            this.colParmBool002.OptionsColumn.AllowEdit = false;
            this.colParmBool002.OptionsColumn.AllowFocus = false;
            this.colParmBool002.OptionsColumn.TabStop = false;
            // 
            // colPicked
            // 
            this.colPicked.ColumnEdit = this.edrowCheck;
            this.colPicked.FieldName = "Picked";
            this.colPicked.Name = "colPicked";
            this.colPicked.OptionsColumn.AllowEdit = false;
            this.colPicked.OptionsColumn.AllowFocus = false;
            this.colPicked.OptionsColumn.AllowIncrementalSearch = false;
            this.colPicked.OptionsColumn.AllowMove = false;
            this.colPicked.OptionsColumn.TabStop = false;
            this.colPicked.Visible = true;
            this.colPicked.VisibleIndex = 5;
            // 
            // colToPick
            // 
            this.colToPick.ColumnEdit = this.edrowPickCheck;
            this.colToPick.FieldName = "ToPick";
            this.colToPick.Name = "colToPick";
            this.colToPick.OptionsColumn.AllowMove = false;
            this.colToPick.Visible = true;
            this.colToPick.VisibleIndex = 6;
            // 
            // edrowPickCheck
            // 
            this.edrowPickCheck.AutoHeight = false;
            this.edrowPickCheck.Name = "edrowPickCheck";
            this.edrowPickCheck.EditValueChanged += new System.EventHandler(this.edrowPickCheck_EditValueChanged);
            // 
            // GridLookupItem
            // 
            this.GridLookupItem.AutoHeight = false;
            this.GridLookupItem.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.GridLookupItem.DisplayMember = "Name";
            this.GridLookupItem.Name = "GridLookupItem";
            this.GridLookupItem.NullText = "";
            this.GridLookupItem.ValueMember = "FullName";
            this.GridLookupItem.View = this.gridViewLookup;
            this.GridLookupItem.ViewType = DevExpress.XtraEditors.Repository.GridLookUpViewType.GridView;
            // 
            // gridViewLookup
            // 
            this.gridViewLookup.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colFullName2,
            this.colType1,
            this.colName2,
            this.colIsActive,
            this.colParent,
            this.colManPartNumber1,
            this.colUnitOfMeasure,
            this.colSalesTaxCode1,
            this.colSalesDescription,
            this.colSalesPrice,
            this.colIncomeAccount,
            this.colPurchaseDescription,
            this.colItemCost,
            this.colCOGSAccount,
            this.colPreferredVendor,
            this.colAssetAccount,
            this.colReorderBuildPoint,
            this.colQuantityOnHand,
            this.colAverageCost,
            this.colQuantityOnOrder,
            this.colQuantityOnSalesOrder,
            this.colItemOption001,
            this.colItemOption002,
            this.colItemOption003,
            this.colItemOption004,
            this.colItemOption005,
            this.colParameterString1,
            this.colParameterString2,
            this.colParameterDouble1,
            this.colParameterDouble2});
            this.gridViewLookup.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewLookup.Name = "gridViewLookup";
            this.gridViewLookup.OptionsLayout.Columns.StoreAllOptions = true;
            this.gridViewLookup.OptionsLayout.StoreAllOptions = true;
            this.gridViewLookup.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewLookup.OptionsView.ShowGroupPanel = false;
            this.gridViewLookup.OptionsView.ShowIndicator = false;
            this.gridViewLookup.PaintStyleName = "(Default)";
            // 
            // colFullName2
            // 
            this.colFullName2.Caption = "FullName";
            this.colFullName2.FieldName = "FullName";
            this.colFullName2.Name = "colFullName2";
            // 
            // colType1
            // 
            this.colType1.Caption = "Type";
            this.colType1.FieldName = "Type";
            this.colType1.Name = "colType1";
            // 
            // colName2
            // 
            this.colName2.Caption = "Item";
            this.colName2.FieldName = "Name";
            this.colName2.Name = "colName2";
            this.colName2.Visible = true;
            this.colName2.VisibleIndex = 0;
            // 
            // colIsActive
            // 
            this.colIsActive.Caption = "IsActive";
            this.colIsActive.FieldName = "IsActive";
            this.colIsActive.Name = "colIsActive";
            // 
            // colParent
            // 
            this.colParent.Caption = "Parent";
            this.colParent.FieldName = "Parent";
            this.colParent.Name = "colParent";
            // 
            // colManPartNumber1
            // 
            this.colManPartNumber1.Caption = "ManPartNumber";
            this.colManPartNumber1.FieldName = "ManPartNumber";
            this.colManPartNumber1.Name = "colManPartNumber1";
            // 
            // colUnitOfMeasure
            // 
            this.colUnitOfMeasure.Caption = "UnitOfMeasure";
            this.colUnitOfMeasure.FieldName = "UnitOfMeasure";
            this.colUnitOfMeasure.Name = "colUnitOfMeasure";
            // 
            // colSalesTaxCode1
            // 
            this.colSalesTaxCode1.Caption = "SalesTaxCode";
            this.colSalesTaxCode1.FieldName = "SalesTaxCode";
            this.colSalesTaxCode1.Name = "colSalesTaxCode1";
            // 
            // colSalesDescription
            // 
            this.colSalesDescription.Caption = "Description";
            this.colSalesDescription.FieldName = "SalesDescription";
            this.colSalesDescription.Name = "colSalesDescription";
            this.colSalesDescription.Visible = true;
            this.colSalesDescription.VisibleIndex = 1;
            // 
            // colSalesPrice
            // 
            this.colSalesPrice.Caption = "Price";
            this.colSalesPrice.DisplayFormat.FormatString = "n3";
            this.colSalesPrice.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colSalesPrice.FieldName = "SalesPrice";
            this.colSalesPrice.Name = "colSalesPrice";
            this.colSalesPrice.Visible = true;
            this.colSalesPrice.VisibleIndex = 2;
            // 
            // colIncomeAccount
            // 
            this.colIncomeAccount.Caption = "IncomeAccount";
            this.colIncomeAccount.FieldName = "IncomeAccount";
            this.colIncomeAccount.Name = "colIncomeAccount";
            // 
            // colPurchaseDescription
            // 
            this.colPurchaseDescription.Caption = "PurchaseDescription";
            this.colPurchaseDescription.FieldName = "PurchaseDescription";
            this.colPurchaseDescription.Name = "colPurchaseDescription";
            // 
            // colItemCost
            // 
            this.colItemCost.Caption = "ItemCost";
            this.colItemCost.FieldName = "ItemCost";
            this.colItemCost.Name = "colItemCost";
            // 
            // colCOGSAccount
            // 
            this.colCOGSAccount.Caption = "COGSAccount";
            this.colCOGSAccount.FieldName = "COGSAccount";
            this.colCOGSAccount.Name = "colCOGSAccount";
            // 
            // colPreferredVendor
            // 
            this.colPreferredVendor.Caption = "PreferredVendor";
            this.colPreferredVendor.FieldName = "PreferredVendor";
            this.colPreferredVendor.Name = "colPreferredVendor";
            // 
            // colAssetAccount
            // 
            this.colAssetAccount.Caption = "AssetAccount";
            this.colAssetAccount.FieldName = "AssetAccount";
            this.colAssetAccount.Name = "colAssetAccount";
            // 
            // colReorderBuildPoint
            // 
            this.colReorderBuildPoint.Caption = "ReorderBuildPoint";
            this.colReorderBuildPoint.FieldName = "ReorderBuildPoint";
            this.colReorderBuildPoint.Name = "colReorderBuildPoint";
            // 
            // colQuantityOnHand
            // 
            this.colQuantityOnHand.Caption = "QuantityOnHand";
            this.colQuantityOnHand.FieldName = "QuantityOnHand";
            this.colQuantityOnHand.Name = "colQuantityOnHand";
            // 
            // colAverageCost
            // 
            this.colAverageCost.Caption = "AverageCost";
            this.colAverageCost.FieldName = "AverageCost";
            this.colAverageCost.Name = "colAverageCost";
            // 
            // colQuantityOnOrder
            // 
            this.colQuantityOnOrder.Caption = "QuantityOnOrder";
            this.colQuantityOnOrder.FieldName = "QuantityOnOrder";
            this.colQuantityOnOrder.Name = "colQuantityOnOrder";
            // 
            // colQuantityOnSalesOrder
            // 
            this.colQuantityOnSalesOrder.Caption = "QuantityOnSalesOrder";
            this.colQuantityOnSalesOrder.FieldName = "QuantityOnSalesOrder";
            this.colQuantityOnSalesOrder.Name = "colQuantityOnSalesOrder";
            // 
            // colItemOption001
            // 
            this.colItemOption001.Caption = "ItemOption001";
            this.colItemOption001.FieldName = "ItemOption001";
            this.colItemOption001.Name = "colItemOption001";
            // 
            // colItemOption002
            // 
            this.colItemOption002.Caption = "ItemOption002";
            this.colItemOption002.FieldName = "ItemOption002";
            this.colItemOption002.Name = "colItemOption002";
            // 
            // colItemOption003
            // 
            this.colItemOption003.Caption = "ItemOption003";
            this.colItemOption003.FieldName = "ItemOption003";
            this.colItemOption003.Name = "colItemOption003";
            // 
            // colItemOption004
            // 
            this.colItemOption004.Caption = "ItemOption004";
            this.colItemOption004.FieldName = "ItemOption004";
            this.colItemOption004.Name = "colItemOption004";
            // 
            // colItemOption005
            // 
            this.colItemOption005.Caption = "ItemOption005";
            this.colItemOption005.FieldName = "ItemOption005";
            this.colItemOption005.Name = "colItemOption005";
            // 
            // colParameterString1
            // 
            this.colParameterString1.Caption = "ParameterString1";
            this.colParameterString1.FieldName = "ParameterString1";
            this.colParameterString1.Name = "colParameterString1";
            // 
            // colParameterString2
            // 
            this.colParameterString2.Caption = "ParameterString2";
            this.colParameterString2.FieldName = "ParameterString2";
            this.colParameterString2.Name = "colParameterString2";
            // 
            // colParameterDouble1
            // 
            this.colParameterDouble1.Caption = "ParameterDouble1";
            this.colParameterDouble1.FieldName = "ParameterDouble1";
            this.colParameterDouble1.Name = "colParameterDouble1";
            // 
            // colParameterDouble2
            // 
            this.colParameterDouble2.Caption = "ParameterDouble2";
            this.colParameterDouble2.FieldName = "ParameterDouble2";
            this.colParameterDouble2.Name = "colParameterDouble2";
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 3";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuView),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuPickOrder),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnMarkSelected),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuClose)});
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Custom 3";
            // 
            // mnuView
            // 
            this.mnuView.Caption = "&Hide Picked";
            this.mnuView.Id = 18;
            this.mnuView.Name = "mnuView";
            this.mnuView.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuView_ItemClick);
            // 
            // mnuPickOrder
            // 
            this.mnuPickOrder.Caption = "&Pick Order";
            this.mnuPickOrder.Id = 19;
            this.mnuPickOrder.Name = "mnuPickOrder";
            this.mnuPickOrder.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuPickOrder_ItemClick);
            // 
            // btnMarkSelected
            // 
            this.btnMarkSelected.Caption = "&Mark Selected";
            this.btnMarkSelected.Id = 21;
            this.btnMarkSelected.Name = "btnMarkSelected";
            this.btnMarkSelected.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnMarkSelected_ItemClick);
            // 
            // mnuClose
            // 
            this.mnuClose.Caption = "Close";
            this.mnuClose.Id = 20;
            this.mnuClose.ImageIndex = 4;
            this.mnuClose.Name = "mnuClose";
            this.mnuClose.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.mnuClose.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuClose_ItemClick);
            // 
            // OrderPickForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.ClientSize = new System.Drawing.Size(686, 326);
            this.Controls.Add(this.dgDetail);
            this.Name = "OrderPickForm";
            this.helpBaseForm.SetShowHelp(this, true);
            this.Text = "Pick Form";
            this.Load += new System.EventHandler(this.OrderPickForm_Load);
            this.Controls.SetChildIndex(this.dgDetail, 0);
            ((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsOrderLines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceLines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridviewDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositDollar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboSalesTaxCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repEditCustomTextField)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edrowCheck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edrowPickCheck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridLookupItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewLookup)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl dgDetail;
        private DevExpress.XtraGrid.Views.Grid.GridView gridviewDetail;
        private DevExpress.XtraGrid.Columns.GridColumn colOrderID;
        private DevExpress.XtraGrid.Columns.GridColumn colTxnID;
        private DevExpress.XtraGrid.Columns.GridColumn colItemRef;
        private DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit GridLookupItem;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewLookup;
        private DevExpress.XtraGrid.Columns.GridColumn colFullName2;
        private DevExpress.XtraGrid.Columns.GridColumn colType1;
        private DevExpress.XtraGrid.Columns.GridColumn colName2;
        private DevExpress.XtraGrid.Columns.GridColumn colIsActive;
        private DevExpress.XtraGrid.Columns.GridColumn colParent;
        private DevExpress.XtraGrid.Columns.GridColumn colManPartNumber1;
        private DevExpress.XtraGrid.Columns.GridColumn colUnitOfMeasure;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesTaxCode1;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesPrice;
        private DevExpress.XtraGrid.Columns.GridColumn colIncomeAccount;
        private DevExpress.XtraGrid.Columns.GridColumn colPurchaseDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colItemCost;
        private DevExpress.XtraGrid.Columns.GridColumn colCOGSAccount;
        private DevExpress.XtraGrid.Columns.GridColumn colPreferredVendor;
        private DevExpress.XtraGrid.Columns.GridColumn colAssetAccount;
        private DevExpress.XtraGrid.Columns.GridColumn colReorderBuildPoint;
        private DevExpress.XtraGrid.Columns.GridColumn colQuantityOnHand;
        private DevExpress.XtraGrid.Columns.GridColumn colAverageCost;
        private DevExpress.XtraGrid.Columns.GridColumn colQuantityOnOrder;
        private DevExpress.XtraGrid.Columns.GridColumn colQuantityOnSalesOrder;
        private DevExpress.XtraGrid.Columns.GridColumn colItemOption001;
        private DevExpress.XtraGrid.Columns.GridColumn colItemOption002;
        private DevExpress.XtraGrid.Columns.GridColumn colItemOption003;
        private DevExpress.XtraGrid.Columns.GridColumn colItemOption004;
        private DevExpress.XtraGrid.Columns.GridColumn colItemOption005;
        private DevExpress.XtraGrid.Columns.GridColumn colParameterString1;
        private DevExpress.XtraGrid.Columns.GridColumn colParameterString2;
        private DevExpress.XtraGrid.Columns.GridColumn colParameterDouble1;
        private DevExpress.XtraGrid.Columns.GridColumn colParameterDouble2;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colQuantity;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repNumeric;
        private DevExpress.XtraGrid.Columns.GridColumn colRate;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit editPrice;
        private DevExpress.XtraGrid.Columns.GridColumn colClass;
        private DevExpress.XtraGrid.Columns.GridColumn colAmount;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositDollar;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesTaxCode;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox comboSalesTaxCode;
        private DevExpress.XtraGrid.Columns.GridColumn colItemType;
        private DevExpress.XtraGrid.Columns.GridColumn colRateType;
        private DevExpress.XtraGrid.Columns.GridColumn colOption001;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repEditCustomTextField;
        private DevExpress.XtraGrid.Columns.GridColumn colOption002;
        private DevExpress.XtraGrid.Columns.GridColumn colOption003;
        private DevExpress.XtraGrid.Columns.GridColumn colOption004;
        private DevExpress.XtraGrid.Columns.GridColumn colOption005;
        private DevExpress.XtraGrid.Columns.GridColumn colAlternate;
        private DevExpress.XtraGrid.Columns.GridColumn colParmBool001;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit edrowCheck;
        private DevExpress.XtraGrid.Columns.GridColumn colIndex;
        private DevExpress.XtraGrid.Columns.GridColumn colParmBool002;
        private DevExpress.XtraGrid.Columns.GridColumn colPicked;
        private DevExpress.XtraGrid.Columns.GridColumn colToPick;
        private System.Windows.Forms.BindingSource bindingSourceLines;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem mnuView;
        private DevExpress.XtraBars.BarButtonItem mnuPickOrder;
        private DevExpress.XtraBars.BarButtonItem mnuClose;
        private DevExpress.XtraBars.BarButtonItem btnMarkSelected;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit edrowPickCheck;
    }
}
