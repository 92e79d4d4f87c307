namespace DALROTIX
{
    partial class TalvoRoForm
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
            this.bindingSourceLines = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSourceItem = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSourceCustomer = new System.Windows.Forms.BindingSource(this.components);
            this.groupHeader = new DevExpress.XtraEditors.GroupControl();
            this.lblCustomer = new DevExpress.XtraEditors.LabelControl();
            this.lookupCustomer = new DevExpress.XtraEditors.LookUpEdit();
            this.lblRefNumber = new DevExpress.XtraEditors.LabelControl();
            this.txtRefNumber = new DevExpress.XtraEditors.TextEdit();
            this.lblDate = new DevExpress.XtraEditors.LabelControl();
            this.dateOrder = new DevExpress.XtraEditors.DateEdit();
            this.lblPONumber = new DevExpress.XtraEditors.LabelControl();
            this.txtPONumber = new DevExpress.XtraEditors.TextEdit();
            this.lblSalesRep = new DevExpress.XtraEditors.LabelControl();
            this.comboSalesRep = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblShipMethod = new DevExpress.XtraEditors.LabelControl();
            this.comboShipMethod = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblCustomerMsg = new DevExpress.XtraEditors.LabelControl();
            this.comboCustomerMsg = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblSalesTaxCode = new DevExpress.XtraEditors.LabelControl();
            this.comboSalesTaxCode = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblTotal = new DevExpress.XtraEditors.LabelControl();
            this.tabOrder = new DevExpress.XtraTab.XtraTabControl();
            this.tabDetail = new DevExpress.XtraTab.XtraTabPage();
            this.tabCustomFields = new DevExpress.XtraTab.XtraTabPage();
            this.gridDetail = new DevExpress.XtraGrid.GridControl();
            this.gridviewDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colItemRef = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQuantity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colClass = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesTaxCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExtWeight = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVendor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOption001 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOption002 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOption003 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOption004 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOption005 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOption006 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOption007 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOption008 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOption009 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colParmBool001 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colParmBool002 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.editItem = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.repNumeric = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.editPrice = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.editTaxCode = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.editVendor = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.editComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.barOrder = new DevExpress.XtraBars.Bar();
            this.mnuSave = new DevExpress.XtraBars.BarButtonItem();
            this.mnuSaveInvoice = new DevExpress.XtraBars.BarButtonItem();
            this.mnuSavePick = new DevExpress.XtraBars.BarButtonItem();
            this.mnuSavePurchase = new DevExpress.XtraBars.BarButtonItem();
            this.mnuOpen = new DevExpress.XtraBars.BarButtonItem();
            this.mnuHistory = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsOrderLines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceLines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceCustomer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupHeader)).BeginInit();
            this.groupHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookupCustomer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboSalesRep.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboShipMethod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboCustomerMsg.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboSalesTaxCode.Properties)).BeginInit();
            this.tabOrder.SuspendLayout();
            this.tabDetail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridviewDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTaxCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editVendor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editComboBox)).BeginInit();
            this.SuspendLayout();
            // 
            // BaseFormBarManager
            // 
            this.BaseFormBarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barOrder});
            this.BaseFormBarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.mnuSave,
            this.mnuSaveInvoice,
            this.mnuSavePick,
            this.mnuSavePurchase,
            this.mnuOpen,
            this.mnuHistory});
            this.BaseFormBarManager.MainMenu = this.barOrder;
            this.BaseFormBarManager.MaxItemId = 6;
            // 
            // sbarStatus
            // 
            this.sbarStatus.OptionsBar.AllowQuickCustomization = false;
            this.sbarStatus.OptionsBar.DrawDragBorder = false;
            this.sbarStatus.OptionsBar.UseWholeRow = true;
            // 
            // barOrder
            // 
            this.barOrder.BarName = "Order";
            this.barOrder.DockCol = 0;
            this.barOrder.DockRow = 0;
            this.barOrder.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barOrder.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuSave),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuSaveInvoice),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuSavePick),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuSavePurchase),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuOpen),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuHistory)});
            this.barOrder.OptionsBar.UseWholeRow = true;
            this.barOrder.Text = "Order";
            // 
            // mnuSave
            // 
            this.mnuSave.Caption = "&Save";
            this.mnuSave.Id = 0;
            this.mnuSave.Name = "mnuSave";
            this.mnuSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuSave_ItemClick);
            // 
            // mnuSaveInvoice
            // 
            this.mnuSaveInvoice.Caption = "Save and Convert to &Invoice";
            this.mnuSaveInvoice.Id = 1;
            this.mnuSaveInvoice.Name = "mnuSaveInvoice";
            this.mnuSaveInvoice.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuSave_ItemClick);
            // 
            // mnuSavePick
            // 
            this.mnuSavePick.Caption = "Save and &Pick";
            this.mnuSavePick.Id = 2;
            this.mnuSavePick.Name = "mnuSavePick";
            this.mnuSavePick.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuSave_ItemClick);
            // 
            // mnuSavePurchase
            // 
            this.mnuSavePurchase.Caption = "Save and Convert to P&urchase Orders";
            this.mnuSavePurchase.Id = 3;
            this.mnuSavePurchase.Name = "mnuSavePurchase";
            this.mnuSavePurchase.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuSave_ItemClick);
            // 
            // mnuOpen
            // 
            this.mnuOpen.Caption = "&Open";
            this.mnuOpen.Id = 4;
            this.mnuOpen.Name = "mnuOpen";
            this.mnuOpen.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuOpen_ItemClick);
            // 
            // mnuHistory
            // 
            this.mnuHistory.Caption = "&History";
            this.mnuHistory.Id = 5;
            this.mnuHistory.Name = "mnuHistory";
            this.mnuHistory.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuHistory_ItemClick);
            // 
            // dsOrderLines
            // 
            this.dsOrderLines.DataSetName = "OrderLines";
            this.dsOrderLines.Locale = new System.Globalization.CultureInfo("en-US");
            // 
            // bindingSourceLines
            // 
            this.bindingSourceLines.DataMember = "DetailData";
            this.bindingSourceLines.DataSource = this.dsOrderLines;
            // 
            // bindingSourceItem
            // 
            this.bindingSourceItem.DataMember = "ItemData";
            // 
            // bindingSourceCustomer
            // 
            this.bindingSourceCustomer.DataMember = "CustData";
            // 
            // groupHeader
            // 
            this.groupHeader.Controls.Add(this.lblCustomer);
            this.groupHeader.Controls.Add(this.lookupCustomer);
            this.groupHeader.Controls.Add(this.lblRefNumber);
            this.groupHeader.Controls.Add(this.txtRefNumber);
            this.groupHeader.Controls.Add(this.lblDate);
            this.groupHeader.Controls.Add(this.dateOrder);
            this.groupHeader.Controls.Add(this.lblPONumber);
            this.groupHeader.Controls.Add(this.txtPONumber);
            this.groupHeader.Controls.Add(this.lblSalesRep);
            this.groupHeader.Controls.Add(this.comboSalesRep);
            this.groupHeader.Controls.Add(this.lblShipMethod);
            this.groupHeader.Controls.Add(this.comboShipMethod);
            this.groupHeader.Controls.Add(this.lblCustomerMsg);
            this.groupHeader.Controls.Add(this.comboCustomerMsg);
            this.groupHeader.Controls.Add(this.lblSalesTaxCode);
            this.groupHeader.Controls.Add(this.comboSalesTaxCode);
            this.groupHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupHeader.Location = new System.Drawing.Point(0, 24);
            this.groupHeader.Name = "groupHeader";
            this.groupHeader.Size = new System.Drawing.Size(720, 142);
            this.groupHeader.TabIndex = 0;
            this.groupHeader.Text = "Customer";
            // 
            // lblCustomer
            // 
            this.lblCustomer.Location = new System.Drawing.Point(12, 31);
            this.lblCustomer.Name = "lblCustomer";
            this.lblCustomer.TabIndex = 0;
            this.lblCustomer.Text = "Customer";
            // 
            // lookupCustomer
            // 
            this.lookupCustomer.Properties.DataSource = this.bindingSourceCustomer;
            this.lookupCustomer.Properties.DisplayMember = "CustomerName";
            this.lookupCustomer.Properties.NullText = "";
            this.lookupCustomer.Properties.ValueMember = "CustomerName";
            this.lookupCustomer.EditValueChanged += new System.EventHandler(this.lookupCustomer_EditValueChanged);
            this.lookupCustomer.Location = new System.Drawing.Point(102, 28);
            this.lookupCustomer.Name = "lookupCustomer";
            this.lookupCustomer.Size = new System.Drawing.Size(250, 22);
            this.lookupCustomer.TabIndex = 1;
            // 
            // lblRefNumber
            // 
            this.lblRefNumber.Location = new System.Drawing.Point(372, 31);
            this.lblRefNumber.Name = "lblRefNumber";
            this.lblRefNumber.TabIndex = 2;
            this.lblRefNumber.Text = "Number";
            // 
            // txtRefNumber
            // 
            this.txtRefNumber.Location = new System.Drawing.Point(462, 28);
            this.txtRefNumber.Name = "txtRefNumber";
            this.txtRefNumber.Size = new System.Drawing.Size(250, 22);
            this.txtRefNumber.TabIndex = 3;
            // 
            // lblDate
            // 
            this.lblDate.Location = new System.Drawing.Point(12, 59);
            this.lblDate.Name = "lblDate";
            this.lblDate.TabIndex = 4;
            this.lblDate.Text = "Date";
            // 
            // dateOrder
            // 
            this.dateOrder.Location = new System.Drawing.Point(102, 56);
            this.dateOrder.Name = "dateOrder";
            this.dateOrder.Size = new System.Drawing.Size(250, 22);
            this.dateOrder.TabIndex = 5;
            // 
            // lblPONumber
            // 
            this.lblPONumber.Location = new System.Drawing.Point(372, 59);
            this.lblPONumber.Name = "lblPONumber";
            this.lblPONumber.TabIndex = 6;
            this.lblPONumber.Text = "PO Number";
            // 
            // txtPONumber
            // 
            this.txtPONumber.Location = new System.Drawing.Point(462, 56);
            this.txtPONumber.Name = "txtPONumber";
            this.txtPONumber.Size = new System.Drawing.Size(250, 22);
            this.txtPONumber.TabIndex = 7;
            // 
            // lblSalesRep
            // 
            this.lblSalesRep.Location = new System.Drawing.Point(12, 87);
            this.lblSalesRep.Name = "lblSalesRep";
            this.lblSalesRep.TabIndex = 8;
            this.lblSalesRep.Text = "Sales Rep";
            // 
            // comboSalesRep
            // 
            this.comboSalesRep.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboSalesRep.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboSalesRep.Location = new System.Drawing.Point(102, 84);
            this.comboSalesRep.Name = "comboSalesRep";
            this.comboSalesRep.Size = new System.Drawing.Size(250, 22);
            this.comboSalesRep.TabIndex = 9;
            // 
            // lblShipMethod
            // 
            this.lblShipMethod.Location = new System.Drawing.Point(372, 87);
            this.lblShipMethod.Name = "lblShipMethod";
            this.lblShipMethod.TabIndex = 10;
            this.lblShipMethod.Text = "Ship Via";
            // 
            // comboShipMethod
            // 
            this.comboShipMethod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboShipMethod.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboShipMethod.Location = new System.Drawing.Point(462, 84);
            this.comboShipMethod.Name = "comboShipMethod";
            this.comboShipMethod.Size = new System.Drawing.Size(250, 22);
            this.comboShipMethod.TabIndex = 11;
            // 
            // lblCustomerMsg
            // 
            this.lblCustomerMsg.Location = new System.Drawing.Point(12, 115);
            this.lblCustomerMsg.Name = "lblCustomerMsg";
            this.lblCustomerMsg.TabIndex = 12;
            this.lblCustomerMsg.Text = "Message";
            // 
            // comboCustomerMsg
            // 
            this.comboCustomerMsg.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboCustomerMsg.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboCustomerMsg.Location = new System.Drawing.Point(102, 112);
            this.comboCustomerMsg.Name = "comboCustomerMsg";
            this.comboCustomerMsg.Size = new System.Drawing.Size(250, 22);
            this.comboCustomerMsg.TabIndex = 13;
            // 
            // lblSalesTaxCode
            // 
            this.lblSalesTaxCode.Location = new System.Drawing.Point(372, 115);
            this.lblSalesTaxCode.Name = "lblSalesTaxCode";
            this.lblSalesTaxCode.TabIndex = 14;
            this.lblSalesTaxCode.Text = "Tax Code";
            // 
            // comboSalesTaxCode
            // 
            this.comboSalesTaxCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboSalesTaxCode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboSalesTaxCode.Location = new System.Drawing.Point(462, 112);
            this.comboSalesTaxCode.Name = "comboSalesTaxCode";
            this.comboSalesTaxCode.Size = new System.Drawing.Size(250, 22);
            this.comboSalesTaxCode.TabIndex = 15;
            // 
            // lblTotal
            // 
            this.lblTotal.Appearance.Options.UseTextOptions = true;
            this.lblTotal.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblTotal.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.TabIndex = 2;
            this.lblTotal.Text = "Total 0.00";
            // 
            // tabOrder
            // 
            this.tabOrder.Controls.Add(this.tabDetail);
            this.tabOrder.Controls.Add(this.tabCustomFields);
            this.tabOrder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabOrder.Enabled = false;
            this.tabOrder.Location = new System.Drawing.Point(0, 166);
            this.tabOrder.Name = "tabOrder";
            this.tabOrder.Size = new System.Drawing.Size(720, 300);
            this.tabOrder.TabIndex = 1;
            // 
            // tabDetail
            // 
            this.tabDetail.Controls.Add(this.gridDetail);
            this.tabDetail.Name = "tabDetail";
            this.tabDetail.Text = "Lines";
            // 
            // tabCustomFields
            // 
            this.tabCustomFields.Name = "tabCustomFields";
            this.tabCustomFields.Text = "Customer Fields";
            // 
            // gridDetail
            // 
            this.gridDetail.DataSource = this.bindingSourceLines;
            this.gridDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDetail.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridDetail.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridDetail.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridDetail.MainView = this.gridviewDetail;
            this.gridDetail.MenuManager = this.BaseFormBarManager;
            this.gridDetail.Name = "gridDetail";
            this.gridDetail.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.editItem,
            this.repNumeric,
            this.editPrice,
            this.editTaxCode,
            this.editVendor,
            this.editComboBox});
            this.gridDetail.TabIndex = 0;
            this.gridDetail.UseEmbeddedNavigator = true;
            this.gridDetail.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridviewDetail});
            // 
            // gridviewDetail
            // 
            this.gridviewDetail.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colItemRef,
            this.colDescription,
            this.colQuantity,
            this.colRate,
            this.colAmount,
            this.colClass,
            this.colSalesTaxCode,
            this.colExtWeight,
            this.colVendor,
            this.colOption001,
            this.colOption002,
            this.colOption003,
            this.colOption004,
            this.colOption005,
            this.colOption006,
            this.colOption007,
            this.colOption008,
            this.colOption009,
            this.colParmBool001,
            this.colParmBool002});
            this.gridviewDetail.GridControl = this.gridDetail;
            this.gridviewDetail.Name = "gridviewDetail";
            this.gridviewDetail.OptionsCustomization.AllowGroup = false;
            this.gridviewDetail.OptionsCustomization.AllowSort = false;
            this.gridviewDetail.OptionsNavigation.EnterMoveNextColumn = true;
            this.gridviewDetail.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.gridviewDetail.OptionsView.ShowGroupPanel = false;
            this.gridviewDetail.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridviewDetail_CellValueChanged);
            this.gridviewDetail.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.gridviewDetail_InitNewRow);
            this.gridviewDetail.RowUpdated += new DevExpress.XtraGrid.Views.Base.RowObjectEventHandler(this.gridviewDetail_RowUpdated);
            // 
            // colItemRef
            // 
            this.colItemRef.Caption = "Item";
            this.colItemRef.ColumnEdit = this.editItem;
            this.colItemRef.FieldName = "ItemRef";
            this.colItemRef.Name = "colItemRef";
            this.colItemRef.Visible = true;
            this.colItemRef.VisibleIndex = 0;
            // 
            // colDescription
            // 
            this.colDescription.Caption = "Description";
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.Visible = true;
            this.colDescription.VisibleIndex = 1;
            // 
            // colQuantity
            // 
            this.colQuantity.AppearanceCell.Options.UseTextOptions = true;
            this.colQuantity.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.colQuantity.Caption = "Quantity";
            this.colQuantity.ColumnEdit = this.repNumeric;
            this.colQuantity.FieldName = "Quantity";
            this.colQuantity.Name = "colQuantity";
            this.colQuantity.Visible = true;
            this.colQuantity.VisibleIndex = 2;
            // 
            // colRate
            // 
            this.colRate.AppearanceCell.Options.UseTextOptions = true;
            this.colRate.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.colRate.Caption = "Rate";
            this.colRate.ColumnEdit = this.editPrice;
            this.colRate.FieldName = "Rate";
            this.colRate.Name = "colRate";
            this.colRate.Visible = true;
            this.colRate.VisibleIndex = 3;
            // 
            // colAmount
            // 
            this.colAmount.AppearanceCell.Options.UseTextOptions = true;
            this.colAmount.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.colAmount.OptionsColumn.AllowEdit = false;
            this.colAmount.OptionsColumn.AllowFocus = false;
            this.colAmount.Caption = "Amount";
            this.colAmount.FieldName = "Amount";
            this.colAmount.Name = "colAmount";
            this.colAmount.Visible = true;
            this.colAmount.VisibleIndex = 4;
            // 
            // colClass
            // 
            this.colClass.Caption = "Class";
            this.colClass.FieldName = "Class";
            this.colClass.Name = "colClass";
            this.colClass.Visible = true;
            this.colClass.VisibleIndex = 5;
            // 
            // colSalesTaxCode
            // 
            this.colSalesTaxCode.Caption = "Tax";
            this.colSalesTaxCode.ColumnEdit = this.editTaxCode;
            this.colSalesTaxCode.FieldName = "SalesTaxCode";
            this.colSalesTaxCode.Name = "colSalesTaxCode";
            this.colSalesTaxCode.Visible = true;
            this.colSalesTaxCode.VisibleIndex = 6;
            // 
            // colExtWeight
            // 
            this.colExtWeight.AppearanceCell.Options.UseTextOptions = true;
            this.colExtWeight.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.colExtWeight.OptionsColumn.AllowEdit = false;
            this.colExtWeight.OptionsColumn.AllowFocus = false;
            this.colExtWeight.Caption = "Weight";
            this.colExtWeight.FieldName = "CalcWeight";
            this.colExtWeight.Name = "colExtWeight";
            // 
            // colVendor
            // 
            this.colVendor.Caption = "Vendor";
            this.colVendor.ColumnEdit = this.editVendor;
            this.colVendor.FieldName = "Vendor";
            this.colVendor.Name = "colVendor";
            // 
            // colOption001
            // 
            this.colOption001.Caption = "Option001";
            this.colOption001.FieldName = "Option001";
            this.colOption001.Name = "colOption001";
            // 
            // colOption002
            // 
            this.colOption002.Caption = "Option002";
            this.colOption002.FieldName = "Option002";
            this.colOption002.Name = "colOption002";
            // 
            // colOption003
            // 
            this.colOption003.Caption = "Option003";
            this.colOption003.FieldName = "Option003";
            this.colOption003.Name = "colOption003";
            // 
            // colOption004
            // 
            this.colOption004.Caption = "Option004";
            this.colOption004.FieldName = "Option004";
            this.colOption004.Name = "colOption004";
            // 
            // colOption005
            // 
            this.colOption005.Caption = "Option005";
            this.colOption005.FieldName = "Option005";
            this.colOption005.Name = "colOption005";
            // 
            // colOption006
            // 
            this.colOption006.Caption = "Option006";
            this.colOption006.FieldName = "Option006";
            this.colOption006.Name = "colOption006";
            // 
            // colOption007
            // 
            this.colOption007.Caption = "Option007";
            this.colOption007.FieldName = "Option007";
            this.colOption007.Name = "colOption007";
            // 
            // colOption008
            // 
            this.colOption008.Caption = "Option008";
            this.colOption008.FieldName = "Option008";
            this.colOption008.Name = "colOption008";
            // 
            // colOption009
            // 
            this.colOption009.Caption = "Option009";
            this.colOption009.FieldName = "Option009";
            this.colOption009.Name = "colOption009";
            // 
            // colParmBool001
            // 
            this.colParmBool001.Caption = "ParmBool001";
            this.colParmBool001.FieldName = "ParmBool001";
            this.colParmBool001.Name = "colParmBool001";
            // 
            // colParmBool002
            // 
            this.colParmBool002.Caption = "ParmBool002";
            this.colParmBool002.FieldName = "ParmBool002";
            this.colParmBool002.Name = "colParmBool002";
            // 
            // editItem
            // 
            this.editItem.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.editItem.DataSource = this.bindingSourceItem;
            this.editItem.DisplayMember = "FullName";
            this.editItem.Name = "editItem";
            this.editItem.NullText = "";
            this.editItem.ValueMember = "FullName";
            // 
            // repNumeric
            // 
            this.repNumeric.Mask.EditMask = "n2";
            this.repNumeric.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.repNumeric.Name = "repNumeric";
            // 
            // editPrice
            // 
            this.editPrice.Mask.EditMask = "n5";
            this.editPrice.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.editPrice.Name = "editPrice";
            // 
            // editTaxCode
            // 
            this.editTaxCode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.editTaxCode.Name = "editTaxCode";
            this.editTaxCode.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // editVendor
            // 
            this.editVendor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.editVendor.Name = "editVendor";
            this.editVendor.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // editComboBox
            // 
            this.editComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.editComboBox.Name = "editComboBox";
            // 
            // TalvoRoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.ClientSize = new System.Drawing.Size(720, 520);
            this.Controls.Add(this.tabOrder);
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.groupHeader);
            this.Name = "TalvoRoForm";
            this.helpBaseForm.SetShowHelp(this, true);
            this.Text = "Invoice";
            this.Controls.SetChildIndex(this.groupHeader, 0);
            this.Controls.SetChildIndex(this.lblTotal, 0);
            this.Controls.SetChildIndex(this.tabOrder, 0);
            ((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsOrderLines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceLines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceCustomer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupHeader)).EndInit();
            this.groupHeader.ResumeLayout(false);
            this.groupHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookupCustomer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboSalesRep.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboShipMethod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboCustomerMsg.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboSalesTaxCode.Properties)).EndInit();
            this.tabOrder.ResumeLayout(false);
            this.tabDetail.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridviewDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTaxCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editVendor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editComboBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DALROTIX.OrderLines dsOrderLines;
        private System.Windows.Forms.BindingSource bindingSourceLines;
        private System.Windows.Forms.BindingSource bindingSourceItem;
        private System.Windows.Forms.BindingSource bindingSourceCustomer;
        private DevExpress.XtraEditors.GroupControl groupHeader;
        private DevExpress.XtraEditors.LabelControl lblCustomer;
        private DevExpress.XtraEditors.LookUpEdit lookupCustomer;
        private DevExpress.XtraEditors.LabelControl lblRefNumber;
        private DevExpress.XtraEditors.TextEdit txtRefNumber;
        private DevExpress.XtraEditors.LabelControl lblDate;
        private DevExpress.XtraEditors.DateEdit dateOrder;
        private DevExpress.XtraEditors.LabelControl lblPONumber;
        private DevExpress.XtraEditors.TextEdit txtPONumber;
        private DevExpress.XtraEditors.LabelControl lblSalesRep;
        private DevExpress.XtraEditors.ComboBoxEdit comboSalesRep;
        private DevExpress.XtraEditors.LabelControl lblShipMethod;
        private DevExpress.XtraEditors.ComboBoxEdit comboShipMethod;
        private DevExpress.XtraEditors.LabelControl lblCustomerMsg;
        private DevExpress.XtraEditors.ComboBoxEdit comboCustomerMsg;
        private DevExpress.XtraEditors.LabelControl lblSalesTaxCode;
        private DevExpress.XtraEditors.ComboBoxEdit comboSalesTaxCode;
        private DevExpress.XtraEditors.LabelControl lblTotal;
        private DevExpress.XtraTab.XtraTabControl tabOrder;
        internal DevExpress.XtraTab.XtraTabPage tabDetail;
        private DevExpress.XtraTab.XtraTabPage tabCustomFields;
        private DevExpress.XtraGrid.GridControl gridDetail;
        internal DevExpress.XtraGrid.Views.Grid.GridView gridviewDetail;
        internal DevExpress.XtraGrid.Columns.GridColumn colItemRef;
        internal DevExpress.XtraGrid.Columns.GridColumn colDescription;
        internal DevExpress.XtraGrid.Columns.GridColumn colQuantity;
        internal DevExpress.XtraGrid.Columns.GridColumn colRate;
        internal DevExpress.XtraGrid.Columns.GridColumn colAmount;
        internal DevExpress.XtraGrid.Columns.GridColumn colClass;
        internal DevExpress.XtraGrid.Columns.GridColumn colSalesTaxCode;
        internal DevExpress.XtraGrid.Columns.GridColumn colExtWeight;
        internal DevExpress.XtraGrid.Columns.GridColumn colVendor;
        internal DevExpress.XtraGrid.Columns.GridColumn colOption001;
        internal DevExpress.XtraGrid.Columns.GridColumn colOption002;
        internal DevExpress.XtraGrid.Columns.GridColumn colOption003;
        internal DevExpress.XtraGrid.Columns.GridColumn colOption004;
        internal DevExpress.XtraGrid.Columns.GridColumn colOption005;
        internal DevExpress.XtraGrid.Columns.GridColumn colOption006;
        internal DevExpress.XtraGrid.Columns.GridColumn colOption007;
        internal DevExpress.XtraGrid.Columns.GridColumn colOption008;
        internal DevExpress.XtraGrid.Columns.GridColumn colOption009;
        internal DevExpress.XtraGrid.Columns.GridColumn colParmBool001;
        internal DevExpress.XtraGrid.Columns.GridColumn colParmBool002;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit editItem;
        internal DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repNumeric;
        internal DevExpress.XtraEditors.Repository.RepositoryItemTextEdit editPrice;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox editTaxCode;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox editVendor;
        internal DevExpress.XtraEditors.Repository.RepositoryItemComboBox editComboBox;
        private DevExpress.XtraBars.Bar barOrder;
        private DevExpress.XtraBars.BarButtonItem mnuSave;
        private DevExpress.XtraBars.BarButtonItem mnuSaveInvoice;
        private DevExpress.XtraBars.BarButtonItem mnuSavePick;
        private DevExpress.XtraBars.BarButtonItem mnuSavePurchase;
        private DevExpress.XtraBars.BarButtonItem mnuOpen;
        private DevExpress.XtraBars.BarButtonItem mnuHistory;
    }
}
