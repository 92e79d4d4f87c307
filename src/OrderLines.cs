/*
 * Holds one table, DetailData, whose rows are DetailDataRow objects made by the factory passed to
 * DALROTIXDataTable. Every typed property reads and writes its column through Get and Set of
 * DALROTIXDataRow, with the type argument giving the value's type. New lines come from
 * NewDetailDataRow, are filled through the properties, and join the table only through
 * AddDetailDataRow.
 */
using System.Data;

namespace DALROTIX
{
    /// <summary>
    /// The lines of the order being entered, as the order grid edits them: quantity, rate and amount
    /// are kept as the text typed, the custom fields as Option001-015.
    /// </summary>
    public class OrderLines : DataSet
    {
        public OrderLines()
        {
            DataSetName = "OrderLines";
            // The table is kept in a property as well as in Tables, so reading it needs no cast or
            // name lookup.
            DetailData = new DetailDataDataTable();
            Tables.Add(DetailData);
        }

        public DetailDataDataTable DetailData { get; private set; }

        public class DetailDataDataTable : DALROTIXDataTable<DetailDataRow>
        {
            /// <summary>
            /// The lambda lets the base table create DetailDataRow instances, which the cast in
            /// NewDetailDataRow depends on.
            /// </summary>
            public DetailDataDataTable()
                : base("DetailData", builder => new DetailDataRow(builder))
            {
                // A line whose rate was never typed is priced as a plain rate (enOrderRate.Rate).
                Columns["RateType"].DefaultValue = "Rate";
            }

            public DetailDataRow NewDetailDataRow()
            {
                // The row stays detached until AddDetailDataRow adds it.
                return (DetailDataRow)NewRow();
            }

            public void AddDetailDataRow(DetailDataRow row)
            {
                Rows.Add(row);
            }
        }

        public class DetailDataRow : DALROTIXDataRow
        {
            internal DetailDataRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public string OrderID { get { return Get<string>(); } set { Set(value); } }
            public string TxnID { get { return Get<string>(); } set { Set(value); } }
            public string ItemRef { get { return Get<string>(); } set { Set(value); } }
            public string Description { get { return Get<string>(); } set { Set(value); } }
            /// <summary>
            /// Quantity, Rate and Amount are strings, so any arithmetic on a line must parse them
            /// first, and a line may hold text that is not a number.
            /// </summary>
            public string Quantity { get { return Get<string>(); } set { Set(value); } }
            public string Rate { get { return Get<string>(); } set { Set(value); } }
            public string Amount { get { return Get<string>(); } set { Set(value); } }
            public string RateType { get { return Get<string>(); } set { Set(value); } }
            public string Class { get { return Get<string>(); } set { Set(value); } }
            public string SalesTaxCode { get { return Get<string>(); } set { Set(value); } }
            public string ItemType { get { return Get<string>(); } set { Set(value); } }
            public string Option001 { get { return Get<string>(); } set { Set(value); } }
            public string Option002 { get { return Get<string>(); } set { Set(value); } }
            public string Option003 { get { return Get<string>(); } set { Set(value); } }
            public string Option004 { get { return Get<string>(); } set { Set(value); } }
            public string Option005 { get { return Get<string>(); } set { Set(value); } }
            public string Option006 { get { return Get<string>(); } set { Set(value); } }
            public string Option007 { get { return Get<string>(); } set { Set(value); } }
            public string Option008 { get { return Get<string>(); } set { Set(value); } }
            public string Option009 { get { return Get<string>(); } set { Set(value); } }
            public string Option010 { get { return Get<string>(); } set { Set(value); } }
            public string Option011 { get { return Get<string>(); } set { Set(value); } }
            public string Option012 { get { return Get<string>(); } set { Set(value); } }
            public string Option013 { get { return Get<string>(); } set { Set(value); } }
            public string Option014 { get { return Get<string>(); } set { Set(value); } }
            public string Option015 { get { return Get<string>(); } set { Set(value); } }
            public string Other1 { get { return Get<string>(); } set { Set(value); } }
            public string Other2 { get { return Get<string>(); } set { Set(value); } }
            public string Vendor { get { return Get<string>(); } set { Set(value); } }
            public string PurchaseOrder { get { return Get<string>(); } set { Set(value); } }
            public string Parm001 { get { return Get<string>(); } set { Set(value); } }
            public string Alternate { get { return Get<string>(); } set { Set(value); } }
            /// <summary>
            /// Index, Picked, ToPick, ParmBool001, ParmBool002, UnitWeight and CalcWeight are the
            /// only values of a line that are not strings.
            /// </summary>
            public int Index { get { return Get<int>(); } set { Set(value); } }
            public bool Picked { get { return Get<bool>(); } set { Set(value); } }
            public bool ToPick { get { return Get<bool>(); } set { Set(value); } }
            public bool ParmBool001 { get { return Get<bool>(); } set { Set(value); } }
            public bool ParmBool002 { get { return Get<bool>(); } set { Set(value); } }
            public double UnitWeight { get { return Get<double>(); } set { Set(value); } }
            public double CalcWeight { get { return Get<double>(); } set { Set(value); } }
        }
    }
}
