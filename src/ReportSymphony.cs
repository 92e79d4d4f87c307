/*
 * Collects, for a ship-date range, one row per line of every active sales order into a
 * dtaOrderItem set. It hands that set to a DALROTIXReportEdit dialog in PreviewPrint mode, with
 * layouts kept under TalvoRoParm.SymphonyReportName. LoadOrders does the reading and can be called
 * on its own; btnPrint_Click wraps it with the wait status and the print dialog.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DALROTIX.Quick;
using DevExpress.XtraEditors;

namespace DALROTIX
{
    /// <summary>
    /// The Symphony order report: the lines of the sales orders of a date range, with their HB and
    /// QB boxes (item custom fields 1 and 2), printed with a layout of the SymRep report.
    /// </summary>
    public class ReportSymphony : BaseIIForm
    {
        private readonly TalvoRoParm companyParm;
        private readonly DALROTIXDatasetItem companyItemData;
        private DateEdit dateFrom;
        private DateEdit dateTo;
        private SimpleButton btnPrint;

        public ReportSymphony(DALROTIXDatasetItem inItemData, TalvoRoParm inParm)
        {
            companyItemData = inItemData;
            companyParm = inParm;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            Text = "Symphony Order Report";
            ClientSize = new Size(320, 130);
            dateFrom = new DateEdit();
            dateFrom.Name = "dateFrom";
            dateFrom.DateTime = DateTime.Today;
            dateFrom.SetBounds(110, 35, 190, 22);
            dateTo = new DateEdit();
            dateTo.Name = "dateTo";
            dateTo.DateTime = DateTime.Today;
            dateTo.SetBounds(110, 65, 190, 22);
            btnPrint = new SimpleButton();
            btnPrint.Name = "btnPrint";
            btnPrint.Text = "Print";
            btnPrint.SetBounds(225, 95, 75, 23);
            btnPrint.Click += new EventHandler(btnPrint_Click);
            LabelControl lblFrom = new LabelControl();
            lblFrom.Text = "Ship date from";
            lblFrom.Location = new Point(12, 38);
            LabelControl lblTo = new LabelControl();
            lblTo.Text = "to";
            lblTo.Location = new Point(12, 68);
            Controls.AddRange(new Control[] { lblFrom, dateFrom, lblTo, dateTo, btnPrint });
        }

        /// <summary>One report line for each line of the sales orders shipped within the dates.</summary>
        public dtaOrderItem LoadOrders(DateTime from, DateTime to)
        {
            dtaOrderItem data = new dtaOrderItem();
            OrderFeature feature = OrderFeature.SetOrderFeature(companyParm, null);
            foreach (SalesOrder order in new SalesOrder(companyParm.CurrentSession).List(new Filter(enFilterType.ActiveOnly)))
            {
                // Only the date parts are compared, and both ends are inclusive. With from and to
                // on the same day, an order shipping that day at any hour is kept; with from after
                // to, nothing is.
                if (order.ShipDate.Date < from.Date || order.ShipDate.Date > to.Date)
                {
                    continue;
                }
                foreach (OrderDetail line in order.DetailLines)
                {
                    // This must run before the custom fields are read, so that CustomField slots 1
                    // and 2 return the mapped item fields.
                    feature.SetCustomFieldMaps(line);
                    DataRow row = data.OrderItem.NewRow();
                    row["RefNumber"] = order.FullName;
                    row["CustomerName"] = order.CustomerName;
                    row["ShipDate"] = order.ShipDate;
                    row["ItemRef"] = line.ItemRefName;
                    row["Description"] = line.Description;
                    row["Quantity"] = line.Quantity;
                    row["HB"] = DALROTIXConvert.Double(line.CustomField(1, enQParmUserType.Item));
                    row["QB"] = DALROTIXConvert.Double(line.CustomField(2, enQParmUserType.Item));
                    data.OrderItem.Rows.Add(row);
                }
            }
            return data;
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            StatusWait("Loading orders...");
            using (dtaOrderItem data = LoadOrders(dateFrom.DateTime, dateTo.DateTime))
            {
                // The wait status closes before the dialog opens. The loaded data stays alive
                // until the dialog is closed and disposed.
                StatusClose();
                DALROTIXReportExpress reporter = new DALROTIXReportExpress(TalvoRoParm.SymphonyReportName, "Standard", companyParm, new rptSymphonyItem());
                using (DALROTIXReportEdit printForm = new DALROTIXReportEdit(TalvoRoParm.SymphonyReportName, enReportPrint.PreviewPrint, data, companyParm, reporter))
                {
                    printForm.ShowDialog();
                }
            }
        }
    }
}
