/*
 * Checks two pricing tables in the company data. Quantity breaks are stored per item and read back
 * as a collection keyed and ordered by quantity. A customer's special price replaces the passed
 * price only when both the customer and the item match, and its out flag says whether that
 * happened. Each table is prepared with dbSetup on the company's parameters before rows are saved.
 */
using System.Reflection;
using DALROTIX;
using DALROTIX.Quick;
using Xunit;

namespace Tests
{
    public class PricingTableTests
    {
        [Fact]
        public void QuantityBreaksComeBackForTheirItemSortedByQuantity()
        {
            using (Company company = new Company())
            {
                TalvoRoParm parm = company.Parm();
                // Before dbSetup the lookup is expected to return an empty collection rather than
                // throw.
                Assert.Empty(XPOQtyBreak.GetQtyBreak("Roses"));

                XPOQtyBreak.dbSetup(parm);
                new XPOQtyBreak { AssyID = "Roses", Quantity = 50, Price = 1.5 }.Save();
                new XPOQtyBreak { AssyID = "Tulips", Quantity = 20, Price = 0.9 }.Save();
                // The Roses rows are saved with 50 before 10 and a Tulips row in between, so the
                // asserts below check both the sorting and the filtering by item.
                new XPOQtyBreak { AssyID = "Roses", Quantity = 10, Price = 1.8 }.Save();

                var breaks = XPOQtyBreak.GetQtyBreak("Roses");

                Assert.Equal(new[] { 10.0, 50.0 }, breaks.Keys);
                Assert.Equal(1.8, breaks[10].Price);
                Assert.Equal(1.5, breaks[50].Price);
            }
        }

        [Fact]
        public void SpecialPriceComesBackOnlyForItsCustomerAndItem()
        {
            using (Company company = new Company())
            {
                TalvoRoParm parm = company.Parm();
                XPOCustomerSpecialPricing.dbSetup(parm);
                new XPOCustomerSpecialPricing { CustomerName = "Bloom Shop", AssyID = "Roses", Price = 1.25 }.Save();
                bool isUpdated;

                Assert.Equal(1.25, XPOCustomerSpecialPricing.GetCustomerPrice(2.0, "Bloom Shop", "Roses", out isUpdated));
                Assert.True(isUpdated);
                Assert.Equal(2.0, XPOCustomerSpecialPricing.GetCustomerPrice(2.0, "Bloom Shop", "Tulips", out isUpdated));
                Assert.False(isUpdated);
                Assert.Equal(2.0, XPOCustomerSpecialPricing.GetCustomerPrice(2.0, "Petal Corner", "Roses", out isUpdated));
                Assert.False(isUpdated);
            }
        }
    }
}
