using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DALROTIX.Quick;

namespace DALROTIX
{
    public delegate void DALROTIXDatasetEventHandler(DALROTIXDatasetEventArgs e);

    /// <summary>
    /// Sent to a list cache's subscribers after it reloads; Data is the cache.
    /// </summary>
    public class DALROTIXDatasetEventArgs : EventArgs
    {
        public DALROTIXDatasetEventArgs(DALROTIXDataset data)
        {
            Data = data;
        }

        public DALROTIXDataset Data { get; private set; }
    }

    /// <summary>
    /// A list of the company file (customers, items, vendors, ...) loaded once and shared by every
    /// window; Refresh reloads it and tells the subscribers.
    /// </summary>
    public abstract class DALROTIXDataset
    {
        protected readonly CCRQParmCommon companyParm;
        private readonly Form ownerForm;
        private readonly List<Filter> filters = new List<Filter>();
        private DALROTIXDatasetEventHandler refreshed;

        protected DALROTIXDataset(CCRQParmCommon inParm, Form inOwner)
        {
            companyParm = inParm;
            ownerForm = inOwner;
        }

        /// <summary>The list's records by full name, ignoring case.</summary>
        public SortedList<string, BaseFileObject> SortList { get; private set; }

        /// <summary>The full names of the list's records, in order.</summary>
        public string[] NameList
        {
            get { return SortList.Keys.ToArray(); }
        }

        protected Session CurrentSession
        {
            get { return companyParm.CurrentSession; }
        }

        /// <summary>A filter that every later load of the list applies.</summary>
        public void AddFilter(Filter filter)
        {
            filters.Add(filter);
        }

        public void SubscribeEvent(DALROTIXDatasetEventHandler handler)
        {
            refreshed += handler;
        }

        public void UnsubscribeEvent(DALROTIXDatasetEventHandler handler)
        {
            refreshed -= handler;
        }

        /// <summary>Reloads the list from the company file, then calls each subscriber.</summary>
        public void Refresh()
        {
            Load();
            if (refreshed != null)
            {
                refreshed(new DALROTIXDatasetEventArgs(this));
            }
        }

        /// <summary>Reads the list's records, with a wait cursor on the owner window meanwhile.</summary>
        protected void Load()
        {
            if (ownerForm != null)
            {
                ownerForm.UseWaitCursor = true;
            }
            try
            {
                SortList = new SortedList<string, BaseFileObject>(StringComparer.OrdinalIgnoreCase);
                foreach (BaseFileObject found in Records(filters.ToArray()))
                {
                    SortList[found.FullName] = found;
                }
                Fill();
            }
            finally
            {
                if (ownerForm != null)
                {
                    ownerForm.UseWaitCursor = false;
                }
            }
        }

        /// <summary>The list's records that meet the filters.</summary>
        protected abstract IEnumerable<BaseFileObject> Records(Filter[] filters);

        /// <summary>Builds the list's DataSet from SortList, for the lists that hand one out.</summary>
        protected virtual void Fill()
        {
        }

        /// <summary>The enabled custom-field slots of <paramref name="options"/>, as maps.</summary>
        protected static ParmletQValue[] Maps(SortedList<int, ParmletScreenCustom> options)
        {
            return options.Values.Where(option => option.Enabled).ToArray<ParmletQValue>();
        }
    }

    /// <summary>
    /// The customers and jobs; Data holds them in CustData.
    /// </summary>
    public class DALROTIXDatasetCustomer : DALROTIXDataset
    {
        public DALROTIXDatasetCustomer(CCRQParmCommon inParm, Form inOwner)
            : base(inParm, inOwner)
        {
            Load();
        }

        public DALROTIXQuickInvoice Data { get; private set; }

        protected override IEnumerable<BaseFileObject> Records(Filter[] filters)
        {
            return new Customer(CurrentSession).List(filters);
        }

        protected override void Fill()
        {
            DALROTIXQuickInvoice data = new DALROTIXQuickInvoice();
            ParmletQValue[] maps = Maps(companyParm.CustomerOption);
            foreach (Customer customer in SortList.Values)
            {
                customer.SetCustomFieldMaps(maps);
                data.CustData.AddCustomer(customer);
            }
            Data = data;
        }
    }

    /// <summary>
    /// The items of the kinds given; Data holds them in ItemData.
    /// </summary>
    public class DALROTIXDatasetItem : DALROTIXDataset
    {
        private readonly Item[] itemKinds;

