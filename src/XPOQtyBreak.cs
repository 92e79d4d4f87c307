/*
 * Stores quantity-break prices through DevExpress XPO, where each record holds an assembly id, a
 * quantity and a price. Call dbSetup first. It points the process-wide default XPO data layer at a
 * per-company Access database and records in a static flag whether that worked. GetQtyBreak checks
 * that flag and, if it is set, loads the records for one id into a list keyed by quantity.
 */
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using System;
using System.Collections;
using System.Collections.Generic;

namespace DALROTIX
{
    public class XPOQtyBreak : XPObject
    {
        #region Init
        /// <summary>
        /// Shared by all instances. It stays false until dbSetup succeeds, and a later failed
        /// dbSetup sets it back to false.
        /// </summary>
        private static bool _DataAvailable;
        public static bool DataAvailable { get { return _DataAvailable; } }

        public XPOQtyBreak()
        {
        }

        public XPOQtyBreak(Session session)
            : base(session)
        {
        }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
        #endregion
        #region Properties
        string _AssyID;
        public string AssyID
        {
            get
            {
                return _AssyID;
            }
            set
            {
                string old = _AssyID;
                // Returning on an equal value means assigning an unchanged value never calls
                // OnChanged.
                if (old == value) return;
                _AssyID = value;
                OnChanged("AssyID", old, value);
            }
        }

        double _Quantity;
        public double Quantity
        {
            get
            {
                return _Quantity;
            }
            set
            {
                double old = _Quantity;
                if (old == value) return;
                _Quantity = value;
                OnChanged("Quantity", old, value);
            }
        }

        double _Price;
        public double Price
        {
            get
            {
                return _Price;
            }
            set
            {
                double old = _Price;
                if (old == value) return;
                _Price = value;
                OnChanged("Price", old, value);
            }
        }
        #endregion
        #region Methods
        public static void dbSetup(CCRQParmCommon companyParm)
        {
            bool opened = false;
            string connection;
            try
            {
                // For example, base directory C:\Data and company Shop give
                // C:\Data\ShopTalvoRo.mdb, with the company name first passed through
                // ValidFileName.
                string talvoRoFilePath = string.Format(@"{0}\{1}TalvoRo.mdb", companyParm.BaseDirectory, DALROTIXConvert.ValidFileName(companyParm.CurrentSession.CompanyName));
                connection = string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Jet OLEDB:Database Password={1};", talvoRoFilePath, XPOTalvoRo.ttt);
                // DatabaseAndSchema lets XPO create the file and tables if they are missing. The
                // new layer replaces the default for every session created afterwards.
                XpoDefault.DataLayer = XpoDefault.GetDataLayer(connection, AutoCreateOption.DatabaseAndSchema);
                opened = true;
            }
            catch (Exception ex)
            {
                DALROTIXInfo.CurrentLogger.logCritical(ex.Message);
                DALROTIXError.Warning("The program cannot open the TalvoRo database. Make sure that the COMMON location is set to a place that you can read/write data");
            }
            // This is set after the try block, so any exception above leaves the flag false.
            _DataAvailable = opened;
        }

        public static SortedList<double, XPOQtyBreak> GetQtyBreak(string itemFullName)
        {
            SortedList<double, XPOQtyBreak> TheReturn = new SortedList<double, XPOQtyBreak>();
            try
            {
                if (!DataAvailable) return TheReturn;
                DevExpress.Data.Filtering.CriteriaOperator filter = new DevExpress.Data.Filtering.BinaryOperator("AssyID", itemFullName, DevExpress.Data.Filtering.BinaryOperatorType.Equal);
                // No session is passed, so the collection reads through the default data layer
                // that dbSetup set.
                using (XPCollection breaks = new XPCollection(typeof(XPOQtyBreak), filter))
                {
                    foreach (XPOQtyBreak qtyBreak in breaks)
                    {
                        // Of two breaks with the same Quantity the later one is kept.
                        TheReturn[qtyBreak.Quantity] = qtyBreak;
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is only logged, so the caller receives the breaks added before the
                // failure, possibly none.
                DALROTIXInfo.CurrentLogger.logCritical(ex.Message);
            }
            return TheReturn;
        }

        #endregion
    }
}
