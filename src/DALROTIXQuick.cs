/*
 * Defines three typed DataSets, for customers and transactions, items, and vendors, whose tables
 * get their columns from space-separated name lists through QuickTable. Each Add method fills a
 * new row in two passes. QuickTable.Fill first copies every attribute of the record's XML element
 * whose name matches a column. The method then overwrites the columns that need a derived value,
 * such as split names, custom fields, addresses or a running number. Because those assignments
 * come after Fill, they win over any attribute of the same name.
 */
using System;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using DALROTIX.Quick;

namespace DALROTIX
{
    /// <summary>
    /// Customers (CustData) and transactions (InvoiceData) as the order forms' grids bind them.
    /// </summary>
    public class DALROTIXQuickInvoice : DataSet
    {
        public DALROTIXQuickInvoice()
        {
            DataSetName = "DALROTIXQuickInvoice";
            Tables.Add(new CustDataDataTable());
            Tables.Add(new InvoiceDataDataTable());
        }

        public CustDataDataTable CustData
        {
            get { return (CustDataDataTable)Tables["CustData"]; }
        }

        public InvoiceDataDataTable InvoiceData
        {
            get { return (InvoiceDataDataTable)Tables["InvoiceData"]; }
        }

        public class CustDataDataTable : DataTable
        {
            public CustDataDataTable()
                : base("CustData")
            {
                // Gives CustomerName, CompanyName, AccountNumber, CustomerType, Phone, SalesRep
                // and CustomerOption001 to CustomerOption007 as text columns. CustomerLookupForm's
                // grid binds CustomerName, CompanyName, Phone and IsActive.
                QuickTable.Columns(this, typeof(string), "CustomerName CompanyName AccountNumber CustomerType Phone SalesRep " + QuickTable.Numbered("CustomerOption", 7));
                QuickTable.Columns(this, typeof(bool), "IsActive");
            }

            /// <summary>Adds a row for <paramref name="customer"/>; its options are the mapped customer custom fields.</summary>
            internal void AddCustomer(Customer customer)
            {
                DataRow row = NewRow();
                QuickTable.Fill(row, customer.Record);
                row["CustomerName"] = customer.FullName;
                row["IsActive"] = customer.IsActive;
                // Slots 1 to 7 fill CustomerOption001 to CustomerOption007. The "000" format must
                // match the names Numbered made, or the row indexer throws for an unknown column.
                for (int slot = 1; slot <= 7; slot++)
                {
                    row["CustomerOption" + slot.ToString("000")] = customer.CustomField(slot, enQParmUserType.OrderCustomerCustomField);
                }
                // Rows.Add comes last, so the row joins the table only after all its columns are
                // set.
                Rows.Add(row);
            }
        }

        public class InvoiceDataDataTable : DataTable
        {
            public InvoiceDataDataTable()
                : base("InvoiceData")
            {
                // Bill and Ship each add eleven address columns, such as BillAddress0 to
                // BillAddress5, BillCity and BillAddressBlock. The prefixes keep the two groups
                // apart from each other and from the unprefixed names.
                QuickTable.Columns(this, typeof(string), "OrderID CustomerName Project CustomerFullName RefNumber Class ARAccount Template Terms SalesRep " +
                    "ShipMethod ItemSalesTax CustomerMsg CustomerTaxCode CustomerSalesTaxCode PONumber FOB Memo OrderType Other " +
                    QuickTable.Numbered("OrderOption", 7) + " " + QuickTable.AddressColumns("Bill") + " " + QuickTable.AddressColumns("Ship"));
                QuickTable.Columns(this, typeof(DateTime), "TransDate DueDate ShipDate SuggestedDiscountDate");
                QuickTable.Columns(this, typeof(double), "Subtotal SalesTaxTotal AppliedAmount AmountTotal AmountOpen SalesTaxPercentage SuggestedDiscountAmount");
                QuickTable.Columns(this, typeof(bool), "IsActive IsPending IsFinanceCharge IsPaid IsToBePrinted IsToBeEmailed IsManuallyClosed IsFullyInvoiced");
                QuickTable.Columns(this, typeof(int), "Index");
            }

            /// <summary>
            /// Together with NewRowFromBuilder, this makes NewRow return an InvoiceDataRow, so rows
            /// of this table can be cast to read OrderID.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(InvoiceDataRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new InvoiceDataRow(builder);
            }

