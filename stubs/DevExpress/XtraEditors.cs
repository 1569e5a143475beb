// Stand-in for DevExpress.XtraEditors (no registry here serves DevExpress): the editors that the
// rule form and its designer use, on plain Windows Forms controls, with only the members they call.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.Utils
{
    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
    }

    public class AppearanceObject
    {
        private readonly AppearanceOptions options = new AppearanceOptions();
        public Color BackColor { get; set; }
        public AppearanceOptions Options { get { return options; } }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, DateTime, Numeric }

    public class MaskProperties
    {
        public MaskType MaskType { get; set; }
        public string EditMask { get; set; }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public class RadioGroupItem
    {
        public RadioGroupItem(object value, string description)
        {
            Value = value;
            Description = description;
        }
        public object Value { get; set; }
        public string Description { get; set; }
    }

    /// <summary>
    /// The items of a radio group; each one added becomes a radio button of the group.
    /// </summary>
    public class RadioGroupItemCollection : Collection<RadioGroupItem>
    {
        private readonly RadioGroup owner;
        public RadioGroupItemCollection(RadioGroup owner)
        {
            this.owner = owner;
        }
        public void AddRange(RadioGroupItem[] items)
        {
            foreach (RadioGroupItem item in items) Add(item);
        }
        protected override void InsertItem(int index, RadioGroupItem item)
        {
            base.InsertItem(index, item);
            owner.AddButton(item, index);
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// The Properties of an editor; the designer brackets them with BeginInit and EndInit.
    /// </summary>
    public class RepositoryItem : ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private readonly CheckEdit owner;
        public RepositoryItemCheckEdit(CheckEdit owner)
        {
            this.owner = owner;
        }
        public string Caption
        {
            get { return owner.Text; }
            set { owner.Text = value; }
        }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        private readonly RadioGroupItemCollection items;
        public RepositoryItemRadioGroup(RadioGroup owner)
        {
            items = new RadioGroupItemCollection(owner);
        }
        public RadioGroupItemCollection Items { get { return items; } }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private readonly MaskProperties mask = new MaskProperties();
        public MaskProperties Mask { get { return mask; } }
    }
}

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form
    {
        private readonly AppearanceObject appearance = new AppearanceObject();
        public AppearanceObject Appearance { get { return appearance; } }

        protected override void OnLoad(EventArgs e)
        {
            if (appearance.Options.UseBackColor) BackColor = appearance.BackColor;
            base.OnLoad(e);
        }
    }

    /// <summary>
    /// A label that sizes itself to its text.
    /// </summary>
    public class LabelControl : Label
    {
        public LabelControl()
        {
            AutoSize = true;
        }
    }

    public class SimpleButton : Button { }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class CheckEdit : CheckBox
    {
        private readonly RepositoryItemCheckEdit properties;
        public CheckEdit()
        {
            properties = new RepositoryItemCheckEdit(this);
        }
        public RepositoryItemCheckEdit Properties { get { return properties; } }
    }

    /// <summary>
    /// A row of radio buttons, one an item; nothing is picked until SelectedIndex is set or a
    /// button is clicked, and SelectedIndexChanged is raised on each change.
    /// </summary>
    public class RadioGroup : FlowLayoutPanel
    {
        private readonly RepositoryItemRadioGroup properties;
        private int selectedIndex = -1;
        public event EventHandler SelectedIndexChanged;

        public RadioGroup()
        {
            properties = new RepositoryItemRadioGroup(this);
        }
        public RepositoryItemRadioGroup Properties { get { return properties; } }

        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                if (value == selectedIndex) return;
                selectedIndex = value;
                for (int i = 0; i < Controls.Count; i++)
                {
                    ((RadioButton)Controls[i]).Checked = i == value;
                }
                if (SelectedIndexChanged != null) SelectedIndexChanged(this, EventArgs.Empty);
            }
        }

        internal void AddButton(RadioGroupItem item, int index)
        {
            RadioButton button = new RadioButton();
            button.Text = item.Description;
            button.AutoSize = true;
            button.CheckedChanged += delegate
            {
                if (button.Checked) SelectedIndex = Controls.IndexOf(button);
            };
            Controls.Add(button);
            Controls.SetChildIndex(button, index);
        }
    }

    /// <summary>
    /// A text box whose Numeric mask lets only a number be typed.
    /// </summary>
    public class TextEdit : TextBox
    {
        private readonly RepositoryItemTextEdit properties = new RepositoryItemTextEdit();
        public RepositoryItemTextEdit Properties { get { return properties; } }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (properties.Mask.MaskType == MaskType.Numeric && !char.IsControl(e.KeyChar))
            {
                decimal number;
                string typed = Text.Remove(SelectionStart, SelectionLength).Insert(SelectionStart, e.KeyChar.ToString());
                // A trailing 0 lets a number still being typed, such as "-" or "1.", through.
                e.Handled = !decimal.TryParse(typed + "0", NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out number);
            }
            base.OnKeyPress(e);
        }
    }

    /// <summary>
    /// A time box. With a DateTime mask (the default, EditMask "T") the value is shown as a time
    /// in that format; with a Numeric mask it is a plain number.
    /// </summary>
    public class TimeEdit : TextEdit
    {
        public TimeEdit()
        {
            Properties.Mask.MaskType = MaskType.DateTime;
            Properties.Mask.EditMask = "T";
        }

        public object EditValue
        {
            get { return Text; }
            set { Text = Convert.ToString(value); }
        }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                DateTime time;
                base.Text = Properties.Mask.MaskType == MaskType.DateTime && DateTime.TryParse(value, out time)
                    ? time.ToString(Properties.Mask.EditMask) : value;
            }
        }

        public DateTime Time { get { return Convert.ToDateTime(Text); } }
    }

    public static class XtraMessageBox
    {
        public static DialogResult Show(string text)
        {
            return MessageBox.Show(text);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }
}