        public DALROTIXDatasetItem(CCRQParmCommon inParm, Form inOwner, params Item[] inKinds)
            : base(inParm, inOwner)
        {
            itemKinds = inKinds;
            Load();
        }

        public DALROTIXQuickItem Data { get; private set; }

        protected override IEnumerable<BaseFileObject> Records(Filter[] filters)
        {
            return itemKinds.SelectMany(kind => kind.List(filters));
        }

        protected override void Fill()
        {
            DALROTIXQuickItem data = new DALROTIXQuickItem();
            ParmletQValue[] maps = Maps(companyParm.ItemOption);
            foreach (Item item in SortList.Values)
            {
                item.SetCustomFieldMaps(maps);
                data.ItemData.AddItem(item);
            }
            Data = data;
        }
    }

    /// <summary>
    /// The vendors; Data holds them in VendorData.
    /// </summary>
    public class DALROTIXDatasetVendor : DALROTIXDataset
    {
        public DALROTIXDatasetVendor(CCRQParmCommon inParm, Form inOwner)
            : base(inParm, inOwner)
        {
            Load();
        }

        public DALROTIXQuickVendor Data { get; private set; }

        protected override IEnumerable<BaseFileObject> Records(Filter[] filters)
        {
            return new Vendor(CurrentSession).List(filters);
        }

        protected override void Fill()
        {
            DALROTIXQuickVendor data = new DALROTIXQuickVendor();
            foreach (Vendor vendor in SortList.Values)
            {
                data.VendorData.AddVendor(vendor);
            }
            Data = data;
        }
    }

    /// <summary>
    /// A list that is only names: its records are of one kind of the company file.
    /// </summary>
    public abstract class DALROTIXDatasetNames : DALROTIXDataset
    {
        private readonly string kind;

        protected DALROTIXDatasetNames(CCRQParmCommon inParm, Form inOwner, string inKind)
            : base(inParm, inOwner)
        {
            kind = inKind;
            Load();
        }

        protected override IEnumerable<BaseFileObject> Records(Filter[] filters)
        {
            return new QuickList(CurrentSession, kind).List(filters);
        }
    }

    /// <summary>
    /// The sales-tax codes; Taxable tells whether a code of the last list loaded is taxable.
    /// </summary>
    public class DALROTIXDatasetSalesTaxCode : DALROTIXDatasetNames
    {
        private static SortedList<string, BaseFileObject> lastLoaded;

        public DALROTIXDatasetSalesTaxCode(CCRQParmCommon inParm, Form inOwner)
            : base(inParm, inOwner, "SalesTaxCode")
        {
        }

        protected override void Fill()
        {
            lastLoaded = SortList;
        }

        /// <summary>Whether <paramref name="code"/> is a taxable code, from the codes of the active company file until a list is loaded.</summary>
        public static bool Taxable(string code)
        {
            if (lastLoaded == null)
            {
                lastLoaded = new SortedList<string, BaseFileObject>(StringComparer.OrdinalIgnoreCase);
                foreach (BaseFileObject found in new QuickList(Session.ActiveSession, "SalesTaxCode").List())
                {
                    lastLoaded[found.FullName] = found;
                }
            }
            BaseFileObject taxCode;
            return code != null && lastLoaded.TryGetValue(code, out taxCode) && ((QuickList)taxCode).Field("IsTaxable") == "true";
        }
    }

    /// <summary>The sales reps.</summary>
    public class DALROTIXDatasetSalesRep : DALROTIXDatasetNames
    {
        public DALROTIXDatasetSalesRep(CCRQParmCommon inParm, Form inOwner)
            : base(inParm, inOwner, "SalesRep")
        {
        }
    }

    /// <summary>The customer messages.</summary>
    public class DALROTIXDatasetCustomerMsg : DALROTIXDatasetNames
    {
        public DALROTIXDatasetCustomerMsg(CCRQParmCommon inParm, Form inOwner)
            : base(inParm, inOwner, "CustomerMsg")
        {
        }
    }

    /// <summary>The ship methods.</summary>
    public class DALROTIXDataSetShipMethod : DALROTIXDatasetNames
    {
        public DALROTIXDataSetShipMethod(CCRQParmCommon inParm, Form inOwner)
            : base(inParm, inOwner, "ShipMethod")
        {
        }
    }
}
