using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using DALROTIX.Quick;

namespace DALROTIX
{
    /// <summary>How a report is printed, or which report dialog opens.</summary>
    public enum enReportPrint
    {
        /// <summary>Ask the user each time.</summary>
        Ask,
        /// <summary>The report dialog edits the layouts.</summary>
        Forms,
        /// <summary>Show the report in a preview window.</summary>
        Preview,
        /// <summary>Print after the printer dialog.</summary>
        Select,
        /// <summary>Print at once.</summary>
        Direct,
        /// <summary>Render only, for the e-mail attachment.</summary>
        Email,
        /// <summary>The report dialog asks the layout and action, then prints.</summary>
        PreviewPrint,
        /// <summary>The report dialog prints with the saved layout and action, asking only when the action is Ask.</summary>
        AutomaticShowParm
    }

    /// <summary>
    /// The application's own parameters; it holds the open company session.
    /// </summary>
    public class CCRQParmUser : DALROTIXParmUser
    {
        public CCRQParmUser(Session inSession)
        {
            CurrentSession = inSession;
        }

        public Session CurrentSession { get; private set; }
    }

    /// <summary>
    /// A company's parameters, kept as XML in the COMMON folder: each company has its node, each
    /// program its node under it, and each parmlet its value under its key.
    /// </summary>
    public class CCRQParmCommon
    {
        private const int NumberOfCustomerFields = 7;

        private readonly XmlDocument document = new XmlDocument();
        protected XmlElement companyNode;
        protected XmlElement applicationNode;
        protected bool isNew;
        protected List<Parmlet> holdParmlets = new List<Parmlet>();
        private SortedList<int, ParmletScreenCustom> customerOption;
        private SortedList<int, ParmletScreenCustom> itemOption;

        public CCRQParmCommon(string appName, CCRQParmUser inParm, string helpFileName)
        {
            ApplicationParm = inParm;
            HelpFileName = helpFileName;
            if (File.Exists(FileName))
            {
                document.Load(FileName);
            }
            else
            {
                document.AppendChild(document.CreateElement("Parameters"));
            }
        }

        public static int NumberOfItemFields
        {
            get { return 15; }
        }

        /// <summary>The entry of the custom-field lists that turns a setting off.</summary>
        public static string disableValue
        {
            get { return "(disable)"; }
        }

        /// <summary>
        /// The entries of a custom-field list: the first <paramref name="count"/> names that the
        /// company file defines, and the setting's own value when it is not among them.
        /// </summary>
        public static string[] CustomFieldList(string[] definitions, ParmletQValue current, int count)
        {
            List<string> entries = new List<string>(definitions.Take(count));
            if (current.ParmValue.Length > 0 && !entries.Contains(current.ParmValue))
            {
                entries.Add(current.ParmValue);
            }
            return entries.ToArray();
        }

        /// <summary>
        /// Puts the custom field chosen in the preferences into <paramref name="target"/>: a blank
        /// choice or the disable entry turns it off; a field that is not one of the company file's
        /// item custom fields is refused with a warning that names <paramref name="kind"/>, and
        /// false comes back.
        /// </summary>
        public bool PrefFieldSetting(object gridValue, ParmletQValue target, enObjectType kind)
        {
            string fieldName = gridValue == null ? "" : gridValue.ToString();
            if (fieldName.Length == 0 || fieldName.ToLower() == disableValue)
            {
                target.Enabled = false;
                return true;
            }
            if (!QuickField.ListItemNames(CurrentSession).Contains(fieldName))
            {
                DALROTIXError.Warning(string.Format("The company file has no {0} custom field named {1}", kind, fieldName));
                return false;
            }
            target.Value = fieldName;
            return true;
        }

        private string FileName
        {
            get { return Path.Combine(BaseDirectory, "Parameters.xml"); }
        }

        public string BaseDirectory
        {
            get { return DALROTIXInfo.CommonFolder; }
        }

