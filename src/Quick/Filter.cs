using System;
using System.Xml.Linq;

namespace DALROTIX.Quick
{
    /// <summary>
    /// One condition of a query on the company file; a query keeps the records that meet all of
    /// its filters.
    /// </summary>
    public class Filter
    {
        private readonly Func<XElement, bool> _Test;
        private readonly string _Owner;

        /// <summary>
        /// fltMatches and Equal: the name (a list record's FullName, a transaction's RefNumber)
        /// equals the value, ignoring case. ID and ListID: the record's ID. CustomerID: the
        /// transaction's customer.
        /// </summary>
        public Filter(enFilterType filterType, string value)
        {
            switch (filterType)
            {
                case enFilterType.ID:
                case enFilterType.ListID:
                    _Test = record => BaseFileObject.Attr(record, "ID") == value;
                    break;
                case enFilterType.CustomerID:
                    _Test = record => BaseFileObject.Attr(record, "CustomerID") == value;
                    break;
                default:
                    _Test = record => string.Equals(NameOf(record), value, StringComparison.OrdinalIgnoreCase);
                    break;
            }
        }

        /// <summary>
        /// ActiveOnly: records not marked inactive. IsPaid: invoices not paid. IsManuallyClosed:
        /// orders not closed by hand.
        /// </summary>
        public Filter(enFilterType filterType)
        {
            switch (filterType)
            {
                case enFilterType.IsPaid:
                case enFilterType.IsManuallyClosed:
                    _Test = record => BaseFileObject.Attr(record, filterType.ToString()) != "true";
                    break;
                default:
                    _Test = record => BaseFileObject.Attr(record, "IsActive") != "false";
                    break;
            }
        }

        /// <summary>A named date range (DateRange) of DALROTIXDate.</summary>
        public Filter(enFilterType filterType, enDateOption range)
        {
            DateTime from, to;
            DALROTIXDate.Range(range, out from, out to);
            _Test = DateTest(from, to);
        }

        /// <summary>Transactions dated from <paramref name="from"/> to <paramref name="to"/>, both days included.</summary>
        public Filter(DateTime from, DateTime to)
        {
            _Test = DateTest(from, to);
        }

        /// <summary>Loads the custom-field values that <paramref name="owner"/> keeps privately, besides the public ones.</summary>
        public Filter(DALROTIXGuid owner)
        {
            _Test = record => true;
            _Owner = owner.Value;
        }

        public Filter(enActiveStatus status)
            : this(enFilterType.ActiveOnly)
        {
        }

        public Filter(enQAccountType accountType)
        {
            _Test = record => BaseFileObject.Attr(record, "AccountType") == accountType.ToString();
        }

        internal Filter(Func<XElement, bool> test)
        {
            _Test = test;
        }

        /// <summary>The earliest date a range can start on: no lower bound.</summary>
        public static DateTime OldestDate()
        {
            return DateTime.MinValue;
        }

        internal string Owner
        {
            get { return _Owner; }
        }

        internal bool Matches(XElement record)
        {
            return _Test(record);
        }

        private static string NameOf(XElement record)
        {
            return record.Attribute("FullName") != null ? BaseFileObject.Attr(record, "FullName") : BaseFileObject.Attr(record, "RefNumber");
        }

        private static Func<XElement, bool> DateTest(DateTime from, DateTime to)
        {
            return record =>
            {
                DateTime date = BaseFileObject.AttrDate(record, "TxnDate");
                return date >= from.Date && date <= to.Date;
            };
        }
    }

    /// <summary>The owner of private custom-field values in the company file.</summary>
    public class DALROTIXGuid
    {
        public DALROTIXGuid(string value)
        {
            Value = value;
        }

        public string Value { get; private set; }
    }

    /// <summary>The maker's own owner of private custom-field values.</summary>
    public class DALROTIXGuidCustom : DALROTIXGuid
    {
        public DALROTIXGuidCustom()
            : base("{5C2E9A41-7B3D-4F60-8E1A-D4B7C3F20A96}")
        {
        }
    }

    /// <summary>The named date ranges that order lists offer.</summary>
    public enum enDateOption
    {
        Today,
        ThisWeek,
        ThisMonth,
        ThisYear,
        CustomDate
    }

    /// <summary>
    /// The display names of the date ranges, and the dates each one covers.
    /// </summary>
    public static class DALROTIXDate
    {
        private static readonly string[] names = { "Today", "This Week", "This Month", "This Year", "Custom" };

        public static string[] DisplayNames
        {
            get { return (string[])names.Clone(); }
        }

        public static string Name(enDateOption option)
        {
            return names[(int)option];
        }

        /// <summary>The range whose display name is <paramref name="displayName"/>.</summary>
        public static enDateOption Search(string displayName)
        {
            int index = Array.IndexOf(names, displayName);
            if (index < 0)
            {
                throw new ArgumentException("Unknown date range: " + displayName);
            }
            return (enDateOption)index;
        }

        /// <summary>The first and last day of <paramref name="option"/>; weeks start on Sunday; Custom is today.</summary>
        internal static void Range(enDateOption option, out DateTime from, out DateTime to)
        {
            DateTime today = DateTime.Today;
            switch (option)
            {
                case enDateOption.ThisWeek:
                    from = today.AddDays(-(int)today.DayOfWeek);
                    to = from.AddDays(6);
                    break;
                case enDateOption.ThisMonth:
                    from = new DateTime(today.Year, today.Month, 1);
                    to = from.AddMonths(1).AddDays(-1);
                    break;
                case enDateOption.ThisYear:
                    from = new DateTime(today.Year, 1, 1);
                    to = new DateTime(today.Year, 12, 31);
                    break;
                default:
                    from = to = today;
                    break;
            }
        }
    }
}
