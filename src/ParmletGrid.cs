using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace DALROTIX
{
    /// <summary>
    /// A window's size and place and its grid's layout (each column's place, width and whether it
    /// is shown), kept under its name in the user's parameters.
    /// </summary>
    public class ParmletGrid : ParmletWindow
    {
        private readonly GridControl grid;
        private readonly GridView gridView;

        public ParmletGrid(string inName, DALROTIXParmUser inParm, GridControl inGrid, Form inOwner)
            : this(inName, inParm, inGrid, inOwner, null)
        {
        }

        /// <param name="inParmFiles">The window's own parameter files.</param>
        /// <param name="inCurrentParmFile">The company parameter file in use.</param>
        /// <remarks>The layout is kept in the user's parameters whatever files the window has.</remarks>
        public ParmletGrid(string inName, DALROTIXParmUser inParm, GridControl inGrid, Form inOwner, string[] inParmFiles, string inCurrentParmFile)
            : this(inName, inParm, inGrid, inOwner, null)
        {
        }

        /// <param name="inView">The view whose layout is kept; null for the grid's main view.</param>
        protected ParmletGrid(string inName, DALROTIXParmUser inParm, GridControl inGrid, Form inOwner, GridView inView)
            : base(inName, inParm, inOwner)
        {
            grid = inGrid;
            gridView = inView;
        }

        private GridView View
        {
            get { return gridView ?? grid.MainView as GridView; }
        }

        /// <summary>Puts back the window, then the stored columns' widths, the hidden ones, and the shown ones in their order.</summary>
        internal override void Restore()
        {
            base.Restore();
            GridView view = View;
            if (view == null)
            {
                return;
            }
            XmlElement[] stored = userParm.Node(name).GetElementsByTagName("Column").Cast<XmlElement>()
                .Where(element => view.Columns.ColumnByName(element.GetAttribute("Name")) != null).ToArray();
            foreach (XmlElement element in stored)
            {
                GridColumn column = view.Columns.ColumnByName(element.GetAttribute("Name"));
                column.Width = int.Parse(element.GetAttribute("Width"), CultureInfo.InvariantCulture);
                if (element.GetAttribute("Visible") != bool.TrueString)
                {
                    column.Visible = false;
                }
            }
            foreach (XmlElement element in stored.Where(element => element.GetAttribute("Visible") == bool.TrueString)
                .OrderBy(element => int.Parse(element.GetAttribute("Index"), CultureInfo.InvariantCulture)))
            {
                view.Columns.ColumnByName(element.GetAttribute("Name")).VisibleIndex = int.Parse(element.GetAttribute("Index"), CultureInfo.InvariantCulture);
            }
        }

        /// <summary>Keeps each named column's place, width and whether it is shown, then the window.</summary>
        internal override void Store()
        {
            GridView view = View;
            if (view != null)
            {
                XmlElement node = userParm.Node(name);
                foreach (XmlElement old in node.GetElementsByTagName("Column").Cast<XmlElement>().ToArray())
                {
                    node.RemoveChild(old);
                }
                foreach (GridColumn column in view.Columns.Where(column => !string.IsNullOrEmpty(column.Name)))
                {
                    XmlElement element = node.OwnerDocument.CreateElement("Column");
                    element.SetAttribute("Name", column.Name);
                    element.SetAttribute("Index", column.VisibleIndex.ToString(CultureInfo.InvariantCulture));
                    element.SetAttribute("Width", column.Width.ToString(CultureInfo.InvariantCulture));
                    element.SetAttribute("Visible", column.Visible.ToString());
                    node.AppendChild(element);
                }
            }
            base.Store();
        }
    }

    /// <summary>
    /// A grid layout kept under its own name: a window may keep several layouts of one grid, and
    /// its own size and place with one of them.
    /// </summary>
    public class ParmletGridAdv : ParmletGrid
    {
        /// <param name="inOwner">The window whose size and place go with this layout; null for none.</param>
        /// <param name="inView">The view whose layout is kept; null for the grid's main view.</param>
        public ParmletGridAdv(string inName, DALROTIXParmUser inParm, GridControl inGrid, Form inOwner, GridView inView)
            : base(inName, inParm, inGrid, inOwner, inView)
        {
        }
    }
}
