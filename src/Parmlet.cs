using System;
using System.Xml;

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
    /// A text setting; writing its Value turns it on, and turning it off keeps the text.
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
            set
            {
                parmValue = value;
                Enabled = true;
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
