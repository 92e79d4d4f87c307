using System;
using System.Xml;
using DALROTIX.Quick;

namespace DALROTIX
{
    /// <summary>
    /// An on/off setting, kept under its key in its owner's parameters.
    /// </summary>
    public class Parmlet
    {
        protected readonly string key;
        protected readonly CCRQParmCommon owner;
        private readonly XmlElement parent;
        protected XmlElement node;
        private bool enabled;

        public Parmlet(string inKey, CCRQParmCommon inOwner, XmlElement inParent)
        {
            key = inKey;
            owner = inOwner;
            parent = inParent;
            node = parent[key];
            if (node != null)
            {
                enabled = node.GetAttribute("Enabled") == bool.TrueString;
            }
        }

        public virtual bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        /// <summary>Puts the setting into its node, made when it is missing.</summary>
        public virtual void Write()
        {
            if (node == null)
            {
                node = (XmlElement)parent.AppendChild(parent.OwnerDocument.CreateElement(key));
            }
            node.SetAttribute("Enabled", enabled.ToString());
        }
    }

    /// <summary>
    /// A text setting; writing a Value turns it on (off when blank), and turning it off keeps the text.
    /// </summary>
    public class ParmletValue : Parmlet
    {
        private string parmValue = "";

        public ParmletValue(string inKey, CCRQParmCommon inOwner, XmlElement inParent)
            : base(inKey, inOwner, inParent)
        {
            if (node != null)
            {
                parmValue = node.InnerText;
            }
        }

        public string Value
        {
            get { return parmValue; }
            set
            {
                parmValue = value;
                Enabled = !string.IsNullOrEmpty(value);
            }
        }

        public string ParmValue
        {
            get { return parmValue; }
        }

        public override void Write()
        {
            base.Write();
            node.InnerText = parmValue;
        }
    }

    /// <summary>
    /// A setting that names a custom field of the accounting host.
    /// </summary>
    public class ParmletQValue : ParmletValue
    {
        public ParmletQValue(string inKey, CCRQParmCommon inOwner, XmlElement inParent)
            : base(inKey, inOwner, inParent)
        {
        }

        public enQParmUserType OptionType { get; set; }
        public int OptionNumber { get; set; }

        /// <summary>The key of the accounting field the setting maps to: the custom field it names.</summary>
        public string mapClassification()
        {
            return ParmValue;
        }

        /// <summary>The same key as mapClassification.</summary>
        public string MAP
        {
            get { return mapClassification(); }
        }

        /// <summary>The print column that holds the field's text, for the setting's own kind.</summary>
        public string OptionValue
        {
            get { return OptionText(true, OptionType); }
        }

        /// <summary>The print column that holds the field as a number, for the setting's own kind.</summary>
        public string OptionValueNumeric
        {
            get { return OptionText(false, OptionType); }
        }

        /// <summary>
        /// The column for this slot in the table of <paramref name="target"/>: the table's prefix
        /// (Customer, Order, Detail, Item or Custom), then "Option" for the text or "OptionNum"
        /// for the number, then the slot number in three digits, e.g. DetailOptionNum002.
        /// </summary>
        public string OptionText(bool text, enQParmUserType target)
        {
            string prefix;
            switch (target)
            {
                case enQParmUserType.OrderCustomerCustomField:
                    prefix = "Customer";
                    break;
                case enQParmUserType.OrderCustomField:
                    prefix = "Order";
                    break;
                case enQParmUserType.OrderDetailCustomField:
                    prefix = "Detail";
                    break;
                case enQParmUserType.Item:
                case enQParmUserType.ItemCustomField:
                    prefix = "Item";
                    break;
                default:
                    prefix = "Custom";
                    break;
            }
            return prefix + (text ? "Option" : "OptionNum") + OptionNumber.ToString("000");
        }
    }

    /// <summary>
    /// A custom-field slot of the order screen: its label, and whether it is read-only or a check box.
    /// </summary>
    public class ParmletScreenCustom : ParmletQValue
    {
        public ParmletScreenCustom(string inKey, CCRQParmCommon inOwner, XmlElement inParent)
            : base(inKey, inOwner, inParent)
        {
            if (node != null)
            {
                ReadOnlyStatus = node.GetAttribute("ReadOnly") == bool.TrueString;
                CheckBoxStatus = node.GetAttribute("CheckBox") == bool.TrueString;
            }
        }

        public bool ReadOnlyStatus { get; set; }
        public bool CheckBoxStatus { get; set; }

        public override void Write()
        {
            base.Write();
            node.SetAttribute("ReadOnly", ReadOnlyStatus.ToString());
            node.SetAttribute("CheckBox", CheckBoxStatus.ToString());
        }
    }

    /// <summary>
    /// The supervisor password.
    /// </summary>
    public class ParmletAuthorize : ParmletValue
    {
        public ParmletAuthorize(string inKey, CCRQParmCommon inOwner, XmlElement inParent)
            : base(inKey, inOwner, inParent)
        {
        }
    }
}
