/*
 * Loads orders of one chosen type into a read-only, multi-select grid, filtered by a date range
 * and optionally by one customer, and then sends all or the selected rows to a print preview. The
 * Load handler sets defaults and creates the order feature settings. btnLoadOrder_Click builds
 * filters from the current control state, replaces dsOrders and rebinds the grid. It also records
 * the type it loaded, so a later change to the type combo does not change how printOrders reads
 * the rows. printOrders calls addOrders for each row to fetch the order and its customer again and
 * collect them, then shows the report form.
 */
using DALROTIX.Quick;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace DALROTIX
{
	public class ReprintOrder : BaseIIForm
	{
		private System.ComponentModel.IContainer components;
		private GroupControl groupControl1;
		private TextEdit txtCustomer;
		private SimpleButton btnSelectedCustomer;
		private SimpleButton btnAllCustomer;
		private GroupControl groupControl2;
		private DateEdit dateEnd;
		private DateEdit dateBegin;
		private ComboBoxEdit comboDate;
		private DevExpress.XtraGrid.GridControl dgInvoice;
		private GridView gridViewOrder;
		private DALROTIXQuickInvoice dsOrders;
		private BindingSource bindingSourceOrder;
		private LabelControl labelControl1;
		private ComboBoxEdit comboOrderType;
		private GroupControl groupControl3;
		private SimpleButton btnLoadOrder;
		private GridColumn colOrderID;
		private GridColumn colCustomerName;
		private GridColumn colProject;
		private GridColumn colCustomerFullName;
		private GridColumn colRefNumber;
		private GridColumn colTransDate;
		private GridColumn colIsActive;
		private GridColumn colIsPending;
		private GridColumn colIsFinanceCharge;
		private GridColumn colIsPaid;
		private GridColumn colIsToBePrinted;
		private GridColumn colIsToBeEmailed;
		private GridColumn colIsManuallyClosed;
		private GridColumn colIsFullyInvoiced;
		private GridColumn colDueDate;
		private GridColumn colShipDate;
		private GridColumn colSuggestedDiscountDate;
		private GridColumn colSubtotal;
		private GridColumn colSalesTaxTotal;
		private GridColumn colAppliedAmount;
		private GridColumn colAmountTotal;
		private GridColumn colAmountOpen;
		private GridColumn colSalesTaxPercentage;
		private GridColumn colSuggestedDiscountAmount;
		private GridColumn colClass;
		private GridColumn colARAccount;
		private GridColumn colTemplate;
		private GridColumn colTerms;
		private GridColumn colSalesRep;
		private GridColumn colShipMethod;
		private GridColumn colItemSalesTax;
		private GridColumn colCustomerMsg;
		private GridColumn colBillAddress0;
		private GridColumn colBillAddress1;
		private GridColumn colBillAddress2;
		private GridColumn colBillAddress3;
		private GridColumn colBillAddress4;
		private GridColumn colBillAddress5;
		private GridColumn colBillCity;
		private GridColumn colBillState;
		private GridColumn colBillPostalCode;
		private GridColumn colBillCountry;
		private GridColumn colShipAddress0;
		private GridColumn colShipAddress1;
		private GridColumn colShipAddress2;
		private GridColumn colShipAddress3;
		private GridColumn colShipAddress4;
		private GridColumn colShipAddress5;
		private GridColumn colShipCity;
		private GridColumn colShipState;
		private GridColumn colShipPostalCode;
		private GridColumn colShipCountry;
		private GridColumn colCustomerTaxCode;
		private GridColumn colCustomerSalesTaxCode;
		private GridColumn colPONumber;
		private GridColumn colFOB;
		private GridColumn colMemo;
		private GridColumn colOrderType;
		private GridColumn colIndex;
		private GridColumn colOther;
		private GridColumn colOrderOption001;
		private GridColumn colOrderOption002;
		private GridColumn colOrderOption003;
		private GridColumn colOrderOption004;
		private GridColumn colOrderOption005;
		private GridColumn colOrderOption006;
		private GridColumn colOrderOption007;
		private GridColumn colBillAddressBlock;
		private GridColumn colShipAddressBlock;
		private SimpleButton btnProcessSelected;
		private SimpleButton btnProcessAll;
		/// <summary>
		/// When true no customer filter is applied; when false, btnLoadOrder_Click reads
		/// companyCustomer.ID, so it relies on a customer having been picked in the lookup dialog.
		/// </summary>
		bool AllCustomers;
		/// <summary>
		/// Set only after a successful load; until then it stays null, and printOrders treats that
		/// as Invoice.
		/// </summary>
		string loadedOrderType;
		TalvoRoParm companyParm;
		/// <summary>
		/// Assigned only when the lookup dialog returns OK; choosing "All" leaves the old value in
		/// place and only the flag changes.
		/// </summary>
		Customer companyCustomer;
		/// <summary>
		/// Customer list handed to the lookup dialog; CustomerRefreshing swaps it whenever the
		/// shared customer dataset reloads.
		/// </summary>
		protected DALROTIXQuickInvoice dsCustomer;
		protected DALROTIXDatasetCustomer _CustomerData;
		DALROTIXReportExpress formReporter;
		/// <summary>
		/// Created in ReprintOrder_Load; addOrders dereferences it, so printing depends on Load
		/// having run.
		/// </summary>
		OrderFeature FormOrderFeature;

		protected override void Dispose( bool disposing )
		{
			// components owns the binding source created in InitializeComponent.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
			this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
			this.txtCustomer = new DevExpress.XtraEditors.TextEdit();
			this.btnSelectedCustomer = new DevExpress.XtraEditors.SimpleButton();
			this.btnAllCustomer = new DevExpress.XtraEditors.SimpleButton();
			this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
			this.dateEnd = new DevExpress.XtraEditors.DateEdit();
			this.dateBegin = new DevExpress.XtraEditors.DateEdit();
			this.comboDate = new DevExpress.XtraEditors.ComboBoxEdit();
			this.dgInvoice = new DevExpress.XtraGrid.GridControl();
			this.bindingSourceOrder = new System.Windows.Forms.BindingSource(this.components);
			this.dsOrders = new DALROTIX.DALROTIXQuickInvoice();
			this.gridViewOrder = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colOrderID = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCustomerName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colProject = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCustomerFullName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colRefNumber = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colTransDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colIsActive = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colIsPending = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colIsFinanceCharge = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colIsPaid = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colIsToBePrinted = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colIsToBeEmailed = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colIsManuallyClosed = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colIsFullyInvoiced = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDueDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colShipDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSuggestedDiscountDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSubtotal = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSalesTaxTotal = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colAppliedAmount = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colAmountTotal = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colAmountOpen = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSalesTaxPercentage = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSuggestedDiscountAmount = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colClass = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colARAccount = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colTemplate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colTerms = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSalesRep = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colShipMethod = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemSalesTax = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCustomerMsg = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colBillAddress0 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colBillAddress1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colBillAddress2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colBillAddress3 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colBillAddress4 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colBillAddress5 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colBillCity = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colBillState = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colBillPostalCode = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colBillCountry = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colShipAddress0 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colShipAddress1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colShipAddress2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colShipAddress3 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colShipAddress4 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colShipAddress5 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colShipCity = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colShipState = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colShipPostalCode = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colShipCountry = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCustomerTaxCode = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCustomerSalesTaxCode = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colPONumber = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colFOB = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colMemo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colOrderType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colIndex = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colOther = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colOrderOption001 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colOrderOption002 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colOrderOption003 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colOrderOption004 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colOrderOption005 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colOrderOption006 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colOrderOption007 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colBillAddressBlock = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colShipAddressBlock = new DevExpress.XtraGrid.Columns.GridColumn();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.comboOrderType = new DevExpress.XtraEditors.ComboBoxEdit();
			this.groupControl3 = new DevExpress.XtraEditors.GroupControl();
			this.btnProcessSelected = new DevExpress.XtraEditors.SimpleButton();
			this.btnProcessAll = new DevExpress.XtraEditors.SimpleButton();
			this.btnLoadOrder = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
			this.groupControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtCustomer.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
			this.groupControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dateEnd.Properties.VistaTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEnd.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateBegin.Properties.VistaTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateBegin.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboDate.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgInvoice)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceOrder)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dsOrders)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewOrder)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboOrderType.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl3)).BeginInit();
			this.groupControl3.SuspendLayout();
			this.SuspendLayout();
			// 
			// sbarStatus
			// 
			this.sbarStatus.OptionsBar.AllowQuickCustomization = false;
			this.sbarStatus.OptionsBar.DrawDragBorder = false;
			this.sbarStatus.OptionsBar.UseWholeRow = true;
			// 
			// groupControl1
			// 
			this.groupControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupControl1.Controls.Add(this.txtCustomer);
			this.groupControl1.Controls.Add(this.btnSelectedCustomer);
			this.groupControl1.Controls.Add(this.btnAllCustomer);
			this.groupControl1.Location = new System.Drawing.Point(13, 13);
			this.groupControl1.Name = "groupControl1";
			this.groupControl1.Size = new System.Drawing.Size(526, 86);
			this.groupControl1.TabIndex = 4;
			this.groupControl1.Text = "Customer";
			// 
			// txtCustomer
			// 
			this.txtCustomer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtCustomer.Location = new System.Drawing.Point(107, 43);
			this.txtCustomer.MenuManager = this.BaseFormBarManager;
			this.txtCustomer.Name = "txtCustomer";
			this.txtCustomer.Properties.ReadOnly = true;
			this.txtCustomer.Size = new System.Drawing.Size(414, 22);
			this.txtCustomer.TabIndex = 2;
			this.txtCustomer.TabStop = false;
			// 
			// btnSelectedCustomer
			// 
			this.btnSelectedCustomer.Location = new System.Drawing.Point(14, 55);
			this.btnSelectedCustomer.Name = "btnSelectedCustomer";
			this.btnSelectedCustomer.Size = new System.Drawing.Size(75, 23);
			toolTipTitleItem1.Text = "Selected Customer";
			superToolTip1.Items.Add(toolTipTitleItem1);
			toolTipItem1.LeftIndent = 6;
			toolTipItem1.Text = "Click this to select a particular customer";
			superToolTip1.Items.Add(toolTipItem1);
			this.btnSelectedCustomer.SuperTip = superToolTip1;
			this.btnSelectedCustomer.TabIndex = 1;
			this.btnSelectedCustomer.Text = "Selected";
			this.btnSelectedCustomer.Click += new System.EventHandler(this.btnSelectedCustomer_Click);
			// 
			// btnAllCustomer
			// 
			this.btnAllCustomer.Location = new System.Drawing.Point(14, 25);
			this.btnAllCustomer.Name = "btnAllCustomer";
			this.btnAllCustomer.Size = new System.Drawing.Size(75, 23);
			toolTipTitleItem2.Text = "All Customers";
			superToolTip2.Items.Add(toolTipTitleItem2);
			toolTipItem2.LeftIndent = 6;
			toolTipItem2.Text = "Click this to select ALL customers";
			superToolTip2.Items.Add(toolTipItem2);
			this.btnAllCustomer.SuperTip = superToolTip2;
			this.btnAllCustomer.TabIndex = 0;
			this.btnAllCustomer.Text = "All";
			this.btnAllCustomer.Click += new System.EventHandler(this.btnAllCustomer_Click);
			// 
			// groupControl2
			// 
			this.groupControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupControl2.Controls.Add(this.dateEnd);
			this.groupControl2.Controls.Add(this.dateBegin);
			this.groupControl2.Controls.Add(this.comboDate);
			this.groupControl2.Location = new System.Drawing.Point(13, 105);
			this.groupControl2.Name = "groupControl2";
			this.groupControl2.Size = new System.Drawing.Size(526, 56);
			this.groupControl2.TabIndex = 9;
			this.groupControl2.Text = "Date Selection";
			// 
			// dateEnd
			// 
			this.dateEnd.EditValue = new System.DateTime(2006, 11, 27, 10, 36, 1, 0);
			this.dateEnd.Location = new System.Drawing.Point(308, 24);
			this.dateEnd.Name = "dateEnd";
			this.dateEnd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.dateEnd.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.dateEnd.Size = new System.Drawing.Size(136, 22);
			this.dateEnd.TabIndex = 2;
			this.dateEnd.ToolTip = "Select the ending date (custom)";
			this.dateEnd.EditValueChanged += new System.EventHandler(this.dateBegin_EditValueChanged);
			// 
			// dateBegin
			// 
			this.dateBegin.EditValue = new System.DateTime(2006, 11, 27, 10, 36, 1, 0);
			this.dateBegin.Location = new System.Drawing.Point(166, 24);
			this.dateBegin.Name = "dateBegin";
			this.dateBegin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.dateBegin.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.dateBegin.Size = new System.Drawing.Size(136, 22);
			this.dateBegin.TabIndex = 1;
			this.dateBegin.ToolTip = "Select the beginning date (custom)";
			this.dateBegin.EditValueChanged += new System.EventHandler(this.dateBegin_EditValueChanged);
			// 
			// comboDate
			// 
			this.comboDate.EditValue = "Custom";
			this.comboDate.Location = new System.Drawing.Point(8, 24);
			this.comboDate.Name = "comboDate";
			this.comboDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.comboDate.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.comboDate.Size = new System.Drawing.Size(152, 22);
			this.comboDate.TabIndex = 0;
			this.comboDate.ToolTip = "Select the range of dates for orders to load";
			this.comboDate.SelectedIndexChanged += new System.EventHandler(this.comboDate_SelectedIndexChanged);
			// 
			// dgInvoice
			// 
			this.dgInvoice.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.dgInvoice.DataSource = this.bindingSourceOrder;
			this.dgInvoice.Location = new System.Drawing.Point(12, 252);
			this.dgInvoice.MainView = this.gridViewOrder;
			this.dgInvoice.MenuManager = this.BaseFormBarManager;
			this.dgInvoice.Name = "dgInvoice";
			this.dgInvoice.Size = new System.Drawing.Size(527, 173);
			this.dgInvoice.TabIndex = 10;
			this.dgInvoice.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewOrder});
			// 
			// bindingSourceOrder
			// 
			this.bindingSourceOrder.DataMember = "InvoiceData";
			this.bindingSourceOrder.DataSource = this.dsOrders;
			// 
			// dsOrders
			// 
			this.dsOrders.DataSetName = "DALROTIXQuickInvoice";
			this.dsOrders.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// gridViewOrder
			// 
			this.gridViewOrder.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colOrderID,
            this.colCustomerName,
            this.colProject,
            this.colCustomerFullName,
            this.colRefNumber,
            this.colTransDate,
            this.colIsActive,
            this.colIsPending,
            this.colIsFinanceCharge,
            this.colIsPaid,
            this.colIsToBePrinted,
            this.colIsToBeEmailed,
            this.colIsManuallyClosed,
            this.colIsFullyInvoiced,
            this.colDueDate,
            this.colShipDate,
            this.colSuggestedDiscountDate,
            this.colSubtotal,
            this.colSalesTaxTotal,
            this.colAppliedAmount,
            this.colAmountTotal,
            this.colAmountOpen,
            this.colSalesTaxPercentage,
            this.colSuggestedDiscountAmount,
            this.colClass,
            this.colARAccount,
            this.colTemplate,
            this.colTerms,
            this.colSalesRep,
            this.colShipMethod,
            this.colItemSalesTax,
            this.colCustomerMsg,
            this.colBillAddress0,
            this.colBillAddress1,
            this.colBillAddress2,
            this.colBillAddress3,
            this.colBillAddress4,
            this.colBillAddress5,
            this.colBillCity,
            this.colBillState,
            this.colBillPostalCode,
            this.colBillCountry,
            this.colShipAddress0,
            this.colShipAddress1,
            this.colShipAddress2,
            this.colShipAddress3,
            this.colShipAddress4,
            this.colShipAddress5,
            this.colShipCity,
            this.colShipState,
            this.colShipPostalCode,
            this.colShipCountry,
            this.colCustomerTaxCode,
            this.colCustomerSalesTaxCode,
            this.colPONumber,
            this.colFOB,
            this.colMemo,
            this.colOrderType,
            this.colIndex,
            this.colOther,
            this.colOrderOption001,
            this.colOrderOption002,
            this.colOrderOption003,
            this.colOrderOption004,
            this.colOrderOption005,
            this.colOrderOption006,
            this.colOrderOption007,
            this.colBillAddressBlock,
            this.colShipAddressBlock});
			this.gridViewOrder.GridControl = this.dgInvoice;
			this.gridViewOrder.Name = "gridViewOrder";
			this.gridViewOrder.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
			this.gridViewOrder.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
			this.gridViewOrder.OptionsBehavior.AllowIncrementalSearch = true;
			this.gridViewOrder.OptionsBehavior.Editable = false;
			this.gridViewOrder.OptionsCustomization.AllowGroup = false;
			this.gridViewOrder.OptionsSelection.MultiSelect = true;
			this.gridViewOrder.OptionsView.ShowGroupPanel = false;
			// 
			// colOrderID
			// 
			this.colOrderID.FieldName = "OrderID";
			this.colOrderID.Name = "colOrderID";
			// 
			// colCustomerName
			// 
			this.colCustomerName.FieldName = "CustomerName";
			this.colCustomerName.Name = "colCustomerName";
			// 
			// colProject
			// 
			this.colProject.FieldName = "Project";
			this.colProject.Name = "colProject";
			// 
			// colCustomerFullName
			// 
			this.colCustomerFullName.FieldName = "CustomerFullName";
			this.colCustomerFullName.Name = "colCustomerFullName";
			this.colCustomerFullName.Visible = true;
			this.colCustomerFullName.VisibleIndex = 0;
			// 
			// colRefNumber
			// 
			this.colRefNumber.FieldName = "RefNumber";
			this.colRefNumber.Name = "colRefNumber";
			this.colRefNumber.Visible = true;
			this.colRefNumber.VisibleIndex = 1;
			// 
			// colTransDate
			// 
			this.colTransDate.FieldName = "TransDate";
			this.colTransDate.Name = "colTransDate";
			this.colTransDate.Visible = true;
			this.colTransDate.VisibleIndex = 2;
			// 
			// colIsActive
			// 
			this.colIsActive.FieldName = "IsActive";
			this.colIsActive.Name = "colIsActive";
			// 
			// colIsPending
			// 
			this.colIsPending.FieldName = "IsPending";
			this.colIsPending.Name = "colIsPending";
			// 
			// colIsFinanceCharge
			// 
			this.colIsFinanceCharge.FieldName = "IsFinanceCharge";
			this.colIsFinanceCharge.Name = "colIsFinanceCharge";
			// 
			// colIsPaid
			// 
			this.colIsPaid.FieldName = "IsPaid";
			this.colIsPaid.Name = "colIsPaid";
			// 
			// colIsToBePrinted
			// 
			this.colIsToBePrinted.FieldName = "IsToBePrinted";
			this.colIsToBePrinted.Name = "colIsToBePrinted";
			// 
			// colIsToBeEmailed
			// 
			this.colIsToBeEmailed.FieldName = "IsToBeEmailed";
			this.colIsToBeEmailed.Name = "colIsToBeEmailed";
			// 
			// colIsManuallyClosed
			// 
			this.colIsManuallyClosed.FieldName = "IsManuallyClosed";
			this.colIsManuallyClosed.Name = "colIsManuallyClosed";
			// 
			// colIsFullyInvoiced
			// 
			this.colIsFullyInvoiced.FieldName = "IsFullyInvoiced";
			this.colIsFullyInvoiced.Name = "colIsFullyInvoiced";
			// 
			// colDueDate
			// 
			this.colDueDate.FieldName = "DueDate";
			this.colDueDate.Name = "colDueDate";
			// 
			// colShipDate
			// 
			this.colShipDate.FieldName = "ShipDate";
			this.colShipDate.Name = "colShipDate";
			// 
			// colSuggestedDiscountDate
			// 
			this.colSuggestedDiscountDate.FieldName = "SuggestedDiscountDate";
			this.colSuggestedDiscountDate.Name = "colSuggestedDiscountDate";
			// 
			// colSubtotal
			// 
			this.colSubtotal.FieldName = "Subtotal";
			this.colSubtotal.Name = "colSubtotal";
			// 
			// colSalesTaxTotal
			// 
			this.colSalesTaxTotal.FieldName = "SalesTaxTotal";
			this.colSalesTaxTotal.Name = "colSalesTaxTotal";
			// 
			// colAppliedAmount
			// 
			this.colAppliedAmount.FieldName = "AppliedAmount";
			this.colAppliedAmount.Name = "colAppliedAmount";
			// 
			// colAmountTotal
			// 
			this.colAmountTotal.FieldName = "AmountTotal";
			this.colAmountTotal.Name = "colAmountTotal";
			// 
			// colAmountOpen
			// 
			this.colAmountOpen.FieldName = "AmountOpen";
			this.colAmountOpen.Name = "colAmountOpen";
			// 
			// colSalesTaxPercentage
			// 
			this.colSalesTaxPercentage.FieldName = "SalesTaxPercentage";
			this.colSalesTaxPercentage.Name = "colSalesTaxPercentage";
			// 
			// colSuggestedDiscountAmount
			// 
			this.colSuggestedDiscountAmount.FieldName = "SuggestedDiscountAmount";
			this.colSuggestedDiscountAmount.Name = "colSuggestedDiscountAmount";
			// 
			// colClass
			// 
			this.colClass.FieldName = "Class";
			this.colClass.Name = "colClass";
			// 
			// colARAccount
			// 
			this.colARAccount.FieldName = "ARAccount";
			this.colARAccount.Name = "colARAccount";
			// 
			// colTemplate
			// 
			this.colTemplate.FieldName = "Template";
			this.colTemplate.Name = "colTemplate";
			// 
			// colTerms
			// 
			this.colTerms.FieldName = "Terms";
			this.colTerms.Name = "colTerms";
			// 
			// colSalesRep
			// 
			this.colSalesRep.FieldName = "SalesRep";
			this.colSalesRep.Name = "colSalesRep";
			// 
			// colShipMethod
			// 
			this.colShipMethod.FieldName = "ShipMethod";
			this.colShipMethod.Name = "colShipMethod";
			// 
			// colItemSalesTax
			// 
			this.colItemSalesTax.FieldName = "ItemSalesTax";
			this.colItemSalesTax.Name = "colItemSalesTax";
			// 
			// colCustomerMsg
			// 
			this.colCustomerMsg.FieldName = "CustomerMsg";
			this.colCustomerMsg.Name = "colCustomerMsg";
			// 
			// colBillAddress0
			// 
			this.colBillAddress0.FieldName = "BillAddress0";
			this.colBillAddress0.Name = "colBillAddress0";
			// 
			// colBillAddress1
			// 
			this.colBillAddress1.FieldName = "BillAddress1";
			this.colBillAddress1.Name = "colBillAddress1";
			// 
			// colBillAddress2
			// 
			this.colBillAddress2.FieldName = "BillAddress2";
			this.colBillAddress2.Name = "colBillAddress2";
			// 
			// colBillAddress3
			// 
			this.colBillAddress3.FieldName = "BillAddress3";
			this.colBillAddress3.Name = "colBillAddress3";
			// 
			// colBillAddress4
			// 
			this.colBillAddress4.FieldName = "BillAddress4";
			this.colBillAddress4.Name = "colBillAddress4";
			// 
			// colBillAddress5
			// 
			this.colBillAddress5.FieldName = "BillAddress5";
			this.colBillAddress5.Name = "colBillAddress5";
			// 
			// colBillCity
			// 
			this.colBillCity.FieldName = "BillCity";
			this.colBillCity.Name = "colBillCity";
			// 
			// colBillState
			// 
			this.colBillState.FieldName = "BillState";
			this.colBillState.Name = "colBillState";
			// 
			// colBillPostalCode
			// 
			this.colBillPostalCode.FieldName = "BillPostalCode";
			this.colBillPostalCode.Name = "colBillPostalCode";
			// 
			// colBillCountry
			// 
			this.colBillCountry.FieldName = "BillCountry";
			this.colBillCountry.Name = "colBillCountry";
			// 
			// colShipAddress0
			// 
			this.colShipAddress0.FieldName = "ShipAddress0";
			this.colShipAddress0.Name = "colShipAddress0";
			// 
			// colShipAddress1
			// 
			this.colShipAddress1.FieldName = "ShipAddress1";
			this.colShipAddress1.Name = "colShipAddress1";
			// 
			// colShipAddress2
			// 
			this.colShipAddress2.FieldName = "ShipAddress2";
			this.colShipAddress2.Name = "colShipAddress2";
			// 
			// colShipAddress3
			// 
			this.colShipAddress3.FieldName = "ShipAddress3";
			this.colShipAddress3.Name = "colShipAddress3";
			// 
			// colShipAddress4
			// 
			this.colShipAddress4.FieldName = "ShipAddress4";
			this.colShipAddress4.Name = "colShipAddress4";
			// 
			// colShipAddress5
			// 
			this.colShipAddress5.FieldName = "ShipAddress5";
			this.colShipAddress5.Name = "colShipAddress5";
			// 
			// colShipCity
			// 
			this.colShipCity.FieldName = "ShipCity";
			this.colShipCity.Name = "colShipCity";
			// 
			// colShipState
			// 
			this.colShipState.FieldName = "ShipState";
			this.colShipState.Name = "colShipState";
			// 
			// colShipPostalCode
			// 
			this.colShipPostalCode.FieldName = "ShipPostalCode";
			this.colShipPostalCode.Name = "colShipPostalCode";
			// 
			// colShipCountry
			// 
			this.colShipCountry.FieldName = "ShipCountry";
			this.colShipCountry.Name = "colShipCountry";
			// 
			// colCustomerTaxCode
			// 
			this.colCustomerTaxCode.FieldName = "CustomerTaxCode";
			this.colCustomerTaxCode.Name = "colCustomerTaxCode";
			// 
			// colCustomerSalesTaxCode
			// 
			this.colCustomerSalesTaxCode.FieldName = "CustomerSalesTaxCode";
			this.colCustomerSalesTaxCode.Name = "colCustomerSalesTaxCode";
			// 
			// colPONumber
			// 
			this.colPONumber.FieldName = "PONumber";
			this.colPONumber.Name = "colPONumber";
			// 
			// colFOB
			// 
			this.colFOB.FieldName = "FOB";
			this.colFOB.Name = "colFOB";
			// 
			// colMemo
			// 
			this.colMemo.FieldName = "Memo";
			this.colMemo.Name = "colMemo";
			// 
			// colOrderType
			// 
			this.colOrderType.FieldName = "OrderType";
			this.colOrderType.Name = "colOrderType";
			// 
			// colIndex
			// 
			this.colIndex.FieldName = "Index";
			this.colIndex.Name = "colIndex";
			// 
			// colOther
			// 
			this.colOther.FieldName = "Other";
			this.colOther.Name = "colOther";
			// 
			// colOrderOption001
			// 
			this.colOrderOption001.FieldName = "OrderOption001";
			this.colOrderOption001.Name = "colOrderOption001";
			// 
			// colOrderOption002
			// 
			this.colOrderOption002.FieldName = "OrderOption002";
			this.colOrderOption002.Name = "colOrderOption002";
			// 
			// colOrderOption003
			// 
			this.colOrderOption003.FieldName = "OrderOption003";
			this.colOrderOption003.Name = "colOrderOption003";
			// 
			// colOrderOption004
			// 
			this.colOrderOption004.FieldName = "OrderOption004";
			this.colOrderOption004.Name = "colOrderOption004";
			// 
			// colOrderOption005
			// 
			this.colOrderOption005.FieldName = "OrderOption005";
			this.colOrderOption005.Name = "colOrderOption005";
			// 
			// colOrderOption006
			// 
			this.colOrderOption006.FieldName = "OrderOption006";
			this.colOrderOption006.Name = "colOrderOption006";
			// 
			// colOrderOption007
			// 
			this.colOrderOption007.FieldName = "OrderOption007";
			this.colOrderOption007.Name = "colOrderOption007";
			// 
			// colBillAddressBlock
			// 
			this.colBillAddressBlock.FieldName = "BillAddressBlock";
			this.colBillAddressBlock.Name = "colBillAddressBlock";
			// 
			// colShipAddressBlock
			// 
			this.colShipAddressBlock.FieldName = "ShipAddressBlock";
			this.colShipAddressBlock.Name = "colShipAddressBlock";
			// 
			// labelControl1
			// 
			this.labelControl1.Appearance.Options.UseTextOptions = true;
			this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl1.Location = new System.Drawing.Point(5, 29);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(65, 16);
			this.labelControl1.TabIndex = 22;
			this.labelControl1.Text = "Order Type";
			// 
			// comboOrderType
			// 
			this.comboOrderType.Location = new System.Drawing.Point(76, 26);
			this.comboOrderType.Name = "comboOrderType";
			this.comboOrderType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.comboOrderType.Properties.Items.AddRange(new object[] {
            "Invoice",
            "Sales Order",
            "Estimate"});
			this.comboOrderType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.comboOrderType.Size = new System.Drawing.Size(135, 22);
			this.comboOrderType.TabIndex = 21;
			this.comboOrderType.ToolTip = "Specify the type of order to load";
			// 
			// groupControl3
			// 
			this.groupControl3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupControl3.Controls.Add(this.btnProcessSelected);
			this.groupControl3.Controls.Add(this.btnProcessAll);
			this.groupControl3.Controls.Add(this.btnLoadOrder);
			this.groupControl3.Controls.Add(this.labelControl1);
			this.groupControl3.Controls.Add(this.comboOrderType);
			this.groupControl3.Location = new System.Drawing.Point(13, 168);
			this.groupControl3.Name = "groupControl3";
			this.groupControl3.Size = new System.Drawing.Size(526, 78);
			this.groupControl3.TabIndex = 11;
			this.groupControl3.Text = "Orders";
			// 
			// btnProcessSelected
			// 
			this.btnProcessSelected.Enabled = false;
			this.btnProcessSelected.Location = new System.Drawing.Point(380, 49);
			this.btnProcessSelected.Name = "btnProcessSelected";
			this.btnProcessSelected.Size = new System.Drawing.Size(91, 23);
			toolTipTitleItem3.Text = "Print Selected";
			superToolTip3.Items.Add(toolTipTitleItem3);
			toolTipItem3.LeftIndent = 6;
			toolTipItem3.Text = "Print the orders you have selected from the grid";
			superToolTip3.Items.Add(toolTipItem3);
			this.btnProcessSelected.SuperTip = superToolTip3;
			this.btnProcessSelected.TabIndex = 25;
			this.btnProcessSelected.Text = "Print Selected";
			this.btnProcessSelected.Click += new System.EventHandler(this.btnProcessSelected_Click);
			// 
			// btnProcessAll
			// 
			this.btnProcessAll.Enabled = false;
			this.btnProcessAll.Location = new System.Drawing.Point(380, 25);
			this.btnProcessAll.Name = "btnProcessAll";
			this.btnProcessAll.Size = new System.Drawing.Size(91, 23);
			toolTipTitleItem4.Text = "Print All";
			superToolTip4.Items.Add(toolTipTitleItem4);
			toolTipItem4.LeftIndent = 6;
			toolTipItem4.Text = "Print all orders listed in the grid";
			superToolTip4.Items.Add(toolTipItem4);
			this.btnProcessAll.SuperTip = superToolTip4;
			this.btnProcessAll.TabIndex = 24;
			this.btnProcessAll.Text = "Print All";
			this.btnProcessAll.Click += new System.EventHandler(this.btnProcessAll_Click);
			// 
			// btnLoadOrder
			// 
			this.btnLoadOrder.Location = new System.Drawing.Point(244, 25);
			this.btnLoadOrder.Name = "btnLoadOrder";
			this.btnLoadOrder.Size = new System.Drawing.Size(91, 23);
			toolTipTitleItem5.Text = "Load Orders";
			superToolTip5.Items.Add(toolTipTitleItem5);
			toolTipItem5.LeftIndent = 6;
			toolTipItem5.Text = "Retrieve the specified orders from QuickBooks";
			superToolTip5.Items.Add(toolTipItem5);
			this.btnLoadOrder.SuperTip = superToolTip5;
			this.btnLoadOrder.TabIndex = 23;
			this.btnLoadOrder.Text = "Load Orders";
			this.btnLoadOrder.Click += new System.EventHandler(this.btnLoadOrder_Click);
			// 
			// ReprintOrder
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
			this.ClientSize = new System.Drawing.Size(551, 462);
			this.Controls.Add(this.groupControl3);
			this.Controls.Add(this.dgInvoice);
			this.Controls.Add(this.groupControl2);
			this.Controls.Add(this.groupControl1);
			this.Name = "ReprintOrder";
			this.helpBaseForm.SetShowHelp(this, true);
			this.Text = "Reprint Order";
			this.Load += new System.EventHandler(this.ReprintOrder_Load);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ReprintOrder_FormClosed);
			this.Controls.SetChildIndex(this.groupControl1, 0);
			this.Controls.SetChildIndex(this.groupControl2, 0);
			this.Controls.SetChildIndex(this.dgInvoice, 0);
			this.Controls.SetChildIndex(this.groupControl3, 0);
			((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
			this.groupControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtCustomer.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
			this.groupControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dateEnd.Properties.VistaTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEnd.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateBegin.Properties.VistaTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateBegin.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboDate.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgInvoice)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceOrder)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dsOrders)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewOrder)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboOrderType.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
			this.groupControl3.ResumeLayout(false);
			this.groupControl3.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		public ReprintOrder( TalvoRoParm inParm, DALROTIXDatasetCustomer inCustData, DALROTIXReportExpress inReport )
		{
			InitializeComponent();
			companyParm = inParm;
			formReporter = inReport;
			_CustomerData = inCustData;
			// Without a dataset from the caller, the form builds its own, so _CustomerData is
			// never null after this point.
			if( _CustomerData == null )
			{
				_CustomerData = new DALROTIXDatasetCustomer( companyParm, this );
			}
			dsCustomer = _CustomerData.Data;
			// The matching unsubscribe is in ReprintOrder_FormClosed; both use CustomerRefreshing
			// as the handler.
			_CustomerData.SubscribeEvent( new DALROTIXDatasetEventHandler( CustomerRefreshing ) );

			ParmletWindow localWindow = new ParmletWindow( "ReprintOrder", companyParm.ApplicationParm, this );
			base.SetParmlet( localWindow );
		}

		private void ReprintOrder_Load( object sender, EventArgs e )
		{
			// set customer selection
			SetAllCustomer();

			// populate date combos
			comboDate.Properties.Items.AddRange( DALROTIXDate.DisplayNames );
			comboDate.EditValue = DALROTIXDate.Name(enDateOption.CustomDate);
			// Setting dateBegin here also runs dateBegin_EditValueChanged, and the next line sets
			// the same minimum explicitly.
			dateBegin.DateTime = dateEnd.DateTime = DateTime.Today;
			dateEnd.Properties.MinValue = dateBegin.DateTime;
			// Both pickers start disabled whatever option the date combo shows; only a later
			// selection of "Custom" enables them.
			dateBegin.Enabled = dateEnd.Enabled = false;

			comboOrderType.EditValue = "Invoice";

			// Must run before any printing, because addOrders calls SetCustomFieldMaps on this
			// object.
			FormOrderFeature = OrderFeature.SetOrderFeature( companyParm, null );
		}

		private void btnAllCustomer_Click( object sender, EventArgs e )
		{
			SetAllCustomer();
		}

		private void SetAllCustomer()
		{
			AllCustomers = true;
			txtCustomer.Text = "<All Customers>";
		}

		private void btnSelectedCustomer_Click( object sender, EventArgs e )
		{
			using( CustomerLookupForm customerForm = new CustomerLookupForm( companyParm, dsCustomer ) )
			{
				// Cancelling leaves the previous customer choice and the AllCustomers flag
				// unchanged.
				if( customerForm.ShowDialog() == DialogResult.OK )
				{
					companyCustomer = customerForm.SelectedCustomer;
					AllCustomers = false;
					txtCustomer.Text = companyCustomer.FullName;
				}
			}
		}

		private void CustomerRefreshing( DALROTIXDatasetEventArgs e )
		{
			DALROTIXDatasetCustomer customerData = e.Data as DALROTIXDatasetCustomer;
			// Takes the refreshed Data from the dataset that raised the event, so the next lookup
			// dialog shows the new list.
			dsCustomer = customerData.Data;
		}

		private void ReprintOrder_FormClosed( object sender, FormClosedEventArgs e )
		{
			_CustomerData.UnsubscribeEvent( new DALROTIXDatasetEventHandler( CustomerRefreshing ) );
		}

		private void comboDate_SelectedIndexChanged( object sender, EventArgs e )
		{
			// Manual dates apply only for the exact text "Custom"; any other option is resolved to
			// a named range when orders load.
			if( (string) comboDate.EditValue == "Custom" )
			{
				dateBegin.Enabled = dateEnd.Enabled = true;
			}
			else
			{
				dateBegin.Enabled = dateEnd.Enabled = false;
			}
		}

		/// <summary>
		/// Shared by both date editors. For example, if begin is moved to the 10th while end is the
		/// 5th, end becomes the 10th and cannot be set earlier than the 10th.
		/// </summary>
		private void dateBegin_EditValueChanged( object sender, EventArgs e )
		{
			if( dateBegin.DateTime > dateEnd.DateTime )
			{
				dateEnd.DateTime = dateBegin.DateTime;
			}
			dateEnd.Properties.MinValue = dateBegin.DateTime;
		}

		private void btnLoadOrder_Click( object sender, EventArgs e )
		{
			// The finally block closes this wait status on every path, including the early return
			// and the error path.
			StatusWait( "Loading orders..." );

			try
			{
				List<Filter> filterList;

				try
				{
					filterList = new List<Filter>();

					if( (string) comboDate.EditValue == "Custom" )
					{
						// Exactly one date filter is added; the customer filter below is added
						// only when a single customer was chosen.
						filterList.Add( new Filter( dateBegin.DateTime, dateEnd.DateTime ) );
					}
					else
					{
						// Named ranges are resolved from the combo's display text, so the text
						// must match an entry in DALROTIXDate.DisplayNames.
						filterList.Add( new Filter( enFilterType.DateRange, DALROTIXDate.Search( comboDate.EditValue.ToString() ) ) );
					}

					if( !AllCustomers )
					{
						filterList.Add( new Filter( enFilterType.CustomerID, companyCustomer.ID ) );
					}

					if( (string) comboOrderType.EditValue == "Invoice" )
					{
						// Whichever type is chosen, the result is read through its InvoiceData
						// table, which becomes the grid's source below.
						dsOrders = Order.DataList( companyParm.CurrentSession, enObjectType.Invoice, filterList.ToArray() );
					}
					else if( (string) comboOrderType.EditValue == "Sales Order" )
					{
						dsOrders = Order.DataList( companyParm.CurrentSession, enObjectType.SalesOrder, filterList.ToArray() );
					}
					else if( (string) comboOrderType.EditValue == "Estimate" )
					{
						dsOrders = Order.DataList( companyParm.CurrentSession, enObjectType.Estimate, filterList.ToArray() );
					}
					else
					{
						// An unrecognised type leaves the grid, the print buttons and
						// loadedOrderType unchanged.
						StatusClose();
						return;
					}

					btnProcessAll.Enabled = btnProcessSelected.Enabled = true;
					// Recorded here so printOrders uses the type the grid rows were loaded as.
					loadedOrderType = (string) comboOrderType.EditValue;
					bindingSourceOrder.DataSource = dsOrders.InvoiceData;
				}
				catch( Exception caughtException )
				{
					// The binding source is not touched on failure, so any earlier rows stay
					// visible while both print buttons are disabled.
					btnProcessAll.Enabled = btnProcessSelected.Enabled = false;
					using( DALROTIXError err = new DALROTIXError( caughtException, "Cannot load orders" ) )
					{
						err.ShowDialog();
					}
				}
			}
			finally
			{
				StatusClose();
			}
		}

		private void btnProcessAll_Click( object sender, EventArgs e )
		{
			printOrders( true );
		}

		private void btnProcessSelected_Click( object sender, EventArgs e )
		{
			printOrders( false );
		}

		private void printOrders( bool all )
		{
			enObjectType workOrderType;

			// The type is the one the orders were loaded as, whatever the combo shows now.
			string workType = loadedOrderType;
			if( DALROTIXConvert.IsBlank( workType ) )
			{
				workOrderType = enObjectType.Invoice;
			}
			else
			{
				// An unknown type falls back to Invoice, as a blank one does.
				switch( workType.ToUpper() )
				{
					case "INVOICE":
						workOrderType = enObjectType.Invoice;
						break;
					case "ESTIMATE":
						workOrderType = enObjectType.Estimate;
						break;
					case "SALES ORDER":
						workOrderType = enObjectType.SalesOrder;
						break;
					default:
						workOrderType = enObjectType.Invoice;
						break;
				}
			}

			StatusWait( "Printing" );

			try
			{
				dtaOrder workOrders = new dtaOrder();
				// Row handles are read from the grid's view, so the rows follow the grid's current
				// sort and filter.
				GridView workView = (GridView) dgInvoice.MainView;

				if( all )
				{
					// Here the loop counter is the row handle and is also passed to addOrders as
					// the print position.
					ProgBarStart( workView.RowCount );
					for( int loop = 0; loop < workView.RowCount; loop++ )
					{
						ProgBarStep();
						DALROTIXQuickInvoice.InvoiceDataRow dataRow = workView.GetDataRow( loop ) as DALROTIXQuickInvoice.InvoiceDataRow;
						addOrders( dataRow.OrderID, loop, workOrderType, workOrders );
					}
				}
				else
				{
					// For example, with rows 1 and 4 selected the bar gets 2 steps and addOrders
					// receives positions 1 and 4, not 0 and 1.
					ProgBarStart( workView.GetSelectedRows().Length );
					foreach( int index in workView.GetSelectedRows() )
					{
						ProgBarStep();
						DALROTIXQuickInvoice.InvoiceDataRow dataRow = workView.GetDataRow( index ) as DALROTIXQuickInvoice.InvoiceDataRow;
						// needed to use "index" as we are using the selected rows in the data grid
						addOrders( dataRow.OrderID, index, workOrderType, workOrders );
					}
				}

				// Every order collected above goes to one preview-and-print dialog; GetCompanyInfo
				// is called on it before ShowDialog.
				using( DALROTIXReportEdit printForm = new DALROTIXReportEdit( formReporter.Prefix, enReportPrint.PreviewPrint, workOrders, companyParm, formReporter ) )
				{
					printForm.GetCompanyInfo( companyParm.CurrentSession );
					printForm.ShowDialog();
				}
				// Printed even when some rows were skipped, because addOrders returns false
				// without raising an error and its result is ignored here.
				StatusMessage( "Completed printing" );
			}
			catch( Exception caughtException )
			{
				// The wait status is closed first, so it does not stay up behind the error dialog.
				StatusClose();
				using( DALROTIXError err = new DALROTIXError( "Cannot complete processing", caughtException ) )
				{
					err.ShowDialog();
				}
			}
			finally
			{
				// Runs on success and on failure, so the progress bar never stays open after
				// printing ends.
				ProgBarEnd();
			}
		}
		/// <summary>
		/// Looks up one order by ID and its active customer, then adds both to dsWorkOrders at
		/// position index; returns false and adds nothing if either lookup fails, so a row whose
		/// order or customer is not found is left out of the printout without an error.
		/// </summary>
		public bool addOrders( string orderID, int index, enObjectType orderType, dtaOrder dsWorkOrders )
		{
			bool found;
			Order workOrder;
			switch( orderType )
			{
				case enObjectType.Estimate:
					Estimate estimate = new Estimate( companyParm.ApplicationParm.CurrentSession );
					// Lookup by the row's OrderID with the IsManuallyClosed and ActiveOnly
					// filters; a failed lookup leaves found false.
					found = estimate.Find( new Filter( enFilterType.ID, orderID ), new Filter( enFilterType.IsManuallyClosed ), new Filter( enFilterType.ActiveOnly ) );
					workOrder = estimate;
					break;
				case enObjectType.SalesOrder:
					SalesOrder salesOrder = new SalesOrder( companyParm.ApplicationParm.CurrentSession );
					found = salesOrder.Find( new Filter( enFilterType.ID, orderID ), new Filter( enFilterType.IsManuallyClosed ), new Filter( enFilterType.ActiveOnly ) );
					workOrder = salesOrder;
					break;
				// Invoice and any other type come here; only invoices also pass the IsPaid filter.
				default:
					Invoice invoice = new Invoice( companyParm.ApplicationParm.CurrentSession );
					found = invoice.Find( new Filter( enFilterType.ID, orderID ), new Filter( enFilterType.IsManuallyClosed ), new Filter( enFilterType.IsPaid ), new Filter( enFilterType.ActiveOnly ) );
					workOrder = invoice;
					break;
			}
			// Created even when the order was not found, but it is searched only when the order
			// lookup succeeded.
			Customer workCustomer = new Customer( companyParm.CurrentSession );
			if( found )
			{
				// The custom field maps are set on the customer before Find, so they are in place
				// when it fills the customer.
				FormOrderFeature.SetCustomFieldMaps(workCustomer);
				// The customer is matched by ListID against the order's CustomerID, and inactive
				// customers are excluded.
				found = workCustomer.Find( new Filter( enFilterType.ListID, workOrder.CustomerID ), new Filter( enFilterType.ActiveOnly ) );
			}

			if( found )
			{
				FormOrderFeature.SetCustomFieldMaps( workOrder );
				// The order gets its custom field maps before it is added to dsWorkOrders with its
				// customer at the given position.
				OrderPrint.AddOrder( dsWorkOrders, workCustomer, workOrder, index, FormOrderFeature );
			}

			return found;
		}
	}
}
