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
                Assert.True(first.IsNew);
                Assert.Equal(enReportPrint.Ask.ToString(), first.DefaultPrintOption.ParmValue);
                Assert.Equal("2", first.LookupHorizon.ParmValue);
                first.EmailFromName.Value = "Orders Desk";
                first.freightItem.Value = "Freight";
                first.freightItem.Enabled = false;
                first.GalbeVio.Enabled = true;
                first.CustomerOption[3].Value = "Route";
                first.CustomerOption[3].CheckBoxStatus = true;
                first.Save();

                TalvoRoParm second = company.Parm();
                Assert.False(second.IsNew);
                Assert.Equal("Orders Desk", second.EmailFromName.ParmValue);
                Assert.True(second.EmailFromName.Enabled);
                Assert.Equal("Freight", second.freightItem.ParmValue);
                Assert.False(second.freightItem.Enabled);
                Assert.True(second.GalbeVio.Enabled);
                Assert.False(second.FENSANORSolutions.Enabled);
                Assert.Equal("Route", second.CustomerOption[3].ParmValue);
                Assert.True(second.CustomerOption[3].CheckBoxStatus);
                Assert.Equal("2", second.LookupHorizon.ParmValue);
            }
        }

        [Fact]
        public void OrderFlagsConvertBothWays()
        {
            Assert.True(CCRQConvertOrder.TextToBool("x"));
            Assert.False(CCRQConvertOrder.TextToBool("."));
            Assert.Equal("X", CCRQConvertOrder.BoolToText(true));
            Assert.Equal(".", CCRQConvertOrder.BoolToText(false));
        }
    }
}
