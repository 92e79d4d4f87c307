using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DALROTIX.Quick;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace DALROTIX
{
    /// <summary>
    /// A customer's purchase history: one row (ProdData) for each item the customer bought, with
    /// the last sale of it, and the quantity the user wants to order now.
    /// </summary>
    public class Product : DataSet
    {
        public Product()
        {
            DataSetName = "Product";
            Tables.Add(new ProdDataDataTable());
        }

        public ProdDataDataTable ProdData
        {
            get { return (ProdDataDataTable)Tables["ProdData"]; }
        }

        public class ProdDataDataTable : DataTable
        {
            public ProdDataDataTable()
                : base("ProdData")
            {
                QuickTable.Columns(this, typeof(string), "ItemID Description");
                QuickTable.Columns(this, typeof(DateTime), "LastDate");
                QuickTable.Columns(this, typeof(double), "LastQuantity LastPrice Cost QuantityToOrder");
                Columns["QuantityToOrder"].DefaultValue = 0.0;
                PrimaryKey = new[] { Columns["ItemID"] };
            }

            protected override Type GetRowType()
            {
                return typeof(ProdDataRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ProdDataRow(builder);
            }

            /// <summary>Makes <paramref name="line"/>, sold on <paramref name="date"/>, the item's last sale; its first sale adds its row.</summary>
            internal void AddSale(Item item, DateTime date, OrderDetail line, bool findCost)
            {
                DataRow row = Rows.Find(item.FullName);
                if (row == null)
                {
                    row = NewRow();
                    row["ItemID"] = item.FullName;
                    row["Description"] = item.Description;
                    row["Cost"] = findCost ? item.PurchaseCost : 0.0;
                    Rows.Add(row);
                }
                row["LastDate"] = date;
                row["LastQuantity"] = line.Quantity;
                row["LastPrice"] = line.Rate;
            }
        }

        public class ProdDataRow : DataRow
        {
            internal ProdDataRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            /// <summary>The item's full name.</summary>
            public string ItemID
            {
                get { return (string)this["ItemID"]; }
            }

            /// <summary>The price the item was last sold at.</summary>
            public double LastPrice
            {
                get { return (double)this["LastPrice"]; }
            }

            public double QuantityToOrder
            {
                get { return (double)this["QuantityToOrder"]; }
                set { this["QuantityToOrder"] = value; }
            }
        }
    }

    /// <summary>
    /// Finds what customers bought: PreLoad reads the invoices and sales orders of the company file
    /// once, and History then gives one customer's purchases from them.
    /// </summary>
    public class ProductLocate
    {
        private readonly CCRQParmCommon companyParm;
        private readonly DALROTIXDatasetItem itemData;
        private List<Order> orders;

        public ProductLocate(CCRQParmCommon inParm, DALROTIXDatasetItem inItemData)
        {
            companyParm = inParm;
            itemData = inItemData;
        }

        /// <summary>The history gives each item's purchase cost as well.</summary>
        public bool FindCost { get; set; }

        /// <summary>Reads the invoices and sales orders that meet <paramref name="dateFilter"/>.</summary>
        public void PreLoad(Filter dateFilter)
        {
            Load(dateFilter);
        }

        private void Load(params Filter[] filters)
        {
            Session session = companyParm.CurrentSession;
            orders = new Invoice(session).List(filters).Concat(new SalesOrder(session).List(filters)).Cast<Order>().ToList();
        }

        /// <summary>
        /// The items of the item list that <paramref name="customer"/> bought in the transactions
        /// read (all of them when PreLoad has not run) that also meet <paramref name="dateFilter"/>
        /// when it is set, each with its last sale.
        /// </summary>
        internal Product History(Customer customer, Filter dateFilter)
        {
            if (orders == null)
            {
                Load();
            }
            Product history = new Product();
            foreach (Order order in orders.Where(order => order.CustomerID == customer.ID && (dateFilter == null || dateFilter.Matches(order.Record)))
                .OrderBy(order => order.TxnDate))
            {
                foreach (OrderDetail line in Lines(order.DetailLines))
                {
                    Item item = Item.ListFind(line.ItemRefName, itemData.SortList);
                    if (item != null)
                    {
                        history.ProdData.AddSale(item, order.TxnDate, line, FindCost);
                    }
                }
            }
            return history;
        }

        /// <summary>The lines with the lines of their groups.</summary>
        private static IEnumerable<OrderDetail> Lines(IEnumerable<OrderDetail> lines)
        {
            return lines.SelectMany(line => new[] { line }.Concat(Lines(line.GroupLines)));
        }
    }

    /// <summary>
    /// A customer's purchase history in a grid; Select or a double-click picks the focused item,
    /// and, when quantities are enabled, the quantity to order is typed into each row.
    /// </summary>
    public class ProductLookup : UserControl
    {
        public GridControl dgProduct;
        public GridView gridViewProduct;
        private GridColumn colItemID;
        private GridColumn colDescription;
        private GridColumn colLastDate;
        private GridColumn colLastQuantity;
        private GridColumn colLastPrice;
        private GridColumn colCost;
        private GridColumn colQuantityToOrder;
        private SimpleButton btnSelect;
        private Product dsProduct;
        private DALROTIXDatasetItem itemData;

        public ProductLookup()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            dgProduct = new GridControl();
            gridViewProduct = new GridView();
            colItemID = Column("colItemID", "ItemID", "Item", 0);
            colDescription = Column("colDescription", "Description", "Description", 1);
            colLastDate = Column("colLastDate", "LastDate", "Last Date", 2);
            colLastQuantity = Column("colLastQuantity", "LastQuantity", "Last Quantity", 3);
            colLastPrice = Column("colLastPrice", "LastPrice", "Last Price", 4);
            colCost = Column("colCost", "Cost", "Cost", -1);
            colQuantityToOrder = Column("colQuantityToOrder", "QuantityToOrder", "Quantity to Order", -1);
            colQuantityToOrder.OptionsColumn.AllowEdit = true;
            btnSelect = new SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(dgProduct)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridViewProduct)).BeginInit();
            SuspendLayout();
            dgProduct.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgProduct.Location = new System.Drawing.Point(0, 0);
            dgProduct.MainView = gridViewProduct;
            dgProduct.Name = "dgProduct";
            dgProduct.Size = new System.Drawing.Size(464, 262);
            dgProduct.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridViewProduct });
            gridViewProduct.Columns.AddRange(new GridColumn[] { colItemID, colDescription, colLastDate, colLastQuantity, colLastPrice, colCost, colQuantityToOrder });
            gridViewProduct.GridControl = dgProduct;
            gridViewProduct.Name = "gridViewProduct";
            gridViewProduct.OptionsBehavior.AllowIncrementalSearch = true;
            gridViewProduct.OptionsBehavior.Editable = false;
            gridViewProduct.OptionsView.ShowGroupPanel = false;
            gridViewProduct.DoubleClick += new EventHandler(btnSelect_Click);
            btnSelect.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnSelect.Enabled = false;
            btnSelect.Location = new System.Drawing.Point(8, 268);
            btnSelect.Name = "btnSelect";
            btnSelect.Size = new System.Drawing.Size(75, 23);
            btnSelect.Text = "Select";
            btnSelect.Click += new EventHandler(btnSelect_Click);
            Controls.Add(dgProduct);
            Controls.Add(btnSelect);
            Name = "ProductLookup";
            Size = new System.Drawing.Size(464, 294);
            ((System.ComponentModel.ISupportInitialize)(dgProduct)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridViewProduct)).EndInit();
            ResumeLayout(false);
        }

        private static GridColumn Column(string name, string fieldName, string caption, int visibleIndex)
        {
            GridColumn column = new GridColumn();
            column.Name = name;
            column.FieldName = fieldName;
            column.Caption = caption;
            column.VisibleIndex = visibleIndex;
            column.OptionsColumn.AllowEdit = false;
            return column;
        }

        #region Event Admin
        public delegate void ChangedEventHandler(object sender, ProductLookupEventArgs args);

        /// <summary>The item picked, its last price and the quantity to order.</summary>
        public class ProductLookupEventArgs : EventArgs
        {
            public ProductLookupEventArgs(Item selected, double price, double quantity)
            {
                Selected = selected;
                Price = price;
                Quantity = quantity;
            }

            public Item Selected { get; private set; }
            public double Price { get; private set; }
            public double Quantity { get; private set; }
        }

        public event ChangedEventHandler Changed;

        protected virtual void OnChanged(ProductLookupEventArgs e)
        {
            if (Changed != null)
            {
                Changed(this, e);
            }
        }
        #endregion

        /// <summary>Only the transactions that meet this filter are shown; null for all that the locator read.</summary>
        public Filter DateFilter { get; set; }

        public GridControl DataGrid
        {
            get { return dgProduct; }
        }

        /// <summary>Shows the Quantity to Order column and lets it be typed into.</summary>
        public bool EnableQuantity
        {
            get { return colQuantityToOrder.Visible; }
            set
            {
                colQuantityToOrder.Visible = value;
                gridViewProduct.OptionsBehavior.Editable = value;
            }
        }

        /// <summary>Shows <paramref name="inCustomer"/>'s history from <paramref name="inLocate"/>; the cost column only when the locator finds costs.</summary>
        public void Setup(Customer inCustomer, ProductLocate inLocate, TalvoRoParm inParm, DALROTIXDatasetItem inItemData)
        {
            itemData = inItemData;
            dsProduct = inLocate.History(inCustomer, DateFilter);
            dgProduct.DataSource = dsProduct.ProdData;
            colCost.VisibleIndex = inLocate.FindCost ? colLastPrice.VisibleIndex + 1 : -1;
            btnSelect.Enabled = dsProduct.ProdData.Rows.Count > 0;
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            gridViewProduct.UpdateCurrentRow();
            Product.ProdDataRow row = (Product.ProdDataRow)gridViewProduct.GetDataRow(gridViewProduct.FocusedRowHandle);
            if (row != null)
            {
                OnChanged(new ProductLookupEventArgs(Item.ListFind(row.ItemID, itemData.SortList), row.LastPrice, row.QuantityToOrder));
            }
        }
    }
}
