/*
 * Stores special prices per customer and item (AssyID, CustomerName, Price) as XPO persistent
 * objects, and looks them up. dbSetup must run first. It builds a Jet OLE DB connection to the
 * company's database and installs it as XpoDefault.DataLayer. It also records in a shared static
 * flag whether that worked. GetCustomerPrice checks the flag and returns the caller's default when
 * setup failed, nothing matches, or an error occurs.
 */
using System;
using DALROTIX;
using DevExpress.Xpo;

namespace DALROTIX
{
    public class XPOCustomerSpecialPricing : XPObject
    {
        /// <summary>
        /// Written only by dbSetup; false until a dbSetup call succeeds.
        /// </summary>
        private static bool _DataAvailable = false;
        
        public static bool DataAvailable
        {
            get { return _DataAvailable; }
        }

        /// <summary>
        /// With no session argument, XPO uses its default session.
        /// </summary>
        public XPOCustomerSpecialPricing()
        {
        }

        public XPOCustomerSpecialPricing(Session session)
            : base(session)
        {
        }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }

        string _AssyID;
        public string AssyID
        {
            get { return _AssyID; }
            set
            {
                string oldValue = _AssyID;
                // Equal values return early, so OnChanged is not raised and the object is not
                // marked as modified.
                if (oldValue == value) return;
                _AssyID = value;
                OnChanged("AssyID", oldValue, value);
            }
        }

        string _CustomerName;
        public string CustomerName
        {
            get { return _CustomerName; }
            set
            {
                string oldValue = _CustomerName;
                if (oldValue == value) return;
                _CustomerName = value;
                OnChanged("CustomerName", oldValue, value);
            }
        }

        double _Price;
        public double Price
        {
            get { return _Price; }
            set
            {
                double oldValue = _Price;
                // The comparison is exact, so any difference between doubles counts as a change.
                if (oldValue == value) return;
                _Price = value;
                OnChanged("Price", oldValue, value);
            }
        }


        /// <summary>
        /// A failure is logged and shown as a warning, not thrown, so callers learn of it only
        /// through DataAvailable.
        /// </summary>
        public static void dbSetup(CCRQParmCommon companyParm)
        {
            bool opened = false;
            try
            {
                // The company name goes through ValidFileName because it becomes part of the file
                // name, giving BaseDirectory\<name>TalvoRo.mdb.
                string database = string.Format("{0}\\{1}TalvoRo.mdb", companyParm.BaseDirectory, DALROTIXConvert.ValidFileName(companyParm.CurrentSession.CompanyName));

                // The database password comes from XPOTalvoRo.ttt.
                string connectionString = string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Jet OLEDB:Database Password={1};", database, XPOTalvoRo.ttt);

                // A missing database or table is created, as XPOQtyBreak.dbSetup does, so the
                // table also works for a company that never set up quantity breaks.
                XpoDefault.DataLayer = XpoDefault.GetDataLayer(connectionString, DevExpress.Xpo.DB.AutoCreateOption.DatabaseAndSchema);

                // Reached only when GetDataLayer did not throw.
                opened = true;
            }
            catch (Exception e)
            {
                DALROTIXInfo.CurrentLogger.logCritical(e.Message);
                DALROTIXError.Warning("The program cannot open the TalvoRo database. Make sure that the COMMON location is set to a place that you can read/write data");
            }

            // Set after the try/catch, so a failing call also clears the flag left by an earlier
            // successful one.
            _DataAvailable = opened;
        }

        /// <summary>
        /// For example, with defaultPrice 10 and a row for that customer and item priced 8, the
        /// result is 8 and isUpdated is true. With no such row, the result is 10 and isUpdated is
        /// false.
        /// </summary>
        public static double GetCustomerPrice(double defaultPrice, string customerFullName, string itemFullName, out bool isUpdated)
        {
            isUpdated = false;
            try
            {
                if (!DataAvailable)
                {
                    return defaultPrice;
                }

                // Only CustomerName is filtered in the query; AssyID is compared in memory below.
                DevExpress.Data.Filtering.CriteriaOperator customerFilter = new DevExpress.Data.Filtering.BinaryOperator("CustomerName", customerFullName);
                using (XPCollection customerPrices = new XPCollection(typeof(XPOCustomerSpecialPricing), customerFilter))
                {
                    // If several rows share a customer and item, the first one the collection
                    // yields wins.
                    foreach (XPOCustomerSpecialPricing sp in customerPrices)
                    {
                        if (sp.AssyID == itemFullName)
                        {
                            isUpdated = true;
                            return sp.Price;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Lookup errors are only logged, not shown to the user as in dbSetup.
                DALROTIXInfo.CurrentLogger.logCritical(e.Message);
            }
            return defaultPrice;
        }

    }

}
