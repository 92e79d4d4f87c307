/*
 * Builds a new sales order from chosen lines of an existing estimate, then prints a pick report
 * for it. The constructor binds the caller's OrderLines to the grid. The user marks rows ToPick,
 * either with the checkbox column or with Mark Selected. Pick Order copies each ToPick row into a
 * SalesOrder, flags the row Picked and adds the order. Hide Picked flips a flag that the grid's
 * CustomRowFilter reads. The caller learns the outcome from DialogResult: Yes with OrderRef set,
 * No when nothing was added or the add failed, and Abort on Close.
 */
using System;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DALROTIX;
using DALROTIX.Quick;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Mask;


namespace DALROTIX
{
    public partial class OrderPickForm : BaseDialogAdv
    {

        protected OrderLines dsOrderLines;
        /// <summary>
        /// Only runs InitializeComponent, so companyParm and the other parameter fields stay unset;
        /// the public constructor is the one that supplies them.
        /// </summary>
        private OrderPickForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Read by gridviewDetail_CustomRowFilter and toggled by mnuView_ItemClick.
        /// </summary>
        private bool HidePicked = false;
        private TalvoRoParm companyParm;
        private Estimate sourceEstimate;
        private OrderFeature formOrderFeature;
        private Customer companyCustomer;

        public OrderPickForm(TalvoRoParm inParm, Estimate inOrder, OrderLines inLines, OrderFeature inFeature, Customer inCustomer)
        {
            InitializeComponent();
            // InitializeComponent already created an empty OrderLines and bound it, so both
            // assignments must come after that call. The binding source keeps its designer
            // DataMember "DetailData", so the grid shows that table of the caller's dataset.
            dsOrderLines = inLines;
            bindingSourceLines.DataSource = dsOrderLines;
            companyParm = inParm;
            sourceEstimate = inOrder;
            formOrderFeature = inFeature;
            companyCustomer = inCustomer;

        }

        /// <summary>
        /// Set to the new order's FullName only when workOrder.Add succeeds; on every other outcome
        /// it keeps its prior value.
        /// </summary>
        public string OrderRef { get; set; }
        private void OrderPickForm_Load(object sender, EventArgs e)
        {

            ParmletWindow[] windowsets = { 
                                          new ParmletGrid(this.Name, companyParm.ApplicationParm, dgDetail, this)
                                      };
            SetParmlet(windowsets);
        }

        #region MenuItems
        private void mnuClose_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Abort lets the caller tell a plain close apart from the Yes/No results of Pick
            // Order.
            this.DialogResult = DialogResult.Abort;
            this.Close();
        }

        private void mnuPickOrder_ItemClick(object sender, ItemClickEventArgs e)
        {
            string strError;
            SalesOrder workOrder = new SalesOrder(Session.ActiveSession);
            workOrder.SetID("-1");

            workOrder.CustomerName = sourceEstimate.CustomerName;

            Order.OrderToOrder(sourceEstimate, workOrder);
            workOrder.Template = companyParm.SalesOrderTemplate.ParmValue;
            workOrder.ShipDate = DateTime.Today; 
            workOrder.AllowAddDataExt = true;
            GridView detailView = (GridView)dgDetail.MainView;

            // RowCount counts only rows that pass the filter. With Hide Picked on, picked rows are
            // skipped. With it off, a row that is both Picked and still ToPick is copied again.
            for (int i = 0; i < detailView.RowCount; i++)
            {
                // Each row has its own try, so a failing row shows an error, is logged and stays
                // unpicked while the loop goes on to the next row.
                try
                {

                    OrderLines.DetailDataRow thisRow = (OrderLines.DetailDataRow)detailView.GetDataRow(i);
                    if (thisRow != null && thisRow.ToPick)
                    {
                        SalesOrderDetail orderLine = new SalesOrderDetail(companyParm.CurrentSession);
                        orderLine.LineItemType = Enum<enObjectType>.Parse(thisRow.ItemType);

                        orderLine.SetID(thisRow.TxnID);
                        orderLine.OrderID = thisRow.OrderID;

                        orderLine.ItemRefName = thisRow.ItemRef;
                        orderLine.Description = thisRow.Description;
                        orderLine.Quantity = DALROTIXConvert.Double(thisRow.Quantity);

                        orderLine.Class = thisRow.Class;
                        orderLine.SalesTaxCode = thisRow.SalesTaxCode;

                        // The rate type decides which field gets the grid's Rate; for example, a
                        // Percent row with Rate 10 sets RatePercent to 10 and leaves Rate unset.
                        enOrderRate rateType = Enum<enOrderRate>.Parse(thisRow.RateType);
                        if (rateType == enOrderRate.Percent)
                        {
                            orderLine.RatePercent = DALROTIXConvert.Double(thisRow.Rate);
                        }
                        else
                        {
                            orderLine.Rate = DALROTIXConvert.Double(thisRow.Rate);
                        }
                        orderLine.Amount = DALROTIXConvert.Double(thisRow.Amount);
                        orderLine.Selected = true;

                        formOrderFeature.SaveRows(companyParm, thisRow, orderLine);
                        workOrder.AddDetail(orderLine, Enum<enObjectType>.Parse(thisRow.ItemType));
                        // Marked only once the line is in the order, so a row that fails above
                        // stays unpicked.
                        thisRow.Picked = true;

                    }
                }
                catch (Exception error)
                {
                    using (DALROTIXError errorForm = new DALROTIXError("Order Detail error", error))
                    {
                        errorForm.ShowDialog();
                    }
                    DALROTIXInfo.CurrentLogger.logError(error.Message);
                }
            }

            // Covers both the case where no row was ToPick and the case where every chosen row
            // failed; the order is then never sent to Add.
            if (workOrder.DetailLines.Count < 1)
            {

                DialogResult = DialogResult.No;
            }
            else
            {
                // set the child type to the custom fields. This must be done at the order level 
                formOrderFeature.SetCustomFieldMaps(workOrder);

                // On failure, strError carries the message shown to the user, and the form still
                // closes with No.
                if (workOrder.Add(null, out strError))
                {
                    OrderRef = workOrder.FullName;

                    DialogResult = DialogResult.Yes;

                    // Printing runs after DialogResult is set but before Close, so the pick report
                    // dialog opens while this form is still showing.
                    printOrder(workOrder);
                }
                else
                {
                    DialogResult = DialogResult.No;
                    using (DALROTIXError errorForm = new DALROTIXError(strError))
                    {
                        errorForm.ShowDialog();
                    }
                }
            }

            // Reached on every path, so one Pick Order click always ends the dialog.
            this.Close();
        }
        
