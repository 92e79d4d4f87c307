/*
 * Exercises the Quick data layer against a company file. It covers price levels, adding and
 * rereading an invoice with its lines and custom fields, reloading the customer and item list
 * caches, and the filters that narrow finds and data lists. Every test opens a Company, takes its
 * parameters or the current session of its parm user, and works through session-bound objects such
 * as PriceLevel, Invoice and Customer. Saved results are checked by finding them again with a
 * second object, in one case through a new Session on the same file path.
 */
using System;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using DALROTIX;
using DALROTIX.Quick;
using Xunit;

namespace Tests
{
    public class QuickTests
    {
        [Fact]
        public void PriceLevelsMoveThePriceByTheirPercentageOrGiveTheItemsOwnPrice()
        {
            using (Company company = new Company())
            {
                Session session = company.ParmUser.CurrentSession;
                double price;

                PriceLevel level = new PriceLevel(session);
                // Find moves the same PriceLevel object onto the named level, so one object serves
                // all three levels below.
                Assert.True(level.Find(new Filter(enFilterType.fltMatches, "event markup")));
                Assert.True(level.IsFixedPercentage);
                Assert.True(level.Price(1.50, "Roses:Red Rose", out price));
                // A fixed percentage level scales the passed price: 1.50 becoming 1.725 means this
                // level adds 15 percent. The last argument compares to six decimal places.
                Assert.Equal(1.725, price, 6);

                Assert.True(level.Find(new Filter(enFilterType.fltMatches, "Florist 10% Off")));
                Assert.True(level.Price(1.50, "Tulips", out price));
                // The same rule lowers prices too: 1.50 to 1.35 is 10 percent off, and here it
                // applies to Tulips as well as to the Roses item above.
                Assert.Equal(1.35, price, 6);

                Assert.True(level.Find(new Filter(enFilterType.fltMatches, "Wholesale List")));
                Assert.False(level.IsFixedPercentage);
                // A level that is not a fixed percentage looks up the item's own price on that
                // level. The name is matched without regard to case, so the passed 1.50 is
                // replaced by 1.10.
                Assert.True(level.Price(1.50, "roses:red rose", out price));
                Assert.Equal(1.10, price, 6);
                // For an item with no price on the level, Price returns false and hands the passed
                // price back unchanged.
                Assert.False(level.Price(1.40, "Roses:White Rose", out price));
                Assert.Equal(1.40, price, 6);
            }
        }

