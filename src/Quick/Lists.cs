using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace DALROTIX.Quick
{
    /// <summary>
    /// A customer or vendor: name, contact and account fields.
    /// </summary>
    public abstract class Entity : BaseFileObject
    {
        protected Entity(Session inSession)
            : base(inSession)
        {
        }

        public bool IsActive { get { return Attr("IsActive") != "false"; } }
        public string CompanyName { get { return Attr("CompanyName"); } }
        public string Salutation { get { return Attr("Salutation"); } }
        public string FirstName { get { return Attr("FirstName"); } }
        public string MiddleName { get { return Attr("MiddleName"); } }
        public string LastName { get { return Attr("LastName"); } }
        public string Email { get { return Attr("Email"); } }
        public string Account { get { return Attr("AccountNumber"); } }
        public string Phone { get { return Attr("Phone"); } }
        public string AltPhone { get { return Attr("AltPhone"); } }
        public string Fax { get { return Attr("Fax"); } }
        public string Contact { get { return Attr("Contact"); } }
        public string AltContact { get { return Attr("AltContact"); } }
        public string Terms { get { return Attr("Terms"); } }
        public string Notes { get { return Attr("Notes"); } }
        public double Balance { get { return AttrDouble("Balance"); } }
        public double CreditLimit { get { return AttrDouble("CreditLimit"); } }
        public bool HasCreditLimit { get { return Attr("CreditLimit").Length > 0; } }
    }

    /// <summary>
    /// A customer, or a job of one ("Customer:Job").
    /// </summary>
    public class Customer : Entity
    {
        public Customer(Session inSession)
            : base(inSession)
        {
        }

        protected override string Kind { get { return "Customer"; } }

        /// <summary>The name of the customer's price level; "" when it has none.</summary>
        public string PriceLevel { get { return Attr("PriceLevel"); } }
        public string CustomerType { get { return Attr("CustomerType"); } }
        public string SalesRep { get { return Attr("SalesRep"); } }
        public string PreferredPaymentMethod { get { return Attr("PreferredPaymentMethod"); } }
        public string ItemSalesTax { get { return Attr("ItemSalesTax"); } }
        public string SalesTaxCode { get { return Attr("SalesTaxCode"); } }
        public string ResaleNumber { get { return Attr("ResaleNumber"); } }
        public double TotalBalance { get { return AttrDouble("TotalBalance"); } }
        public Address BillAddress { get { return AttrAddress("BillAddress"); } }
        public Address ShipAddress { get { return AttrAddress("ShipAddress"); } }
    }

    /// <summary>
    /// A vendor.
    /// </summary>
    public class Vendor : Entity
    {
        public Vendor(Session inSession)
            : base(inSession)
        {
        }

        protected override string Kind { get { return "Vendor"; } }

        public Address VendorAddress { get { return AttrAddress("VendorAddress"); } }

        /// <summary>The vendors that meet every filter, as the vendor list's DataSet.</summary>
        public DALROTIXQuickVendor DataList(params Filter[] filters)
        {
            DALROTIXQuickVendor data = new DALROTIXQuickVendor();
            foreach (Vendor found in List(filters))
            {
                data.VendorData.AddVendor(found);
            }
            return data;
        }
    }

    /// <summary>
    /// An item of one of the kinds that orders sell: Inventory, NonInventory, Service,
    /// OtherCharge or Assembly.
    /// </summary>
    public abstract class Item : BaseFileObject
    {
        private static ParmletQValue[] definitions;

        protected Item(Session inSession)
            : base(inSession)
        {
        }

        public abstract enObjectType ItemType { get; }

        /// <summary>The sales description.</summary>
        public string Description { get { return Attr("SalesDescription"); } }
        public double SalesPrice { get { return AttrDouble("SalesPrice"); } }
        public double PurchaseCost { get { return AttrDouble("PurchaseCost"); } }

        /// <summary>Keeps the company's enabled item custom-field slots, which items found by ListFind then carry.</summary>
        public static void SetCustomFieldDefinitions(CCRQParmCommon parm)
        {
            definitions = parm.ItemOption.Values.Where(option => option.Enabled).ToArray<ParmletQValue>();
        }

        /// <summary>The item named <paramref name="fullName"/> in an item list's SortList; null when it is not there.</summary>
        public static Item ListFind(string fullName, SortedList<string, BaseFileObject> sortList)
        {
            BaseFileObject found;
            if (fullName == null || !sortList.TryGetValue(fullName, out found))
            {
                return null;
            }
            Item item = found as Item;
            if (item != null && definitions != null)
            {
                item.SetCustomFieldMaps(definitions);
            }
            return item;
        }

        /// <summary>The item of any kind named <paramref name="fullName"/>; null when there is none.</summary>
        internal static Item Lookup(Session inSession, string fullName)
        {
            Item[] kinds = { new Inventory(inSession), new NonInventory(inSession), new Service(inSession), new OtherCharge(inSession), new Assembly(inSession) };
            return kinds.FirstOrDefault(kind => kind.Find(new Filter(enFilterType.fltMatches, fullName)));
        }
    }

    public class Inventory : Item
    {
        public Inventory(Session inSession) : base(inSession) { }
        protected override string Kind { get { return "ItemInventory"; } }
        public override enObjectType ItemType { get { return enObjectType.Inventory; } }
    }

    public class NonInventory : Item
    {
        public NonInventory(Session inSession) : base(inSession) { }
        protected override string Kind { get { return "ItemNonInventory"; } }
        public override enObjectType ItemType { get { return enObjectType.NonInventory; } }
    }

    public class Service : Item
    {
        public Service(Session inSession) : base(inSession) { }
        protected override string Kind { get { return "ItemService"; } }
        public override enObjectType ItemType { get { return enObjectType.Service; } }
    }

    public class OtherCharge : Item
    {
        public OtherCharge(Session inSession) : base(inSession) { }
        protected override string Kind { get { return "ItemOtherCharge"; } }
        public override enObjectType ItemType { get { return enObjectType.OtherCharge; } }
    }

    /// <summary>An inventory assembly: an item built from component items.</summary>
    public class Assembly : Item
    {
        public Assembly(Session inSession) : base(inSession) { }
        protected override string Kind { get { return "ItemInventoryAssembly"; } }
        public override enObjectType ItemType { get { return enObjectType.Assembly; } }
    }

    /// <summary>
    /// A price level: a fixed percentage up or down from the item's price, or a price per item.
    /// </summary>
    public class PriceLevel : BaseFileObject
    {
        public PriceLevel(Session inSession)
            : base(inSession)
        {
        }

        protected override string Kind { get { return "PriceLevel"; } }

        public bool IsFixedPercentage
        {
            get { return Attr("PriceLevelType") == "FixedPercentage"; }
        }

        /// <summary>
        /// The level's price for <paramref name="itemRef"/>: <paramref name="startPrice"/> moved by
        /// the fixed percentage (10 is 10% up, -10 is 10% down), or the item's own price on a
        /// per-item level. False when a per-item level has no price for the item.
        /// </summary>
        public bool Price(double startPrice, string itemRef, out double newPrice)
        {
            newPrice = startPrice;
            if (IsFixedPercentage)
            {
                newPrice = startPrice * (1.0 + AttrDouble("Percent") / 100.0);
                return true;
            }
            XElement itemPrice = record.Elements("ItemPrice")
                .FirstOrDefault(price => string.Equals(Attr(price, "Item"), itemRef, StringComparison.OrdinalIgnoreCase));
            if (itemPrice == null)
            {
                return false;
            }
            newPrice = AttrDouble(itemPrice, "Price");
            return true;
        }
    }

    /// <summary>
    /// A sales-tax item: one tax and its rate.
    /// </summary>
    public class SalesTax : BaseFileObject
    {
        public SalesTax(Session inSession)
            : base(inSession)
        {
        }

        protected override string Kind { get { return "ItemSalesTax"; } }

        public string Description { get { return Attr("Description"); } }

        /// <summary>The rate in percent.</summary>
        internal virtual double TaxRate { get { return AttrDouble("TaxRate"); } }

        public bool Find(string name)
        {
            return Find(new Filter(enFilterType.fltMatches, name));
        }
    }

    /// <summary>
    /// A sales-tax group: several sales-tax items charged together.
    /// </summary>
    public class SalesTaxGroup : SalesTax
    {
        public SalesTaxGroup(Session inSession)
            : base(inSession)
        {
        }

        protected override string Kind { get { return "ItemSalesTaxGroup"; } }

        /// <summary>The sum of the rates of the group's taxes.</summary>
        internal override double TaxRate
        {
            get
            {
                double rate = 0.0;
                foreach (XElement component in record.Elements("Component"))
                {
                    SalesTax tax = new SalesTax(CurrentSession);
                    if (tax.Find(Attr(component, "Item")))
                    {
                        rate += tax.TaxRate;
                    }
                }
                return rate;
            }
        }
    }

    /// <summary>
    /// The chart of accounts.
    /// </summary>
    public class Account : BaseFileObject
    {
        public Account(Session inSession)
            : base(inSession)
        {
        }

        protected override string Kind { get { return "Account"; } }

        public string[] NameList(Filter filter)
        {
            return Names(filter);
        }
    }

    /// <summary>
    /// The form templates; NameList gives those of the TemplateFilter type.
    /// </summary>
    public class Template : BaseFileObject
    {
        public Template(Session inSession)
            : base(inSession)
        {
        }

        protected override string Kind { get { return "Template"; } }

        public enTemplateType TemplateFilter { get; set; }

        public string[] NameList()
        {
            return Names(new Filter(found => Attr(found, "TemplateType") == TemplateFilter.ToString()));
        }
    }

    /// <summary>
    /// A record of a simple named list: sales-tax codes, sales reps, customer messages, ship
    /// methods.
    /// </summary>
    public class QuickList : BaseFileObject
    {
        public QuickList(Session inSession, string kind)
            : base(inSession, kind)
        {
        }

        protected override string Kind { get { return record.Name.LocalName; } }

        /// <summary>The record's field named <paramref name="name"/>, e.g. a tax code's IsTaxable.</summary>
        internal string Field(string name)
        {
            return Attr(name);
        }
    }

    /// <summary>
    /// The custom-field definitions of the company file.
    /// </summary>
    public static class QuickField
    {
        /// <summary>The names of the custom fields defined for items.</summary>
        public static string[] ListItemNames(Session inSession)
        {
            return ListNames(inSession, "Item");
        }

        /// <summary>The names of the custom fields defined for <paramref name="listType"/> (Item, Customer), in the company file's order.</summary>
        public static string[] ListNames(Session inSession, string listType)
        {
            return inSession.File.Query("CustomFieldDefinition", found => BaseFileObject.Attr(found, "ListType") == listType)
                .Select(found => BaseFileObject.Attr(found, "FullName")).ToArray();
        }
    }

    /// <summary>
    /// The unit-of-measure sets: each names its units and how many base units one of them holds.
    /// </summary>
    public static class UnitOfMeasure
    {
        private static Dictionary<string, XElement> sets;

        /// <summary>Loads the sets of the active company file, and returns their names.</summary>
        public static string[] GetUOMList()
        {
            sets = Session.ActiveSession.File.Query("UnitOfMeasureSet", null)
                .ToDictionary(set => BaseFileObject.Attr(set, "FullName"), StringComparer.OrdinalIgnoreCase);
            return sets.Keys.ToArray();
        }

        /// <summary>How many base units of <paramref name="uomSet"/> one <paramref name="uom"/> holds; 1 when either is unknown.</summary>
        public static double ConversionFactor(string uomSet, string uom)
        {
            if (sets == null)
            {
                GetUOMList();
            }
            XElement set;
            if (uomSet == null || !sets.TryGetValue(uomSet, out set))
            {
                return 1.0;
            }
            XElement unit = set.Elements("Unit").FirstOrDefault(u => string.Equals(BaseFileObject.Attr(u, "Name"), uom, StringComparison.OrdinalIgnoreCase));
            return unit == null ? 1.0 : BaseFileObject.AttrDouble(unit, "Factor");
        }
    }
}
