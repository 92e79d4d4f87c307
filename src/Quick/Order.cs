using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace DALROTIX.Quick
{
    /// <summary>
    /// A transaction: its header fields, lines (DetailLines) and links to other transactions.
    /// Invoices, sales orders and estimates are sold to a customer; purchase orders are bought
    /// from a vendor.
    /// </summary>
    public abstract class Order : BaseFileObject
    {
        /// <summary>Fields that stay with a transaction and are not copied by OrderToOrder.</summary>
        private static readonly string[] ownFields = { "ID", "RefNumber", "TxnDate", "IsPaid", "IsManuallyClosed",
            "IsFullyInvoiced", "IsToBePrinted", "IsToBeEmailed", "Subtotal", "SalesTaxTotal", "AppliedAmount", "AmountTotal", "AmountOpen" };

        protected Order(Session inSession)
            : base(inSession)
        {
            DetailLines = new List<OrderDetail>();
            LinkedSalesOrderList = new List<LinkedTxn>();
            IsToBePrinted = MarkIsToBePrinted;
            IsToBeEmailed = MarkIsToBeEmailed;
        }

        //==========================   Company-wide settings   =============================

        /// <summary>Whether new transactions start marked to be printed.</summary>
        public static bool MarkIsToBePrinted { get; set; }
        /// <summary>Whether new transactions start marked to be e-mailed.</summary>
        public static bool MarkIsToBeEmailed { get; set; }
        /// <summary>Freight lines are totalled into the printed header's Freight.</summary>
        public static bool FreightSet { get; set; }
        /// <summary>A freight line's amount is printed as the Freight of the item line before it.</summary>
        public static bool FreightAsLine { get; set; }
        /// <summary>The name of the freight item; "" when there is none.</summary>
        public static string FreightItem { get; set; } = "";

        //==========================   Header   =============================

        /// <summary>The transaction's kind.</summary>
        public abstract enObjectType ObjectType();

        /// <summary>A new line of this transaction's kind.</summary>
        protected abstract OrderDetail NewDetail();

        /// <summary>The reference number.</summary>
        public override string FullName { get { return Attr("RefNumber"); } }

        /// <summary>The customer's full name ("Customer:Job").</summary>
        public string CustomerName { get { return Attr("CustomerName"); } set { SetAttr("CustomerName", value); } }
        public string CustomerID { get { return Attr("CustomerID"); } }
        /// <summary>The transaction's number in the company file.</summary>
        public int TxnNumber { get { return DALROTIXConvert.Int(ID); } }
        public DateTime TxnDate { get { return AttrDate("TxnDate"); } set { SetDate("TxnDate", value); } }
        public DateTime DueDate { get { return AttrDate("DueDate"); } set { SetDate("DueDate", value); } }
        public DateTime ShipDate { get { return AttrDate("ShipDate"); } set { SetDate("ShipDate", value); } }
        public bool IsToBePrinted { get { return AttrBool("IsToBePrinted"); } set { SetBool("IsToBePrinted", value); } }
        public bool IsToBeEmailed { get { return AttrBool("IsToBeEmailed"); } set { SetBool("IsToBeEmailed", value); } }
        public bool IsPending { get { return AttrBool("IsPending"); } }
        public string Template { get { return Attr("Template"); } set { SetAttr("Template", value); } }
        public string PONumber { get { return Attr("PONumber"); } set { SetAttr("PONumber", value); } }
        public string FOB { get { return Attr("FOB"); } }
        public string Memo { get { return Attr("Memo"); } }
        public string Class { get { return Attr("Class"); } }
        public string Terms { get { return Attr("Terms"); } }
        public string SalesRep { get { return Attr("SalesRep"); } set { SetAttr("SalesRep", value); } }
        public string ShipMethod { get { return Attr("ShipMethod"); } set { SetAttr("ShipMethod", value); } }
        public string CustomerMsg { get { return Attr("CustomerMsg"); } set { SetAttr("CustomerMsg", value); } }
        /// <summary>The customer's sales-tax code on this transaction.</summary>
        public string CustomerSalesTaxCode { get { return Attr("CustomerSalesTaxCode"); } set { SetAttr("CustomerSalesTaxCode", value); } }
        public string OrderMessage { get { return Attr("OrderMessage"); } }
        public string Other { get { return Attr("Other"); } }
        public string OrderParameter { get { return Attr("OrderParameter"); } }
        /// <summary>The sales-tax item or group charged.</summary>
        public string ItemSalesTax { get { return Attr("ItemSalesTax"); } }
        public double SalesTaxPercentage { get { return AttrDouble("SalesTaxPercentage"); } }
        public double SubTotal { get { return AttrDouble("Subtotal"); } }
        public double SalesTaxTotal { get { return AttrDouble("SalesTaxTotal"); } }
        public double AppliedAmount { get { return AttrDouble("AppliedAmount"); } }
        public double AmountTotal { get { return AttrDouble("AmountTotal"); } }
        public double AmountOpen { get { return AttrDouble("AmountOpen"); } }
        public Address BillAddress { get { return AttrAddress("BillAddress"); } set { SetAddress("BillAddress", value); } }
        public Address ShipAddress { get { return AttrAddress("ShipAddress"); } set { SetAddress("ShipAddress", value); } }

        /// <summary>Print the sales tax as a line of its own.</summary>
        public bool AddSalesTaxAsLine { get; set; }
        /// <summary>Lines are formatted for printing (comment lines without an item name).</summary>
        public bool FormatDataSetForPrinting { get; set; }

        public List<OrderDetail> DetailLines { get; private set; }
        /// <summary>The sales orders this transaction was made from.</summary>
        public List<LinkedTxn> LinkedSalesOrderList { get; private set; }

        /// <summary>Sets the ID; "-1" marks a transaction not yet in the file.</summary>
        public void SetID(string id)
        {
            SetAttr("ID", id);
        }

        /// <summary>Sets the reference number the transaction is added under.</summary>
        public void SetName(string refNumber)
        {
            SetAttr("RefNumber", refNumber);
        }

        /// <summary>Links the transaction to the sales order it is made from.</summary>
        public void LinkSalesOrder(SalesOrder salesOrder)
        {
            XElement link = new XElement("Link", new XAttribute("TxnType", "SalesOrder"), new XAttribute("TxnID", salesOrder.ID), new XAttribute("RefNumber", salesOrder.FullName));
            record.Add(link);
            LinkedSalesOrderList.Add(new LinkedTxn(link));
        }

        public void AddDetail(OrderDetail detail, enObjectType lineType)
        {
            detail.LineItemType = lineType;
            DetailLines.Add(detail);
        }

        //==========================   Reading and writing   =============================

        protected override void Load(XElement found, Filter[] filters)
        {
            base.Load(found, filters);
            DetailLines = record.Elements("Line").Select(line => NewDetail().Wrap(line, ID)).ToList();
            LinkedSalesOrderList = record.Elements("Link").Where(link => Attr(link, "TxnType") == "SalesOrder").Select(link => new LinkedTxn(link)).ToList();
        }

        /// <summary>
        /// Adds the transaction, with its selected lines, to the company file under
        /// <paramref name="refNumber"/>, else the number set by SetName, else the next free one.
        /// The customer (or vendor) must exist; totals and tax are worked out from the lines.
        /// Custom-field values go with it only when AllowAddDataExt is set.
        /// </summary>
        public bool Add(string refNumber, out string error)
        {
            if (!ResolveName(out error))
            {
                return false;
            }
            if (!DALROTIXConvert.IsBlank(refNumber))
            {
                SetName(refNumber);
            }
            if (DALROTIXConvert.IsBlank(FullName))
            {
                SetName(CurrentSession.File.NextRefNumber(Kind));
            }
            if (TxnDate == DateTime.MinValue)
            {
                TxnDate = DateTime.Today;
            }
            List<OrderDetail> written = WriteLines();
            CurrentSession.File.Add(record);
            foreach (OrderDetail line in written)
            {
                line.OrderID = ID;
            }
            return true;
        }

        /// <summary>
        /// Writes the transaction, with its selected lines, over its record in the company file;
        /// totals and tax are worked out again. False when it is not in the file.
        /// </summary>
        public bool Modify(out string error)
        {
            if (!ResolveName(out error))
            {
                return false;
            }
            WriteLines();
            if (!CurrentSession.File.Modify(record))
            {
                error = "Not in the company file: " + FullName;
                return false;
            }
            return true;
        }

        /// <summary>Puts the selected lines and the totals into the record, and returns those lines.</summary>
        private List<OrderDetail> WriteLines()
        {
            record.Elements("Line").Remove();
            List<OrderDetail> written = DetailLines.Where(line => line.Selected).ToList();
            foreach (OrderDetail line in written)
            {
                record.Add(line.Write());
            }
            Totals(written);
            if (!AllowAddDataExt)
            {
                record.Descendants("Custom").Remove();
            }
            return written;
        }

        /// <summary>Sets the customer's ID, and its tax item when none is set, from CustomerName; false when there is no such customer.</summary>
        protected virtual bool ResolveName(out string error)
        {
            error = "";
            Customer customer = new Customer(CurrentSession);
            if (!customer.Find(new Filter(enFilterType.fltMatches, CustomerName)))
            {
                error = "Customer not found: " + CustomerName;
                return false;
            }
            SetAttr("CustomerID", customer.ID);
            if (DALROTIXConvert.IsBlank(ItemSalesTax))
            {
                SetAttr("ItemSalesTax", customer.ItemSalesTax);
            }
            return true;
        }

        private void Totals(List<OrderDetail> lines)
        {
            double subTotal = Math.Round(lines.Sum(line => line.Amount), 2);
            double rate = 0.0;
            if (ObjectType() != enObjectType.PurchaseOrder)
            {
                SalesTax tax = new SalesTax(CurrentSession);
                SalesTaxGroup group = new SalesTaxGroup(CurrentSession);
                rate = tax.Find(ItemSalesTax) ? tax.TaxRate : group.Find(ItemSalesTax) ? group.TaxRate : SalesTaxPercentage;
            }
            QuickList taxCode = new QuickList(CurrentSession, "SalesTaxCode");
            double taxable = lines.Where(line => taxCode.Find(new Filter(enFilterType.fltMatches, line.SalesTaxCode)) && taxCode.Field("IsTaxable") == "true")
                .Sum(line => line.Amount);
            double salesTax = Math.Round(taxable * rate / 100.0, 2);
            SetDouble("Subtotal", subTotal);
            SetDouble("SalesTaxPercentage", rate);
            SetDouble("SalesTaxTotal", salesTax);
            SetDouble("AmountTotal", Math.Round(subTotal + salesTax, 2));
            SetDouble("AmountOpen", Math.Round(subTotal + salesTax - AppliedAmount, 2));
        }

        /// <summary>
        /// Copies the header of <paramref name="source"/> (customer, addresses, terms, memo and
        /// the like, and the custom fields that <paramref name="target"/>'s maps name) onto
        /// <paramref name="target"/>; number, date, status and totals stay the target's own.
        /// </summary>
        public static void OrderToOrder(Order source, Order target)
        {
            CopyFields(source, target, ownFields);
            target.BillAddress = source.BillAddress;
            target.ShipAddress = source.ShipAddress;
        }

        /// <summary>Copies a line's fields (item, description, quantity, rate, class, ...) and its mapped custom fields.</summary>
        public static void DetailToDetail(OrderDetail source, OrderDetail target)
        {
            CopyFields(source, target, new[] { "ID" });
        }

        private static void CopyFields(BaseFileObject source, BaseFileObject target, string[] kept)
        {
            foreach (XAttribute field in source.Record.Attributes().Where(a => !kept.Contains(a.Name.LocalName)))
            {
                target.Record.SetAttributeValue(field.Name, field.Value);
            }
            string error;
            foreach (ParmletQValue map in target.GetCustomFieldMaps() ?? new ParmletQValue[0])
            {
                if (source.Record.Elements("Custom").Any(custom => (string)custom.Attribute("Name") == map.mapClassification()))
                {
                    target.updateLocalField(map.mapClassification(), source.getField(map.mapClassification()), out error);
                }
            }
        }

        /// <summary>The transactions of <paramref name="orderType"/> that meet every filter, as the order list's DataSet.</summary>
        public static DALROTIXQuickInvoice DataList(Session inSession, enObjectType orderType, params Filter[] filters)
        {
            Order kind;
            switch (orderType)
            {
                case enObjectType.Invoice:
                    kind = new Invoice(inSession);
                    break;
                case enObjectType.SalesOrder:
                    kind = new SalesOrder(inSession);
                    break;
                case enObjectType.Estimate:
                    kind = new Estimate(inSession);
                    break;
                default:
                    throw new ArgumentException("Not a sales transaction: " + orderType);
            }
            DALROTIXQuickInvoice data = new DALROTIXQuickInvoice();
            foreach (Order found in kind.List(filters))
            {
                data.InvoiceData.AddOrder(found);
            }
            return data;
        }
    }

    public class Invoice : Order
    {
        public Invoice(Session inSession) : base(inSession) { }
        protected override string Kind { get { return "Invoice"; } }
        public override enObjectType ObjectType() { return enObjectType.Invoice; }
        protected override OrderDetail NewDetail() { return new InvoiceDetail(CurrentSession); }

        /// <summary>The receivables account the invoice is posted to.</summary>
        public string ARAccount { get { return Attr("ARAccount"); } set { SetAttr("ARAccount", value); } }
    }

    public class SalesOrder : Order
    {
        public SalesOrder(Session inSession) : base(inSession) { }
        protected override string Kind { get { return "SalesOrder"; } }
        public override enObjectType ObjectType() { return enObjectType.SalesOrder; }
        protected override OrderDetail NewDetail() { return new SalesOrderDetail(CurrentSession); }
    }

    public class Estimate : Order
    {
        public Estimate(Session inSession) : base(inSession) { }
        protected override string Kind { get { return "Estimate"; } }
        public override enObjectType ObjectType() { return enObjectType.Estimate; }
        protected override OrderDetail NewDetail() { return new EstimateDetail(CurrentSession); }
    }

    /// <summary>
    /// A purchase order: bought from the vendor VendorName.
    /// </summary>
    public class PurchaseOrder : Order
    {
        public PurchaseOrder(Session inSession) : base(inSession) { }
        protected override string Kind { get { return "PurchaseOrder"; } }
        public override enObjectType ObjectType() { return enObjectType.PurchaseOrder; }
        protected override OrderDetail NewDetail() { return new PurchaseOrderDetail(ID, CurrentSession); }

        public string VendorID { get { return Attr("VendorID"); } set { SetAttr("VendorID", value); } }
        public string VendorName { get { return Attr("VendorName"); } set { SetAttr("VendorName", value); } }
        public string VendorEmail { get { return Attr("VendorEmail"); } set { SetAttr("VendorEmail", value); } }

        /// <summary>The vendor, kept with the order for printing.</summary>
        public Vendor masterVendor { get; set; }

        /// <summary>Loads the purchase order numbered <paramref name="refNumber"/>.</summary>
        public bool Find(string refNumber)
        {
            return Find(new Filter(enFilterType.fltMatches, refNumber));
        }

        /// <summary>Sets the vendor's ID from VendorName; false when there is no such vendor.</summary>
        protected override bool ResolveName(out string error)
        {
            error = "";
            Vendor vendor = new Vendor(CurrentSession);
            if (!vendor.Find(new Filter(enFilterType.fltMatches, VendorName)))
            {
                error = "Vendor not found: " + VendorName;
                return false;
            }
            VendorID = vendor.ID;
            return true;
        }
    }

    /// <summary>
    /// A transaction linked to another.
    /// </summary>
    public class LinkedTxn
    {
        internal LinkedTxn(XElement link)
        {
            RefNumber = BaseFileObject.Attr(link, "RefNumber");
        }

        public string RefNumber { get; private set; }
    }

    /// <summary>
    /// A line of a transaction: an item sold or bought, a group of lines, a discount or a comment.
    /// </summary>
    public abstract class OrderDetail : BaseFileObject
    {
        protected OrderDetail(Session inSession)
            : base(inSession)
        {
            GroupLines = new List<OrderDetail>();
            Selected = true;
        }

        protected override string Kind { get { return "Line"; } }

        /// <summary>The ID of the transaction the line belongs to.</summary>
        public string OrderID { get; set; }
        /// <summary>The line is written when its transaction is added.</summary>
        public bool Selected { get; set; }
        /// <summary>Setting Quantity or Rate works the Amount out again (Quantity × Rate).</summary>
        public bool recalcAmount { get; set; }
        public bool FormatDataSetForPrinting { get; set; }
        /// <summary>The component lines of a group line.</summary>
        public List<OrderDetail> GroupLines { get; private set; }

        public string ItemRefName { get { return Attr("Item"); } set { SetAttr("Item", value); } }
        public string Description { get { return Attr("Description"); } set { SetAttr("Description", value); } }
        public string Class { get { return Attr("Class"); } set { SetAttr("Class", value); } }
        public string SalesTaxCode { get { return Attr("SalesTaxCode"); } set { SetAttr("SalesTaxCode", value); } }
        public string Other1 { get { return Attr("Other1"); } set { SetAttr("Other1", value); } }
        public string Other2 { get { return Attr("Other2"); } set { SetAttr("Other2", value); } }
        public string UOM { get { return Attr("UOM"); } }
        public string UOMSet { get { return Attr("UOMSet"); } }
        public DateTime ServiceDate { get { return AttrDate("ServiceDate"); } }
        public string DetailParameter { get { return Attr("DetailParameter"); } }
        public double QuantityToPick { get { return AttrDouble("QuantityToPick"); } }
        public double Freight { get { return AttrDouble("Freight"); } }
        public double Amount { get { return AttrDouble("Amount"); } set { SetDouble("Amount", value); } }
        /// <summary>The rate in percent, for a line priced as a percentage.</summary>
        public double RatePercent { get { return AttrDouble("RatePercent"); } set { SetDouble("RatePercent", value); } }

        public double Quantity
        {
            get { return AttrDouble("Quantity"); }
            set { SetDouble("Quantity", value); Recalculate(); }
        }

        public double Rate
        {
            get { return AttrDouble("Rate"); }
            set { SetDouble("Rate", value); Recalculate(); }
        }

        /// <summary>The line's kind; a line of no kind is a comment.</summary>
        public enObjectType LineItemType
        {
            get { return Attr("Type").Length == 0 ? enObjectType.Comment : Enum<enObjectType>.Parse(Attr("Type")); }
            set { SetAttr("Type", value.ToString()); }
        }

        /// <summary>Percent for a line priced as a percentage, else Amount.</summary>
        public enOrderRate RateType
        {
            get { return RatePercent != 0.0 ? enOrderRate.Percent : enOrderRate.Amount; }
        }

        public bool IsGroup
        {
            get { return LineItemType == enObjectType.Group; }
        }

        /// <summary>An item line, not a comment, discount or other helper line.</summary>
        public bool IsRealItem
        {
            get { return LineItemType >= enObjectType.Inventory && LineItemType <= enObjectType.Group; }
        }

        /// <summary>The purchase cost of the line's item; 0 when the item is not found.</summary>
        public double ItemListCost
        {
            get
            {
                Item item = Item.Lookup(CurrentSession, ItemRefName);
                return item == null ? 0.0 : item.PurchaseCost;
            }
        }

        /// <summary>Sets the line's ID (the source line's, for a line made from another).</summary>
        public void SetID(string id)
        {
            SetAttr("ID", id);
        }

        private void Recalculate()
        {
            if (recalcAmount)
            {
                Amount = Math.Round(Quantity * Rate, 2);
            }
        }

        /// <summary>Takes <paramref name="line"/> of transaction <paramref name="orderID"/> as this line, with its group lines.</summary>
        internal OrderDetail Wrap(XElement line, string orderID)
        {
            record = line;
            OrderID = orderID;
            GroupLines = line.Elements("Line").Select(child => ((OrderDetail)MemberwiseClone()).Wrap(child, orderID)).ToList();
            return this;
        }

        /// <summary>The line's record, with its group lines in it.</summary>
        internal XElement Write()
        {
            record.Elements("Line").Remove();
            foreach (OrderDetail child in GroupLines)
            {
                record.Add(child.Write());
            }
            return record;
        }
    }

    public class InvoiceDetail : OrderDetail
    {
        public InvoiceDetail(Session inSession) : base(inSession) { }
    }

    public class SalesOrderDetail : OrderDetail
    {
        public SalesOrderDetail(Session inSession) : base(inSession) { }
    }

    public class EstimateDetail : OrderDetail
    {
        public EstimateDetail(Session inSession) : base(inSession) { }
    }

    public class CreditMemoDetail : OrderDetail
    {
        public CreditMemoDetail(Session inSession) : base(inSession) { }
    }

    public class PurchaseOrderDetail : OrderDetail
    {
        public PurchaseOrderDetail(string orderID, Session inSession)
            : base(inSession)
        {
            OrderID = orderID;
        }

        /// <summary>The customer (or job) the purchase is for.</summary>
        public string Customer { get { return Attr("Customer"); } set { SetAttr("Customer", value); } }
    }
}