        [Fact]
        public void AnInvoiceAddedWithLinesAndCustomFieldsIsFoundAgainWithThemAndItsNumber()
        {
            using (Company company = new Company())
            {
                TalvoRoParm parm = company.Parm();
                parm.ItemOption[2].Value = "Color";
                parm.CustomerOption[1].Value = "Route";
                // The maps pair the labels just set on customer option 1 and item option 2 with
                // their slots. The same array is later given to the reread line so that
                // CustomField can resolve them.
                ParmletQValue[] maps = { parm.CustomerOption[1], parm.ItemOption[2] };
                Session session = company.ParmUser.CurrentSession;
                string error;

                Invoice invoice = new Invoice(session);
                invoice.CustomerName = "Petal Shop";
                // AllowAddDataExt must be on before Add for the custom field values to be saved;
                // the plain invoice further down is found again without them.
                invoice.AllowAddDataExt = true;
                invoice.SetCustomFieldMaps(maps);
                Assert.True(invoice.updateLocalField("Route", "South", out error));
                InvoiceDetail roses = new InvoiceDetail(session);
                // With recalcAmount set, the line amount is worked from Quantity times Rate: 10 ×
                // 1.10 gives the 11.0 checked after the reread.
                roses.recalcAmount = true;
                roses.ItemRefName = "Roses:Red Rose";
                roses.SalesTaxCode = "Tax";
                roses.Quantity = 10;
                roses.Rate = 1.10;
                Assert.True(roses.updateLocalField("Color", "Deep red", out error));
                // An empty field name is refused with false, and the line keeps only its Color
                // value.
                Assert.False(roses.updateLocalField("", "x", out error));
                invoice.AddDetail(roses, enObjectType.Inventory);
                InvoiceDetail note = new InvoiceDetail(session);
                note.Description = "Leave at the back door";
                // A line added as Comment carries only its text; after the reread it is the second
                // line, and IsRealItem is false for it.
                invoice.AddDetail(note, enObjectType.Comment);

                // Add takes null for its first argument and reports failure through error. The new
                // invoice gets the next free reference number, which is 1004 with this company's
                // data.
                Assert.True(invoice.Add(null, out error));
                Assert.Equal("1004", invoice.FullName);

                // A fresh session reads the saved file.
                Invoice found = new Invoice(new Session(session.File.Path));
                // Finding it by reference number through the new session shows that the invoice,
                // its lines and its custom field were written to the file at that path.
                Assert.True(found.Find(new Filter(enFilterType.fltMatches, "1004")));
                Assert.Equal(invoice.ID, found.ID);
                Assert.Equal("South", found.getField("Route"));
                Assert.Equal("FL Sales Tax", found.ItemSalesTax);
                Assert.Equal(11.0, found.SubTotal, 6);
                // Tax on the 11.0 subtotal is 0.66, six percent, and the total is 11.0 + 0.66 =
                // 11.66.
                Assert.Equal(0.66, found.SalesTaxTotal, 6);
                Assert.Equal(11.66, found.AmountTotal, 6);
                Assert.Equal(2, found.DetailLines.Count);
                OrderDetail line = found.DetailLines[0];
                line.SetCustomFieldMaps(maps);
                // Slot 2 of the item options is the one labelled Color above, so the line needs
                // the maps before CustomField can read it.
                Assert.Equal("Deep red", line.CustomField(2, enQParmUserType.Item));
                Assert.Equal(11.0, line.Amount, 6);
                Assert.Equal(enOrderRate.Amount, line.RateType);
                Assert.True(line.IsRealItem);
                Assert.False(found.DetailLines[1].IsRealItem);
                Assert.NotEqual("", line.ID);

                // Without AllowAddDataExt the custom fields stay behind; an unknown customer is refused.
                Invoice plain = new Invoice(session);
                plain.CustomerName = "Petal Shop";
                Assert.True(plain.updateLocalField("Route", "East", out error));
                Assert.True(plain.Add(null, out error));
                // The next Add takes the following number, 1005.
                Assert.Equal("1005", plain.FullName);
                Invoice again = new Invoice(session);
                Assert.True(again.Find(new Filter(enFilterType.ID, plain.ID)));
                // Found again by its ID, the plain invoice has no Route value, because
                // AllowAddDataExt was left off when it was added.
                Assert.Equal("", again.getField("Route"));
                Invoice stranger = new Invoice(session);
                stranger.CustomerName = "Nobody";
                // A customer name not in the company data makes Add fail, and the error text names
                // that customer.
                Assert.False(stranger.Add(null, out error));
                Assert.Contains("Nobody", error);
            }
        }

        [Fact]
        public void AListCacheRefreshReloadsTheCompanyFileAndTellsItsSubscribers()
        {
            using (Company company = new Company())
            {
                TalvoRoParm parm = company.Parm();
                parm.CustomerOption[1].Value = "Route";
                Session session = company.ParmUser.CurrentSession;
                // The customer dataset is built from the parameters with no owner window. Its Data
                // is kept in before so it can be compared after the refresh.
                DALROTIXDatasetCustomer customers = new DALROTIXDatasetCustomer(parm, null);
                DALROTIXQuickInvoice before = customers.Data;
                DALROTIXDataset told = null;
                DALROTIXDatasetEventHandler handler = e => told = e.Data;
                // The handler records the dataset passed in the event, so the asserts can check
                // that Refresh notified subscribers with the dataset itself.
                customers.SubscribeEvent(handler);

                // The company file is changed directly through Session.File: Query finds the Petal
                // Shop element, Modify writes the new phone back, and Add appends a new active
                // customer.
                XElement petal = session.File.Query("Customer", c => (string)c.Attribute("FullName") == "Petal Shop").Single();
                petal.SetAttributeValue("Phone", "305-555-0999");
                Assert.True(session.File.Modify(petal));
                session.File.Add(new XElement("Customer", new XAttribute("FullName", "Lily Lane"), new XAttribute("IsActive", "true")));
                customers.Refresh();

                Assert.Same(customers, told);
                // Refresh replaces Data with a new object rather than refilling the old one. The
                // old object still has its five rows, and the new Data has six.
                Assert.NotSame(before, customers.Data);
                Assert.Equal(5, before.CustData.Rows.Count);
                Assert.Equal(6, customers.Data.CustData.Rows.Count);
                Assert.Contains("Lily Lane", customers.NameList);
                DataRow[] rows = customers.Data.CustData.Select("CustomerName = 'Petal Shop'");
                Assert.Equal("305-555-0999", rows[0]["Phone"]);
                // Customer option 1, labelled Route above, comes back in the column
                // CustomerOption001, here holding North for Bloom Florists.
                Assert.Equal("North", customers.Data.CustData.Select("CustomerName = 'Bloom Florists'")[0]["CustomerOption001"]);

                told = null;
                customers.UnsubscribeEvent(handler);
                customers.Refresh();
                // After UnsubscribeEvent a refresh no longer calls the handler, so told stays
                // null.
                Assert.Null(told);

                // The item dataset gathers five item types into one name list, reading each
                // through its own session-bound object.
                DALROTIXDatasetItem items = new DALROTIXDatasetItem(parm, null, new Inventory(session), new NonInventory(session),
                    new Service(session), new OtherCharge(session), new Assembly(session));
                // NameList is in name order across all types, and each parent:child subitem
                // follows directly after its parent.
                Assert.Equal(new[] { "Arranging", "Box Charge", "Dozen Red Roses", "Freight", "Glass Vase", "Roses", "Roses:Red Rose", "Roses:White Rose", "Tulips" }, items.NameList);
                // ListFind searches SortList without regard to case and returns null for a name
                // that is not there.
                Item rose = Item.ListFind("roses:red rose", items.SortList);
                Assert.Equal(enObjectType.Inventory, rose.ItemType);
                Assert.Equal(0.8, rose.PurchaseCost, 6);
                Assert.Null(Item.ListFind("Lilies", items.SortList));
            }
        }

