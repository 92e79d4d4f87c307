using System.IO;
using System.Linq;
using System.Windows.Forms;
using DALROTIX;
using DALROTIX.Quick;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Drives the order window as the user does: the customer, lines typed into the grid, the
    /// menu items.
    /// </summary>
    public static class Orders
    {
        public static TalvoRoForm Open(TalvoRoParm parm, enObjectType kind)
        {
            Session session = parm.CurrentSession;
            TalvoRoForm form = new TalvoRoForm(parm, kind, new DALROTIXDatasetCustomer(parm, null), new DALROTIXDatasetSalesTaxCode(parm, null),
                new DALROTIXDatasetSalesRep(parm, null), new DALROTIXDatasetItem(parm, null, new Inventory(session), new NonInventory(session),
                new Service(session), new OtherCharge(session), new Assembly(session)), new DALROTIXDatasetCustomerMsg(parm, null),
                new DALROTIXDataSetShipMethod(parm, null), new DALROTIXDatasetVendor(parm, null));
            form.Show();
            return form;
        }

        public static void Customer(Form form, string name)
        {
            Dialogs.Find<LookUpEdit>(form, "lookupCustomer").EditValue = name;
        }

        public static DataGridView Table(Control form, string grid = "gridDetail")
        {
            return Dialogs.Find<GridControl>(form, grid).Controls.OfType<DataGridView>().Single();
        }

        public static GridView View(Control form)
        {
            return (GridView)Dialogs.Find<GridControl>(form, "gridDetail").MainView;
        }

        /// <summary>Types <paramref name="text"/> into the cell of column <paramref name="column"/> (by name) of row <paramref name="row"/>.</summary>
        public static void Type(DataGridView table, string column, int row, string text)
        {
            table.CurrentCell = table[column, row];
            table.BeginEdit(true);
            table.EditingControl.Text = text;
            table.EndEdit();
        }

        /// <summary>Types the item into the new-item row, then the quantity if any; returns the line's row handle.</summary>
        public static int AddLine(Form form, string item, string quantity = null)
        {
            DataGridView table = Table(form);
            int row = table.RowCount - 1;
            Type(table, "colItemRef", row, item);
            if (quantity != null)
            {
                Type(table, "colQuantity", row, quantity);
            }
            return row;
        }

        public static void Set(Form form, int row, string columnName, object value)
        {
            GridView view = View(form);
            view.SetRowCellValue(row, view.Columns.ColumnByName(columnName), value);
        }

        public static string Cell(Form form, int row, string field)
        {
            GridView view = View(form);
            return view.GetRowCellValue(row, view.Columns.ColumnByFieldName(field)).ToString();
        }

        public static void Click(Form form, string item)
        {
            form.Controls.OfType<MenuStrip>().Single().Items[item].PerformClick();
        }

        /// <summary>Answers the printing dialog with its button <paramref name="button"/>.</summary>
        public static void AnswerPrinting(string button)
        {
            Dialogs.Answer(dialog => Dialogs.Find<Button>(dialog, button).PerformClick());
        }
    }

    public class OrderTests
    {
        [Fact]
        public void InvoiceLinesArePricedByTheFirstRuleThatAppliesThenSavedAndPrinted()
        {
            using (Company company = new Company())
            {
                TalvoRoParm parm = company.Parm();
                parm.quantityBreaks.Enabled = parm.customerSpecialPricing.Enabled = parm.MarkAsPrinted.Enabled = true;
                parm.DefaultPrintOption.Value = "Direct";
                XPOQtyBreak.dbSetup(parm);
                XPOCustomerSpecialPricing.dbSetup(parm);
                new XPOCustomerSpecialPricing { CustomerName = "Petal Shop", AssyID = "Tulips", Price = 0.70 }.Save();
                new XPOQtyBreak { AssyID = "Glass Vase", Quantity = 10, Price = 5.00 }.Save();
                new XPOQtyBreak { AssyID = "Roses:Red Rose", Quantity = 10, Price = 0.95 }.Save();

                using (TalvoRoForm form = Orders.Open(parm, enObjectType.Sale))
                {
                    Orders.Customer(form, "Petal Shop");
                    Orders.AddLine(form, "Tulips", "100");
                    Orders.AddLine(form, "Roses:Red Rose", "20");
                    Orders.AddLine(form, "Glass Vase", "12");
                    Orders.AddLine(form, "Arranging", "2");
                    Orders.AnswerPrinting("btnPrint");
                    Orders.Click(form, "mnuSave");
                }

                Invoice saved = new Invoice(company.ParmUser.CurrentSession);
                Assert.True(saved.Find(new Filter(enFilterType.fltMatches, "1004")));
                Assert.Equal("Petal Shop", saved.CustomerName);
                Assert.True(saved.IsToBePrinted);
                // Special price, then the price level (before the break), then the break, then the list price.
                Assert.Equal(new[] { "Tulips 100 0.7 70", "Roses:Red Rose 20 1.1 22", "Glass Vase 12 5 60", "Arranging 2 35 70" },
                    saved.DetailLines.Select(line => string.Join(" ", line.ItemRefName, line.Quantity, line.Rate, line.Amount)));
                Assert.Equal(222.0, saved.SubTotal);
                string printed = File.ReadAllText(Directory.GetFiles(Path.Combine(company.Folder, "Printed")).Single());
                Assert.StartsWith("Invoice 1004", printed);
                Assert.Contains("Glass Vase", printed);
            }
        }
    
        [Theory]
        [InlineData(enObjectType.SalesOrder, "502")]
        [InlineData(enObjectType.Estimate, "302")]
        public void SalesOrderAndEstimateAreSavedLikewiseWithTheirTemplate(enObjectType kind, string number)
        {
            using (Company company = new Company())
            {
                TalvoRoParm parm = company.Parm();
                parm.SalesOrderTemplate.Value = "Flower Sales Order";
                parm.EstimateTemplate.Value = "Flower Estimate";
                using (TalvoRoForm form = Orders.Open(parm, kind))
                {
                    Orders.Customer(form, "Garden Events");
                    Orders.AddLine(form, "Tulips", "10");
                    Orders.AddLine(form, "Roses:Red Rose", "4");
                    Orders.AnswerPrinting("btnClose");
                    Orders.Click(form, "mnuSave");
                }

                Order saved = kind == enObjectType.SalesOrder ? (Order)new SalesOrder(company.ParmUser.CurrentSession) : new Estimate(company.ParmUser.CurrentSession);
                Assert.True(saved.Find(new Filter(enFilterType.fltMatches, number)));
                Assert.Equal(kind == enObjectType.SalesOrder ? "Flower Sales Order" : "Flower Estimate", saved.Template);
                Assert.Equal("MK", saved.SalesRep);
                // Garden Events' price level adds 15%.
                Assert.Equal(new[] { "Tulips 10 1.035 10.35", "Roses:Red Rose 4 1.725 6.9" },
                    saved.DetailLines.Select(line => string.Join(" ", line.ItemRefName, line.Quantity, line.Rate, line.Amount)));
            }
        }

        [Fact]
        public void BravedexWorksOutQuantityFromPiecesAndSquareFeetAndRateFromPriceLessDiscount()
        {
            using (Company company = new Company())
            {
                TalvoRoParm parm = company.Parm();
                parm.BravedexGlass.Enabled = true;
                parm.BravedexSqFt.Value = "Weight";
                using (TalvoRoForm form = Orders.Open(parm, enObjectType.Sale))
                {
                    Orders.Customer(form, "Bloom Florists");
                    int row = Orders.AddLine(form, "Glass Vase", "1");
                    Assert.Equal("0.60", Orders.Cell(form, row, "Option002"));
                    Assert.Equal("6", Orders.Cell(form, row, "Option003"));

                    Orders.Set(form, row, "colOption001", "10");
                    Assert.Equal("6", Orders.Cell(form, row, "Quantity"));
                    Assert.Equal("36", Orders.Cell(form, row, "Option004"));
                    Orders.Set(form, row, "colOption005", "0.25");
                    Assert.Equal("4.5", Orders.Cell(form, row, "Rate"));
                    Assert.Equal("27", Orders.Cell(form, row, "Amount"));
                }
            }
        }

        [Fact]
        public void SymphonyWorksOutBunchesStemsAndQuantityFromTheBoxes()
        {
            using (Company company = new Company())
            {
                TalvoRoParm parm = company.Parm();
                parm.GalbeVio.Enabled = true;
                using (TalvoRoForm form = Orders.Open(parm, enObjectType.Sale))
                {
                    Orders.Customer(form, "Bloom Florists");
                    int row = Orders.AddLine(form, "Roses:Red Rose");
                    DataGridView table = Orders.Table(form);
                    Orders.Type(table, "colHB", row, "2");
                    Orders.Type(table, "colQB", row, "1");
                    Orders.Type(table, "colUnitsBox", row, "10");
                    Orders.Type(table, "colSTBU", row, "25");

                    Assert.Equal("BN", Orders.Cell(form, row, "Option004"));
                    Assert.Equal("30", Orders.Cell(form, row, "Option008"));
                    Assert.Equal("750", Orders.Cell(form, row, "Option007"));
                    Assert.Equal("30", Orders.Cell(form, row, "Quantity"));
                    Assert.Equal("0.8", Orders.Cell(form, row, "Option006"));
                    // Bloom Florists' price level takes 10% off the list price of 1.50.
                    Assert.Equal("1.35", Orders.Cell(form, row, "Rate"));
                    Assert.Equal("40.5", Orders.Cell(form, row, "Amount"));
                }
            }
        }

        [Fact]
        public void WelriZaRepricesPerLbLinesAtTheirCombinedQuantityWhenARowIsFinished()
        {
            using (Company company = new Company())
            {
                TalvoRoParm parm = company.Parm();
                parm.WelriZa.Enabled = true;
                XPOQtyBreak.dbSetup(parm);
                new XPOQtyBreak { AssyID = "Roses:Red Rose", Quantity = 100, Price = 1.00 }.Save();
                new XPOQtyBreak { AssyID = "Tulips", Quantity = 100, Price = 0.60 }.Save();
                new XPOQtyBreak { AssyID = "Glass Vase", Quantity = 10, Price = 5.00 }.Save();
                using (TalvoRoForm form = Orders.Open(parm, enObjectType.Sale))
                {
                    Orders.Customer(form, "Garden Events");
                    int roses = Orders.AddLine(form, "Roses:Red Rose", "60");
                    int tulips = Orders.AddLine(form, "Tulips", "50");
                    int vase = Orders.AddLine(form, "Glass Vase", "5");
                    Orders.Set(form, roses, "colPerLb", true);
                    Orders.Set(form, tulips, "colPerLb", true);
                    DataGridView table = Orders.Table(form);
                    table.CurrentCell = table[0, roses];

                    Assert.Equal("1", Orders.Cell(form, roses, "Rate"));
                    Assert.Equal("0.6", Orders.Cell(form, tulips, "Rate"));
                    Assert.Equal("30", Orders.Cell(form, tulips, "Amount"));
                    // 5 vases are short of the break, so the line keeps its price-level rate.
                    Assert.Equal("6.9", Orders.Cell(form, vase, "Rate"));
                    Assert.Contains("Per Lb Quantity 110.00", Dialogs.Find<LabelControl>(form, "lblTotal").Text);
                }
            }
        }

        [Fact]
        public void BreaksEnteredInQtyBreakEditPriceTheNextLine()
        {
            using (Company company = new Company())
            {
                TalvoRoParm parm = company.Parm();
                parm.quantityBreaks.Enabled = true;
                XPOQtyBreak.dbSetup(parm);
                Session session = parm.CurrentSession;
                using (QtyBreakEdit breaks = new QtyBreakEdit(parm, new DALROTIXDatasetItem(parm, null, new Inventory(session), new NonInventory(session))))
                {
                    breaks.Show();
                    DataGridView table = Orders.Table(breaks, "dgQtyBreak");
                    int row = table.RowCount - 1;
                    Orders.Type(table, "colAssyID", row, "Glass Vase");
                    Orders.Type(table, "colQuantity", row, "10");
                    Orders.Type(table, "colPrice", row, "5");
                    breaks.Close();
                }
                using (TalvoRoForm form = Orders.Open(parm, enObjectType.Sale))
                {
                    Orders.Customer(form, "Petal Shop");
                    int row = Orders.AddLine(form, "Glass Vase", "12");
                    Assert.Equal("5", Orders.Cell(form, row, "Rate"));
                    Assert.Equal("60", Orders.Cell(form, row, "Amount"));
                }
            }
        }
    
        [Fact]
        public void FensanorWindowSaysClientForCustomerAndEstimateForOrder()
        {
            using (Company company = new Company())
            {
                TalvoRoParm parm = company.Parm();
                parm.FENSANORSolutions.Enabled = true;
                OrderFeatureFENSANOR.SetLabels();
                try
                {
                    using (TalvoRoForm form = Orders.Open(parm, enObjectType.SalesOrder))
                    {
                        Assert.Equal("Sales Estimate", form.Text);
                        Assert.Equal("Client", Dialogs.Find<LabelControl>(form, "lblCustomer").Text);
                    }
                }
                finally
                {
                    OrderFormParm.ResetLabel();
                }
            }
        }

    }
}
