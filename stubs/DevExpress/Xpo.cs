// Stand-in for DevExpress XPO persistence (DevExpress.Xpo, DevExpress.Xpo.DB, DevExpress.Data.Filtering).
// Objects are kept in the file that the connection string's Data Source names, as one XML element
// per object; only the members that src/ calls are here. An XPCollection binds as a list source.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace DevExpress.Xpo.DB
{
    public enum AutoCreateOption { DatabaseAndSchema, None }

    public enum SortingDirection { Ascending }
}

namespace DevExpress.Data.Filtering
{
    public abstract class CriteriaOperator
    {
        /// <summary>Whether the object meets the criteria.</summary>
        public abstract bool Fit(object theObject);
    }

    public enum BinaryOperatorType { Equal }

    public class BinaryOperator : CriteriaOperator
    {
        private readonly string propertyName;
        private readonly object value;

        public BinaryOperator(string propertyName, object value) : this(propertyName, value, BinaryOperatorType.Equal) { }

        /// <summary>
        /// The operator type is ignored in this stub, so every BinaryOperator tests equality; XPO's
        /// BinaryOperator compares by the given type.
        /// </summary>
        public BinaryOperator(string propertyName, object value, BinaryOperatorType type)
        {
            this.propertyName = propertyName;
            this.value = value;
        }

        public override bool Fit(object theObject)
        {
            object actual = theObject.GetType().GetProperty(propertyName).GetValue(theObject, null);
            return Equals(actual, value);
        }
    }
}

namespace DevExpress.Xpo
{
    using DevExpress.Data.Filtering;
    using DevExpress.Xpo.DB;

    public interface IDataLayer { }

    /// <summary>The object file of one connection string.</summary>
    public class FileDataLayer : IDataLayer
    {
        private readonly string path;

        public FileDataLayer(string connectionString, AutoCreateOption option)
        {
            string source = connectionString.Split(';').Select(p => p.Split(new[] { '=' }, 2))
                .First(p => p[0].Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))[1].Trim();
            path = source.Replace('\\', Path.DirectorySeparatorChar);
            if (option == AutoCreateOption.DatabaseAndSchema && !File.Exists(path))
                new XDocument(new XElement("XPO")).Save(path);
        }

        internal XDocument Load()
        {
            if (!File.Exists(path)) throw new FileNotFoundException("The database does not exist", path);
            return XDocument.Load(path);
        }

