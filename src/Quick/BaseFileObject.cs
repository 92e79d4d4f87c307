using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace DALROTIX.Quick
{
    /// <summary>
    /// A record of the company file: a list entry, a transaction or a transaction line. It holds a
    /// copy of the record; its fields are read and written on the copy, and custom-field values
    /// are read and written by the field names that the custom-field maps give.
    /// </summary>
    public abstract class BaseFileObject
    {
        private readonly Session _CurrentSession;
        protected XElement record;
        private ParmletQValue[] _CustomFieldMaps;

        protected BaseFileObject(Session inSession)
            : this(inSession, null)
        {
        }

        /// <summary>An empty record of <paramref name="kind"/>, or of Kind when it is null.</summary>
        protected BaseFileObject(Session inSession, string kind)
        {
            _CurrentSession = inSession;
            record = new XElement(kind ?? Kind);
        }

        /// <summary>The element name of this kind of record in the company file.</summary>
        protected abstract string Kind { get; }

        public Session CurrentSession
        {
            get { return _CurrentSession; }
        }

        internal XElement Record
        {
            get { return record; }
        }

        public string ID
        {
            get { return Attr("ID"); }
        }

        public virtual string FullName
        {
            get { return Attr("FullName"); }
        }

        /// <summary>Custom-field values are written when the object is added only if this is set.</summary>
        public bool AllowAddDataExt { get; set; }

        /// <summary>Loads the first record of this kind that meets every filter; false when there is none.</summary>
        public bool Find(params Filter[] filters)
        {
            XElement found = Records(filters).FirstOrDefault();
            if (found == null)
            {
                return false;
            }
            Load(found, filters);
            return true;
        }

        /// <summary>Each record of this kind that meets every filter, as an object like this one.</summary>
        internal List<BaseFileObject> List(params Filter[] filters)
        {
            List<BaseFileObject> result = new List<BaseFileObject>();
            foreach (XElement found in Records(filters))
            {
                BaseFileObject copy = (BaseFileObject)MemberwiseClone();
                copy.Load(found, filters);
                result.Add(copy);
            }
            return result;
        }

        protected List<XElement> Records(params Filter[] filters)
        {
            return CurrentSession.File.Query(Kind, found => filters.All(filter => filter.Matches(found)));
        }

        /// <summary>The full names of the records of this kind that meet every filter.</summary>
        protected string[] Names(params Filter[] filters)
        {
            return Records(filters).Select(found => Attr(found, "FullName")).ToArray();
        }

        /// <summary>
        /// Takes <paramref name="found"/> as this object's record. Private custom-field values are
        /// kept only when a filter names their owner.
        /// </summary>
        protected virtual void Load(XElement found, Filter[] filters)
        {
            found.Descendants("Custom")
                .Where(custom => custom.Attribute("Owner") != null && !filters.Any(filter => filter.Owner == (string)custom.Attribute("Owner")))
                .Remove();
            record = found;
        }

        //==========================   Custom fields   =============================

        public void SetCustomFieldMaps(ParmletQValue[] maps)
        {
            _CustomFieldMaps = maps;
        }

        /// <summary>The custom-field maps set on this object; null when none were set.</summary>
        public ParmletQValue[] GetCustomFieldMaps()
        {
            return _CustomFieldMaps;
        }

        /// <summary>The value of the custom field named <paramref name="key"/>; "" when it has none.</summary>
        public string getField(string key)
        {
            XElement custom = CustomElement(key);
            return custom != null ? custom.Value : "";
        }

        /// <summary>getField as a number; blank or invalid text gives 0.</summary>
        public double getFieldDouble(string key)
        {
            return DALROTIXConvert.Double(getField(key));
        }

        /// <summary>Sets the custom field named <paramref name="key"/> on this copy; it is written with the record.</summary>
        public bool updateLocalField(string key, string value, out string error)
        {
            error = "";
            if (DALROTIXConvert.IsBlank(key))
            {
                error = "No custom field is mapped";
                return false;
            }
            XElement custom = CustomElement(key);
            if (custom == null)
            {
                custom = new XElement("Custom", new XAttribute("Name", key));
                record.Add(custom);
            }
            custom.Value = value ?? "";
            return true;
        }

        /// <summary>
        /// The value of custom-field slot <paramref name="slot"/> of kind <paramref name="kind"/>
        /// (Item means the item slots) among the maps set; "" when no such slot is mapped.
        /// </summary>
        public string CustomField(int slot, enQParmUserType kind)
        {
            if (kind == enQParmUserType.Item)
            {
                kind = enQParmUserType.ItemCustomField;
            }
            if (_CustomFieldMaps != null)
            {
                foreach (ParmletQValue map in _CustomFieldMaps)
                {
                    if (map.OptionNumber == slot && map.OptionType == kind)
                    {
                        return getField(map.mapClassification());
                    }
                }
            }
            return "";
        }

        /// <summary>Deletes the transaction <paramref name="id"/> of <paramref name="kind"/> from the active company file.</summary>
        public static bool DeleteTransaction(string id, enTransactionType kind)
        {
            return Session.ActiveSession.File.Delete(kind.ToString(), id);
        }

        private XElement CustomElement(string key)
        {
            return record.Elements("Custom").FirstOrDefault(custom => (string)custom.Attribute("Name") == key);
        }

        //==========================   Record fields   =============================

        protected string Attr(string name)
        {
            return Attr(record, name);
        }

        /// <summary>Sets a field; one that holds the value already is left as it is written.</summary>
        protected void SetAttr(string name, string value)
        {
            if (Attr(name) != (value ?? ""))
            {
                record.SetAttributeValue(name, value);
            }
        }

        protected double AttrDouble(string name)
        {
            return AttrDouble(record, name);
        }

        protected void SetDouble(string name, double value)
        {
            if (Attr(name).Length == 0 || AttrDouble(name) != value)
            {
                SetAttr(name, value.ToString("R", CultureInfo.InvariantCulture));
            }
        }

        protected bool AttrBool(string name)
        {
            return Attr(name) == "true";
        }

        protected void SetBool(string name, bool value)
        {
            SetAttr(name, value ? "true" : "false");
        }

        protected DateTime AttrDate(string name)
        {
            return AttrDate(record, name);
        }

        protected void SetDate(string name, DateTime value)
        {
            SetAttr(name, value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
        }

        protected Address AttrAddress(string name)
        {
            XElement element = record.Element(name);
            return element == null ? null : new Address(element);
        }

        protected void SetAddress(string name, Address value)
        {
            record.Elements(name).Remove();
            if (value != null)
            {
                record.Add(value.ToElement(name));
            }
        }

        internal static string Attr(XElement element, string name)
        {
            return (string)element.Attribute(name) ?? "";
        }

        /// <summary>A number field of the file (invariant culture); blank or invalid gives 0.</summary>
        internal static double AttrDouble(XElement element, string name)
        {
            double result;
            double.TryParse(Attr(element, name), NumberStyles.Float, CultureInfo.InvariantCulture, out result);
            return result;
        }

        /// <summary>A date field of the file ("yyyy-MM-dd"); DateTime.MinValue when blank.</summary>
        internal static DateTime AttrDate(XElement element, string name)
        {
            string text = Attr(element, name);
            return text.Length == 0 ? DateTime.MinValue : DateTime.Parse(text, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// A postal address: up to five lines (Memo), then city, state, postal code and country.
    /// </summary>
    public class Address
    {
        public Address()
        {
            Memo = new string[0];
            City = State = PostalCode = Country = "";
        }

        internal Address(XElement element)
        {
            Memo = Enumerable.Range(1, 5).Select(n => BaseFileObject.Attr(element, "Addr" + n)).Where(line => line.Length > 0).ToArray();
            City = BaseFileObject.Attr(element, "City");
            State = BaseFileObject.Attr(element, "State");
            PostalCode = BaseFileObject.Attr(element, "PostalCode");
            Country = BaseFileObject.Attr(element, "Country");
        }

        public string[] Memo { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string PostalCode { get; set; }
        public string Country { get; set; }

        /// <summary>The address as printed: its lines, "City, State PostalCode" and the country, one to a line.</summary>
        public string Block
        {
            get
            {
                string cityLine = (City + ", " + State).Trim(' ', ',') + " " + PostalCode;
                List<string> lines = new List<string>(Memo) { cityLine.Trim(), Country };
                return string.Join(Environment.NewLine, lines.Where(line => line.Length > 0).ToArray());
            }
        }

        internal XElement ToElement(string name)
        {
            XElement element = new XElement(name);
            for (int line = 0; line < Memo.Length && line < 5; line++)
            {
                element.SetAttributeValue("Addr" + (line + 1), Memo[line]);
            }
            element.SetAttributeValue("City", City);
            element.SetAttributeValue("State", State);
            element.SetAttributeValue("PostalCode", PostalCode);
            element.SetAttributeValue("Country", Country);
            return element;
        }
    }
}