        /// <summary>
        /// Fills a dtaOrder from the customer and the new order and shows it in the report editor.
        /// The editor starts from the saved pick action, and from the saved default report when
        /// that setting is enabled. Whatever the user leaves selected is written back and saved, so
        /// the next pick starts from those choices.
        /// </summary>
        private void printOrder(SalesOrder workOrder)
        {

            // build the dataset    
            dtaOrder orderData = new dtaOrder();
            OrderPrint.AddOrder(orderData, companyCustomer,workOrder, 1, formOrderFeature);

            // build the express report
            rptOrder pickReport = new rptOrder();
            DALROTIXReportExpress reporter = new DALROTIXReportExpress(companyParm.Prefix, TalvoRoParm.DefaultFormName, companyParm, pickReport);

            // place it into the edit report
            using (DALROTIXReportEdit frmReport = new DALROTIXReportEdit(companyParm.Prefix, enReportPrint.AutomaticShowParm, orderData, companyParm, reporter))
            {
                frmReport.GetCompanyInfo(companyParm.CurrentSession);
                if (companyParm.DefaultPrintFormPick.Enabled)
                    frmReport.DefaultReport = companyParm.DefaultPrintFormPick.ParmValue;

                frmReport.Action = companyParm.DefaultPickOption.ParmValue;
                frmReport.Title = "Print Pick";

                frmReport.ShowDialog();

                companyParm.DefaultPickOption.Value = frmReport.Action;
                companyParm.DefaultPrintFormPick.Value = frmReport.DefaultReport;
                companyParm.Save();
            }
        }
        
        private void mnuView_ItemClick(object sender, ItemClickEventArgs e)
        {
            HidePicked = !HidePicked;
            // RefreshData makes the grid run CustomRowFilter again, so the new HidePicked value
            // takes effect at once.
            gridviewDetail.RefreshData();

            if (HidePicked)
            {
                // The caption names the action the next click will perform.
                mnuView.Caption = "Show Picked";
            }
            else
            {
                mnuView.Caption = "Hide Picked";
            }
        }

        #endregion

        private void gridviewDetail_CustomRowFilter(object sender, RowFilterEventArgs e)
        {
            OrderLines.DetailDataRow thisRow = (OrderLines.DetailDataRow)gridviewDetail.GetDataRow(e.ListSourceRow);

            if (thisRow != null)
            {
                if (HidePicked && thisRow.Picked)
                {
                    e.Visible = false;
                }
                else
                {
                    e.Visible = true;
                }


                // Handled is set only for hidden rows; visible rows fall through to the grid's own
                // filter, and null rows are left entirely to the grid.
                e.Handled = !e.Visible; // deny further processing if visible is false
            }
        }

        private void btnMarkSelected_ItemClick(object sender, ItemClickEventArgs e)
        {
            // MultiSelect is on in the designer, so GetSelectedRows can return several handles;
            // rows are only ever set to ToPick here and never cleared.
            GridView detailView = (GridView)dgDetail.MainView;

            foreach (int iRowHandle in detailView.GetSelectedRows())
            {
                OrderLines.DetailDataRow orderLine = (OrderLines.DetailDataRow)detailView.GetDataRow(iRowHandle);
                if (orderLine != null)
                {
                    orderLine.ToPick = true;
                }
            }        
        }

        private void edrowPickCheck_EditValueChanged(object sender, EventArgs e)
        {
            
            // Posts the checkbox value to the row and then ends the row edit, so ToPick is stored
            // as soon as the box changes rather than when the cell loses focus.
            gridviewDetail.PostEditor();
            gridviewDetail.UpdateCurrentRow();
        }
    }
}
