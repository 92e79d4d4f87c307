using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DALROTIX.Quick;

namespace DALROTIX
{
    /// <summary>
    /// The order-entry window for an invoice, a sales order or an estimate. The header holds the
    /// customer (with its enabled custom fields), the date, numbers and the lists; the lines are
    /// priced through the company's OrderFeature as items and quantities are entered. Save adds
    /// the order to the company file (or writes an order opened from it back), prints it, and
    /// closes the window; the other save actions also convert the order or pick it.
    /// </summary>
    public partial class TalvoRoForm : BaseIIForm
    {
        private readonly enObjectType orderKind;
        private readonly DALROTIXDatasetCustomer companyCustomerData;
        private readonly DALROTIXDatasetSalesRep companySalesRepData;
        private readonly DALROTIXDatasetItem companyItemData;
        private readonly DALROTIXDatasetVendor companyVendorData;
        private readonly OrderFeature formOrderFeature;
        /// <summary>The editor of each enabled customer custom field, on the custom-field tab.</summary>
        private readonly Dictionary<ParmletScreenCustom, Control> customFieldEditors = new Dictionary<ParmletScreenCustom, Control>();
        private Customer companyCustomer;
        /// <summary>The order opened from the company file; Save writes it back instead of adding one.</summary>
        private Order loadedOrder;
        private int lineIndex;
        private double totalWeight;
        private double perLbQuantity;

        /// <summary>
        /// Used only by the designer.
        /// </summary>
        private TalvoRoForm()
        {
            InitializeComponent();
        }

        public TalvoRoForm(TalvoRoParm inParm, enObjectType inKind, DALROTIXDatasetCustomer inCustomerData,
            DALROTIXDatasetSalesTaxCode inSalesTaxData, DALROTIXDatasetSalesRep inSalesRepData, DALROTIXDatasetItem inItemData,
            DALROTIXDatasetCustomerMsg inCustomerMsgData, DALROTIXDataSetShipMethod inShipMethodData, DALROTIXDatasetVendor inVendorData)
        {
            InitializeComponent();
            companyParm = inParm;
            orderKind = inKind;
            companyCustomerData = inCustomerData;
            companySalesRepData = inSalesRepData;
            companyItemData = inItemData;
            companyVendorData = inVendorData;
            bindingSourceCustomer.DataSource = companyCustomerData.Data;
            bindingSourceItem.DataSource = companyItemData.Data;
            comboSalesRep.Properties.Items.AddRange(inSalesRepData.NameList);
            comboShipMethod.Properties.Items.AddRange(inShipMethodData.NameList);
            comboCustomerMsg.Properties.Items.AddRange(inCustomerMsgData.NameList);
            comboSalesTaxCode.Properties.Items.AddRange(inSalesTaxData.NameList);
            editTaxCode.Items.AddRange(inSalesTaxData.NameList);
            editVendor.Items.AddRange(inVendorData.NameList);
            DefaultInvoiceDate = DateTime.Today;
            // The enabled item custom fields show in their Option columns; the variant set up
            // next may take columns over for its own fields.
            foreach (ParmletScreenCustom option in companyParm.ItemOption.Values)
            {
                DevExpress.XtraGrid.Columns.GridColumn column = gridviewDetail.Columns.ColumnByFieldName("Option" + option.OptionNumber.ToString("000"));
                if (option.Enabled && column != null)
                {
                    column.Caption = option.ParmValue;
                    column.OptionsColumn.ReadOnly = option.ReadOnlyStatus;
                    column.Visible = true;
                }
            }
            formOrderFeature = OrderFeature.SetOrderFeature(companyParm, this);
            AddCustomFields();
            SetKind();
        }

        //==========================   Members the order features use   =============================

        /// <summary>The company's settings.</summary>
        public TalvoRoParm companyParm { get; private set; }

        /// <summary>The order's date, which the documents made from the order are also given.</summary>
        public DateTime DefaultInvoiceDate
        {
            get { return dateOrder.DateTime.Date; }
            set { dateOrder.DateTime = value; }
        }

