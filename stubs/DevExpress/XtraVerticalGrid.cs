// Stand-in for DevExpress.XtraVerticalGrid: a scrolling panel with one line per row (caption, then
// an editor per cell made from the cell's RowEdit: combo box, check box, spin, button or text box).
// Each cell's Properties.Value is kept by the row and follows what the user edits.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid.Rows
{
    public class RowProperties
    {
        private object value;
        private bool showing;
        internal Action<object> Display;

        public string Caption { get; set; }
        public RepositoryItem RowEdit { get; set; }

        public object Value
        {
            get { return value; }
            set { this.value = value; Show(); }
        }

        internal void Show()
        {
            showing = true;
            Display?.Invoke(value);
            showing = false;
        }

        internal void Edited(object newValue)
        {
            if (!showing) value = newValue;
        }
    }

    public class MultiEditorRowProperties : RowProperties
    {
        public string FieldName { get; set; }
        public bool ReadOnly { get; set; }
        public int Width { get; set; }
    }

    public class MultiEditorRowPropertiesCollection : DXCollection<MultiEditorRowProperties>
    {
        public MultiEditorRowProperties this[string fieldName]
        {
            get { return this.FirstOrDefault(p => p.FieldName == fieldName); }
        }
    }

    public abstract class BaseRow
    {
        public string Name { get; set; }
        public bool Expanded { get; set; } = true;
        public int Height { get; set; }
        public DXCollection<BaseRow> ChildRows { get; } = new DXCollection<BaseRow>();

        internal abstract string RowCaption { get; }
        internal abstract IEnumerable<RowProperties> Cells { get; }
    }

    public class CategoryRow : BaseRow
    {
        public RowProperties Properties { get; } = new RowProperties();

        internal override string RowCaption
        {
            get { return Properties.Caption; }
        }

        internal override IEnumerable<RowProperties> Cells
        {
            get { return new RowProperties[0]; }
        }
    }

    public class EditorRow : BaseRow
    {
        public RowProperties Properties { get; } = new RowProperties();

        internal override string RowCaption
        {
            get { return Properties.Caption; }
        }

        internal override IEnumerable<RowProperties> Cells
        {
            get { return new[] { Properties }; }
        }
    }

    public class MultiEditorRow : BaseRow
    {
        public MultiEditorRowPropertiesCollection PropertiesCollection { get; } = new MultiEditorRowPropertiesCollection();

        internal override string RowCaption
        {
            get { return PropertiesCollection.Count > 0 ? PropertiesCollection[0].Caption : Name; }
        }

        internal override IEnumerable<RowProperties> Cells
        {
            get { return PropertiesCollection; }
        }
    }
}

namespace DevExpress.XtraVerticalGrid
{
    /// <summary>Lays its rows out again when they change; clicking the caption of a category or of a row with child rows folds it.</summary>
    public class VGridControl : Panel, ISupportInitialize
    {
        private const int LineHeight = 22;
        private int initializing;

        public VGridControl()
        {
            AutoScroll = true;
            Rows.Changed += Rebuild;
        }

        public int RecordWidth { get; set; }
        public int RowHeaderWidth { get; set; } = 100;
        public DXCollection<RepositoryItem> RepositoryItems { get; } = new DXCollection<RepositoryItem>();
        public DXCollection<BaseRow> Rows { get; } = new DXCollection<BaseRow>();

        private void Rebuild()
        {
            if (initializing > 0) return;
            SuspendLayout();
            AutoScrollPosition = Point.Empty;
            while (Controls.Count > 0) Controls[0].Dispose();
            int y = 0;
            foreach (BaseRow row in Rows) Place(row, 0, ref y);
            ResumeLayout();
        }

