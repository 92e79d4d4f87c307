using System;
using System.IO;
using System.Reflection;
using DALROTIX;
using DALROTIX.Quick;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// A fresh COMMON folder and a copy of the sample company file, named by the settings as the
    /// README says, with the company opened as CCRQAppBase.openCompany opens it.
    /// </summary>
    public class Company : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "talvoro-" + Guid.NewGuid().ToString("N"));
        public readonly CCRQParmUser ParmUser;

        public Company()
        {
            Directory.CreateDirectory(Folder);
            string companyFile = Path.Combine(Folder, "Company.xml");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SampleCompany.xml"), companyFile);
            Environment.SetEnvironmentVariable("TALVORO_COMMON", Path.Combine(Folder, "Common"));
            Environment.SetEnvironmentVariable("TALVORO_COMPANY_FILE", companyFile);
            Environment.SetEnvironmentVariable("TALVORO_PRINT_FOLDER", Path.Combine(Folder, "Printed"));
            Environment.SetEnvironmentVariable("TALVORO_OUTBOX", Path.Combine(Folder, "Outbox"));
            DALROTIXInfo.CurrentInfo = new DALROTIXInfo("TalvoRo.CHM");
            DALROTIXInfo.CurrentLogger = new DALROTIXLogger();
            ParmUser = new CCRQParmUser(new Session(companyFile));
            // A new company: the TalvoRo database of an earlier one is not set up for it.
            foreach (Type table in new[] { typeof(XPOQtyBreak), typeof(XPOCustomerSpecialPricing) })
            {
                table.GetField("_DataAvailable", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
            }
        }

        /// <summary>The company's parameters, as setupCompany builds them.</summary>
        public TalvoRoParm Parm()
        {
            return new TalvoRoParm("TalvoRo", ParmUser, "TalvoRo.CHM");
        }

        public void Dispose()
        {
            Directory.Delete(Folder, true);
        }
    }
}