        /// <summary>The vendor list, for choosing the vendor of a purchase order.</summary>
        public DALROTIXQuickVendor DsVendor
        {
            get { return companyVendorData.Data; }
        }

        /// <summary>
        /// Writes the header's customer custom fields onto an order already in the company file.
        /// </summary>
        public void CustomFieldsForOrder(Order workOrder)
        {
            string error;
            if (customFieldEditors.Count == 0)
            {
                return;
            }
            foreach (KeyValuePair<ParmletScreenCustom, Control> field in customFieldEditors)
            {
                if (!workOrder.updateLocalField(field.Key.mapClassification(), CustomFieldText(field.Value), out error))
                {
                    DALROTIXInfo.CurrentLogger.logError(string.Format("Cannot save order custom field: {0}", error));
                }
            }
            if (!workOrder.Modify(out error))
            {
                DALROTIXInfo.CurrentLogger.logError(string.Format("Cannot save order custom fields: {0}", error));
            }
        }

        /// <summary>
        /// Works the changed line's Amount out again (Quantity × Rate), then the order's totals.
        /// </summary>
        public static void updateAmount(GridView localView, CellValueChangedEventArgs e)
        {
            TalvoRoForm orderForm = (TalvoRoForm)localView.GridControl.FindForm();
            OrderLines.DetailDataRow row = (OrderLines.DetailDataRow)localView.GetDataRow(e.RowHandle);
            double amount = orderForm.formOrderFeature.CalculateAmount(DALROTIXConvert.Double(row.Quantity), DALROTIXConvert.Double(row.Rate));
            localView.SetRowCellValue(e.RowHandle, orderForm.colAmount, amount);
            orderForm.ShowTotals();
        }

        //==========================   Setup   =============================

        /// <summary>The window's caption and the save actions its kind of order offers.</summary>
        private void SetKind()
        {
            switch (orderKind)
            {
                case enObjectType.SalesOrder:
                    Text = "Sales Order";
                    mnuSavePick.Visibility = BarItemVisibility.Never;
                    break;
                case enObjectType.Estimate:
                    Text = "Estimate";
                    mnuSavePurchase.Visibility = BarItemVisibility.Never;
                    break;
                default:
                    Text = "Invoice";
                    mnuSaveInvoice.Visibility = mnuSavePick.Visibility = mnuSavePurchase.Visibility = BarItemVisibility.Never;
                    break;
            }
            Text = OrderFormParm.CustomerLabel(Text);
            lblCustomer.Text = groupHeader.Text = OrderFormParm.CustomerLabel(lblCustomer.Text);
            tabCustomFields.Text = OrderFormParm.CustomerLabel(tabCustomFields.Text);
        }

        /// <summary>An editor for each enabled customer custom field: a check box or a text box.</summary>
        private void AddCustomFields()
        {
            int top = 12;
            foreach (ParmletScreenCustom field in formOrderFeature.CustomerCustomFields().Values)
            {
                LabelControl label = new LabelControl();
                label.Location = new Point(12, top + 3);
                label.Text = field.ParmValue;
                Control editor = field.CheckBoxStatus ? (Control)new CheckEdit() : new TextEdit();
                editor.Name = "editCustomer" + field.OptionNumber.ToString("000");
                editor.Location = new Point(160, top);
                editor.Size = new Size(250, 22);
                editor.Enabled = !field.ReadOnlyStatus;
                tabCustomFields.Controls.Add(label);
                tabCustomFields.Controls.Add(editor);
                customFieldEditors.Add(field, editor);
                top += 28;
            }
        }

        private static string CustomFieldText(Control editor)
        {
            CheckEdit check = editor as CheckEdit;
            return check != null ? CCRQConvertOrder.BoolToText(check.Checked) : editor.Text;
        }

        private static void SetCustomFieldText(Control editor, string value)
        {
            CheckEdit check = editor as CheckEdit;
            if (check != null)
            {
                check.Checked = CCRQConvertOrder.TextToBool(value);
            }
            else
            {
                editor.Text = value;
            }
        }

        //==========================   Header   =============================