            /// <summary>Adds a row for <paramref name="order"/>, numbered after the rows before it.</summary>
            internal void AddOrder(Order order)
            {
                DataRow row = NewRow();
                QuickTable.Fill(row, order.Record);
                string customer, project;
                // The full name is split into customer and project parts. CustomerFullName keeps
                // the unsplit name.
                CCRQConvert.NameSplitCustomer(order.CustomerName, out customer, out project);
                row["OrderID"] = order.ID;
                row["CustomerFullName"] = order.CustomerName;
                row["CustomerName"] = customer;
                row["Project"] = project;
                row["TransDate"] = order.TxnDate;
                row["OrderType"] = order.ObjectType().ToString();
                // The count is taken before Rows.Add, so rows are numbered 1, 2, 3 in the order
                // they are added: the third order added gets 3.
                row["Index"] = Rows.Count + 1;
                QuickTable.FillAddress(row, "Bill", order.BillAddress);
                QuickTable.FillAddress(row, "Ship", order.ShipAddress);
                Rows.Add(row);
            }
        }

        public class InvoiceDataRow : DataRow
        {
            internal InvoiceDataRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            /// <summary>The transaction's ID.</summary>
            public string OrderID
            {
                // AddOrder sets this column on every row it adds.
                get { return (string)this["OrderID"]; }
            }
        }
    }

    /// <summary>
    /// The item list (ItemData) as the order forms' lookups bind it.
    /// </summary>
    public class DALROTIXQuickItem : DataSet
    {
        public DALROTIXQuickItem()
        {
            DataSetName = "DALROTIXQuickItem";
            Tables.Add(new ItemDataDataTable());
        }

        public ItemDataDataTable ItemData
        {
            get { return (ItemDataDataTable)Tables["ItemData"]; }
        }

        public class ItemDataDataTable : DataTable
        {
            public ItemDataDataTable()
                : base("ItemData")
            {
                QuickTable.Columns(this, typeof(string), "FullName Name Parent Type ManPartNumber UnitOfMeasure SalesTaxCode SalesDescription PurchaseDescription " +
                    "IncomeAccount COGSAccount AssetAccount PreferredVendor " + QuickTable.Numbered("ItemOption", 5));
                QuickTable.Columns(this, typeof(double), "SalesPrice ItemCost AverageCost ReorderBuildPoint QuantityOnHand QuantityOnOrder QuantityOnSalesOrder");
                QuickTable.Columns(this, typeof(bool), "IsActive");
            }

            /// <summary>Adds a row for <paramref name="item"/>; its options are the mapped item custom fields.</summary>
            internal void AddItem(Item item)
            {
                DataRow row = NewRow();
                QuickTable.Fill(row, item.Record);
                string name, parent;
                CCRQConvert.NameSplitItem(item.FullName, out name, out parent);
                row["Name"] = name;
                row["Parent"] = parent;
                row["Type"] = item.ItemType.ToString();
                row["ItemCost"] = item.PurchaseCost;
                // Any value other than the exact text false counts as active. Fill, by contrast,
                // reads a bool column as true only for the exact text true.
                row["IsActive"] = BaseFileObject.Attr(item.Record, "IsActive") != "false";
                for (int slot = 1; slot <= 5; slot++)
                {
                    row["ItemOption" + slot.ToString("000")] = item.CustomField(slot, enQParmUserType.Item);
                }
                Rows.Add(row);
            }
        }
    }

    /// <summary>
    /// The vendor list (VendorData) as the vendor lookup binds it.
    /// </summary>
    public class DALROTIXQuickVendor : DataSet
    {
        public DALROTIXQuickVendor()
        {
            DataSetName = "DALROTIXQuickVendor";
            Tables.Add(new VendorDataDataTable());
        }

        public VendorDataDataTable VendorData
        {
            get { return (VendorDataDataTable)Tables["VendorData"]; }
        }

        public class VendorDataDataTable : DataTable
        {
            public VendorDataDataTable()
                : base("VendorData")
            {
                QuickTable.Columns(this, typeof(string), "VendorName Name CompanyName Salutation FirstName MiddleName LastName Email AccountNumber Phone AltPhone " +
                    "Fax Contact AltContact Terms Notes City State Country VendorType VendorTaxID");
                QuickTable.Columns(this, typeof(double), "CreditLimit");
                QuickTable.Columns(this, typeof(bool), "IsActive");
            }

            public int Count
            {
                get { return Rows.Count; }
            }

            internal void AddVendor(Vendor vendor)
            {
                DataRow row = NewRow();
                QuickTable.Fill(row, vendor.Record);
                // The chained assignment puts the full name in both VendorName and Name, replacing
                // whatever Fill copied into Name.
                row["VendorName"] = row["Name"] = vendor.FullName;
                row["IsActive"] = vendor.IsActive;
                // A vendor without an address still gets City, State and Country, taken from an
                // empty Address.
                Address address = vendor.VendorAddress ?? new Address();
                row["City"] = address.City;
                row["State"] = address.State;
                row["Country"] = address.Country;
                Rows.Add(row);
            }
        }
    }

    /// <summary>
    /// Builds and fills the typed DataSets' tables from records of the company file.
    /// </summary>
    internal static class QuickTable
    {
        /// <summary>
        /// Adds one column of the given type for each space-separated name. Doubled spaces produce
        /// empty entries, which are dropped. A name already in the table makes Columns.Add throw.
        /// </summary>
        internal static void Columns(DataTable table, Type type, string names)
        {
            foreach (string name in names.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                table.Columns.Add(name, type);
            }
        }

        /// <summary>"PrefixOption001 ... PrefixOption00n" style names: <paramref name="prefix"/> with 001 to <paramref name="count"/>.</summary>
        internal static string Numbered(string prefix, int count)
        {
            // For example, Numbered("ItemOption", 5) gives "ItemOption001 ItemOption002
            // ItemOption003 ItemOption004 ItemOption005".
            return string.Join(" ", Enumerable.Range(1, count).Select(n => prefix + n.ToString("000")).ToArray());
        }

        internal static string AddressColumns(string prefix)
        {
            // AddressColumns("Ship") yields ShipAddress0 to ShipAddress5, then ShipCity,
            // ShipState, ShipPostalCode, ShipCountry and ShipAddressBlock: eleven names joined
            // with spaces.
            return string.Join(" ", Enumerable.Range(0, 6).Select(n => prefix + "Address" + n)
                .Concat(new[] { "City", "State", "PostalCode", "Country", "AddressBlock" }.Select(name => prefix + name)).ToArray());
        }

        /// <summary>Sets each column of <paramref name="row"/> that <paramref name="record"/> has a field of the same name for.</summary>
        internal static void Fill(DataRow row, XElement record)
        {
            foreach (DataColumn column in row.Table.Columns)
            {
                XAttribute field = record.Attribute(column.ColumnName);
                // Columns the record has no attribute for keep their current value, which on a new
                // row is the column default or DBNull.
                if (field == null)
                {
                    continue;
                }
                if (column.DataType == typeof(bool))
                {
                    // The comparison is exact and case-sensitive, so True or 1 reads as false.
                    row[column] = field.Value == "true";
                }
                else if (column.DataType == typeof(double))
                {
                    row[column] = BaseFileObject.AttrDouble(record, column.ColumnName);
                }
                else if (column.DataType == typeof(DateTime))
                {
                    row[column] = BaseFileObject.AttrDate(record, column.ColumnName);
                }
                else
                {
                    // Every other column type, which in these tables means string, takes the
                    // attribute text unchanged.
                    row[column] = field.Value;
                }
            }
        }

        /// <summary>Sets the address columns named with <paramref name="prefix"/> (BillAddress0, BillCity, BillAddressBlock, ...).</summary>
        internal static void FillAddress(DataRow row, string prefix, Address address)
        {
            // A null address is replaced by an empty one, so the five named columns below are
            // always written.
            address = address ?? new Address();
            // Copies at most six memo lines, into Address0 to Address5. A memo of eight lines
            // loses its last two. A memo of two lines leaves Address2 to Address5 as they were.
            for (int line = 0; line < address.Memo.Length && line < 6; line++)
            {
                row[prefix + "Address" + line] = address.Memo[line];
            }
            row[prefix + "City"] = address.City;
            row[prefix + "State"] = address.State;
            row[prefix + "PostalCode"] = address.PostalCode;
            row[prefix + "Country"] = address.Country;
            row[prefix + "AddressBlock"] = address.Block;
        }
    }
}