        internal void Store(XDocument document) { document.Save(path); }
    }

    public static class XpoDefault
    {
        public static IDataLayer DataLayer { get; set; }

        public static IDataLayer GetDataLayer(string connectionString, AutoCreateOption autoCreateOption)
        {
            return new FileDataLayer(connectionString, autoCreateOption);
        }
    }

    public class Session
    {
        private readonly IDataLayer dataLayer;

        public Session() : this(null) { }

        public Session(IDataLayer layer) { dataLayer = layer; }

        private FileDataLayer Layer { get { return (FileDataLayer)(dataLayer ?? XpoDefault.DataLayer); } }

        internal static IEnumerable<PropertyInfo> Persistent(Type type)
        {
            return type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.DeclaringType != typeof(XPObject) && p.CanWrite && p.CanRead);
        }

        internal List<XPObject> Load(Type type)
        {
            List<XPObject> result = new List<XPObject>();
            foreach (XElement element in Layer.Load().Root.Elements(type.FullName))
            {
                XPObject item = (XPObject)Activator.CreateInstance(type, this);
                item.Oid = (int)element.Attribute("Oid");
                foreach (PropertyInfo property in Persistent(type))
                {
                    XAttribute attribute = element.Attribute(property.Name);
                    if (attribute != null)
                        property.SetValue(item, Convert.ChangeType(attribute.Value, property.PropertyType, CultureInfo.InvariantCulture), null);
                }
                item.IsChanged = false;
                result.Add(item);
            }
            return result;
        }

        internal void Save(XPObject item)
        {
            XDocument document = Layer.Load();
            string name = item.GetType().FullName;
            if (item.Oid == 0)
                item.Oid = document.Root.Elements().Select(e => (int)e.Attribute("Oid")).DefaultIfEmpty(0).Max() + 1;
            XElement element = document.Root.Elements(name).FirstOrDefault(e => (int)e.Attribute("Oid") == item.Oid);
            if (element == null) document.Root.Add(element = new XElement(name, new XAttribute("Oid", item.Oid)));
            foreach (PropertyInfo property in Persistent(item.GetType()))
            {
                object value = property.GetValue(item, null);
                element.SetAttributeValue(property.Name, value == null ? null : Convert.ToString(value, CultureInfo.InvariantCulture));
            }
            Layer.Store(document);
            item.IsChanged = false;
        }

        /// <summary>Raised by Delete, so the collections of this session drop the object.</summary>
        internal event Action<object> Deleted;

        public void Delete(object theObject)
        {
            XPObject item = (XPObject)theObject;
            XDocument document = Layer.Load();
            document.Root.Elements(item.GetType().FullName).Where(e => (int)e.Attribute("Oid") == item.Oid).Remove();
            Layer.Store(document);
            Deleted?.Invoke(item);
        }
    }

    public interface IXPSimpleObject
    {
        Session Session { get; }
    }

    /// <summary>A persistent object; the end of an edit (IEditableObject.EndEdit) saves it if it changed.</summary>
    public class XPObject : IXPSimpleObject, IEditableObject
    {
        public XPObject() : this(new Session()) { }

        public XPObject(Session session)
        {
            Session = session;
            AfterConstruction();
        }

        public int Oid { get; internal set; }
        public Session Session { get; private set; }
        internal bool IsChanged { get; set; }

        public virtual void AfterConstruction() { }

        /// <summary>
        /// In this stub OnChanged only marks the object as changed for EndEdit. XPO's OnChanged
        /// also raises the object's change notification, and that never happens here.
        /// </summary>
        protected void OnChanged(string propertyName, object oldValue, object newValue)
        {
            IsChanged = true;
        }

        /// <summary>Writes the object to its session's file.</summary>
        public void Save()
        {
            Session.Save(this);
        }

        void IEditableObject.BeginEdit() { }

        void IEditableObject.CancelEdit() { }

        void IEditableObject.EndEdit()
        {
            if (IsChanged) Save();
        }
    }

    public class SortProperty
    {
        internal readonly string PropertyName;

        /// <summary>
        /// The direction is ignored and the square brackets are trimmed, so only a bare public
        /// property name sorts ascending. XPO's SortProperty takes a criteria expression.
        /// </summary>
        public SortProperty(string propertyName, SortingDirection direction)
        {
            PropertyName = propertyName.Trim('[', ']');
        }
    }

    /// <summary>
    /// The objects of ObjectType that meet the criteria, in Sorting order, read when first listed.
    /// Bound, it gives a list that adds new objects in its session and drops deleted ones.
    /// </summary>
    public class XPCollection : IListSource, ISupportInitialize, IEnumerable, IDisposable
    {
        private readonly Session session = new Session();
        private readonly CriteriaOperator criteria;
        private ObjectList list;

        public XPCollection() { }

        public XPCollection(Type objectType, CriteriaOperator criteria)
        {
            ObjectType = objectType;
            this.criteria = criteria;
        }

        public Type ObjectType { get; set; }
        public List<SortProperty> Sorting { get; } = new List<SortProperty>();

        bool IListSource.ContainsListCollection
        {
            get { return false; }
        }

        IList IListSource.GetList()
        {
            if (list != null) return list;
            IEnumerable<XPObject> objects = session.Load(ObjectType).Where(o => criteria == null || criteria.Fit(o));
            IOrderedEnumerable<XPObject> sorted = null;
            foreach (SortProperty sort in Sorting)
            {
                PropertyInfo property = ObjectType.GetProperty(sort.PropertyName);
                Func<XPObject, object> key = o => property.GetValue(o, null);
                sorted = sorted == null ? objects.OrderBy(key) : sorted.ThenBy(key);
            }
            return list = new ObjectList(this, (sorted ?? objects).Cast<object>().ToList());
        }

        public IEnumerator GetEnumerator()
        {
            return ((IListSource)this).GetList().GetEnumerator();
        }

        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit() { }

        public void Dispose() { }

        private class ObjectList : BindingList<object>, ITypedList
        {
            private readonly XPCollection owner;

            public ObjectList(XPCollection owner, IList<object> objects) : base(objects)
            {
                this.owner = owner;
                AllowNew = true;
                owner.session.Deleted += o => Remove(o);
            }

            protected override object AddNewCore()
            {
                object item = Activator.CreateInstance(owner.ObjectType, owner.session);
                Add(item);
                return item;
            }

            public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
            {
                return TypeDescriptor.GetProperties(owner.ObjectType);
            }

            public string GetListName(PropertyDescriptor[] listAccessors)
            {
                return owner.ObjectType.Name;
            }
        }
    }
}