        /// <summary>
        /// A chosen customer brings its sales rep, tax code and custom fields; the lines can be
        /// entered only once there is a customer.
        /// </summary>
        private void lookupCustomer_EditValueChanged(object sender, EventArgs e)
        {
            BaseFileObject found;
            companyCustomerData.SortList.TryGetValue(Convert.ToString(lookupCustomer.EditValue), out found);
            companyCustomer = found as Customer;
            tabOrder.Enabled = companyCustomer != null;
            if (companyCustomer == null)
            {
                return;
            }
            comboSalesRep.EditValue = companyCustomer.SalesRep;
            comboSalesTaxCode.EditValue = companyCustomer.SalesTaxCode;
            foreach (KeyValuePair<ParmletScreenCustom, Control> field in customFieldEditors)
            {
                SetCustomFieldText(field.Value, companyCustomer.getField(field.Key.mapClassification()));
            }
        }

        /// <summary>The order's total, and its weight or per-lb quantity when the company uses them.</summary>
        private void ShowTotals()
        {
            double total = 0.0;
            totalWeight = 0.0;
            for (int i = 0; i < gridviewDetail.DataRowCount; i++)
            {
                total += DALROTIXConvert.Double(Convert.ToString(gridviewDetail.GetRowCellValue(i, colAmount)));
                totalWeight += DALROTIXConvert.Double(Convert.ToString(gridviewDetail.GetRowCellValue(i, colExtWeight)));
            }
            lblTotal.Text = string.Format("Total {0:n2}", total);
            if (formOrderFeature.UseExtendedWeight)
            {
                lblTotal.Text = string.Format("{0}   {1} {2:n2}", lblTotal.Text, colExtWeight.Caption, totalWeight);
            }
            if (companyParm.WelriZa.Enabled)
            {
                lblTotal.Text = string.Format("{0}   Per Lb Quantity {1:n2}", lblTotal.Text, perLbQuantity);
            }
        }

        //==========================   Lines   =============================

        private void gridviewDetail_InitNewRow(object sender, InitNewRowEventArgs e)
        {
            GridView view = (GridView)sender;
            view.SetRowCellValue(e.RowHandle, "Index", ++lineIndex);
            view.SetRowCellValue(e.RowHandle, colSalesTaxCode, Convert.ToString(comboSalesTaxCode.EditValue));
            formOrderFeature.InitNewRow(view, e);
        }

        /// <summary>
        /// A chosen item fills the line and prices it; a new quantity prices it again; a new
        /// quantity or rate works out the amount. Then the variant's own calculations run.
        /// </summary>
        private void gridviewDetail_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            GridView view = (GridView)sender;
            OrderLines.DetailDataRow row = (OrderLines.DetailDataRow)view.GetDataRow(e.RowHandle);
            Item workItem = Item.ListFind(row.ItemRef, companyItemData.SortList);
            if (e.Column == colItemRef && workItem != null)
            {
                view.SetRowCellValue(e.RowHandle, colDescription, workItem.Description);
                view.SetRowCellValue(e.RowHandle, "ItemType", workItem.ItemType.ToString());
                if (formOrderFeature.UseExtendedWeight)
                {
                    view.SetRowCellValue(e.RowHandle, "UnitWeight", workItem.getFieldDouble(companyParm.ExtendedWeight.mapClassification()));
                }
                if (companyParm.BravedexGlass.Enabled)
                {
                    OrderFeatureBravedex.NewItem(companyParm, view, workItem);
                }
                formOrderFeature.NewItemUpdate(view, e, workItem);
                PriceLine(view, e.RowHandle, row, workItem);
            }
            else if (e.Column == colQuantity)
            {
                if (workItem != null)
                {
                    PriceLine(view, e.RowHandle, row, workItem);
                }
                updateAmount(view, e);
            }
            else if (e.Column == colRate)
            {
                updateAmount(view, e);
            }
            formOrderFeature.OtherCellValuesChanged(view, e);
            if (companyParm.BravedexGlass.Enabled)
            {
                OrderFeatureBravedex.BravedexCellValueChanged(view, e);
            }
        }

