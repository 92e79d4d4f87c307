/*
 * Builds the in-memory DataSets that order forms print from, with typed rows and tables over
 * System.Data. DALROTIXDataTable creates one column per public property declared on its row type,
 * and subclasses then add numbered option columns that no property covers. Each row property
 * passes its own name to Get or Set through CallerMemberName, so the property and its column must
 * keep the same name. NewRow goes through the table's factory delegate, which is how it returns
 * the typed row. dtaOrder links order headers to their lines on OrderID, and dtaOrderItem is a
 * single flat table read by column name.
 */
using System;
using System.Data;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace DALROTIX
{
    /// <summary>
    /// The base of the typed rows: each property reads and writes the column of its own name, and a
    /// blank (DBNull) field reads as the type's default ("" for text).
    /// </summary>
    public abstract class DALROTIXDataRow : DataRow
    {
        protected DALROTIXDataRow(DataRowBuilder builder)
            : base(builder)
        {
        }

        /// <summary>
        /// CallerMemberName fills column with the calling property's name, so OrderID's getter
        /// reads this["OrderID"]; a property whose name has no matching column throws on first
        /// access.
        /// </summary>
        protected T Get<T>([CallerMemberName] string column = null)
        {
            // The stored value is boxed with the column's type. Because a nullable property gets a
            // column of its underlying type, a double? getter unboxes a boxed double here.
            object value = this[column];
            // Blank fields give "" for T = string, null for double?, int? and byte[], 0 for double
            // and int, false for bool, and default(DateTime) for dates. For example, a blank
            // Subtotal reads null, while a blank Freight on an order reads 0.
            return value != DBNull.Value ? (T)value : typeof(T) == typeof(string) ? (T)(object)"" : default(T);
        }

        protected void Set(object value, [CallerMemberName] string column = null)
        {
            // A null string, a null array and a nullable with no value all box to null and are
            // stored as DBNull. That is the blank state Get maps back to a default, so Subtotal =
            // null reads back as null.
            this[column] = value ?? DBNull.Value;
        }
    }

    /// <summary>
    /// The base of the typed tables: one column for each property of the row type, typed as the
    /// property (a nullable property gives a column of its value type); check boxes start unticked.
    /// </summary>
    public class DALROTIXDataTable<TRow> : DataTable where TRow : DALROTIXDataRow
    {
        /// <summary>
        /// DataTable cannot construct the typed row itself, because the row's constructor needs the
        /// builder that DataTable hands out; NewRowFromBuilder calls this delegate for every new
        /// row.
        /// </summary>
        private readonly Func<DataRowBuilder, TRow> makeRow;

        public DALROTIXDataTable(string tableName, Func<DataRowBuilder, TRow> inMakeRow)
            : base(tableName)
        {
            // makeRow is assigned before any column exists; nothing here creates a row during
            // construction.
            makeRow = inMakeRow;
            // DeclaredOnly keeps inherited DataRow properties such as ItemArray, RowState and
            // Table from becoming columns. Only properties written on TRow itself count.
            foreach (PropertyInfo property in typeof(TRow).GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                // Nullable.GetUnderlyingType returns null for non-nullable types, so the ?? falls
                // back to the property type: double? gives a double column, while string, bool and
                // byte[] stay as they are.
                DataColumn column = Columns.Add(property.Name, Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType);
                if (column.DataType == typeof(bool))
                {
                    // A new row therefore holds false rather than DBNull in bool columns, so
                    // anything reading the table directly sees false too. Get would also return
                    // false for DBNull.
                    column.DefaultValue = false;
                }
            }
        }

        /// <summary>Columns named prefix001 up to the count, unless the row type already has them.</summary>
        protected void AddColumns(string prefix, int count, Type type)
        {
            // number runs from 1 to count inclusive; a count of zero or less adds nothing.
            for (int number = 1; number <= count; number++)
            {
                // The "000" format pads to three digits: 7 gives "OrderOption007" and 12 gives
                // "DetailOption012", while 1000 would give four digits.
                string name = prefix + number.ToString("000");
                // Subclasses call this after the base constructor has added the property columns.
                // A name already taken by a property is skipped, so that column keeps the
                // property's type.
                if (!Columns.Contains(name))
                {
                    Columns.Add(name, type);
                }
            }
        }

        /// <summary>
        /// Tells DataTable which row type to use when it builds row arrays; it has to agree with
        /// the type makeRow produces.
        /// </summary>
        protected override Type GetRowType()
        {
            return typeof(TRow);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            // NewRow and row loading both go through here, which is why NewOrderDataRow and
            // NewDetailDataRow can cast NewRow's result.
            return makeRow(builder);
        }
    }

    /// <summary>
    /// The print data of orders: a header row per order (OrderData) with its lines (DetailData, joined
    /// on OrderID), and the company's name and address (CompanyData) for the form's letterhead.
    /// </summary>
    public class dtaOrder : DataSet
    {
        /// <summary>The relation from each order to its lines.</summary>
        public const string OrderDetailRelation = "OrderData_DetailData";

        public dtaOrder()
        {
            // Must match the names the report definitions expect; the table names passed to the
            // table constructors play the same role.
            DataSetName = "dtaOrder";
            OrderData = new OrderDataDataTable();
            DetailData = new DetailDataDataTable();
            // CompanyData has no typed row class, so its fields are read and written by column
            // name and all hold text.
            CompanyData = new DataTable("CompanyData");
            foreach (string name in new[] { "Name", "Addr1", "Addr2", "City", "State", "PostalCode", "Phone", "Email" })
            {
                CompanyData.Columns.Add(name, typeof(string));
            }
            // Both tables have to be in this DataSet before the relation is added, because
            // Relations.Add rejects columns from tables outside the set.
            Tables.Add(OrderData);
            Tables.Add(DetailData);
            Tables.Add(CompanyData);
            // With createConstraints set to false, no unique key is put on OrderData.OrderID and
            // no foreign key on DetailData. Duplicate order IDs and lines with no matching header
            // are accepted, and the relation serves only to navigate from a header to its lines.
            // Both OrderID columns are strings, because the relation needs matching column types.
            Relations.Add(OrderDetailRelation, OrderData.Columns["OrderID"], DetailData.Columns["OrderID"], false);
        }

        /// <summary>
        /// The tables are created once in the constructor; the private setters keep callers from
        /// swapping them out.
        /// </summary>
        public OrderDataDataTable OrderData { get; private set; }
        public DetailDataDataTable DetailData { get; private set; }
        public DataTable CompanyData { get; private set; }

        /// <summary>
        /// Order headers. The custom fields go by name into CustomerOption001-007 and
        /// OrderOption001-007 (text) and CustomerOptionNum001-007 and OrderOptionNum001-007 (number).
        /// </summary>
        public class OrderDataDataTable : DALROTIXDataTable<OrderDataRow>
        {
            /// <summary>
            /// The base constructor runs first and creates the property columns, and AddColumns
            /// then fills the gaps. OrderOption004 and OrderOption005 already exist as string
            /// properties, so the OrderOption loop adds only 001–003, 006 and 007. All 14
            /// CustomerOption and CustomerOptionNum columns are new.
            /// </summary>
            public OrderDataDataTable()
                : base("OrderData", builder => new OrderDataRow(builder))
            {
                AddColumns("CustomerOption", 7, typeof(string));
                AddColumns("CustomerOptionNum", 7, typeof(double));
                AddColumns("OrderOption", 7, typeof(string));
                AddColumns("OrderOptionNum", 7, typeof(double));
            }

            /// <summary>
            /// The row returned is detached and has to be added through Rows.Add before it takes
            /// part in the table or the relation.
            /// </summary>
            public OrderDataRow NewOrderDataRow()
            {
                return (OrderDataRow)NewRow();
            }
        }

        public class OrderDataRow : DALROTIXDataRow
        {
            /// <summary>
            /// Internal, so rows are created only by the table's factory, and always with a builder
            /// from that table.
            /// </summary>
            internal OrderDataRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            /// <summary>
            /// The string properties never return null, since a blank field reads as "". A caller
            /// cannot tell a blank field from an empty string through them.
            /// </summary>
            public string CustomerFullName { get { return Get<string>(); } set { Set(value); } }
            public string CustomerName { get { return Get<string>(); } set { Set(value); } }
            public string Project { get { return Get<string>(); } set { Set(value); } }
            public string CustomerCompanyName { get { return Get<string>(); } set { Set(value); } }
            public string CustomerLastName { get { return Get<string>(); } set { Set(value); } }
            public string CustomerFirstName { get { return Get<string>(); } set { Set(value); } }
            public string CustomerSalutation { get { return Get<string>(); } set { Set(value); } }
            public string CustomerMiddleName { get { return Get<string>(); } set { Set(value); } }
            public string CustomerEmail { get { return Get<string>(); } set { Set(value); } }
            public string CustomerAccountNumber { get { return Get<string>(); } set { Set(value); } }
            public string CustomerPreferredPaymentMethod { get { return Get<string>(); } set { Set(value); } }
            public string CustomerPhone { get { return Get<string>(); } set { Set(value); } }
            public string CustomerAltPhone { get { return Get<string>(); } set { Set(value); } }
            public string CustomerFax { get { return Get<string>(); } set { Set(value); } }
            public string CustomerContact { get { return Get<string>(); } set { Set(value); } }
            public string CustomerAltContact { get { return Get<string>(); } set { Set(value); } }
            public string CustomerType { get { return Get<string>(); } set { Set(value); } }
            public string CustomerTerms { get { return Get<string>(); } set { Set(value); } }
            public string CustomerSalesRep { get { return Get<string>(); } set { Set(value); } }
            public string CustomerItemSalesTax { get { return Get<string>(); } set { Set(value); } }
            public string CustomerResaleNumber { get { return Get<string>(); } set { Set(value); } }
            public string CustomerNotes { get { return Get<string>(); } set { Set(value); } }
            public string CustomerPriceLevel { get { return Get<string>(); } set { Set(value); } }
            public string CustomerSalesTaxCode { get { return Get<string>(); } set { Set(value); } }
            public string OrderMessage { get { return Get<string>(); } set { Set(value); } }
            public string OrderType { get { return Get<string>(); } set { Set(value); } }
            public string RefNumber { get { return Get<string>(); } set { Set(value); } }
            /// <summary>
            /// The parent key of OrderDetailRelation; lines are matched on equal strings.
            /// </summary>
            public string OrderID { get { return Get<string>(); } set { Set(value); } }
            public string PONumber { get { return Get<string>(); } set { Set(value); } }
            public string FOB { get { return Get<string>(); } set { Set(value); } }
            public string Memo { get { return Get<string>(); } set { Set(value); } }
            public string Class { get { return Get<string>(); } set { Set(value); } }
            public string Template { get { return Get<string>(); } set { Set(value); } }
            public string Terms { get { return Get<string>(); } set { Set(value); } }
            public string SalesRep { get { return Get<string>(); } set { Set(value); } }
            public string SalesRepName { get { return Get<string>(); } set { Set(value); } }
            public string ShipMethod { get { return Get<string>(); } set { Set(value); } }
            public string CustomerMsg { get { return Get<string>(); } set { Set(value); } }
            public string BillAddress0 { get { return Get<string>(); } set { Set(value); } }
            public string BillAddress1 { get { return Get<string>(); } set { Set(value); } }
            public string BillAddress2 { get { return Get<string>(); } set { Set(value); } }
            public string BillAddress3 { get { return Get<string>(); } set { Set(value); } }
            public string BillAddress4 { get { return Get<string>(); } set { Set(value); } }
            public string BillAddress5 { get { return Get<string>(); } set { Set(value); } }
            public string BillCity { get { return Get<string>(); } set { Set(value); } }
            public string BillState { get { return Get<string>(); } set { Set(value); } }
            public string BillPostalCode { get { return Get<string>(); } set { Set(value); } }
            public string BillCountry { get { return Get<string>(); } set { Set(value); } }
            public string BillAddressBlock { get { return Get<string>(); } set { Set(value); } }
            public string ShipAddress0 { get { return Get<string>(); } set { Set(value); } }
            public string ShipAddress1 { get { return Get<string>(); } set { Set(value); } }
            public string ShipAddress2 { get { return Get<string>(); } set { Set(value); } }
            public string ShipAddress3 { get { return Get<string>(); } set { Set(value); } }
            public string ShipAddress4 { get { return Get<string>(); } set { Set(value); } }
            public string ShipAddress5 { get { return Get<string>(); } set { Set(value); } }
            public string ShipCity { get { return Get<string>(); } set { Set(value); } }
            public string ShipState { get { return Get<string>(); } set { Set(value); } }
            public string ShipPostalCode { get { return Get<string>(); } set { Set(value); } }
            public string ShipCountry { get { return Get<string>(); } set { Set(value); } }
            public string ShipAddressBlock { get { return Get<string>(); } set { Set(value); } }
            public string ItemSalesTax { get { return Get<string>(); } set { Set(value); } }
            public string Other { get { return Get<string>(); } set { Set(value); } }
            public string OrderParameter { get { return Get<string>(); } set { Set(value); } }
            public string LinkedOrder { get { return Get<string>(); } set { Set(value); } }
            /// <summary>
            /// These two option columns have typed access; the other OrderOption and the
            /// CustomerOption columns are reached only through the row indexer by name.
            /// </summary>
            public string OrderOption004 { get { return Get<string>(); } set { Set(value); } }
            public string OrderOption005 { get { return Get<string>(); } set { Set(value); } }
            /// <summary>
            /// These columns start as false in a new row, so a header with nothing set is not
            /// active, not to be printed and not pending.
            /// </summary>
            public bool CustomerIsActive { get { return Get<bool>(); } set { Set(value); } }
            public bool CustomerHasCreditLimit { get { return Get<bool>(); } set { Set(value); } }
            public bool IsToBePrinted { get { return Get<bool>(); } set { Set(value); } }
            public bool IsToBeEmailed { get { return Get<bool>(); } set { Set(value); } }
            public bool IsPending { get { return Get<bool>(); } set { Set(value); } }
            /// <summary>
            /// Nullable amounts read null when blank, which keeps "no value" apart from zero,
            /// unlike the plain double properties below.
            /// </summary>
            public double? CustomerBalance { get { return Get<double?>(); } set { Set(value); } }
            public double? CustomerTotalBalance { get { return Get<double?>(); } set { Set(value); } }
            public double? TxnNumber { get { return Get<double?>(); } set { Set(value); } }
            public double? Subtotal { get { return Get<double?>(); } set { Set(value); } }
            public double? SalesTaxTotal { get { return Get<double?>(); } set { Set(value); } }
            public double? AppliedAmount { get { return Get<double?>(); } set { Set(value); } }
            public double? AmountOpen { get { return Get<double?>(); } set { Set(value); } }
            public double? AmountTotal { get { return Get<double?>(); } set { Set(value); } }
            public double? SalesTaxPercentage { get { return Get<double?>(); } set { Set(value); } }
            /// <summary>
            /// Plain double properties read 0 when blank, so an unset freight, weight or credit
            /// limit looks the same as a real zero.
            /// </summary>
            public double CustomerCreditLimit { get { return Get<double>(); } set { Set(value); } }
            public double Freight { get { return Get<double>(); } set { Set(value); } }
            public double Weight { get { return Get<double>(); } set { Set(value); } }
            public double UserCustom001 { get { return Get<double>(); } set { Set(value); } }
            public double UserCustom002 { get { return Get<double>(); } set { Set(value); } }
            public double UserCustom003 { get { return Get<double>(); } set { Set(value); } }
            /// <summary>
            /// The column is typed int, and a blank value reads as null.
            /// </summary>
            public int? OrderIndex { get { return Get<int?>(); } set { Set(value); } }
            /// <summary>
            /// A blank date reads as default(DateTime), not null, so callers have to test for that
            /// value to detect a missing date.
            /// </summary>
            public DateTime TransDate { get { return Get<DateTime>(); } set { Set(value); } }
            public DateTime DueDate { get { return Get<DateTime>(); } set { Set(value); } }
            public DateTime ShipDate { get { return Get<DateTime>(); } set { Set(value); } }
            /// <summary>
            /// A blank image reads as null, the default for a non-string reference type.
            /// </summary>
            public byte[] Image { get { return Get<byte[]>(); } set { Set(value); } }
        }

        /// <summary>
        /// Order lines. The item custom fields go by name into DetailOption001-015 (text) and
        /// DetailOptionNum001-015 (number).
        /// </summary>
        public class DetailDataDataTable : DALROTIXDataTable<DetailDataRow>
        {
            /// <summary>
            /// DetailOptionNum001 and DetailOptionNum002 are already double properties, so that
            /// loop adds only 003–015; all 15 DetailOption text columns are added here.
            /// </summary>
            public DetailDataDataTable()
                : base("DetailData", builder => new DetailDataRow(builder))
            {
                AddColumns("DetailOption", 15, typeof(string));
                AddColumns("DetailOptionNum", 15, typeof(double));
            }

            public DetailDataRow NewDetailDataRow()
            {
                // Returns a detached row; its OrderID has to equal a header's OrderID for the
                // relation to list it under that order.
                return (DetailDataRow)NewRow();
            }
        }

        public class DetailDataRow : DALROTIXDataRow
        {
            internal DetailDataRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            /// <summary>
            /// The child key of OrderDetailRelation. A value with no matching header is kept,
            /// because the relation carries no constraints.
            /// </summary>
            public string OrderID { get { return Get<string>(); } set { Set(value); } }
            public string TxnID { get { return Get<string>(); } set { Set(value); } }
            public string ItemRef { get { return Get<string>(); } set { Set(value); } }
            public string ItemRefSubitem { get { return Get<string>(); } set { Set(value); } }
            public string ItemRefParent { get { return Get<string>(); } set { Set(value); } }
            public string Description { get { return Get<string>(); } set { Set(value); } }
            public string UnitOfMeasure { get { return Get<string>(); } set { Set(value); } }
            public string UOMSet { get { return Get<string>(); } set { Set(value); } }
            public string Class { get { return Get<string>(); } set { Set(value); } }
            public string SalesTaxCode { get { return Get<string>(); } set { Set(value); } }
            public string ItemType { get { return Get<string>(); } set { Set(value); } }
            public string Other1 { get { return Get<string>(); } set { Set(value); } }
            public string Other2 { get { return Get<string>(); } set { Set(value); } }
            public string TaxFlag { get { return Get<string>(); } set { Set(value); } }
            public string TextRate { get { return Get<string>(); } set { Set(value); } }
            public string TextAmount { get { return Get<string>(); } set { Set(value); } }
            public string DetailParameter { get { return Get<string>(); } set { Set(value); } }
            /// <summary>
            /// A non-nullable int, so a blank index reads as 0 and looks like the first position.
            /// </summary>
            public int DetailIndex { get { return Get<int>(); } set { Set(value); } }
            public double Quantity { get { return Get<double>(); } set { Set(value); } }
            public double UnitOfMeasureConversion { get { return Get<double>(); } set { Set(value); } }
            public double RatePercent { get { return Get<double>(); } set { Set(value); } }
            public double DetailOptionNum001 { get { return Get<double>(); } set { Set(value); } }
            public double DetailOptionNum002 { get { return Get<double>(); } set { Set(value); } }
            /// <summary>
            /// Rate and Amount read null when blank. Their text forms, TextRate and TextAmount, are
            /// separate string columns that are not kept in step with these.
            /// </summary>
            public double? Rate { get { return Get<double?>(); } set { Set(value); } }
            public double? Amount { get { return Get<double?>(); } set { Set(value); } }
            public double? QtyInvoiced { get { return Get<double?>(); } set { Set(value); } }
            public double? InvoiceBackorderQty { get { return Get<double?>(); } set { Set(value); } }
            public double? QtyToPick { get { return Get<double?>(); } set { Set(value); } }
            /// <summary>
            /// Nullable here, unlike the plain double Freight on OrderDataRow, so a blank line
            /// freight reads null rather than 0.
            /// </summary>
            public double? Freight { get { return Get<double?>(); } set { Set(value); } }
            /// <summary>
            /// A blank service date reads as default(DateTime), as on the order header.
            /// </summary>
            public DateTime ServiceDate { get { return Get<DateTime>(); } set { Set(value); } }
            public byte[] Image { get { return Get<byte[]>(); } set { Set(value); } }
        }
    }

    /// <summary>
    /// The print data of the Symphony order report: one row per item line of the orders.
    /// </summary>
    public class dtaOrderItem : DataSet
    {
        /// <summary>
        /// A flat table with no typed rows, no relation and no constraints; callers fill and read
        /// it by column name.
        /// </summary>
        public dtaOrderItem()
        {
            DataSetName = "dtaOrderItem";
            OrderItem = new DataTable("OrderItem");
            OrderItem.Columns.Add("RefNumber", typeof(string));
            OrderItem.Columns.Add("CustomerName", typeof(string));
            OrderItem.Columns.Add("ShipDate", typeof(DateTime));
            OrderItem.Columns.Add("ItemRef", typeof(string));
            OrderItem.Columns.Add("Description", typeof(string));
            OrderItem.Columns.Add("Quantity", typeof(double));
            // HB and QB are double columns like Quantity, and a blank field stays DBNull when read
            // through the indexer.
            OrderItem.Columns.Add("HB", typeof(double));
            OrderItem.Columns.Add("QB", typeof(double));
            Tables.Add(OrderItem);
        }

        /// <summary>
        /// Created once in the constructor and exposed read-only.
        /// </summary>
        public DataTable OrderItem { get; private set; }
    }
}
