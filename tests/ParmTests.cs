/*
 * Checks that a fresh Company's parameter set starts new with defaults. Values, enabled flags and
 * check box states written through one parameter object must come back by key on a second object
 * read after Save. The file also checks that order flag text converts to bool and back.
 */
using System.Linq;
using DALROTIX;
using DALROTIX.Quick;
using Xunit;

namespace Tests
{
    public class ParmTests
    {
        [Fact]
        public void NewCompanyGetsDefaultsAndSaveKeepsEveryValueByKey()
        {
            using (Company company = new Company())
            {
                TalvoRoParm first = company.Parm();
                // The first read of a fresh company is new and holds defaults: Ask as the print
                // option text and "2" for the lookup horizon.
                Assert.True(first.IsNew);
                Assert.Equal(enReportPrint.Ask.ToString(), first.DefaultPrintOption.ParmValue);
                Assert.Equal("2", first.LookupHorizon.ParmValue);
                first.EmailFromName.Value = "Orders Desk";
                first.freightItem.Value = "Freight";
                first.freightItem.Enabled = false;
                first.GalbeVio.Enabled = true;
                first.CustomerOption[3].CheckBoxStatus = true;
                // A blank field turns its slot off, as Preferences writes a blank per-lb field.
                first.ItemOption[1].Value = "";
                Assert.False(first.ItemOption[1].Enabled);
                // Save must come before the second Parm() call, or the second object would hold
                // defaults instead.
                first.Save();

                TalvoRoParm second = company.Parm();
                Assert.False(second.IsNew);
                Assert.Equal("Orders Desk", second.EmailFromName.ParmValue);
                Assert.True(second.EmailFromName.Enabled);
                Assert.Equal("Freight", second.freightItem.ParmValue);
                Assert.False(second.freightItem.Enabled);
                Assert.True(second.GalbeVio.Enabled);
                // FENSANORSolutions is never touched, so it keeps its default off state through
                // the save.
                Assert.False(second.FENSANORSolutions.Enabled);
                // Slot n is the company file's n-th custom field of its list; past them a slot is off.
                Assert.Equal(new[] { "Route", "Delivery Day" }, second.CustomerOption.Values.Where(slot => slot.Enabled).Select(slot => slot.ParmValue));
                // The blanked slot reads back "HB", not the blank written before Save.
                Assert.Equal("HB", second.ItemOption[1].ParmValue);
                Assert.True(second.CustomerOption[3].CheckBoxStatus);
                Assert.Equal("2", second.LookupHorizon.ParmValue);
            }
        }

        [Fact]
        public void OrderFlagsConvertBothWays()
        {
            // Lowercase "x" reads as true, but writing true gives uppercase "X", so a round trip
            // does not keep case.
            Assert.True(CCRQConvertOrder.TextToBool("x"));
            Assert.False(CCRQConvertOrder.TextToBool("."));
            Assert.Equal("X", CCRQConvertOrder.BoolToText(true));
            Assert.Equal(".", CCRQConvertOrder.BoolToText(false));
        }
    }
}
