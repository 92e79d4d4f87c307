// Stand-in for DevExpress.XtraBars: a BarManager puts each Bar on its Form as a MenuStrip (the
// status bar as a StatusStrip); every link of a bar item is a ToolStrip item that follows the
// item's Caption, Enabled and Visibility and raises its ItemClick.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility { Always, Never }

    public enum BarDockStyle { Top }

    public enum BarItemPaintStyle { CaptionGlyph }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; }
    }

    public class LinkPersistInfo
    {
        internal readonly BarItem Item;

        public LinkPersistInfo(BarItem item)
        {
            Item = item;
        }
    }

    /// <summary>Puts its bars on Form once that is set and no BeginInit is pending.</summary>
    public class BarManager : Component, ISupportInitialize
    {
        private Control form;
        private int initializing;

        public BarManager()
        {
            Bars.Added += bar => { bar.Manager = this; Attach(bar); };
        }

        public BarManager(IContainer container) : this()
        {
            container.Add(this);
        }

        public DXCollection<Bar> Bars { get; } = new DXCollection<Bar>();
        public DXCollection<BarItem> Items { get; } = new DXCollection<BarItem>();
        public int MaxItemId { get; set; }
        public Bar MainMenu { get; set; }
        public Bar StatusBar { get; set; }

        /// <summary>The form the bars are put on.</summary>
        public Control Form
        {
            get { return form; }
            set { form = value; foreach (Bar bar in Bars) Attach(bar); }
        }

        private void Attach(Bar bar)
        {
            if (form == null || initializing > 0 || bar.Strip != null) return;
            bar.Strip = bar == StatusBar ? (ToolStrip)new StatusStrip() : new MenuStrip();
            bar.Strip.Text = bar.Text;
            foreach (LinkPersistInfo link in bar.LinksPersistInfo) bar.Strip.Items.Add(link.Item.CreateLink());
            form.Controls.Add(bar.Strip);
            Form owner = form as Form;
            if (owner != null && bar.Strip is MenuStrip && (bar == MainMenu || owner.MainMenuStrip == null)) owner.MainMenuStrip = (MenuStrip)bar.Strip;
        }

        void ISupportInitialize.BeginInit()
        {
            initializing++;
        }

        void ISupportInitialize.EndInit()
        {
            initializing--;
            foreach (Bar bar in Bars) Attach(bar);
        }
    }

    public class BarOptions
    {
        public bool AllowRename { get; set; }
        public bool AllowQuickCustomization { get; set; } = true;
        public bool DrawDragBorder { get; set; } = true;
        public bool UseWholeRow { get; set; }
        public bool MultiLine { get; set; }
    }

    /// <summary>
    /// DockStyle, DockCol, DockRow, Offset and OptionsBar only store values in this stub; each bar
    /// becomes a strip added to the form's controls and is laid out by Windows Forms. In XtraBars
    /// these settings place the bar.
    /// </summary>
    public class Bar
    {
        internal BarManager Manager;
        internal ToolStrip Strip;

        public Bar()
        {
            LinksPersistInfo.Added += link => Strip?.Items.Add(link.Item.CreateLink());
        }

        public string BarName { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; }
        public int Offset { get; set; }
        public string Text { get; set; }
        public BarOptions OptionsBar { get; } = new BarOptions();
        public DXCollection<LinkPersistInfo> LinksPersistInfo { get; } = new DXCollection<LinkPersistInfo>();
    }

    /// <summary>An item of the bars; each of its links is a ToolStrip item named after it.</summary>
    public class BarItem
    {
        private readonly List<ToolStripItem> links = new List<ToolStripItem>();
        private string caption;
        private bool enabled = true;
        private BarItemVisibility visibility;

        public string Name { get; set; }
        public int Id { get; set; }
        /// <summary>
        /// ImageIndex and PaintStyle are only stored here, and no link shows an image; XtraBars
        /// draws the glyph for CaptionGlyph.
        /// </summary>
        public int ImageIndex { get; set; }
        public BarItemPaintStyle PaintStyle { get; set; }

        public string Caption
        {
            get { return caption; }
            set { caption = value; Update(); }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; Update(); }
        }

        public BarItemVisibility Visibility
        {
            get { return visibility; }
            set { visibility = value; Update(); }
        }

        public event ItemClickEventHandler ItemClick;

        internal IEnumerable<ToolStripItem> Links
        {
            get { return links; }
        }

        internal virtual ToolStripItem NewLink()
        {
            return new ToolStripMenuItem();
        }

        internal ToolStripItem CreateLink()
        {
            ToolStripItem link = NewLink();
            link.Name = Name;
            link.Click += delegate { ItemClick?.Invoke(this, new ItemClickEventArgs(this)); };
            links.Add(link);
            Update();
            return link;
        }

        private void Update()
        {
            foreach (ToolStripItem link in links)
            {
                link.Text = caption;
                link.Enabled = enabled;
                link.Available = visibility != BarItemVisibility.Never;
            }
        }
    }

    public class BarButtonItem : BarItem { }

    /// <summary>An item for a status bar: its links are status labels.</summary>
    public class BarStaticItem : BarItem
    {
        internal override ToolStripItem NewLink()
        {
            return new ToolStripStatusLabel();
        }
    }

    /// <summary>A menu whose links drop down the links of its own LinksPersistInfo.</summary>
    public class BarSubItem : BarItem
    {
        public BarSubItem()
        {
            LinksPersistInfo.Added += link =>
            {
                foreach (ToolStripMenuItem menu in Links) menu.DropDownItems.Add(link.Item.CreateLink());
            };
        }

        public DXCollection<LinkPersistInfo> LinksPersistInfo { get; } = new DXCollection<LinkPersistInfo>();

        internal override ToolStripItem NewLink()
        {
            ToolStripMenuItem menu = new ToolStripMenuItem();
            foreach (LinkPersistInfo link in LinksPersistInfo) menu.DropDownItems.Add(link.Item.CreateLink());
            return menu;
        }
    }
}
