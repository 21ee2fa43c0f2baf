// Stand-in for DevExpress WinForms, built on Windows Forms: the form and the editors, each one the
// Windows Forms control it stands for, with the Properties object that sets that control up.
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form
    {
        public XtraForm()
        {
            IconOptions = new FormIconOptions(this);
        }

        public FormIconOptions IconOptions { get; }
    }

    public class FormIconOptions(Form form)
    {
        public Icon Icon { get => form.Icon; set => form.Icon = value; }
        public Image Image { get; set; }
    }

    public class TextEdit : TextBox
    {
        public RepositoryItem Properties { get; } = new();
        public object StyleController { get; set; }
        public object EditValue { get => Text; set => Text = value?.ToString(); }
    }

    public class SpinEdit : NumericUpDown
    {
        public SpinEdit()
        {
            // The designer sets EditValue before MinValue and MaxValue.
            Maximum = decimal.MaxValue;
            Properties = new RepositoryItemSpinEdit(this);
        }

        public RepositoryItemSpinEdit Properties { get; }
        public object StyleController { get; set; }
        public object EditValue { get => Value; set => Value = Convert.ToDecimal(value); }
    }

    public class DateEdit : DateTimePicker
    {
        public DateEdit()
        {
            Format = DateTimePickerFormat.Short;
        }

        public RepositoryItemDateEdit Properties { get; } = new();
        public object StyleController { get; set; }
        public DateTime DateTime { get => Value; set => Value = value; }
        /// <summary>
        /// The cast makes a null value throw here, while a DevExpress DateEdit takes null as an
        /// empty date.
        /// </summary>
        public object EditValue { get => Value; set => Value = (System.DateTime)value; }
    }

    public class TimeEdit : DateTimePicker
    {
        public TimeEdit()
        {
            Format = DateTimePickerFormat.Custom;
            ShowUpDown = true;
            Properties = new RepositoryItemTimeEdit(this);
        }

        public RepositoryItemTimeEdit Properties { get; }
        public object StyleController { get; set; }
        public DateTime Time { get => Value; set => Value = value; }

        /// <summary>
        /// A null value leaves the time as it is, as DateTimePicker has no empty state.
        /// </summary>
        public object EditValue
        {
            get => Value;
            set
            {
                if (value != null)
                    Value = (DateTime)value;
            }
        }
    }

    public class ComboBoxEdit : ComboBox
    {
        public ComboBoxEdit()
        {
            Properties = new RepositoryItemComboBox(this);
        }

        public RepositoryItemComboBox Properties { get; }
        public object StyleController { get; set; }
        public object EditValue { get => Text; set => Text = value?.ToString(); }
    }

    /// <summary>
    /// A drop-down list of Properties.DataSource; EditValue is the chosen item's ValueMember value.
    /// </summary>
    public class LookUpEdit : ComboBox
    {
        public LookUpEdit()
        {
            Properties = new RepositoryItemLookUpEdit(this);
        }

        public RepositoryItemLookUpEdit Properties { get; }
        public object StyleController { get; set; }
        public object EditValue { get => SelectedValue; set => SelectedValue = value; }
    }

    public class CheckEdit : CheckBox
    {
        public CheckEdit()
        {
            Properties = new RepositoryItemCheckEdit(this);
        }

        public RepositoryItemCheckEdit Properties { get; }
        public object StyleController { get; set; }
        public object EditValue { get => Checked; set => Checked = Convert.ToBoolean(value); }
    }

    public class SimpleButton : Button
    {
        public object StyleController { get; set; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : ISupportInitialize
    {
        public List<EditorButton> Buttons { get; } = [];
        public DefaultBoolean AllowNullInput { get; set; }

        public virtual void BeginInit() { }

        public virtual void EndInit() { }
    }

    public class RepositoryItemSpinEdit(NumericUpDown edit) : RepositoryItem
    {
        public decimal MinValue { get => edit.Minimum; set => edit.Minimum = value; }
        public decimal MaxValue { get => edit.Maximum; set => edit.Maximum = value; }
        public bool IsFloatValue { get => edit.DecimalPlaces > 0; set => edit.DecimalPlaces = value ? 2 : 0; }
        public MaskSettings MaskSettings { get; } = new();
    }

    public class MaskSettings
    {
        /// <summary>
        /// The only mask the forms set is "d0", whole numbers, which IsFloatValue already keeps.
        /// </summary>
        public void Set(string name, object value) { }
    }

    public class RepositoryItemDateEdit : RepositoryItem
    {
        public RepositoryItem CalendarTimeProperties { get; } = new();
    }

    public class RepositoryItemTimeEdit(DateTimePicker edit) : RepositoryItem
    {
        public FormatInfo DisplayFormat { get; } = new();
        public FormatInfo EditFormat { get; } = new();
        public MaskProperties Mask { get; } = new();

        /// <summary>
        /// Only DisplayFormat reaches the picker in this stub; EditFormat and Mask.EditMask are
        /// kept but ignored, whereas DevExpress uses EditFormat while editing and the mask to check
        /// typed input.
        /// </summary>
        public override void EndInit() => edit.CustomFormat = DisplayFormat.FormatString;
    }

    public class MaskProperties
    {
        public string EditMask { get; set; } = "";
    }

    public class RepositoryItemComboBox(ComboBox combo) : RepositoryItem
    {
        protected ComboBox Combo { get; } = combo;

        public ComboBox.ObjectCollection Items => Combo.Items;

        public TextEditStyles TextEditStyle
        {
            get => Combo.DropDownStyle == ComboBoxStyle.DropDownList ? TextEditStyles.DisableTextEditor : TextEditStyles.Standard;
            // HideTextEditor is treated here as DisableTextEditor, a plain drop-down list, and
            // reads back as DisableTextEditor; DevExpress hides the text box for it.
            set => Combo.DropDownStyle = value == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
        }
    }

    public class RepositoryItemLookUpEdit(ComboBox combo) : RepositoryItemComboBox(combo)
    {
        public object DataSource { get => Combo.DataSource; set => Combo.DataSource = value; }
        public string DisplayMember { get => Combo.DisplayMember; set => Combo.DisplayMember = value; }
        public string ValueMember { get => Combo.ValueMember; set => Combo.ValueMember = value; }
        /// <summary>
        /// NullText, ShowHeader and Columns are only stored in this stub; DevExpress shows NullText
        /// for an empty value and builds the popup's columns from Columns.
        /// </summary>
        public string NullText { get; set; } = "";
        public bool ShowHeader { get; set; } = true;
        public List<LookUpColumnInfo> Columns { get; } = [];
    }

    public class RepositoryItemCheckEdit(CheckBox check) : RepositoryItem
    {
        public string Caption { get => check.Text; set => check.Text = value; }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Glyph, Combo }

    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    public class EditorButton(ButtonPredefines kind)
    {
        public ButtonPredefines Kind { get; } = kind;
    }

    public class LookUpColumnInfo(string fieldName, string caption)
    {
        public string FieldName { get; } = fieldName;
        public string Caption { get; } = caption;
    }
}