        [Fact]
        public void FiltersKeepOnlyTheRecordsAsked()
        {
            using (Company company = new Company())
            {
                Session session = company.ParmUser.CurrentSession;

                // Date range, both days included; customer.
                DALROTIXQuickInvoice november = Order.DataList(session, enObjectType.Invoice, new Filter(new DateTime(2026, 11, 1), new DateTime(2026, 12, 1)));
                // Order.DataList returns a typed dataset whose InvoiceData rows carry RefNumber.
                // The two-date filter keeps two invoices, in reference order.
                Assert.Equal(new[] { "1002", "1003" }, november.InvoiceData.Rows.Cast<DataRow>().Select(r => (string)r["RefNumber"]));
                DALROTIXQuickInvoice bloom = Order.DataList(session, enObjectType.Invoice, new Filter(enFilterType.CustomerID, "100"));
                // Single fails the test unless the filter for customer ID 100 keeps exactly one
                // invoice. The row is cast to the typed row so OrderID can be read.
                DALROTIXQuickInvoice.InvoiceDataRow only = (DALROTIXQuickInvoice.InvoiceDataRow)bloom.InvoiceData.Rows.Cast<DataRow>().Single();
                Assert.Equal("210", only.OrderID);
                Assert.Equal("Bloom Florists", only["CustomerFullName"]);

                // Active only, paid and closed status.
                Customer customer = new Customer(session);
                Assert.True(customer.Find(new Filter(enFilterType.ListID, "104")));
                // Customer 104 is found with no filter but not once ActiveOnly is added, so extra
                // filters all have to hold together.
                Assert.False(customer.Find(new Filter(enFilterType.ListID, "104"), new Filter(enFilterType.ActiveOnly)));
                Assert.Equal(2, new Vendor(session).DataList(new Filter(enActiveStatus.Active)).VendorData.Count);
                Invoice invoice = new Invoice(session);
                // Invoice 210 fails the closed and paid filters, while 215 passes them and
                // ActiveOnly as well.
                Assert.False(invoice.Find(new Filter(enFilterType.ID, "210"), new Filter(enFilterType.IsManuallyClosed), new Filter(enFilterType.IsPaid)));
                Assert.True(invoice.Find(new Filter(enFilterType.ID, "215"), new Filter(enFilterType.IsManuallyClosed), new Filter(enFilterType.IsPaid), new Filter(enFilterType.ActiveOnly)));
                // The found invoice also carries its linked sales orders; 215 is linked to order
                // 501.
                Assert.Equal("501", invoice.LinkedSalesOrderList[0].RefNumber);

                // Name match ignores case; private custom fields come only with their owner's filter.
                Vendor vendor = new Vendor(session);
                Assert.True(vendor.Find(new Filter(enFilterType.Equal, "andes growers")));
                // Equal matches the whole name without regard to case. A private custom field such
                // as Portal Code stays empty unless the find also carries the DALROTIXGuidCustom
                // filter.
                Assert.Equal("", vendor.getField("Portal Code"));
                Assert.True(vendor.Find(new Filter(enFilterType.fltMatches, "Andes Growers"), new Filter(new DALROTIXGuidCustom())));
                Assert.Equal("AG-77", vendor.getField("Portal Code"));
                // fltMatches needs the whole name, so the partial Andes finds nothing.
                Assert.False(vendor.Find(new Filter(enFilterType.fltMatches, "Andes")));
            }
        }
    }
}
