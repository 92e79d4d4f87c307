// Stand-in for DevExpress.XtraEditors (editors, buttons, labels, group boxes, the grid navigator),
// its repository items (DevExpress.XtraEditors.Repository), Controls, Mask and DXErrorProvider.
// Each editor is a thin class over the nearest Windows Forms control; cosmetic settings are plain.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, Numeric }

    public class MaskProperties
    {
        public MaskType MaskType { get; set; }
        public string EditMask { get; set; }
        public bool UseMaskAsDisplayFormat { get; set; }
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public class DXErrorProvider : ErrorProvider
    {
        public DXErrorProvider() { }

        public DXErrorProvider(IContainer container) : base(container) { }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Combo }

    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    public enum SearchMode { AutoFilter }

    public class EditorButton
    {
        public EditorButton() { }

        /// <summary>
        /// The kind is ignored, and nothing added to Buttons appears on any editor in this stub,
        /// unlike XtraEditors, where it adds a button to the edit box.
        /// </summary>
        public EditorButton(ButtonPredefines kind) { }
    }

    public class RadioGroupItem
    {
        internal readonly object Value;
        internal readonly string Description;

        public RadioGroupItem(object value, string description)
        {
            Value = value;
            Description = description;
        }
    }

    public class LookUpColumnInfo
    {
        /// <summary>
        /// Every argument is ignored in this stub, so a lookup lists only the DisplayMember text,
        /// not these columns as XtraEditors does.
        /// </summary>
        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType,
            string formatString, bool visible, HorzAlignment alignment) { }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    using DevExpress.XtraGrid.Views.Grid;

    public enum GridLookUpViewType { GridView }

    public abstract class RepositoryItem : ISupportInitialize
    {
        public string Name { get; set; }
        public bool AutoHeight { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        /// <summary>Tells the editors that show this item to take up its settings again.</summary>
        internal event EventHandler PropertiesChanged;

        internal void OnPropertiesChanged()
        {
            PropertiesChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>The values a combo-like item offers, each with its display text; null if none.</summary>
        internal virtual List<KeyValuePair<object, string>> Choices()
        {
            return null;
        }

        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit()
        {
            OnPropertiesChanged();
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        public MaskProperties Mask { get; } = new MaskProperties();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();
        public bool ValidateOnEnterKey { get; set; }
        public int MaxLength { get; set; }
        public bool ReadOnly { get; set; }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public DXCollection<EditorButton> Buttons { get; } = new DXCollection<EditorButton>();
        public TextEditStyles TextEditStyle { get; set; }

        public event EventHandler Click;

        internal void OnClick(object sender)
        {
            Click?.Invoke(sender, EventArgs.Empty);
        }
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public RepositoryItemComboBox()
        {
            Items.Changed += OnPropertiesChanged;
        }

        public DXCollection<object> Items { get; } = new DXCollection<object>();

        internal override List<KeyValuePair<object, string>> Choices()
        {
            List<KeyValuePair<object, string>> result = new List<KeyValuePair<object, string>>();
            foreach (object item in Items) result.Add(new KeyValuePair<object, string>(item, Convert.ToString(item)));
            return result;
        }
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        public bool IsFloatValue { get; set; }
        public decimal MaxValue { get; set; }
        public decimal MinValue { get; set; }
    }

    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit { }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        private DateTime minValue;

        public RepositoryItemTimeEdit VistaTimeProperties { get; } = new RepositoryItemTimeEdit();

        public DateTime MinValue
        {
            get { return minValue; }
            set { minValue = value; OnPropertiesChanged(); }
        }
    }

    /// <summary>The lookups: each row of DataSource offers its ValueMember, shown by its DisplayMember.</summary>
    public abstract class RepositoryItemLookUpEditBase : RepositoryItemButtonEdit
    {
        public object DataSource { get; set; }
        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }
        public string NullText { get; set; }

        internal IList Rows()
        {
            return DataSource == null ? new object[0] : (IList)ListBindingHelper.GetList(DataSource);
        }

        internal PropertyDescriptor Field(string name)
        {
            return DataSource == null ? null : ListBindingHelper.GetListItemProperties(DataSource).Find(name ?? "", true);
        }

        internal override List<KeyValuePair<object, string>> Choices()
        {
            List<KeyValuePair<object, string>> result = new List<KeyValuePair<object, string>>();
            PropertyDescriptor value = Field(ValueMember), display = Field(DisplayMember);
            foreach (object row in Rows())
            {
                object key = value == null ? row : value.GetValue(row);
                object text = display != null ? display.GetValue(row) : value != null ? key : null;
                result.Add(new KeyValuePair<object, string>(key, Convert.ToString(text)));
            }
            return result;
        }
    }

    public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
    {
        public DXCollection<LookUpColumnInfo> Columns { get; } = new DXCollection<LookUpColumnInfo>();
        public SearchMode SearchMode { get; set; }

        /// <summary>The index of the first DataSource row whose fieldName equals value, or -1.</summary>
        public int GetDataSourceRowIndex(string fieldName, object value)
        {
            PropertyDescriptor field = Field(fieldName);
            IList rows = Rows();
            for (int i = 0; field != null && i < rows.Count; i++)
            {
                if (Equals(field.GetValue(rows[i]), value)) return i;
            }
            return -1;
        }
    }

    public class RepositoryItemGridLookUpEdit : RepositoryItemLookUpEditBase
    {
        public DXCollection<RepositoryItem> RepositoryItems { get; } = new DXCollection<RepositoryItem>();
        public GridView View { get; set; }
        public GridLookUpViewType ViewType { get; set; }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public string Caption { get; set; }

        public event EventHandler EditValueChanged;

        internal void OnEditValueChanged(object sender)
        {
            EditValueChanged?.Invoke(sender, EventArgs.Empty);
        }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public RepositoryItemRadioGroup()
        {
            Items.Changed += OnPropertiesChanged;
        }

        public DXCollection<RadioGroupItem> Items { get; } = new DXCollection<RadioGroupItem>();
    }
}

namespace DevExpress.XtraEditors
{
    public enum LabelAutoSizeMode { Vertical }

    public class LabelControl : Label
    {
        public LabelControl()
        {
            AutoSize = true;
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        /// <summary>
        /// AutoSizeMode is only stored in this stub; the Label keeps growing sideways with
        /// AutoSize, whereas Vertical in XtraEditors wraps the text and grows the label downward.
        /// </summary>
        public LabelAutoSizeMode AutoSizeMode { get; set; }
    }

    /// <summary>A Button whose caption still shows at 19 pixels high (Mono's button leaves it out there).</summary>
    public class SimpleButton : Button
    {
        public SimpleButton()
        {
            Padding = new Padding(0, -2, 0, -2);
        }

        public SuperToolTip SuperTip { get; set; }
        public string ToolTip { get; set; }
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        /// <summary>
        /// ShowCaption is only stored here, so the GroupBox always shows its Text, unlike
        /// XtraEditors, where false hides the caption.
        /// </summary>
        public bool ShowCaption { get; set; } = true;

        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit() { }
    }

    public class TextEdit : TextBox
    {
        public TextEdit()
        {
            // Only ReadOnly is taken from Properties, and only when Properties raises
            // PropertiesChanged, which happens at its EndInit. Unlike XtraEditors, setting
            // Properties.ReadOnly later does not change the box. Mask, the formats and MaxLength
            // never change it.
            Properties.PropertiesChanged += delegate { ReadOnly = Properties.ReadOnly; };
        }

        public RepositoryItemTextEdit Properties { get; } = new RepositoryItemTextEdit();
        public object MenuManager { get; set; }
    }

    /// <summary>A ComboBox whose EditValue is the chosen item, or the typed text.</summary>
    public class ComboBoxEdit : ComboBox
    {
        private object editValue;
        private bool showing;

        public ComboBoxEdit()
        {
            Properties.PropertiesChanged += delegate { Fill(); };
        }

        public RepositoryItemComboBox Properties { get; } = new RepositoryItemComboBox();
        public object MenuManager { get; set; }
        public string ToolTip { get; set; }

        public object EditValue
        {
            get { return editValue; }
            set { editValue = value; ShowValue(); }
        }

        private void Fill()
        {
            showing = true;
            DropDownStyle = Properties.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            Items.Clear();
            foreach (object item in Properties.Items) Items.Add(item);
            showing = false;
            ShowValue();
        }

        private void ShowValue()
        {
            showing = true;
            int index = editValue == null ? -1 : Items.IndexOf(editValue);
            SelectedIndex = index;
            if (index < 0 && DropDownStyle == ComboBoxStyle.DropDown) Text = Convert.ToString(editValue);
            showing = false;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (!showing && SelectedIndex >= 0) editValue = SelectedItem;
            base.OnSelectedIndexChanged(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (!showing && DropDownStyle == ComboBoxStyle.DropDown && SelectedIndex < 0) editValue = Text;
            base.OnTextChanged(e);
        }
    }

    public class SpinEdit : NumericUpDown
    {
        public SpinEdit()
        {
            Minimum = decimal.MinValue;
            Maximum = decimal.MaxValue;
            // Properties.MinValue and MaxValue are applied only when PropertiesChanged is raised,
            // at the item's EndInit, not when they are set as in XtraEditors. IsFloatValue is
            // never read.
            Properties.PropertiesChanged += delegate
            {
                if (Properties.MinValue != 0 || Properties.MaxValue != 0)
                {
                    Minimum = Properties.MinValue;
                    Maximum = Properties.MaxValue;
                }
            };
        }

        public RepositoryItemSpinEdit Properties { get; } = new RepositoryItemSpinEdit();
        public object MenuManager { get; set; }

        public object EditValue
        {
            get { return Value; }
            set { Value = Math.Max(Minimum, Math.Min(Maximum, ToDecimal(value))); }
        }

        internal static decimal ToDecimal(object value)
        {
            decimal result;
            if (value is IConvertible && !(value is string)) return Convert.ToDecimal(value, CultureInfo.InvariantCulture);
            return decimal.TryParse(Convert.ToString(value), NumberStyles.Number, CultureInfo.InvariantCulture, out result) ? result : 0;
        }
    }

    /// <summary>
    /// Checking the box here does not raise Properties.EditValueChanged, which XtraEditors raises
    /// when the value changes. Text follows Properties.Caption only when PropertiesChanged is
    /// raised.
    /// </summary>
    public class CheckEdit : CheckBox
    {
        public CheckEdit()
        {
            Properties.PropertiesChanged += delegate { Text = Properties.Caption; };
        }

        public RepositoryItemCheckEdit Properties { get; } = new RepositoryItemCheckEdit();
        public object MenuManager { get; set; }
    }

    public class DateEdit : DateTimePicker
    {
        public DateEdit()
        {
            Properties.PropertiesChanged += delegate
            {
                if (Properties.MinValue > MinimumDateTime) MinDate = Properties.MinValue;
            };
        }

        public RepositoryItemDateEdit Properties { get; } = new RepositoryItemDateEdit();
        public object MenuManager { get; set; }
        public string ToolTip { get; set; }

        public DateTime DateTime
        {
            get { return Value; }
            set { Value = value; }
        }

        public object EditValue
        {
            get { return Value; }
            // A null value becomes DateTime.MinValue, which DateTimePicker refuses as below
            // MinDate, so null cannot empty this editor as it can a DateEdit in XtraEditors.
            set { Value = Convert.ToDateTime(value); }
        }

        public event EventHandler EditValueChanged;

        protected override void OnValueChanged(EventArgs eventargs)
        {
            base.OnValueChanged(eventargs);
            EditValueChanged?.Invoke(this, eventargs);
        }
    }

    /// <summary>A panel of radio buttons, one per item, in a row or stacked when the panel is taller than one line; EditValue is the checked item's value.</summary>
    public class RadioGroup : Panel
    {
        private object editValue;

        public RadioGroup()
        {
            Properties.PropertiesChanged += delegate { Fill(); };
        }

        public RepositoryItemRadioGroup Properties { get; } = new RepositoryItemRadioGroup();
        public object MenuManager { get; set; }

        public object EditValue
        {
            get { return editValue; }
            set
            {
                editValue = value;
                foreach (RadioButton button in Controls) button.Checked = Equals(((RadioGroupItem)button.Tag).Value, value);
            }
        }

        private void Fill()
        {
            Controls.Clear();
            int count = Math.Max(1, Properties.Items.Count);
            bool stacked = ClientSize.Height >= 2 * new RadioButton().Height;
            int width = stacked ? ClientSize.Width : Math.Max(1, ClientSize.Width / count);
            for (int i = 0; i < Properties.Items.Count; i++)
            {
                RadioGroupItem item = Properties.Items[i];
                RadioButton button = new RadioButton { Text = item.Description, Tag = item, Left = stacked ? 0 : i * width, Top = stacked ? i * ClientSize.Height / count : 0, Width = width };
                button.Checked = Equals(item.Value, editValue);
                button.CheckedChanged += delegate { if (button.Checked) editValue = item.Value; };
                Controls.Add(button);
            }
        }
    }

    /// <summary>A drop-down list of the DataSource rows; EditValue is the chosen row's ValueMember.</summary>
    public class LookUpEdit : ComboBox
    {
        private object editValue;
        private bool showing;
        private IBindingList watched;
        private List<KeyValuePair<object, string>> choices = new List<KeyValuePair<object, string>>();

        public LookUpEdit()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            Properties.PropertiesChanged += delegate { Fill(); };
        }

        public RepositoryItemLookUpEdit Properties { get; } = new RepositoryItemLookUpEdit();
        public object MenuManager { get; set; }

        public object EditValue
        {
            get { return editValue; }
            set
            {
                if (Equals(editValue, value)) return;
                editValue = value;
                ShowValue();
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler EditValueChanged;

        private void Fill()
        {
            IBindingList source = Properties.DataSource as IBindingList;
            if (watched != source)
            {
                if (watched != null) watched.ListChanged -= Refill;
                watched = source;
                if (watched != null) watched.ListChanged += Refill;
            }
            // Only each row's display text is listed. Columns, SearchMode and NullText have no
            // effect in this stub, and a value with no matching row leaves the box blank instead
            // of showing NullText as XtraEditors does.
            choices = Properties.Choices();
            showing = true;
            Items.Clear();
            foreach (KeyValuePair<object, string> choice in choices) Items.Add(choice.Value);
            showing = false;
            ShowValue();
        }

        private void Refill(object sender, ListChangedEventArgs e)
        {
            Fill();
        }

        private void ShowValue()
        {
            showing = true;
            SelectedIndex = choices.FindIndex(c => Equals(c.Key, editValue));
            showing = false;
        }

        protected override void OnDropDown(EventArgs e)
        {
            Fill();
            base.OnDropDown(e);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (!showing && SelectedIndex >= 0) EditValue = choices[SelectedIndex].Key;
        }
    }

    public enum NavigatorButtonType { Append, Remove, Edit, EndEdit, CancelEdit }

    public class NavigatorButton
    {
        internal readonly ToolStripButton Item;

        internal NavigatorButton(NavigatorButtonType type, string text)
        {
            ButtonType = type;
            Item = new ToolStripButton(text) { Name = type.ToString() };
        }

        public NavigatorButtonType ButtonType { get; }

        public bool Enabled
        {
            get { return Item.Enabled; }
            set { Item.Enabled = value; }
        }

        public bool Visible
        {
            get { return Item.Available; }
            set { Item.Available = value; }
        }
    }

    public class NavigatorButtons
    {
        public NavigatorButton Append { get; } = new NavigatorButton(NavigatorButtonType.Append, "Append");
        internal NavigatorButton Remove { get; } = new NavigatorButton(NavigatorButtonType.Remove, "Remove");
        public NavigatorButton Edit { get; } = new NavigatorButton(NavigatorButtonType.Edit, "Edit");
        public NavigatorButton EndEdit { get; } = new NavigatorButton(NavigatorButtonType.EndEdit, "End Edit");
        public NavigatorButton CancelEdit { get; } = new NavigatorButton(NavigatorButtonType.CancelEdit, "Cancel Edit");
    }

    public delegate void NavigatorButtonClickEventHandler(object sender, NavigatorButtonClickEventArgs e);

    public class NavigatorButtonClickEventArgs : EventArgs
    {
        public NavigatorButtonClickEventArgs(NavigatorButton button)
        {
            Button = button;
        }

        public NavigatorButton Button { get; }
        public bool Handled { get; set; }
    }

    /// <summary>
    /// A tool strip of record buttons. A click raises ButtonClick; unless a handler sets Handled,
    /// the navigated control then does the button's own action.
    /// </summary>
    public class ControlNavigator : ToolStrip
    {
        internal Action<NavigatorButtonType> DefaultAction;

        public ControlNavigator()
        {
            foreach (NavigatorButton button in new[] { Buttons.Append, Buttons.Remove, Buttons.Edit, Buttons.EndEdit, Buttons.CancelEdit })
            {
                Items.Add(button.Item);
                button.Item.Click += delegate
                {
                    NavigatorButtonClickEventArgs e = new NavigatorButtonClickEventArgs(button);
                    ButtonClick?.Invoke(this, e);
                    if (!e.Handled) DefaultAction?.Invoke(button.ButtonType);
                };
            }
        }

        public NavigatorButtons Buttons { get; } = new NavigatorButtons();
        public Control NavigatableControl { get; internal set; }

        public event NavigatorButtonClickEventHandler ButtonClick;
    }
}
