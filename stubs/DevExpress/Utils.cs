// Stand-in for DevExpress.Utils and DevExpress.Data: the shared enums, appearance and format
// settings (plain properties), tooltips and the collection type the other stand-ins use.
using System;
using System.Collections.ObjectModel;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { Default, True, False }

    /// <summary>
    /// This enum has no Center member, unlike the DevExpress HorzAlignment, which has Default,
    /// Near, Center and Far.
    /// </summary>
    public enum HorzAlignment { Default, Near, Far }

    public enum FormatType { None, Numeric }

    /// <summary>A collection that tells its owner when it changes.</summary>
    public class DXCollection<T> : Collection<T>
    {
        internal event Action<T> Added;
        internal event Action Changed;

        public void AddRange(T[] items)
        {
            foreach (T item in items) Add(item);
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            Added?.Invoke(item);
            Changed?.Invoke();
        }

        protected override void SetItem(int index, T item)
        {
            base.SetItem(index, item);
            Changed?.Invoke();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            Changed?.Invoke();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Changed?.Invoke();
        }
    }

    public class FormatInfo
    {
        public string FormatString { get; set; } = "";
        public FormatType FormatType { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
    }

    public class AppearanceOptions
    {
        public bool UseTextOptions { get; set; }
    }

    public class AppearanceObject
    {
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
    }

    public class BaseToolTipItem
    {
        public string Text { get; set; }
    }

    public class ToolTipTitleItem : BaseToolTipItem { }

    public class ToolTipItem : BaseToolTipItem
    {
        public int LeftIndent { get; set; }
    }

    public class SuperToolTip
    {
        public DXCollection<BaseToolTipItem> Items { get; } = new DXCollection<BaseToolTipItem>();
    }
}

namespace DevExpress.Data
{
    /// <summary>
    /// Only None exists here; the DevExpress SummaryItemType also has Sum, Min, Max, Count, Average
    /// and Custom.
    /// </summary>
    public enum SummaryItemType { None }
}
