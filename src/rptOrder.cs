using DevExpress.XtraReports.UI;

namespace DALROTIX
{
    /// <summary>
    /// The built-in "Standard" form for orders, invoices, estimates, packing slips and purchase
    /// orders: one page per order of a dtaOrder, with the company's letterhead, the customer (or the
    /// vendor, on a purchase order), the lines and the totals.
    /// </summary>
    public class rptOrder : XtraReport
    {
        public rptOrder()
        {
            Title = "[OrderType] [RefNumber]";
            DataMember = "OrderData";
            DetailMember = dtaOrder.OrderDetailRelation;
            Header.Fields.AddRange(new[]
            {
                "CompanyData.Name", "CompanyData.Addr1", "CompanyData.Addr2", "CompanyData.City",
                "CompanyData.State", "CompanyData.PostalCode", "CompanyData.Phone", "CompanyData.Email",
                "TransDate", "CustomerFullName", "BillAddressBlock", "ShipAddressBlock", "PONumber",
                "Terms", "DueDate", "SalesRep", "ShipMethod", "ShipDate", "LinkedOrder"
            });
            Detail.Fields.AddRange(new[] { "ItemRef", "Description", "Quantity", "TextRate", "TextAmount", "TaxFlag" });
            Footer.Fields.AddRange(new[] { "Subtotal", "SalesTaxTotal", "AmountTotal", "Freight", "CustomerMsg", "Memo" });
        }
    }

    /// <summary>
    /// The built-in Symphony order report: the item lines of a dtaOrderItem in one list.
    /// </summary>
    public class rptSymphonyItem : XtraReport
    {
        public rptSymphonyItem()
        {
            Title = "Symphony Order Report";
            DataMember = "OrderItem";
            Detail.Fields.AddRange(new[] { "ShipDate", "RefNumber", "CustomerName", "ItemRef", "Description", "Quantity", "HB", "QB" });
        }
    }
}