        /// <summary>
        /// Prices the line for its quantity and the customer, from the item's list price on a new
        /// line and from the line's own rate on a line of an opened order; the weight follows.
        /// </summary>
        private void PriceLine(GridView view, int rowHandle, OrderLines.DetailDataRow row, Item workItem)
        {
            bool isUpdated;
            string priceModifier;
            bool isNewItem = DALROTIXConvert.IsBlank(row.TxnID);
            double quantity = DALROTIXConvert.Double(row.Quantity);
            double startPrice = isNewItem ? workItem.SalesPrice : DALROTIXConvert.Double(row.Rate);
            double price = formOrderFeature.CalculatePrice(row.ItemRef, startPrice, companyCustomer, quantity, companyItemData,
                companyParm.priceRounding, isNewItem, out isUpdated, out priceModifier);
            if (formOrderFeature.UseExtendedWeight)
            {
                view.SetRowCellValue(rowHandle, colExtWeight, row.UnitWeight * quantity);
            }
            view.SetRowCellValue(rowHandle, colRate, price);
        }

        private void gridviewDetail_RowUpdated(object sender, RowObjectEventArgs e)
        {
            if (companyParm.WelriZa.Enabled)
            {
                perLbQuantity = OrderFeatureWelriZa.RowUpdated(sender, companyParm, companyItemData);
                ShowTotals();
            }
        }

