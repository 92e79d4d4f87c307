/*
 * The tests work the order window and its dialogs the way a user does, on the sample data of a
 * disposable Company. The Orders helpers open a TalvoRoForm without blocking. They pick the
 * customer, type lines into the grid's new-item row, read cells through the GridView and click
 * menu items by name. A dialog opened by a click is answered by a handler registered with
 * Dialogs.Answer before that click, and handlers are nested when one dialog opens the next. After
 * the window is disposed, the records are read back through a fresh session from company.ParmUser
 * and compared as "item quantity rate amount" strings, along with the files left in the Printed
 * and Outbox folders.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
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
        /// <summary>
        /// Builds the order window with every dataset it needs, on the parm's current session, for
        /// an invoice (Sale), sales order or estimate.
        /// </summary>
        public static TalvoRoForm Open(TalvoRoParm parm, enObjectType kind)
        {
            Session session = parm.CurrentSession;
            TalvoRoForm form = new TalvoRoForm(parm, kind, new DALROTIXDatasetCustomer(parm, null), new DALROTIXDatasetSalesTaxCode(parm, null),
                new DALROTIXDatasetSalesRep(parm, null), new DALROTIXDatasetItem(parm, null, new Inventory(session), new NonInventory(session),
                new Service(session), new OtherCharge(session), new Assembly(session)), new DALROTIXDatasetCustomerMsg(parm, null),
                new DALROTIXDataSetShipMethod(parm, null), new DALROTIXDatasetVendor(parm, null));
            // Show, not ShowDialog, so control returns to the test at once. The caller owns the
            // form and disposes it.
            form.Show();
            return form;
        }

        public static void Customer(Form form, string name)
        {
            // Sets the lookup's value to the customer name, as choosing it from the list does.
            Dialogs.Find<LookUpEdit>(form, "lookupCustomer").EditValue = name;
        }

        /// <summary>
        /// Order windows keep their lines in the GridControl named gridDetail. Other windows pass
        /// their grid's name.
        /// </summary>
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
            // BeginEdit acts on the current cell, so that cell is made current first. EndEdit then
            // commits the typed text through the grid's parsing and validation, as leaving the
            // cell does.
            table.CurrentCell = table[column, row];
            table.BeginEdit(true);
            table.EditingControl.Text = text;
            table.EndEdit();
        }

        /// <summary>Types the item into the new-item row, then the quantity if any; returns the line's row handle.</summary>
        public static int AddLine(Form form, string item, string quantity = null)
        {
            DataGridView table = Table(form);
            // The last table row is taken as the new-item row. Typing the item there starts a
            // line, and the quantity goes into that same row afterwards. For the first line, the
            // result is 0.
            int row = table.RowCount - 1;
            Type(table, "colItemRef", row, item);
            if (quantity != null)
            {
                Type(table, "colQuantity", row, quantity);
            }
            return row;
        }

        /// <summary>
        /// Finds the column by its Name (for example colVendor), whereas Cell below finds it by
        /// field name (for example Rate).
        /// </summary>
        public static void Set(Form form, int row, string columnName, object value)
        {
            GridView view = View(form);
            view.SetRowCellValue(row, view.Columns.ColumnByName(columnName), value);
        }

        public static string Cell(Form form, int row, string field)
        {
            GridView view = View(form);
            // The cell is compared as text. A rate of 1.035 reads "1.035" and a whole amount 60
            // reads "60", so expected strings carry no trailing zeros unless the stored value is
            // text.
            return view.GetRowCellValue(row, view.Columns.ColumnByFieldName(field)).ToString();
        }

        public static void Click(Form form, string item)
        {
            // ToolStripItemCollection's string indexer matches an item's Name among the strip's
            // top-level items only, so the named items must sit directly on the menu bar.
            form.Controls.OfType<MenuStrip>().Single().Items[item].PerformClick();
        }

        /// <summary>Answers the printing dialog with its button <paramref name="button"/>.</summary>
        public static void AnswerPrinting(string button)
        {
            // Must be called before the action that opens the printing dialog, since that dialog
            // blocks until it is answered.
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
                // Turns on quantity breaks, customer special pricing and mark-as-printed together,
                // so every pricing rule can compete on one invoice.
                parm.quantityBreaks.Enabled = parm.customerSpecialPricing.Enabled = parm.MarkAsPrinted.Enabled = true;
                parm.DefaultPrintOption.Value = "Direct";
                // The two tables are set up before the rows below are saved to them.
                XPOQtyBreak.dbSetup(parm);
                XPOCustomerSpecialPricing.dbSetup(parm);
                // One special price (Petal Shop's Tulips at 0.70) and two breaks of 10 units:
                // Glass Vase at 5.00 and Red Rose at 0.95.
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
                    // Saving opens the printing dialog, so its answer is registered first.
                    // btnPrint with the Direct option writes a file to the Printed folder.
                    Orders.AnswerPrinting("btnPrint");
                    Orders.Click(form, "mnuSave");
                }

                Invoice saved = new Invoice(company.ParmUser.CurrentSession);
                // 1004 is the invoice number the new invoice gets from the sample company's data.
                Assert.True(saved.Find(new Filter(enFilterType.fltMatches, "1004")));
                Assert.Equal("Petal Shop", saved.CustomerName);
                Assert.True(saved.IsToBePrinted);
                // Special price, then the price level (before the break), then the break, then the list price.
                Assert.Equal(new[] { "Tulips 100 0.7 70", "Roses:Red Rose 20 1.1 22", "Glass Vase 12 5 60", "Arranging 2 35 70" },
                    saved.DetailLines.Select(line => string.Join(" ", line.ItemRefName, line.Quantity, line.Rate, line.Amount)));
                // 70 + 22 + 60 + 70 = 222. Red Rose at 20 would qualify for the 0.95 break, but it
                // keeps 1.1, so the price level wins over the break.
                Assert.Equal(222.0, saved.SubTotal);
                // Single() also checks that exactly one printout was written.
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
                // Both templates are set, so each order kind has to pick up its own one.
                parm.SalesOrderTemplate.Value = "Flower Sales Order";
                parm.EstimateTemplate.Value = "Flower Estimate";
                // With MAPI email on, saving also writes a message to the company's Outbox folder.
                parm.EmailMAPI.Enabled = true;
                using (TalvoRoForm form = Orders.Open(parm, kind))
                {
                    Orders.Customer(form, "Garden Events");
                    Orders.AddLine(form, "Tulips", "10");
                    Orders.AddLine(form, "Roses:Red Rose", "4");
                    // Outlook email alone and no copy to print: the order is emailed all the same.
                    Dialogs.Answer(dialog =>
                    {
                        // Zero copies to print, then Print: the order is still emailed, as the
                        // Outbox check below shows.
                        Dialogs.Find<SpinEdit>(dialog, "spinMain").EditValue = 0;
                        Dialogs.Find<Button>(dialog, "btnPrint").PerformClick();
                    });
                    Orders.Click(form, "mnuSave");
                }
                // The message goes to the customer's email address on file.
                Assert.Contains("To: tom@gardenevents.example", File.ReadAllText(Directory.GetFiles(Path.Combine(company.Folder, "Outbox")).Single()));

                // SalesOrder and Estimate are both read through the Order base type, so one set of
                // checks serves both cases.
                Order saved = kind == enObjectType.SalesOrder ? (Order)new SalesOrder(company.ParmUser.CurrentSession) : new Estimate(company.ParmUser.CurrentSession);
                Assert.True(saved.Find(new Filter(enFilterType.fltMatches, number)));
                Assert.Equal(kind == enObjectType.SalesOrder ? "Flower Sales Order" : "Flower Estimate", saved.Template);
                // Each line's amount is quantity times rate: 10 × 1.035 = 10.35 and 4 × 1.725 =
                // 6.9.
                Assert.Equal("MK", saved.SalesRep);
                // Garden Events' price level adds 15%.
                Assert.Equal(new[] { "Tulips 10 1.035 10.35", "Roses:Red Rose 4 1.725 6.9" },
                    saved.DetailLines.Select(line => string.Join(" ", line.ItemRefName, line.Quantity, line.Rate, line.Amount)));
                // No taxable line: a sales tax of 0 is written all the same.
                XElement stored = XDocument.Load(Path.Combine(company.Folder, "Company.xml")).Root.Elements().Single(record => (string)record.Attribute("RefNumber") == number);
                // The record is read straight from Company.xml, matched by RefNumber, so the
                // attribute is checked as written and not as the API reads it back.
                Assert.Equal("0", (string)stored.Attribute("SalesTaxTotal"));
            }
        }

        [Fact]
        public void BravedexWorksOutQuantityFromPiecesAndSquareFeetAndRateFromPriceLessDiscount()
        {
            using (Company company = new Company())
            {
                TalvoRoParm parm = company.Parm();
                // BravedexSqFt and BravedexDiscount name the item fields the feature reads: the
                // square feet come from Weight, and the discount is kept in Special Label.
                parm.BravedexGlass.Enabled = true;
                parm.BravedexSqFt.Value = "Weight";
                parm.BravedexDiscount.Value = "Special Label";
                using (TalvoRoForm form = Orders.Open(parm, enObjectType.Sale))
                {
                    Orders.Customer(form, "Bloom Florists");
                    DataGridView table = Orders.Table(form);
                    // Quantity 1 is typed first, so the line's values before the pieces are
                    // entered can be checked.
                    int row = Orders.AddLine(form, "Glass Vase", "1");
                    // On a new Glass Vase line, Option002 shows 0.60 (square feet per piece) and
                    // Option003 shows 6 (the price).
                    Assert.Equal("0.60", Orders.Cell(form, row, "Option002"));
                    Assert.Equal("6", Orders.Cell(form, row, "Option003"));

                    // Pieces and discount are typed into the columns of the company's first item fields.
                    Orders.Type(table, "colOption001", row, "10");
                    // 10 pieces × 0.60 square feet gives a quantity of 6, and 6 × 6 gives 36 in
                    // Option004.
                    Assert.Equal("6", Orders.Cell(form, row, "Quantity"));
                    Assert.Equal("36", Orders.Cell(form, row, "Option004"));
                    int discounted = Orders.AddLine(form, "Glass Vase", "1");
                    Orders.Type(table, "colOption005", discounted, "0.25");
                    // The 0.25 discount brings the price of 6 down to 6 × (1 − 0.25) = 4.5, and
                    // with quantity 1 the amount is also 4.5.
                    Assert.Equal("4.5", Orders.Cell(form, discounted, "Rate"));
                    Assert.Equal("4.5", Orders.Cell(form, discounted, "Amount"));
                    Orders.AnswerPrinting("btnClose");
                    Orders.Click(form, "mnuSave");
                }
                Invoice saved = new Invoice(company.ParmUser.CurrentSession);
                // The first line had no discount typed in, and the second had 0.25.
                Assert.True(saved.Find(new Filter(enFilterType.fltMatches, "1004")));
                // A blank discount is saved as none.
                Assert.Equal(new[] { "0", "0.25" }, saved.DetailLines.Select(line => line.getField("Special Label")));
            }
        }

        [Fact]
        public void SymphonyWorksOutBunchesStemsAndQuantityFromTheBoxes()
        {
            using (Company company = new Company())
            {
                TalvoRoParm parm = company.Parm();
                // GalbeVio turns on the box columns (HB, QB, UnitsBox, STBU, BNST) used below.
                parm.GalbeVio.Enabled = true;
                using (TalvoRoForm form = Orders.Open(parm, enObjectType.Sale))
                {
                    Orders.Customer(form, "Bloom Florists");
                    // No quantity is typed, because this line's quantity is worked out from the
                    // boxes.
                    int row = Orders.AddLine(form, "Roses:Red Rose");
                    DataGridView table = Orders.Table(form);
                    Orders.Type(table, "colHB", row, "2");
                    Orders.Type(table, "colQB", row, "1");
                    Orders.Type(table, "colUnitsBox", row, "10");
                    Orders.Type(table, "colSTBU", row, "25");

                    Assert.Equal("BN", Orders.Cell(form, row, "Option004"));
                    // The expected 30 matches (2 + 1) × 10 units per box, and 750 matches 30 × 25
                    // stems per bunch. With BN (bunches) as the unit, the quantity is 30.
                    Assert.Equal("30", Orders.Cell(form, row, "Option008"));
                    Assert.Equal("750", Orders.Cell(form, row, "Option007"));
                    Assert.Equal("30", Orders.Cell(form, row, "Quantity"));
                    Assert.Equal("0.8", Orders.Cell(form, row, "Option006"));
                    // Bloom Florists' price level takes 10% off the list price of 1.50.
                    Assert.Equal("1.35", Orders.Cell(form, row, "Rate"));
                    // 30 × 1.35 = 40.5.
                    Assert.Equal("40.5", Orders.Cell(form, row, "Amount"));
                    Orders.Type(table, "colBNST", row, "ST");
                    // Switching the unit to ST (stems) makes the quantity the stem count, 750.
                    Assert.Equal("750", Orders.Cell(form, row, "Quantity"));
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
                // WelriZaPerLb names the item field that marks a line as per-lb, so those lines
                // are repriced together.
                parm.WelriZaPerLb.Value = "Color";
                XPOQtyBreak.dbSetup(parm);
                // Breaks at 100 for Red Rose and Tulips and at 10 for Glass Vase. No single line
                // reaches its break on its own quantity.
                new XPOQtyBreak { AssyID = "Roses:Red Rose", Quantity = 100, Price = 1.00 }.Save();
                new XPOQtyBreak { AssyID = "Tulips", Quantity = 100, Price = 0.60 }.Save();
                new XPOQtyBreak { AssyID = "Glass Vase", Quantity = 10, Price = 5.00 }.Save();
                using (TalvoRoForm form = Orders.Open(parm, enObjectType.Sale))
                {
                    Orders.Customer(form, "Garden Events");
                    int roses = Orders.AddLine(form, "Roses:Red Rose", "60");
                    int tulips = Orders.AddLine(form, "Tulips", "50");
                    int vase = Orders.AddLine(form, "Glass Vase", "5");
                    DataGridView table = Orders.Table(form);
                    // Moving the current cell to another row finishes the vase row, and that is
                    // when the per-lb lines are repriced.
                    table.CurrentCell = table[0, roses];

                    // Roses (60) and Tulips (50) count together as 60 + 50 = 110, past the break
                    // of 100, so they get 1 and 0.6. The tulip amount is 50 × 0.6 = 30.
                    Assert.Equal("1", Orders.Cell(form, roses, "Rate"));
                    Assert.Equal("0.6", Orders.Cell(form, tulips, "Rate"));
                    Assert.Equal("30", Orders.Cell(form, tulips, "Amount"));
                    // 5 vases are short of the break, so the line keeps its price-level rate.
                    Assert.Equal("6.9", Orders.Cell(form, vase, "Rate"));
                    // The total label shows the combined per-lb quantity, 110.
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
                // Quantity breaks can be entered only after the table has been set up on the line
                // above.
                using (QtyBreakEdit breaks = new QtyBreakEdit(parm, new DALROTIXDatasetItem(parm, null, new Inventory(session), new NonInventory(session))))
                {
                    breaks.Show();
                    DataGridView table = Orders.Table(breaks, "dgQtyBreak");
                    int row = table.RowCount - 1;
                    Orders.Type(table, "colAssyID", row, "Glass Vase");
                    Orders.Type(table, "colQuantity", row, "10");
                    Orders.Type(table, "colPrice", row, "5");
                    // Closing the break window commits the typed row before the order window reads
                    // the breaks.
                    breaks.Close();
                }
                using (TalvoRoForm form = Orders.Open(parm, enObjectType.Sale))
                {
                    Orders.Customer(form, "Petal Shop");
                    int row = Orders.AddLine(form, "Glass Vase", "12");
                    // 12 vases reach the break of 10, so the rate is 5 and the amount 12 × 5 = 60.
                    Assert.Equal("5", Orders.Cell(form, row, "Rate"));
                    Assert.Equal("60", Orders.Cell(form, row, "Amount"));
                }
            }
        }
    
        private static string Lines(Order order)
        {
            return Lines(order.DetailLines);
        }

        private static string Lines(IEnumerable<OrderDetail> lines)
        {
            // Formats lines the way the assertions expect, for example "Tulips 40 0.75 30;
            // Arranging 3 35 105".
            return string.Join("; ", lines.Select(line => string.Join(" ", line.ItemRefName, line.Quantity, line.Rate, line.Amount)));
        }

        [Fact]
        public void OrderSavedThenOpenedInANewWindowShowsTheSameLines()
        {
            using (Company company = new Company())
            {
                TalvoRoParm parm = company.Parm();
                using (TalvoRoForm form = Orders.Open(parm, enObjectType.SalesOrder))
                {
                    Orders.Customer(form, "Petal Shop");
                    Orders.AddLine(form, "Tulips", "40");
                    Orders.AddLine(form, "Arranging", "3");
                    Orders.AnswerPrinting("btnClose");
                    Orders.Click(form, "mnuSave");
                }
                using (TalvoRoForm form = Orders.Open(parm, enObjectType.SalesOrder))
                {
                    // Typing an existing number into the reference box and clicking Open loads
                    // that order into the new window.
                    Dialogs.Find<TextEdit>(form, "txtRefNumber").Text = "502";
                    Orders.Click(form, "mnuOpen");

                    Assert.Equal("Petal Shop", Dialogs.Find<LookUpEdit>(form, "lookupCustomer").EditValue);
                    Assert.Equal(2, Orders.View(form).RowCount);
                    // The reopened lines match what was typed: 40 × 0.75 = 30 and 3 × 35 = 105.
                    Assert.Equal(new[] { "Tulips", "40", "0.75", "30" }, new[] { "ItemRef", "Quantity", "Rate", "Amount" }.Select(field => Orders.Cell(form, 0, field)));
                    Assert.Equal(new[] { "Arranging", "3", "35", "105" }, new[] { "ItemRef", "Quantity", "Rate", "Amount" }.Select(field => Orders.Cell(form, 1, field)));

                    // Saved again, the opened order is written back under its number.
                    Orders.Type(Orders.Table(form), "colQuantity", 0, "50");
                    // With the quantity changed to 50, the amount becomes 50 × 0.75 = 37.5.
                    Orders.AnswerPrinting("btnClose");
                    Orders.Click(form, "mnuSave");
                }
                SalesOrder saved = new SalesOrder(company.ParmUser.CurrentSession);
                Assert.True(saved.Find(new Filter(enFilterType.fltMatches, "502")));
                Assert.Equal("Tulips 50 0.75 37.5; Arranging 3 35 105", Lines(saved));
                // Order 503 is not found, so saving the opened order made no new one.
                Assert.False(new SalesOrder(company.ParmUser.CurrentSession).Find(new Filter(enFilterType.fltMatches, "503")));

                // What the grid does not show stays: the group's lines, a line's custom fields and unit.
                using (TalvoRoForm form = Orders.Open(parm, enObjectType.SalesOrder))
                {
                    Dialogs.Find<TextEdit>(form, "txtRefNumber").Text = "501";
                    Orders.Click(form, "mnuOpen");
                    // Row 1 of sample order 501 is its Red Rose line. Row 0 is the Wedding Pack
                    // group line.
                    Orders.Type(Orders.Table(form), "colQuantity", 1, "6");
                    Orders.AnswerPrinting("btnClose");
                    Orders.Click(form, "mnuSave");
                }
                Assert.True(saved.Find(new Filter(enFilterType.fltMatches, "501")));
                // 6 × 15 = 90. The group line keeps its amount of 100 at rate 0.
                Assert.Equal("Wedding Pack 1 0 100; Roses:Red Rose 6 15 90", Lines(saved));
                Assert.Equal(2, saved.DetailLines[0].GroupLines.Count);
                OrderDetail rose = saved.DetailLines[1];
                // The unit and the HB, QB and Vendor fields, which the grid does not show, survive
                // the load and save.
                Assert.Equal(new[] { "Bunch", "3", "2", "Andes Growers" }, new[] { rose.UOM, rose.getField("HB"), rose.getField("QB"), rose.getField("Vendor") });
            }
        }

        [Fact]
        public void EstimateConvertedToAnInvoiceIsInTheCompanyFileWithItsLines()
        {
            using (Company company = new Company())
            {
                TalvoRoParm parm = company.Parm();
                using (TalvoRoForm form = Orders.Open(parm, enObjectType.Estimate))
                {
                    Orders.Customer(form, "Petal Shop");
                    Orders.AddLine(form, "Tulips", "40");
                    Orders.AddLine(form, "Arranging", "3");
                    Orders.AnswerPrinting("btnClose");
                    // Save Invoice writes the estimate (302) and an invoice (1004) made from it.
                    Orders.Click(form, "mnuSaveInvoice");
                }

                Session session = company.ParmUser.CurrentSession;
                Estimate estimate = new Estimate(session);
                Invoice invoice = new Invoice(session);
                Assert.True(estimate.Find(new Filter(enFilterType.fltMatches, "302")));
                Assert.True(invoice.Find(new Filter(enFilterType.fltMatches, "1004")));
                Assert.Equal("Petal Shop", invoice.CustomerName);
                Assert.Equal("Tulips 40 0.75 30; Arranging 3 35 105", Lines(invoice));
                // The invoice's lines are the estimate's lines, as formatted.
                Assert.Equal(Lines(estimate), Lines(invoice));

                // An invoice made from a sales order is linked to it.
                using (TalvoRoForm form = Orders.Open(parm, enObjectType.SalesOrder))
                {
                    Dialogs.Find<TextEdit>(form, "txtRefNumber").Text = "501";
                    Orders.Click(form, "mnuOpen");
                    Orders.AnswerPrinting("btnClose");
                    // The invoice made from sample sales order 501 gets the next number, 1005.
                    Orders.Click(form, "mnuSaveInvoice");
                }
                Assert.True(invoice.Find(new Filter(enFilterType.fltMatches, "1005")));
                // The component lines are 50 × 1.4 = 70 and 5 × 6 = 30.
                Assert.Equal("501", Assert.Single(invoice.LinkedSalesOrderList).RefNumber);
                // Its group line comes with the group's component lines.
                Assert.Equal("Roses:White Rose 50 1.4 70; Glass Vase 5 6 30", Lines(invoice.DetailLines[0].GroupLines));
            }
        }

        [Fact]
        public void EstimatePickedIntoASalesOrderTakesOnlyTheTickedLinesAndMarksThemPicked()
        {
            using (Company company = new Company())
            {
                TalvoRoParm parm = company.Parm();
                // Names the line field that records which estimate lines have been picked.
                parm.pickCustomField.Value = "Picked";
                using (TalvoRoForm form = Orders.Open(parm, enObjectType.Estimate))
                {
                    Orders.Customer(form, "Petal Shop");
                    Orders.AddLine(form, "Tulips", "40");
                    Orders.AddLine(form, "Arranging", "3");
                    // Outer handler for the pick window that mnuSavePick opens.
                    Dialogs.Answer(pick =>
                    {
                        GridView view = (GridView)Dialogs.Find<GridControl>(pick, "dgDetail").MainView;
                        // Only row 1, Arranging, is ticked, so the Tulips line is left out.
                        view.SetRowCellValue(1, view.Columns.ColumnByFieldName("ToPick"), true);
                        // The pick sheet's printing dialog opens from mnuPickOrder, so its handler
                        // is registered inside this one, before that click.
                        Dialogs.Answer(sheet =>
                        {
                            Dialogs.Find<ComboBox>(sheet, "cboAction").SelectedItem = "Direct";
                            Dialogs.Find<Button>(sheet, "btnPrint").PerformClick();
                        });
                        pick.Controls.OfType<MenuStrip>().Single().Items["mnuPickOrder"].PerformClick();
                    });
                    Orders.Click(form, "mnuSavePick");
                }

                Session session = company.ParmUser.CurrentSession;
                SalesOrder picked = new SalesOrder(session);
                Assert.True(picked.Find(new Filter(enFilterType.fltMatches, "502")));
                Assert.Equal("Petal Shop", picked.CustomerName);
                // Only the ticked line reaches sales order 502: 3 × 35 = 105.
                Assert.Equal("Arranging 3 35 105", Lines(picked));
                Estimate estimate = new Estimate(session);
                Assert.True(estimate.Find(new Filter(enFilterType.fltMatches, "302")));
                // The picked line is marked with 1 in the Picked field. The unticked line keeps an
                // empty value.
                Assert.Equal(new[] { "", "1" }, estimate.DetailLines.Select(line => line.getField("Picked")));
                string sheetPrinted = File.ReadAllText(Directory.GetFiles(Path.Combine(company.Folder, "Printed")).Single());
                Assert.Contains("Arranging", sheetPrinted);
            }
        }

        [Fact]
        public void SalesOrderWithLinesForTwoVendorsMakesAPurchaseOrderForEachAskingWhereALineHasNone()
        {
            using (Company company = new Company())
            {
                TalvoRoParm parm = company.Parm();
                // The purchase vendor of each line is read from and written to the line field
                // named Vendor.
                parm.PurchaseEveryLine.Value = "Vendor";
                parm.DefaultPrintOption.Value = "Direct";
                // One copy of each purchase order is printed.
                parm.copiesPurchaseForm.Value = "1";
                using (TalvoRoForm form = Orders.Open(parm, enObjectType.SalesOrder))
                {
                    Orders.Customer(form, "Petal Shop");
                    // The vendor is set on the GridView cell of the line that AddLine returns. Set
                    // matches the column by its Name.
                    Orders.Set(form, Orders.AddLine(form, "Roses:Red Rose", "100"), "colVendor", "Andes Growers");
                    Orders.Set(form, Orders.AddLine(form, "Tulips", "40"), "colVendor", "Holland Bulbs");
                    // This line has no vendor, so making the purchase orders has to ask for one.
                    Orders.AddLine(form, "Roses:White Rose", "50");
                    // mnuSavePurchase opens a date dialog first. Its OK opens the vendor lookup
                    // for the line without a vendor, so each handler registers the next one before
                    // the click that opens that dialog.
                    Dialogs.Answer(date =>
                    {
                        // The line without a vendor asks for one.
                        Dialogs.Answer(lookup =>
                        {
                            // Registered before Select, since choosing the vendor leads on to
                            // printing.
                            Orders.AnswerPrinting("btnPrint");
                            GridView vendors = (GridView)Dialogs.Find<GridControl>(lookup, "dgVendor").MainView;
                            // Single() fails unless exactly one grid row is Andes Growers.
                            vendors.FocusedRowHandle = Enumerable.Range(0, vendors.RowCount).Single(row => (string)vendors.GetDataRow(row)["VendorName"] == "Andes Growers");
                            Dialogs.Find<Button>(lookup, "btnSelect").PerformClick();
                        });
                        Dialogs.Find<Button>(date, "btnOK").PerformClick();
                    });
                    Orders.Click(form, "mnuSavePurchase");
                }

                Session session = company.ParmUser.CurrentSession;
                PurchaseOrder andes = new PurchaseOrder(session);
                PurchaseOrder holland = new PurchaseOrder(session);
                // Purchase orders are numbered in the order they are made: Andes Growers first
                // (7002), then Holland Bulbs (7003).
                Assert.True(andes.Find("7002"));
                Assert.True(holland.Find("7003"));
                Assert.Equal("Andes Growers", andes.VendorName);
                Assert.Equal("Holland Bulbs", holland.VendorName);
                // Each line is bought at the item's cost.
                Assert.Equal("Roses:Red Rose 100 0.8 80; Roses:White Rose 50 0.75 37.5", Lines(andes));
                // Lines are grouped by vendor and bought at cost: 100 × 0.8 = 80 and 50 × 0.75 =
                // 37.5 for Andes Growers, 40 × 0.45 = 18 for Holland Bulbs.
                Assert.Equal("Tulips 40 0.45 18", Lines(holland));
                // The vendor chosen for the line is kept on the sales order.
                SalesOrder sale = new SalesOrder(session);
                Assert.True(sale.Find(new Filter(enFilterType.fltMatches, "502")));
                Assert.Equal("Andes Growers", sale.DetailLines[2].getField("Vendor"));
                // The sales order and both purchase orders are printed.
                Assert.Equal(3, Directory.GetFiles(Path.Combine(company.Folder, "Printed")).Length);
            }
        }
    
        [Fact]
        public void FensanorWindowSaysClientForCustomerAndEstimateForOrder()
        {
            using (Company company = new Company())
            {
                TalvoRoParm parm = company.Parm();
                parm.FENSANORSolutions.Enabled = true;
                // SetLabels and ResetLabel are called on the types themselves, so the labels are
                // state shared by every window and test. The finally block puts them back even
                // when an assertion fails.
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

        [Fact]
        public void HistoryLinesComeInWithTheQuantityChosenAndTheLastPrice()
        {
            using (Company company = new Company())
            {
                TalvoRoParm parm = company.Parm();
                using (TalvoRoForm form = Orders.Open(parm, enObjectType.Sale))
                {
                    Orders.Customer(form, "Bloom Florists");
                    // The history window opens from mnuHistory, so this handler is registered
                    // before that click.
                    Dialogs.Answer(history =>
                    {
                        GridView view = (GridView)Dialogs.Find<GridControl>(history, "dgProduct").MainView;
                        int tulips = Enumerable.Range(0, view.RowCount).Single(row => (string)view.GetDataRow(row)["ItemID"] == "Tulips");
                        // The quantity to order is set on the Tulips row found by its ItemID, and
                        // that row is then focused before Select.
                        view.SetRowCellValue(tulips, view.Columns.ColumnByFieldName("QuantityToOrder"), 30.0);
                        view.FocusedRowHandle = tulips;
                        Dialogs.Find<SimpleButton>(history, "btnSelect").PerformClick();
                        // The window opens again for the next pick; closed, it stays closed (opened a third time, it is cancelled).
                        Dialogs.Answer(again =>
                        {
                            // After a pick the window opens again. This handler closes it, and if
                            // it is shown a further time its result is set to Cancel, so the
                            // history ends with the one pick.
                            again.VisibleChanged += delegate { if (again.Visible) again.DialogResult = DialogResult.Cancel; };
                            again.Close();
                        });
                    });
                    Orders.Click(form, "mnuHistory");

                    Assert.Equal(1, Orders.View(form).RowCount);
                    // The line takes the customer's sales tax code, Tax.
                    Assert.Equal("Tax", Orders.Cell(form, 0, "SalesTaxCode"));
                    // Bloom Florists last bought tulips at 0.81 (invoice 1001).
                    Assert.Equal(new[] { "Tulips", "30", "0.81", "24.3" }, new[] { "ItemRef", "Quantity", "Rate", "Amount" }.Select(field => Orders.Cell(form, 0, field)));
                }
            }
        }

        [Fact]
        public void ReprintOrdersPrintsTheOrdersOfADateRangeForOneCustomer()
        {
            using (Company company = new Company())
            {
                TalvoRoParm parm = company.Parm();
                string error;
                // Adds an invoice for a sub-customer, dated December 5, outside the November range
                // chosen below, so it must not be printed.
                Invoice later = new Invoice(parm.CurrentSession);
                later.CustomerName = "Bloom Florists:Wedding Expo";
                later.TxnDate = new DateTime(2026, 12, 5);
                Assert.True(later.Add(null, out error));
                DALROTIXReportExpress report = new DALROTIXReportExpress(parm.Prefix, TalvoRoParm.DefaultFormName, parm, new rptOrder());
                using (ReprintOrder reprint = new ReprintOrder(parm, new DALROTIXDatasetCustomer(parm, null), report))
                {
                    reprint.Show();
                    Dialogs.Answer(lookup =>
                    {
                        GridView view = (GridView)Dialogs.Find<GridControl>(lookup, "dgCustomer").MainView;
                        // The customer lookup opens from btnSelectedCustomer, so this handler is
                        // registered before that click. Single() needs exactly one matching row.
                        view.FocusedRowHandle = Enumerable.Range(0, view.RowCount).Single(row => (string)view.GetDataRow(row)["CustomerName"] == "Bloom Florists:Wedding Expo");
                        Dialogs.Find<SimpleButton>(lookup, "btnSelect").PerformClick();
                    });
                    Dialogs.Find<SimpleButton>(reprint, "btnSelectedCustomer").PerformClick();
                    // The range November 1–30 holds invoice 1002 but not 1003, as the checks below
                    // show.
                    Dialogs.Find<DateEdit>(reprint, "dateBegin").DateTime = new DateTime(2026, 11, 1);
                    Dialogs.Find<DateEdit>(reprint, "dateEnd").DateTime = new DateTime(2026, 11, 30);
                    Dialogs.Find<SimpleButton>(reprint, "btnLoadOrder").PerformClick();
                    // Registered before Process All, whose printing dialog is answered with
                    // Direct.
                    Dialogs.Answer(print =>
                    {
                        Dialogs.Find<ComboBox>(print, "cboAction").SelectedItem = "Direct";
                        Dialogs.Find<Button>(print, "btnPrint").PerformClick();
                    });
                    Dialogs.Find<SimpleButton>(reprint, "btnProcessAll").PerformClick();
                }

                string printed = File.ReadAllText(Directory.GetFiles(Path.Combine(company.Folder, "Printed")).Single());
                Assert.Contains("Invoice 1002", printed);
                // Neither the new sub-customer invoice nor invoice 1003 appears in the single
                // printout.
                Assert.DoesNotContain(later.FullName, printed);
                Assert.DoesNotContain("1003", printed);
            }
        }

        [Fact]
        public void UnknownItemTypedIntoALineIsRefused()
        {
            using (Company company = new Company())
            using (TalvoRoForm form = Orders.Open(company.Parm(), enObjectType.SalesOrder))
            {
                DataGridView table = Orders.Table(form);
                // No quantity is typed, because an unknown item leaves the line unaccepted.
                Orders.AddLine(form, "Daisies");
                // The grid stays in edit mode on the refused cell, and no line reaches the view.
                Assert.True(table.IsCurrentCellInEditMode);
                Assert.Equal(0, Orders.View(form).RowCount);
                // The pending edit is cancelled before the form is disposed.
                table.CancelEdit();
            }
        }

        [Fact]
        public void ReprintOrdersOpensWithTheBravedexVariantOn()
        {
            using (Company company = new Company())
            {
                TalvoRoParm parm = company.Parm();
                parm.BravedexGlass.Enabled = true;
                DALROTIXReportExpress report = new DALROTIXReportExpress(parm.Prefix, TalvoRoParm.DefaultFormName, parm, new rptOrder());
                using (ReprintOrder reprint = new ReprintOrder(parm, new DALROTIXDatasetCustomer(parm, null), report))
                {
                    reprint.Show();
                    // Showing the reprint window with the Bravedex option on must not fail, and
                    // the window must end up visible.
                    Assert.True(reprint.Visible);
                }
            }
        }
    }
}
