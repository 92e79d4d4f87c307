/*
 * Each test opens a lookup or pricing dialog on the data of a disposable Company, works it the way
 * a user would and then checks what the program kept or returned. A form opened with ShowDialog
 * blocks the test, so the handler passed to Dialogs.Answer is registered before that call, and it
 * works the open dialog and closes it. Table finds the DataGridView inside a named GridControl,
 * and Type edits one of its cells through the grid's own edit cycle.
 */
using System;
using System.Linq;
using System.Reflection;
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
    public class LookupTests
    {
        /// <summary>
        /// Single() throws unless the GridControl holds exactly one DataGridView, so a grid with no
        /// table, or with two, fails here rather than later.
        /// </summary>
        private static DataGridView Table(Form form, string gridName)
        {
            return Dialogs.Find<GridControl>(form, gridName).Controls.OfType<DataGridView>().Single();
        }

        /// <summary>Types <paramref name="text"/> into a cell, as the user does.</summary>
        private static void Type(DataGridView table, string column, int row, string text)
        {
            // BeginEdit works on the current cell, so the cell is made current first.
            // EditingControl exists only while an edit is open, and EndEdit commits the text
            // through the grid's normal parsing and validation.
            table.CurrentCell = table[column, row];
            table.BeginEdit(true);
            table.EditingControl.Text = text;
            table.EndEdit();
        }

        [Fact]
        public void SpecialPricesEnteredInTheTableAreTheCustomersPricesAndARemovedOneIsGone()
        {
            using (Company company = new Company())
            {
                TalvoRoParm parm = company.Parm();
                Session session = parm.CurrentSession;
                DALROTIXDatasetItem items = new DALROTIXDatasetItem(parm, null, new Inventory(session), new NonInventory(session));
                DALROTIXDatasetCustomer customers = new DALROTIXDatasetCustomer(parm, null);
                using (CustomerSpecialPricingEdit form = new CustomerSpecialPricingEdit(parm, items, customers))
                {
                    // This handler is registered before form.ShowDialog below, which blocks until
                    // the dialog closes.
                    Dialogs.Answer(dialog =>
                    {
                        DataGridView table = Table(dialog, "dgQtyBreak");
                        Type(table, "colCustomer", 0, "Bloom Florists");
                        Type(table, "colAssyID", 0, "Roses:Red Rose");
                        Type(table, "colPrice", 0, "1.25");
                        // New Leaf is added to the company file after the dialog has opened.
                        // Refresh makes the open customer dataset see it, so the customer typed
                        // into row 1 is a known one.
                        session.File.Add(new XElement("Customer", new XAttribute("FullName", "New Leaf")));
                        customers.Refresh();
                        Type(table, "colCustomer", 1, "New Leaf");
                        Type(table, "colAssyID", 1, "Tulips");
                        Type(table, "colPrice", 1, "0.7");
                        // Row 0, Bloom Florists' price, is focused, so the navigator's Remove
                        // deletes that row and leaves New Leaf's.
                        GridControl grid = Dialogs.Find<GridControl>(dialog, "dgQtyBreak");
                        ((GridView)grid.MainView).FocusedRowHandle = 0;
                        grid.EmbeddedNavigator.Items["Remove"].PerformClick();
                        dialog.Close();
                    });
                    form.ShowDialog();
                }
                bool isUpdated;

                // GetCustomerPrice takes the list price (2.0 here) and returns the special price
                // when one is stored: New Leaf's Tulips entry gives 0.7 and sets isUpdated.
                Assert.Equal(0.7, XPOCustomerSpecialPricing.GetCustomerPrice(2.0, "New Leaf", "Tulips", out isUpdated));
                Assert.True(isUpdated);
                // With no special price stored, the list price passed in comes back unchanged (2.0
                // in, 2.0 out) and isUpdated is false, which shows the removed row is gone.
                Assert.Equal(2.0, XPOCustomerSpecialPricing.GetCustomerPrice(2.0, "Bloom Florists", "Roses:Red Rose", out isUpdated));
                Assert.False(isUpdated);
            }
        }

        [Fact]
        public void VendorLookupFormReturnsTheVendorChosenInTheLookupBox()
        {
            using (Company company = new Company())
            {
                TalvoRoParm parm = company.Parm();
                using (VendorLookupForm form = new VendorLookupForm(parm, new DALROTIXDatasetVendor(parm, null).Data))
                {
                    Dialogs.Answer(dialog =>
                    {
                        LookUpEdit box = Dialogs.Find<LookUpEdit>(dialog, "lookupVendor");
                        // Choosing the entry by its index in the lookup's items is how a user
                        // picks from the list.
                        box.SelectedIndex = box.Items.IndexOf("Holland Bulbs");
                        Dialogs.Find<SimpleButton>(dialog, "btnSelect").PerformClick();
                    });

                    Assert.Equal(DialogResult.OK, form.ShowDialog());
                    Assert.Equal("Holland Bulbs", form.SelectedVendor.FullName);
                    // The vendor returned is the full company-file record, address included, not
                    // just the name shown in the lookup.
                    Assert.Equal("Bloemenweg 12", form.SelectedVendor.VendorAddress.Memo[1]);
                }
            }
        }

        [Fact]
        public void AVendorNoLongerInTheCompanyFileIsNotReturnedAsChosen()
        {
            using (Company company = new Company())
            {
                TalvoRoParm parm = company.Parm();
                DALROTIXQuickVendor vendors = new DALROTIXDatasetVendor(parm, null).Data;
                // Only the in-memory dataset is renamed. The lookup lists a vendor that the
                // company file does not have under that name.
                vendors.VendorData.Rows[0]["VendorName"] = "Gone Growers";
                using (VendorLookupForm form = new VendorLookupForm(parm, vendors))
                {
                    // Captured inside the handler because the test can only see the dialog's state
                    // while it is still open.
                    bool stayedOpen = false;
                    Dialogs.Answer(dialog =>
                    {
                        ((GridView)Dialogs.Find<GridControl>(dialog, "dgVendor").MainView).FocusedRowHandle = 0;
                        Dialogs.Find<SimpleButton>(dialog, "btnSelect").PerformClick();
                        // The dialog must still be showing after Select, with its result left at
                        // Cancel: an unknown vendor does not close it as OK.
                        stayedOpen = dialog.Visible && dialog.DialogResult == DialogResult.Cancel;
                        dialog.Close();
                    });

                    Assert.Equal(DialogResult.Cancel, form.ShowDialog());
                    Assert.True(stayedOpen);
                    Assert.Null(form.SelectedVendor);
                }
            }
        }

        [Fact]
        public void HistoryListsTheCustomersItemsWithTheirLastPriceAndSelectAllReturnsThoseWithAQuantity()
        {
            using (Company company = new Company())
            {
                TalvoRoParm parm = company.Parm();
                Session session = parm.CurrentSession;
                // Adds invoice 1010 for Bloom Florists, dated 2026-12-01, with 200 Red Roses at
                // 1.45, so the history has a latest price for that item.
                session.File.Add(new XElement("Invoice", new XAttribute("RefNumber", "1010"), new XAttribute("TxnDate", "2026-12-01"),
                    new XAttribute("CustomerID", "100"), new XAttribute("CustomerName", "Bloom Florists"),
                    new XElement("Line", new XAttribute("Item", "Roses:Red Rose"), new XAttribute("Type", "Inventory"), new XAttribute("Quantity", "200"), new XAttribute("Rate", "1.45"))));
                // OtherCharge is loaded as well, so the Box Charge item can appear in the history.
                DALROTIXDatasetItem items = new DALROTIXDatasetItem(parm, null, new Inventory(session), new NonInventory(session), new OtherCharge(session));
                ProductLocate locate = new ProductLocate(parm, items);
                // The filter covers all of 2026, so the added invoice dated December 1 is within
                // it.
                locate.PreLoad(new Filter(new DateTime(2026, 1, 1), new DateTime(2026, 12, 31)));
                Customer customer = new Customer(session);
                // ProductQuery is given a customer record that has already been found, so it lists
                // that customer's history.
                Assert.True(customer.Find(new Filter(enFilterType.fltMatches, "Bloom Florists")));
                string[] history = null;
                using (ProductQuery form = new ProductQuery(customer, locate, parm, items))
                {
                    form.EnableSelectAll = true;
                    Dialogs.Answer(dialog =>
                    {
                        GridView view = (GridView)Dialogs.Find<GridControl>(dialog, "dgProduct").MainView;
                        // Each history row is read as item and last price. The order is the grid's
                        // own, so the check below sorts the lines first.
                        history = Enumerable.Range(0, view.RowCount).Select(row => view.GetDataRow(row)["ItemID"] + " " + view.GetDataRow(row)["LastPrice"]).ToArray();
                        // Row 1 is the Tulips line, as the single selection checked below
                        // confirms. Only this row gets a quantity.
                        Type(Table(dialog, "dgProduct"), "colQuantityToOrder", 1, "30");
                        Dialogs.Find<SimpleButton>(dialog, "btnSelectAll").PerformClick();
                    });

                    Assert.Equal(DialogResult.OK, form.ShowDialog());
                    // Red Rose shows 1.45, the rate of invoice 1010 added above.
                    Assert.Equal(new[] { "Box Charge 4.9", "Roses:Red Rose 1.45", "Tulips 0.81" }, history.OrderBy(line => line));
                    Assert.True(form.SelectedAll);
                    // Select All returns only rows whose quantity to order is set: of three
                    // history lines, only Tulips, with 30 typed, comes back.
                    ProductLookup.ProductLookupEventArgs pick = Assert.Single(form.Selections);
                    Assert.Equal("Tulips", pick.Selected.FullName);
                    Assert.Equal(0.81, pick.Price);
                    Assert.Equal(30.0, pick.Quantity);
                }
            }
        }
    }
}