        /// <summary>Adds the items the customer bought before, as chosen in the history window.</summary>
        private void mnuHistory_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (companyCustomer != null)
            {
                // The lines it adds get the header's tax code, as typed lines do.
                dsOrderLines.DetailData.Columns["SalesTaxCode"].DefaultValue = Convert.ToString(comboSalesTaxCode.EditValue);
                lineIndex = formOrderFeature.HistoryProcess(lineIndex, null, companyItemData, companyCustomer, dsOrderLines);
                ShowTotals();
            }
        }

        //==========================   Open and save   =============================

        /// <summary>Loads the order of this window's kind whose number is in the Number box.</summary>
        private void mnuOpen_ItemClick(object sender, ItemClickEventArgs e)
        {
            Order found = NewOrder(orderKind);
            formOrderFeature.SetCustomFieldMaps(found);
            if (!found.Find(new Filter(enFilterType.fltMatches, txtRefNumber.Text)))
            {
                DALROTIXError.Warning(string.Format("{0} {1} not found", Text, txtRefNumber.Text));
                return;
            }
            lookupCustomer.EditValue = found.CustomerName;
            DefaultInvoiceDate = found.TxnDate;
            txtPONumber.Text = found.PONumber;
            comboSalesRep.EditValue = found.SalesRep;
            comboShipMethod.EditValue = found.ShipMethod;
            comboCustomerMsg.EditValue = found.CustomerMsg;
            comboSalesTaxCode.EditValue = found.CustomerSalesTaxCode;
            foreach (KeyValuePair<ParmletScreenCustom, Control> field in customFieldEditors)
            {
                SetCustomFieldText(field.Value, found.getField(field.Key.mapClassification()));
            }
            dsOrderLines.DetailData.Clear();
            lineIndex = 0;
            foreach (OrderDetail looprow in found.DetailLines)
            {
                lineIndex = OrderFeature.AddDetailRow(looprow, lineIndex, formOrderFeature, companyItemData, found, dsOrderLines);
            }
            loadedOrder = found;
            ShowTotals();
        }

        private void mnuSave_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (e.Item == mnuSaveInvoice)
            {
                Save(enSaveFormAction.ConvertToInvoice);
            }
            else if (e.Item == mnuSavePick)
            {
                Save(enSaveFormAction.Pick);
            }
            else if (e.Item == mnuSavePurchase)
            {
                Save(enSaveFormAction.ConvertToPurchaseOrder);
            }
            else
            {
                Save(enSaveFormAction.Standard);
            }
        }

        /// <summary>
        /// Saves the order, then: ConvertToInvoice adds an invoice with its lines; Pick first
        /// picks lines of the estimate into a sales order; ConvertToPurchaseOrder adds a purchase
        /// order per vendor. The order (or the invoice) is then printed with the purchase orders,
        /// and the window closes.
        /// </summary>
        private void Save(enSaveFormAction action)
        {
            gridviewDetail.PostEditor();
            gridviewDetail.UpdateCurrentRow();
            if (companyCustomer == null)
            {
                return;
            }
            Order workOrder = BuildOrder(orderKind);
            if (action == enSaveFormAction.Pick)
            {
                using (OrderPickForm pickForm = new OrderPickForm(companyParm, (Estimate)workOrder, dsOrderLines, formOrderFeature, companyCustomer))
                {
                    pickForm.ShowDialog();
                }
                // Built again so that the lines carry their picked marks.
                workOrder = BuildOrder(orderKind);
            }
            if (!SaveOrder(workOrder, loadedOrder != null))
            {
                return;
            }
            Order printOrder = workOrder;
            if (action == enSaveFormAction.ConvertToInvoice)
            {
                printOrder = BuildOrder(enObjectType.Invoice);
                if (orderKind == enObjectType.SalesOrder)
                {
                    printOrder.LinkSalesOrder((SalesOrder)workOrder);
                }
                if (!SaveOrder(printOrder, false))
                {
                    return;
                }
            }
            PrintingDialog.ClearPOToPrint();
            if (action == enSaveFormAction.ConvertToPurchaseOrder)
            {
                foreach (PurchaseOrder purchase in formOrderFeature.SavingasPurchase(workOrder, this).Values)
                {
                    PrintingDialog.AddPOToPrint(purchase);
                }
                // Again, with the vendors chosen for its lines.
                SaveOrder(workOrder, true);
            }
            if (action != enSaveFormAction.Pick)
            {
                PrintOrder(printOrder);
            }
            Close();
        }

        /// <summary>Adds the order to the company file, or writes it back; false after a warning when that fails.</summary>
        private bool SaveOrder(Order workOrder, bool modify)
        {
            string error;
            if (modify ? !workOrder.Modify(out error) : !workOrder.Add(null, out error))
            {
                DALROTIXInfo.CurrentLogger.logError(error);
                DALROTIXError.Warning(string.Format("Cannot save the {0}: {1}", workOrder.ObjectType(), error));
                return false;
            }
            CustomFieldsForOrder(workOrder);
            txtRefNumber.Text = workOrder.FullName;
            return true;
        }

        private Order NewOrder(enObjectType kind)
        {
            switch (kind)
            {
                case enObjectType.SalesOrder:
                    return new SalesOrder(companyParm.CurrentSession);
                case enObjectType.Estimate:
                    return new Estimate(companyParm.CurrentSession);
                default:
                    return new Invoice(companyParm.CurrentSession);
            }
        }

        /// <summary>
        /// The order of <paramref name="kind"/> made from the header and the lines: the opened
        /// order when it is of that kind, else a new one with the kind's template.
        /// </summary>
        private Order BuildOrder(enObjectType kind)
        {
            string error;
            Order.MarkIsToBePrinted = companyParm.MarkAsPrinted.Enabled;
            Order workOrder = loadedOrder != null && kind == orderKind ? loadedOrder : NewOrder(kind);
            ParmletValue template = kind == enObjectType.SalesOrder ? companyParm.SalesOrderTemplate
                : kind == enObjectType.Estimate ? companyParm.EstimateTemplate : companyParm.InvoiceTemplate;
            if (!DALROTIXConvert.IsBlank(template.ParmValue))
            {
                workOrder.Template = template.ParmValue;
            }
            Invoice invoice = workOrder as Invoice;
            if (invoice != null && !DALROTIXConvert.IsBlank(companyParm.AccountReceivable.ParmValue))
            {
                invoice.ARAccount = companyParm.AccountReceivable.ParmValue;
            }
            formOrderFeature.SetCustomFieldMaps(workOrder);
            workOrder.AllowAddDataExt = true;
            workOrder.CustomerName = companyCustomer.FullName;
            workOrder.TxnDate = DefaultInvoiceDate;
            if (workOrder.ShipDate == DateTime.MinValue)
            {
                workOrder.ShipDate = DefaultInvoiceDate;
            }
            workOrder.PONumber = txtPONumber.Text;
            workOrder.SalesRep = Convert.ToString(comboSalesRep.EditValue);
            workOrder.ShipMethod = Convert.ToString(comboShipMethod.EditValue);
            workOrder.CustomerMsg = Convert.ToString(comboCustomerMsg.EditValue);
            workOrder.CustomerSalesTaxCode = Convert.ToString(comboSalesTaxCode.EditValue);
            workOrder.BillAddress = workOrder.BillAddress ?? companyCustomer.BillAddress;
            workOrder.ShipAddress = workOrder.ShipAddress ?? companyCustomer.ShipAddress;
            // A row of the opened order is written onto its own line, so what the grid does not show stays.
            List<OrderDetail> openedLines = new List<OrderDetail>(workOrder.DetailLines);
            workOrder.DetailLines.Clear();
            foreach (OrderLines.DetailDataRow row in dsOrderLines.DetailData.Rows)
            {
                if (row.RowState == DataRowState.Deleted || (DALROTIXConvert.IsBlank(row.ItemRef) && DALROTIXConvert.IsBlank(row.Description)))
                {
                    continue;
                }
                OrderDetail detail = openedLines.Find(line => !DALROTIXConvert.IsBlank(row.TxnID) && line.ID == row.TxnID)
                    ?? (kind == enObjectType.SalesOrder ? new SalesOrderDetail(companyParm.CurrentSession)
                    : kind == enObjectType.Estimate ? (OrderDetail)new EstimateDetail(companyParm.CurrentSession) : new InvoiceDetail(companyParm.CurrentSession));
                if (!DALROTIXConvert.IsBlank(row.TxnID))
                {
                    detail.SetID(row.TxnID);
                }
                detail.ItemRefName = row.ItemRef;
                detail.Description = row.Description;
                detail.Quantity = DALROTIXConvert.Double(row.Quantity);
                if (row.RateType == enOrderRate.Percent.ToString())
                {
                    detail.RatePercent = DALROTIXConvert.Double(row.Rate);
                }
                else
                {
                    detail.Rate = DALROTIXConvert.Double(row.Rate);
                }
                detail.Amount = DALROTIXConvert.Double(row.Amount);
                detail.Class = row.Class;
                detail.SalesTaxCode = row.SalesTaxCode;
                detail.Other1 = row.Other1;
                detail.Other2 = row.Other2;
                formOrderFeature.SaveRows(companyParm, row, detail);
                // The line's vendor, purchase order and picked mark go back to the fields they
                // are read from when an order is opened.
                if (companyParm.PurchaseEveryLine.Enabled)
                {
                    detail.updateLocalField(companyParm.PurchaseEveryLine.mapClassification(), row.Vendor, out error);
                }
                if (companyParm.PurchaseOrderNumber.Enabled)
                {
                    detail.updateLocalField(companyParm.PurchaseOrderNumber.mapClassification(), row.PurchaseOrder, out error);
                }
                if (companyParm.pickCustomField.Enabled)
                {
                    detail.updateLocalField(companyParm.pickCustomField.mapClassification(), row.Picked ? "1" : "", out error);
                }
                workOrder.AddDetail(detail, DALROTIXConvert.IsBlank(row.ItemType) ? enObjectType.Comment : Enum<enObjectType>.Parse(row.ItemType));
            }
            return workOrder;
        }

        /// <summary>Builds the order's print data and opens the printing dialog on it.</summary>
        private void PrintOrder(Order printOrder)
        {
            BaseFileObject salesRep;
            companySalesRepData.SortList.TryGetValue(printOrder.SalesRep, out salesRep);
            OrderPrint.Weight = totalWeight;
            OrderPrint.SalesRepName = salesRep == null ? "" : ((QuickList)salesRep).Field("SalesRepName");
            dtaOrder printData = new dtaOrder();
            printOrder.FormatDataSetForPrinting = true;
            OrderPrint.AddOrder(printData, companyCustomer, printOrder, 1, formOrderFeature);
            using (PrintingDialog printDialog = new PrintingDialog(companyParm, formOrderFeature, printData, printOrder.ObjectType()))
            {
                printDialog.CustomerEmail = companyCustomer.Email;
                printDialog.ShowDialog();
            }
        }
    }
}
