// Stand-in for DevExpress.XtraGrid: GridControl over a DataGridView run in virtual mode, so that
// the view keeps the rows (row handle = grid row; the last grid row is the new-item row), GridView
// with its columns, options (plain unless named below) and events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// Shows its MainView's rows in a DataGridView, with the embedded navigator below it. The data
    /// source is read once the control is created, or when code first asks the view for rows.
    /// </summary>
    public class GridControl : UserControl, ISupportInitialize
    {
        internal readonly DataGridView Table = new DataGridView
        {
            Dock = DockStyle.Fill,
            VirtualMode = true,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect,
        };
        internal bool Live;
        private object dataSource;
        private string dataMember = "";
        private BaseView mainView;
        private bool useNavigator;
        private int initializing;

        public GridControl()
        {
            EmbeddedNavigator.NavigatableControl = this;
            EmbeddedNavigator.DefaultAction = Navigate;
            EmbeddedNavigator.Dock = DockStyle.Bottom;
            EmbeddedNavigator.Visible = false;
            Controls.Add(Table);
            Controls.Add(EmbeddedNavigator);
            Table.CellValueNeeded += (s, e) => View?.Needed(e);
            Table.CellValuePushed += (s, e) => View?.Pushed(e);
            Table.CellBeginEdit += (s, e) => e.Cancel = View == null || !View.CanEdit(e.ColumnIndex);
            Table.CellContentClick += (s, e) => View?.ContentClick(e);
            Table.CellDoubleClick += (s, e) => View?.RowDoubleClick(e.RowIndex);
            Table.CurrentCellChanged += (s, e) => View?.Focused();
            Table.DataError += (s, e) => e.ThrowException = false;
        }

        private GridView View
        {
            get { return mainView as GridView; }
        }

        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; Rebind(); }
        }

        public string DataMember
        {
            get { return dataMember; }
            set { dataMember = value ?? ""; Rebind(); }
        }

        /// <summary>DataMember when it names a list of DataSource, else "" (a table has no member).</summary>
        internal string Member
        {
            get
            {
                return dataMember.Length > 0 && dataSource != null
                    && ListBindingHelper.GetListItemProperties(dataSource).Find(dataMember, false) != null ? dataMember : "";
            }
        }

        public BaseView MainView
        {
            get { return mainView; }
            set { mainView = value; if (value != null) value.GridControl = this; Rebind(); }
        }

        public BaseView FocusedView
        {
            // Always the main view in this stub; in DevExpress, FocusedView is the view that has
            // focus, which can be a detail view in a master-detail grid.
            get { return mainView; }
        }

        public DXCollection<BaseView> ViewCollection { get; } = new DXCollection<BaseView>();
        public DXCollection<RepositoryItem> RepositoryItems { get; } = new DXCollection<RepositoryItem>();
        public ControlNavigator EmbeddedNavigator { get; } = new ControlNavigator();
        public object MenuManager { get; set; }

        public bool UseEmbeddedNavigator
        {
            get { return useNavigator; }
            set { useNavigator = value; EmbeddedNavigator.Visible = value; }
        }

        internal void Rebind()
        {
            if (initializing > 0) return;
            if (Live) View?.Bind();
            else View?.Layout();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            Live = true;
            Rebind();
        }

        private void Navigate(NavigatorButtonType button)
        {
            GridView view = View;
            if (view == null) return;
            switch (button)
            {
                case NavigatorButtonType.Remove: view.DeleteFocused(); break;
                // The new-item row is the last grid row here, so its handle is RowCount. In
                // DevExpress it has the fixed handle GridControl.NewItemRowHandle instead.
                case NavigatorButtonType.Append: view.FocusedRowHandle = Table.RowCount - 1; break;
                case NavigatorButtonType.Edit: Table.BeginEdit(true); break;
                case NavigatorButtonType.EndEdit: Table.EndEdit(); break;
                case NavigatorButtonType.CancelEdit: Table.CancelEdit(); break;
            }
        }

        void ISupportInitialize.BeginInit()
        {
            initializing++;
        }

        void ISupportInitialize.EndInit()
        {
            initializing--;
            Rebind();
        }
    }

    /// <summary>
    /// A text cell edited with a combo box that offers the column editor's choices (combo items or
    /// lookup rows), showing each value by its display text. A lookup refuses text that is in none
    /// of its rows: the cell stays in edit.
    /// </summary>
    internal class ChoiceCell : DataGridViewTextBoxCell
    {
        public override Type EditType
        {
            get { return typeof(ChoiceEditor); }
        }

        private RepositoryItemButtonEdit Item
        {
            get { return (RepositoryItemButtonEdit)((GridColumn)OwningColumn.Tag).ColumnEdit; }
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            ((ChoiceEditor)DataGridView.EditingControl).Load(Item, Convert.ToString(initialFormattedValue));
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle,
            TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            foreach (KeyValuePair<object, string> choice in Item.Choices())
            {
                if (Equals(choice.Key, value)) return choice.Value;
            }
            return Convert.ToString(value);
        }

        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle,
            TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            foreach (KeyValuePair<object, string> choice in Item.Choices())
            {
                if (choice.Value == Convert.ToString(formattedValue)) return choice.Key;
            }
            if (Item is RepositoryItemLookUpEditBase && Convert.ToString(formattedValue).Length > 0) throw new FormatException(formattedValue + " is not in the list");
            return formattedValue;
        }
    }

    internal class ChoiceEditor : ComboBox, IDataGridViewEditingControl
    {
        private bool loading;

        internal void Load(RepositoryItemButtonEdit item, string text)
        {
            loading = true;
            DropDownStyle = item.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            Items.Clear();
            foreach (KeyValuePair<object, string> choice in item.Choices()) Items.Add(choice.Value);
            SelectedIndex = Items.IndexOf(text);
            if (SelectedIndex < 0 && DropDownStyle == ComboBoxStyle.DropDown) Text = text;
            loading = false;
            EditingControlValueChanged = false;
        }

        public DataGridView EditingControlDataGridView { get; set; }
        public int EditingControlRowIndex { get; set; }
        public bool EditingControlValueChanged { get; set; }

        public object EditingControlFormattedValue
        {
            get { return Text; }
            set { Text = Convert.ToString(value); }
        }

        public Cursor EditingPanelCursor
        {
            get { return Cursors.Default; }
        }

        public bool RepositionEditingControlOnValueChange
        {
            get { return false; }
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            Font = dataGridViewCellStyle.Font;
        }

        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            Keys key = keyData & Keys.KeyCode;
            return key == Keys.Up || key == Keys.Down || !dataGridViewWantsInputKey;
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return Text;
        }

        public void PrepareEditingControlForEdit(bool selectAll) { }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (loading) return;
            EditingControlValueChanged = true;
            EditingControlDataGridView?.NotifyCurrentCellDirty(true);
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool AllowFocus { get; set; } = true;
        public bool TabStop { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowIncrementalSearch { get; set; } = true;
    }

    public class GridColumnSummaryItem
    {
        /// <summary>
        /// SummaryType is only stored, and no footer or total is drawn here. DevExpress shows the
        /// summary in the view footer when ShowFooter is true.
        /// </summary>
        public DevExpress.Data.SummaryItemType SummaryType { get; set; }
    }

    /// <summary>
    /// A column of a view. Visible and VisibleIndex place it among the view's shown columns
    /// (setting VisibleIndex to k puts it at k); changes re-lay the grid.
    /// </summary>
    public class GridColumn
    {
        internal GridView View;
        internal bool visible;
        internal int index = -1;
        private string name, fieldName, caption;
        private RepositoryItem columnEdit;
        private int width;
        private DataGridViewColumn shownColumn;

        public string Name
        {
            get { return name; }
            set { name = value; View?.Layout(); }
        }

        public string FieldName
        {
            get { return fieldName; }
            set { fieldName = value; View?.Layout(); }
        }

        public string Caption
        {
            get { return caption; }
            set { caption = value; View?.Layout(); }
        }

        public RepositoryItem ColumnEdit
        {
            get { return columnEdit; }
            set { columnEdit = value; View?.Layout(); }
        }

        public bool Visible
        {
            get { return View == null ? visible : View.Shown.Contains(this); }
            set
            {
                visible = value;
                View?.Place(this, !value ? -1 : View.Shown.Contains(this) ? View.Shown.IndexOf(this) : int.MaxValue);
            }
        }

        public int VisibleIndex
        {
            get { return View == null ? (visible ? index : -1) : View.Shown.IndexOf(this); }
            set { index = value; visible = value >= 0; View?.Place(this, value); }
        }

        /// <summary>The width of the column as last shown (a width the user drags is kept); 0 before it is shown, unless set.</summary>
        public int Width
        {
            get { return shownColumn != null ? shownColumn.Width : width; }
            set
            {
                width = value;
                if (shownColumn != null && value > 0) shownColumn.Width = value;
            }
        }

        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public GridColumnSummaryItem SummaryItem { get; } = new GridColumnSummaryItem();

        internal bool CanEdit
        {
            get { return OptionsColumn.AllowEdit && !OptionsColumn.ReadOnly; }
        }

        internal DataGridViewColumn CreateColumn(Type fieldType)
        {
            DataGridViewColumn column;
            if (ColumnEdit is RepositoryItemCheckEdit || (ColumnEdit == null && fieldType == typeof(bool)))
                column = new DataGridViewCheckBoxColumn();
            else if (ColumnEdit is RepositoryItemComboBox || ColumnEdit is RepositoryItemLookUpEditBase)
                column = new DataGridViewColumn(new ChoiceCell());
            else
                column = new DataGridViewTextBoxColumn();
            column.Name = Name;
            column.HeaderText = string.IsNullOrEmpty(Caption) ? FieldName : Caption;
            column.Tag = this;
            if (shownColumn != null) width = shownColumn.Width;
            if (width > 0) column.Width = width;
            shownColumn = column;
            // Headers never sort in this stub, whatever OptionsCustomization.AllowSort says. A
            // DevExpress column sorts on a header click when sorting is allowed.
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
            column.ReadOnly = !CanEdit;
            if (DisplayFormat.FormatType != FormatType.None) column.DefaultCellStyle.Format = DisplayFormat.FormatString;
            if (AppearanceCell.TextOptions.HAlignment == HorzAlignment.Far)
                column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            return column;
        }
    }

    public class GridColumnCollection : DXCollection<GridColumn>
    {
        /// <summary>The column whose current Name is name, or null.</summary>
        public GridColumn ColumnByName(string name)
        {
            return this.FirstOrDefault(c => c.Name == name);
        }

        public GridColumn ColumnByFieldName(string fieldName)
        {
            return this.FirstOrDefault(c => c.FieldName == fieldName);
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : ISupportInitialize
    {
        internal int initializing;

        public GridControl GridControl { get; set; }
        public string Name { get; set; }

        public object DataSource
        {
            get { return GridControl?.DataSource; }
        }

        internal virtual void Layout() { }

        internal virtual void Bind() { }

        void ISupportInitialize.BeginInit()
        {
            initializing++;
        }

        void ISupportInitialize.EndInit()
        {
            initializing--;
            Layout();
        }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value)
        {
            RowHandle = rowHandle;
            Column = column;
            Value = value;
        }

        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object Value { get; }
    }

    public delegate void RowObjectEventHandler(object sender, RowObjectEventArgs e);

    public class RowObjectEventArgs : EventArgs
    {
        public RowObjectEventArgs(int rowHandle, object row)
        {
            RowHandle = rowHandle;
            Row = row;
        }

        public int RowHandle { get; }
        public object Row { get; }
    }

    public delegate void RowFilterEventHandler(object sender, RowFilterEventArgs e);

    public class RowFilterEventArgs : EventArgs
    {
        public RowFilterEventArgs(int listSourceRow)
        {
            ListSourceRow = listSourceRow;
        }

        public int ListSourceRow { get; }
        public bool Visible { get; set; } = true;
        public bool Handled { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>
    /// There is no Top value here; DevExpress also offers a new-item row at the top of the view.
    /// </summary>
    public enum NewItemRowPosition { None, Bottom }

    /// <summary>
    /// Only RowFocus exists here; the DevExpress enumeration also has other focus styles, such as
    /// CellFocus and None.
    /// </summary>
    public enum DrawFocusRectStyle { RowFocus }

    public class GridOptionsBehavior
    {
        public DefaultBoolean AllowAddRows { get; set; }
        public DefaultBoolean AllowDeleteRows { get; set; }
        public bool AllowIncrementalSearch { get; set; }
        public bool Editable { get; set; } = true;
    }

    public class GridOptionsCustomization
    {
        public bool AllowFilter { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool AllowSort { get; set; } = true;
    }

    public class GridOptionsFilter
    {
        public bool AllowFilterEditor { get; set; } = true;
        public bool AllowMRUFilterList { get; set; } = true;
    }

    public class GridOptionsMenu
    {
        public bool EnableFooterMenu { get; set; } = true;
        public bool EnableGroupPanelMenu { get; set; } = true;
    }

    public class GridOptionsNavigation
    {
        public bool AutoFocusNewRow { get; set; }
        public bool EnterMoveNextColumn { get; set; }
    }

    public class GridOptionsView
    {
        public NewItemRowPosition NewItemRowPosition { get; set; }
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowFooter { get; set; }
        public bool ShowIndicator { get; set; } = true;
    }

    public class GridOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool MultiSelect { get; set; }
    }

    public class OptionsColumnLayout
    {
        public bool StoreAllOptions { get; set; }
    }

    public class GridOptionsLayout
    {
        public bool StoreAllOptions { get; set; }
        public OptionsColumnLayout Columns { get; } = new OptionsColumnLayout();
    }

    public delegate void InitNewRowEventHandler(object sender, InitNewRowEventArgs e);

    public class InitNewRowEventArgs : EventArgs
    {
        public InitNewRowEventArgs(int rowHandle)
        {
            RowHandle = rowHandle;
        }

        public int RowHandle { get; }
    }

    /// <summary>
    /// Rows of the grid's list (a CustomRowFilter handler may hide some; row handle i is the i-th
    /// shown row) with the columns in Shown order. Writing a cell, from code or from the grid,
    /// raises CellValueChanged when the value changes; typing into the new-item row adds a list
    /// item and raises InitNewRow first. Leaving a row, or UpdateCurrentRow, after cells changed
    /// raises RowUpdated.
    /// </summary>
    public class GridView : BaseView
    {
        private const int InvalidRowHandle = int.MinValue;
        internal readonly List<GridColumn> Shown = new List<GridColumn>();
        private CurrencyManager manager;
        private IList list;
        private PropertyDescriptorCollection fields;
        private int[] rows;
        private bool rowChanged;
        private int focusedRow = InvalidRowHandle;

        public GridView()
        {
            Columns.Added += column =>
            {
                column.View = this;
                if (column.visible) Place(column, column.index < 0 ? int.MaxValue : column.index);
            };
        }

        public GridColumnCollection Columns { get; } = new GridColumnCollection();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsFilter OptionsFilter { get; } = new GridOptionsFilter();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public GridOptionsNavigation OptionsNavigation { get; } = new GridOptionsNavigation();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsLayout OptionsLayout { get; } = new GridOptionsLayout();
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public string PaintStyleName { get; set; }

        public event CellValueChangedEventHandler CellValueChanged;
        public event InitNewRowEventHandler InitNewRow;
        public event RowFilterEventHandler CustomRowFilter;
        public event RowObjectEventHandler RowUpdated;
        public event EventHandler DoubleClick;

        private DataGridView Table
        {
            get { return GridControl != null && GridControl.MainView == this ? GridControl.Table : null; }
        }

        private bool NewItemRow
        {
            get
            {
                IBindingList bindingList = list as IBindingList;
                return OptionsView.NewItemRowPosition == NewItemRowPosition.Bottom && OptionsBehavior.Editable
                    && OptionsBehavior.AllowAddRows != DefaultBoolean.False && bindingList != null && bindingList.AllowNew;
            }
        }

        public int RowCount
        {
            get { Ensure(); return list == null ? 0 : rows?.Length ?? list.Count; }
        }

        public int DataRowCount
        {
            // This stub has no group rows, so it always equals RowCount. In DevExpress,
            // DataRowCount leaves out the group rows that RowCount counts.
            get { return RowCount; }
        }

        public int FocusedRowHandle
        {
            get { return Table?.CurrentCell?.RowIndex ?? InvalidRowHandle; }
            set
            {
                DataGridView table = Table;
                if (table != null && table.ColumnCount > 0 && value >= 0 && value < table.RowCount) table.CurrentCell = table[0, value];
            }
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            object row = Row(rowHandle);
            PropertyDescriptor field = column == null ? null : Field(column.FieldName);
            return row == null || field == null ? null : field.GetValue(row);
        }

        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            if (column != null) Write(rowHandle, column.FieldName, value);
        }

        public void SetRowCellValue(int rowHandle, string fieldName, object value)
        {
            Write(rowHandle, fieldName, value);
        }

        public void SetFocusedRowCellValue(GridColumn column, object value)
        {
            SetRowCellValue(FocusedRowHandle, column, value);
        }

        public DataRow GetDataRow(int rowHandle)
        {
            return (Row(rowHandle) as DataRowView)?.Row;
        }

        /// <summary>The selected rows' handles in order; the focused row when none is selected.</summary>
        public int[] GetSelectedRows()
        {
            int count = RowCount;
            List<int> result = Table == null ? new List<int>()
                : Table.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).Where(h => h < count).OrderBy(h => h).ToList();
            int focused = FocusedRowHandle;
            if (result.Count == 0 && focused >= 0 && focused < count) result.Add(focused);
            return result.ToArray();
        }

        public int GetRowHandle(int dataSourceIndex)
        {
            Ensure();
            return dataSourceIndex < 0 ? InvalidRowHandle : rows == null ? dataSourceIndex : Array.IndexOf(rows, dataSourceIndex);
        }

        public void RefreshData()
        {
            Ensure();
            Reload();
        }

        public bool PostEditor()
        {
            return Table == null || !Table.IsCurrentCellInEditMode || Table.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        public bool UpdateCurrentRow()
        {
            bool posted = Table == null || Table.EndEdit();
            manager?.EndCurrentEdit();
            RowDone(FocusedRowHandle);
            return posted;
        }

        /// <summary>Shows column at index among the shown columns (clamped), or hides it when index is negative.</summary>
        internal void Place(GridColumn column, int index)
        {
            Shown.Remove(column);
            if (index >= 0) Shown.Insert(Math.Min(index, Shown.Count), column);
            Layout();
        }

        /// <summary>Reads the grid's data source (list, its fields) and lays out the grid.</summary>
        internal override void Bind()
        {
            IBindingList old = list as IBindingList;
            if (old != null) old.ListChanged -= ListChanged;
            list = null;
            manager = null;
            fields = null;
            GridControl grid = GridControl;
            if (grid?.DataSource != null)
            {
                manager = (CurrencyManager)grid.BindingContext[grid.DataSource, grid.Member];
                list = manager.List;
                fields = manager.GetItemProperties();
                IBindingList bindingList = list as IBindingList;
                if (bindingList != null) bindingList.ListChanged += ListChanged;
            }
            Layout();
        }

        /// <summary>Builds the grid's columns from the shown columns, then its rows.</summary>
        internal override void Layout()
        {
            DataGridView table = Table;
            if (table == null || initializing > 0) return;
            table.Columns.Clear();
            foreach (GridColumn column in Shown) table.Columns.Add(column.CreateColumn(Field(column.FieldName)?.PropertyType));
            table.MultiSelect = OptionsSelection.MultiSelect;
            GridControl.EmbeddedNavigator.Buttons.Remove.Enabled = OptionsBehavior.AllowDeleteRows != DefaultBoolean.False;
            Reload();
        }

        private void Ensure()
        {
            if (list == null && GridControl?.DataSource != null)
            {
                GridControl.Live = true;
                Bind();
            }
        }

        private void Reload()
        {
            rows = null;
            if (CustomRowFilter != null && list != null)
            {
                List<int> shownRows = new List<int>();
                for (int i = 0; i < list.Count; i++)
                {
                    RowFilterEventArgs e = new RowFilterEventArgs(i);
                    // Visible is applied whether or not the handler sets Handled. In DevExpress, a
                    // handler's Visible is used only when it also sets Handled to true.
                    CustomRowFilter(this, e);
                    if (e.Visible) shownRows.Add(i);
                }
                rows = shownRows.ToArray();
            }
            DataGridView table = Table;
            if (table == null) return;
            int count = table.ColumnCount == 0 || list == null ? 0 : RowCount + (NewItemRow ? 1 : 0);
            if (table.RowCount != count) table.RowCount = count;
            table.Invalidate();
        }

        private void ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged) Table?.Invalidate();
            else if (e.ListChangedType == ListChangedType.ItemAdded || e.ListChangedType == ListChangedType.ItemDeleted) Reload();
            else
            {
                fields = manager.GetItemProperties();
                Layout();
            }
        }

        private PropertyDescriptor Field(string name)
        {
            return fields == null || name == null ? null : fields.Find(name, true);
        }

        private int Index(int rowHandle)
        {
            Ensure();
            int index = rows == null ? rowHandle : rowHandle >= 0 && rowHandle < rows.Length ? rows[rowHandle] : -1;
            return list != null && index >= 0 && index < list.Count ? index : -1;
        }

        private object Row(int rowHandle)
        {
            int index = Index(rowHandle);
            return index < 0 ? null : list[index];
        }

        private static object ConvertTo(object value, Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (value is string && ((string)value).Length == 0 && type.IsValueType) return null;
            if (value == null || value is DBNull || type.IsInstanceOfType(value) || !(value is IConvertible)) return value;
            return Convert.ChangeType(value, type, CultureInfo.CurrentCulture);
        }

        /// <summary>Writes a cell (an edited object is ended, which saves it), then raises CellValueChanged if it changed.</summary>
        private void Write(int rowHandle, string fieldName, object value)
        {
            object row = Row(rowHandle);
            PropertyDescriptor field = Field(fieldName);
            if (row == null || field == null) return;
            object old = field.GetValue(row);
            field.SetValue(row, ConvertTo(value, field.PropertyType));
            if (!(row is DataRowView)) (row as IEditableObject)?.EndEdit();
            Table?.Invalidate();
            object now = field.GetValue(row);
            GridColumn column = Columns.ColumnByFieldName(fieldName);
            if (Equals(old, now)) return;
            rowChanged = true;
            if (column != null) CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, now));
        }

        /// <summary>Raises RowUpdated for the row finished, when cells changed since the last one.</summary>
        internal void RowDone(int rowHandle)
        {
            if (!rowChanged) return;
            rowChanged = false;
            RowUpdated?.Invoke(this, new RowObjectEventArgs(rowHandle, Row(rowHandle)));
            rowChanged = false;
        }

        internal void Needed(DataGridViewCellValueEventArgs e)
        {
            object value = GetRowCellValue(e.RowIndex, Table.Columns[e.ColumnIndex].Tag as GridColumn);
            e.Value = value is DBNull ? null : value;
        }

        /// <summary>A value typed into the grid; in the new-item row it first adds the list item.</summary>
        internal void Pushed(DataGridViewCellValueEventArgs e)
        {
            GridColumn column = (GridColumn)Table.Columns[e.ColumnIndex].Tag;
            PropertyDescriptor field = Field(column.FieldName);
            if (field == null) return;
            object value;
            try
            {
                value = ConvertTo(e.Value, field.PropertyType);
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
            {
                return;
            }
            int rowHandle = e.RowIndex;
            object added = null;
            if (rowHandle >= RowCount)
            {
                added = ((IBindingList)list).AddNew();
                rowHandle = GetRowHandle(list.IndexOf(added));
                InitNewRow?.Invoke(this, new InitNewRowEventArgs(rowHandle));
            }
            Write(rowHandle, column.FieldName, value);
            if (added == null) return;
            (added as IEditableObject)?.EndEdit();
            (list as ICancelAddNew)?.EndNew(list.IndexOf(added));
        }

        internal bool CanEdit(int columnIndex)
        {
            return OptionsBehavior.Editable && ((GridColumn)Table.Columns[columnIndex].Tag).CanEdit;
        }

        internal void ContentClick(DataGridViewCellEventArgs e)
        {
            RepositoryItemCheckEdit check = e.ColumnIndex < 0 ? null : ((GridColumn)Table.Columns[e.ColumnIndex].Tag).ColumnEdit as RepositoryItemCheckEdit;
            check?.OnEditValueChanged(Table);
        }

        internal void RowDoubleClick(int rowIndex)
        {
            // Raised only for a double-click on a data cell (row index 0 or more). DevExpress
            // raises the view's DoubleClick for a double-click anywhere in the view, headers
            // included.
            if (rowIndex >= 0) DoubleClick?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Keeps the binding manager's position on the focused row; a row left is finished.</summary>
        internal void Focused()
        {
            int left = focusedRow;
            focusedRow = FocusedRowHandle;
            if (left != focusedRow && left >= 0) RowDone(left);
            int index = Index(FocusedRowHandle);
            if (manager != null && index >= 0 && manager.Position != index) manager.Position = index;
        }

        internal void DeleteFocused()
        {
            int index = Index(FocusedRowHandle);
            if (index >= 0) list.RemoveAt(index);
        }
    }
}

// Namespaces that src imports without naming a type of them.
namespace DevExpress.XtraGrid.Columns.Implementation { internal class NamespaceMarker { } }
namespace DevExpress.XtraGrid.Columns.ViewInfo { internal class NamespaceMarker { } }
namespace DevExpress.XtraGrid.Views { internal class NamespaceMarker { } }
namespace DevExpress.XtraGrid.Views.Base.ViewInfo { internal class NamespaceMarker { } }
namespace DevExpress.XtraGrid.Views.Grid.ViewInfo { internal class NamespaceMarker { } }
namespace DevExpress.XtraGrid.Views.Layout { internal class NamespaceMarker { } }
namespace DevExpress.XtraGrid.Views.Layout.Events { internal class NamespaceMarker { } }
namespace DevExpress.XtraGrid.Repository { internal class NamespaceMarker { } }