        private void Place(BaseRow row, int depth, ref int y)
        {
            Label label = new Label { Text = row.RowCaption, AutoEllipsis = true };
            label.SetBounds(depth * 12, y + 3, RowHeaderWidth - depth * 12, LineHeight - 3);
            if (row is CategoryRow || row.ChildRows.Count > 0)
            {
                label.Text = (row.Expanded ? "- " : "+ ") + row.RowCaption;
                label.Click += delegate { row.Expanded = !row.Expanded; Rebuild(); };
            }
            if (row is CategoryRow)
            {
                label.Font = new Font(Font, FontStyle.Bold);
                label.Width = ClientSize.Width - depth * 12;
            }
            Controls.Add(label);
            RowProperties[] cells = row.Cells.ToArray();
            int width = Math.Max(40, ClientSize.Width - RowHeaderWidth) / Math.Max(1, cells.Length);
            for (int i = 0; i < cells.Length; i++)
            {
                Control editor = Editor(cells[i]);
                editor.SetBounds(RowHeaderWidth + i * width, y, width - 2, LineHeight - 2);
                if (cells.Length == 1) editor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                if (i > 0 && editor is CheckBox) editor.Text = cells[i].Caption;
                if ((cells[i] as MultiEditorRowProperties)?.ReadOnly == true) editor.Enabled = false;
                Controls.Add(editor);
                cells[i].Show();
            }
            y += LineHeight;
            if (!row.Expanded) return;
            foreach (BaseRow child in row.ChildRows) Place(child, depth + 1, ref y);
        }

        /// <summary>An editor for the cell's RowEdit, wired to show and take the cell's Value.</summary>
        private static Control Editor(RowProperties cell)
        {
            RepositoryItem item = cell.RowEdit;
            if (item is RepositoryItemCheckEdit)
            {
                CheckBox box = new CheckBox();
                // Only a boolean true ticks the box. DevExpress compares the value with the item's
                // ValueChecked and ValueUnchecked instead.
                cell.Display = v => box.Checked = v is bool && (bool)v;
                box.CheckedChanged += delegate { cell.Edited(box.Checked); };
                return box;
            }
            RepositoryItemComboBox combo = item as RepositoryItemComboBox;
            if (combo != null)
            {
                ComboBox box = new ComboBox
                {
                    DropDownStyle = combo.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList,
                };
                cell.Display = v =>
                {
                    box.Items.Clear();
                    box.Items.AddRange(combo.Items.ToArray());
                    box.SelectedIndex = v == null ? -1 : box.Items.IndexOf(v);
                    if (box.SelectedIndex < 0 && box.DropDownStyle == ComboBoxStyle.DropDown) box.Text = Convert.ToString(v);
                };
                box.DropDown += delegate { cell.Show(); };
                box.TextChanged += delegate { cell.Edited(box.Text); };
                box.SelectedIndexChanged += delegate { if (box.SelectedIndex >= 0) cell.Edited(box.SelectedItem); };
                return box;
            }
            RepositoryItemSpinEdit spin = item as RepositoryItemSpinEdit;
            if (spin != null)
            {
                NumericUpDown box = new NumericUpDown { Minimum = decimal.MinValue, Maximum = decimal.MaxValue };
                if (spin.MinValue != 0 || spin.MaxValue != 0)
                {
                    box.Minimum = spin.MinValue;
                    box.Maximum = spin.MaxValue;
                }
                cell.Display = v => box.Value = Math.Max(box.Minimum, Math.Min(box.Maximum, SpinEdit.ToDecimal(v)));
                box.ValueChanged += delegate { cell.Edited(box.Value); };
                return box;
            }
            RepositoryItemButtonEdit button = item as RepositoryItemButtonEdit;
            if (button != null)
            {
                // The cell becomes only a button, and its Value is never shown. In DevExpress, a
                // ButtonEdit shows the value in a text box beside its buttons.
                Button box = new Button { Text = "..." };
                cell.Display = null;
                box.Click += delegate { button.OnClick(box); };
                return box;
            }
            TextBox text = new TextBox();
            cell.Display = v => text.Text = Convert.ToString(v);
            text.TextChanged += delegate { cell.Edited(text.Text); };
            return text;
        }

        void ISupportInitialize.BeginInit()
        {
            initializing++;
        }

        void ISupportInitialize.EndInit()
        {
            initializing--;
            Rebuild();
        }
    }
}