        /// <summary>The file, in the COMMON folder, of a window's own parameters: the type's name, then <paramref name="suffix"/>.</summary>
        public string ParmFileName(Type formType, string suffix)
        {
            return Path.Combine(BaseDirectory, formType.Name + suffix + ".xml");
        }

        /// <summary>The file that the company parameters are kept in.</summary>
        public string CurrentParameterFileName()
        {
            return FileName;
        }

        public string HelpFileName { get; private set; }
        public CCRQParmUser ApplicationParm { get; private set; }

        public Session CurrentSession
        {
            get { return ApplicationParm.CurrentSession; }
        }

        /// <summary>True only when the company had no parameters before this object was made.</summary>
        public bool IsNew
        {
            get { return isNew; }
        }

        /// <summary>Finds the company's node; false when the company has none yet.</summary>
        public bool FindCompany(string companyName)
        {
            foreach (XmlElement company in document.DocumentElement.ChildNodes)
            {
                if (company.GetAttribute("Name") == companyName)
                {
                    companyNode = company;
                    return true;
                }
            }
            return false;
        }

        public void AddCompany(string companyName)
        {
            companyNode = AddElement(document.DocumentElement, "Company", companyName);
        }

        /// <summary>The child of <paramref name="parent"/> named <paramref name="name"/> that holds <paramref name="value"/>, made when it is missing.</summary>
        public XmlElement AddElement(XmlElement parent, string name, string value)
        {
            foreach (XmlElement child in parent.ChildNodes)
            {
                if (child.Name == name && child.GetAttribute("Name") == value)
                {
                    return child;
                }
            }
            XmlElement element = document.CreateElement(name);
            element.SetAttribute("Name", value);
            parent.AppendChild(element);
            return element;
        }

        /// <summary>The customer custom-field slots 1 to 7.</summary>
        public SortedList<int, ParmletScreenCustom> CustomerOption
        {
            get { return customerOption ?? (customerOption = Options("CustomerOption", NumberOfCustomerFields, enQParmUserType.OrderCustomerCustomField, "Customer")); }
        }

        /// <summary>The item custom-field slots 1 to NumberOfItemFields.</summary>
        public SortedList<int, ParmletScreenCustom> ItemOption
        {
            get { return itemOption ?? (itemOption = Options("ItemOption", NumberOfItemFields, enQParmUserType.ItemCustomField, "Item")); }
        }

        /// <summary>
        /// The slots of a custom-field list: slot n maps the company file's n-th custom field of
        /// <paramref name="listType"/> and is on; a slot past the company's fields is off.
        /// </summary>
        private SortedList<int, ParmletScreenCustom> Options(string key, int count, enQParmUserType kind, string listType)
        {
            SortedList<int, ParmletScreenCustom> options = new SortedList<int, ParmletScreenCustom>();
            string[] fields = QuickField.ListNames(CurrentSession, listType);
            for (int number = 1; number <= count; number++)
            {
                ParmletScreenCustom option = new ParmletScreenCustom(key + number, this, applicationNode);
                option.OptionNumber = number;
                option.OptionType = kind;
                if (number <= fields.Length)
                {
                    option.Value = fields[number - 1];
                }
                else
                {
                    option.Enabled = false;
                }
                holdParmlets.Add(option);
                options.Add(number, option);
            }
            return options;
        }

        /// <summary>Writes every parmlet into its node and the parameters to their file.</summary>
        public void Save()
        {
            foreach (Parmlet parmlet in holdParmlets)
            {
                parmlet.Write();
            }
            document.Save(FileName);
        }
    }
}

namespace DALROTIX.Quick
{
    /// <summary>
    /// The kind of custom field a ParmletQValue maps: Custom (a numbered slot of a variant), the
    /// item slots (ItemCustomField, which Item also means), customer fields as printed on orders
    /// (OrderCustomerCustomField), and the order and order-line print columns.
    /// </summary>
    public enum enQParmUserType
    {
        Custom,
        Item,
        ItemCustomField,
        OrderCustomerCustomField,
        OrderCustomField,
        OrderDetailCustomField
    }
}
