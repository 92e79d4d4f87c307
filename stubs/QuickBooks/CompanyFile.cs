// Stand-in for the QuickBooks accounting host: one company file, kept as XML at the path that the
// setting TALVORO_COMPANY_FILE names (SampleCompany.xml beside the program when it is not set).
// Each list record or transaction is a child element of the company element, named by its kind
// (Customer, Vendor, ItemInventory, PriceLevel, Invoice, SalesOrder, ...); its fields are
// attributes, its custom-field values <Custom Name="..."> children and a transaction's lines
// <Line> children; a group line saved without lines gets its group's components. Every change is
// saved to the file at once; the file is read again when it has changed on disk since it was
// last read or written.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace QuickBooks
{
    public class CompanyFile
    {
        private XDocument document;
        private DateTime readTime;
        private long lastID;

        private CompanyFile(string path)
        {
            Path = path;
            Read();
        }

        /// <summary>The company as last read or written; read again when the file has changed on disk since.</summary>
        private XDocument Document
        {
            get
            {
                if (File.GetLastWriteTimeUtc(Path) != readTime) Read();
                return document;
            }
        }

        private void Read()
        {
            document = XDocument.Load(Path);
            readTime = File.GetLastWriteTimeUtc(Path);
            foreach (XElement element in document.Root.Descendants())
            {
                long id;
                if (long.TryParse((string)element.Attribute("ID"), out id) && id > lastID) lastID = id;
            }
        }

        /// <summary>The company file that the settings name.</summary>
        public static string DefaultPath
        {
            get { return Stubs.StubSetting.Path("TALVORO_COMPANY_FILE", "SampleCompany.xml"); }
        }

        public static CompanyFile Open(string path)
        {
            if (!File.Exists(path)) throw new FileNotFoundException("The company file does not exist", path);
            return new CompanyFile(path);
        }

        public string Path { get; private set; }

        /// <summary>The company element: its attributes are the company's own data.</summary>
        public XElement Root
        {
            get { return Document.Root; }
        }

        public string CompanyName
        {
            get { return (string)Document.Root.Attribute("Name"); }
        }

        /// <summary>Copies of the records of <paramref name="kind"/> that meet <paramref name="predicate"/> (all when null).</summary>
        public List<XElement> Query(string kind, Func<XElement, bool> predicate)
        {
            return Document.Root.Elements(kind)
                .Where(record => predicate == null || predicate(record))
                .Select(record => new XElement(record))
                .ToList();
        }

        /// <summary>
        /// Adds the record under its element name, with a new ID for it and for each of its lines
        /// (written back onto <paramref name="record"/>), and returns the ID.
        /// </summary>
        public string Add(XElement record)
        {
            XElement company = Document.Root;
            FillGroups(record);
            record.SetAttributeValue("ID", NewID());
            foreach (XElement line in record.Descendants("Line"))
            {
                line.SetAttributeValue("ID", NewID());
            }
            company.Add(new XElement(record));
            Save();
            return (string)record.Attribute("ID");
        }

        /// <summary>Replaces the stored record with the same kind and ID; new lines get IDs. False when there is none.</summary>
        public bool Modify(XElement record)
        {
            XElement stored = Stored(record.Name.LocalName, (string)record.Attribute("ID"));
            if (stored == null) return false;
            FillGroups(record);
            foreach (XElement line in record.Descendants("Line").Where(l => string.IsNullOrEmpty((string)l.Attribute("ID"))))
            {
                line.SetAttributeValue("ID", NewID());
            }
            stored.ReplaceWith(new XElement(record));
            Save();
            return true;
        }

        /// <summary>Removes the record of <paramref name="kind"/> with <paramref name="id"/>; false when there is none.</summary>
        public bool Delete(string kind, string id)
        {
            XElement stored = Stored(kind, id);
            if (stored == null) return false;
            stored.Remove();
            Save();
            return true;
        }

        /// <summary>One more than the highest numeric RefNumber of <paramref name="kind"/> ("1" for the first).</summary>
        public string NextRefNumber(string kind)
        {
            long highest = 0;
            foreach (XElement record in Document.Root.Elements(kind))
            {
                long number;
                if (long.TryParse((string)record.Attribute("RefNumber"), out number) && number > highest) highest = number;
            }
            return (highest + 1).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Gives each group line of <paramref name="record"/> that has no lines of its own a line for each
        /// component of its item group: the component's quantity times the group line's, at the item's price.
        /// </summary>
        private void FillGroups(XElement record)
        {
            foreach (XElement group in record.Elements("Line").Where(l => (string)l.Attribute("Type") == "Group" && !l.Elements("Line").Any()).ToList())
            {
                XElement itemGroup = Item("ItemGroup", (string)group.Attribute("Item"));
                if (itemGroup == null) continue;
                foreach (XElement component in itemGroup.Elements("Component"))
                {
                    XElement item = LineTypes.Keys.Select(kind => Item(kind, (string)component.Attribute("Item"))).FirstOrDefault(found => found != null);
                    if (item == null) continue;
                    double quantity = Number(component, "Quantity") * Number(group, "Quantity");
                    double rate = Number(item, "SalesPrice");
                    group.Add(new XElement("Line",
                        new XAttribute("Item", (string)component.Attribute("Item")),
                        new XAttribute("Type", LineTypes[item.Name.LocalName]),
                        new XAttribute("Description", (string)item.Attribute("SalesDescription") ?? ""),
                        new XAttribute("Quantity", quantity.ToString("R", CultureInfo.InvariantCulture)),
                        new XAttribute("Rate", rate.ToString("R", CultureInfo.InvariantCulture)),
                        new XAttribute("Amount", Math.Round(quantity * rate, 2).ToString("R", CultureInfo.InvariantCulture))));
                }
            }
        }

        /// <summary>The line type of a line for an item of each kind.</summary>
        private static readonly Dictionary<string, string> LineTypes = new Dictionary<string, string>
        {
            { "ItemInventory", "Inventory" }, { "ItemNonInventory", "NonInventory" }, { "ItemService", "Service" },
            { "ItemOtherCharge", "OtherCharge" }, { "ItemInventoryAssembly", "Assembly" }
        };

        private XElement Item(string kind, string fullName)
        {
            return Document.Root.Elements(kind).FirstOrDefault(item => (string)item.Attribute("FullName") == fullName);
        }

        private static double Number(XElement element, string name)
        {
            double number;
            double.TryParse((string)element.Attribute(name), NumberStyles.Float, CultureInfo.InvariantCulture, out number);
            return number;
        }

        private XElement Stored(string kind, string id)
        {
            return Document.Root.Elements(kind).FirstOrDefault(r => (string)r.Attribute("ID") == id);
        }

        private string NewID()
        {
            return (++lastID).ToString(CultureInfo.InvariantCulture);
        }

        private void Save()
        {
            document.Save(Path);
            readTime = File.GetLastWriteTimeUtc(Path);
        }
    }
}
