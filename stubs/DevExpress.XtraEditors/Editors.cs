// Stand-in for DevExpress.XtraEditors: each editor is the WinForms control that does the same work.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>An editor whose value a grid cell reads and writes.</summary>
    internal interface IEditValue
    {
        object EditValue { get; set; }
    }

    public class XtraForm : Form
    {
    }

    public class SimpleButton : Button
    {
        public SimpleButton()
        {
            Appearance = new AppearanceObject(this);
            ImageAlign = ContentAlignment.MiddleLeft;
            TextImageRelation = TextImageRelation.ImageBeforeText;
        }

        public AppearanceObject Appearance { get; private set; }
    }

    public enum LabelAutoSizeMode { Default, Horizontal, Vertical }

    public class LabelControl : Label
    {
        private LabelAutoSizeMode autoSizeMode;

        public LabelControl()
        {
            Appearance = new AppearanceObject(this);
            Appearance.Changed += (sender, e) => TextAlign = Appearance.TextOptions.ToContentAlignment();
            AutoSize = true;
        }

        public AppearanceObject Appearance { get; private set; }

        /// <summary>Vertical keeps the width that is set; Default and Horizontal fit the text.</summary>
        public LabelAutoSizeMode AutoSizeMode
        {
            get { return autoSizeMode; }
            // Vertical only turns AutoSize off, so the height stays fixed as well, whereas a
            // Vertical DevExpress label keeps its width, wraps the text and grows in height to fit
            // it.
            set { autoSizeMode = value; AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal; }
        }
    }

    public class TextEdit : TextBox, ISupportInitialize, IEditValue
    {
        public TextEdit() : this(new RepositoryItemTextEdit())
        {
        }

        internal TextEdit(RepositoryItemTextEdit properties)
        {
            Properties = properties;
        }

        public RepositoryItemTextEdit Properties { get; private set; }

        public object EditValue
        {
            // EditValue always reads back as the Text string, so a number assigned here returns as
            // its text, while a DevExpress TextEdit keeps the assigned object until the user edits
            // it.
            get { return Text; }
            set { Text = value == null ? string.Empty : value.ToString(); }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit() : base(new RepositoryItemMemoEdit())
        {
            Multiline = true;
            ScrollBars = ScrollBars.Vertical;
        }
    }

    /// <summary>A text box with a button at its right; the button raises Properties.ButtonClick.</summary>
    public class ButtonEdit : TextEdit
    {
        public ButtonEdit() : this(new RepositoryItemButtonEdit())
        {
        }

        internal ButtonEdit(RepositoryItemButtonEdit properties) : base(properties)
        {
            // Buttons are read once, here in the constructor, so buttons added to
            // Properties.Buttons later never appear, unlike DevExpress, where the editor follows
            // changes to that collection.
            foreach (EditorButton editorButton in properties.Buttons)
            {
                EditorButton pressed = editorButton;
                Button button = new Button { Text = pressed.Caption ?? "...", Dock = DockStyle.Right, Width = 24, Cursor = Cursors.Default };
                button.Click += (sender, e) => Properties.RaiseButtonClick(this, new ButtonPressedEventArgs());
                Controls.Add(button);
            }
        }

        public new RepositoryItemButtonEdit Properties
        {
            get { return (RepositoryItemButtonEdit)base.Properties; }
        }
    }

    public class ComboBoxEdit : ComboBox, ISupportInitialize, IEditValue
    {
        public ComboBoxEdit()
        {
            Properties = new RepositoryItemComboBox(Items);
        }

        public RepositoryItemComboBox Properties { get; private set; }

        public object EditValue
        {
            get { return SelectedItem ?? Text; }
            set
            {
                int index = value == null ? -1 : Items.IndexOf(value);
                if (index >= 0)
                    SelectedIndex = index;
                else
                    Text = value == null ? string.Empty : value.ToString();
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>A NumericUpDown without the default 0..100 range.</summary>
    public class SpinEdit : NumericUpDown
    {
        public SpinEdit()
        {
            Minimum = decimal.MinValue;
            Maximum = decimal.MaxValue;
        }

        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get { return Value; }
            set { Value = Convert.ToDecimal(value); }
        }

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            if (EditValueChanged != null)
                EditValueChanged(this, e);
        }
    }

    public class CheckEdit : CheckBox, ISupportInitialize
    {
        public CheckEdit()
        {
            Properties = new RepositoryItemCheckEdit();
        }

        public RepositoryItemCheckEdit Properties { get; private set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public PanelControl()
        {
            Appearance = new AppearanceObject(this);
            base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }

        public AppearanceObject Appearance { get; private set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        public GroupControl()
        {
            Appearance = new AppearanceObject(this);
        }

        public AppearanceObject Appearance { get; private set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class SplitterControl : Splitter
    {
    }

    /// <summary>One radio button per item of Properties.Items, stacked from the top; SelectedIndex is the checked one.</summary>
    public class RadioGroup : Panel
    {
        private int selectedIndex = -1;
        private bool updating;

        public RadioGroup()
        {
            Properties = new RepositoryItemRadioGroup();
            Properties.Items.Changed += (sender, e) => CreateButtons();
        }

        public RepositoryItemRadioGroup Properties { get; private set; }

        public event EventHandler SelectedIndexChanged;

        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                if (value == selectedIndex)
                    return;
                selectedIndex = value;
                updating = true;
                for (int i = 0; i < Controls.Count; i++)
                    ((RadioButton)Controls[i]).Checked = i == value;
                updating = false;
                if (SelectedIndexChanged != null)
                    SelectedIndexChanged(this, EventArgs.Empty);
            }
        }

        private void CreateButtons()
        {
            Controls.Clear();
            for (int i = 0; i < Properties.Items.Count; i++)
            {
                int index = i;
                RadioButton button = new RadioButton { Text = Properties.Items[i].Description, Checked = i == selectedIndex };
                button.CheckedChanged += (sender, e) => { if (!updating && button.Checked) SelectedIndex = index; };
                Controls.Add(button);
            }
            LayoutButtons();
        }

        private void LayoutButtons()
        {
            int count = Controls.Count;
            for (int i = 0; i < count; i++)
                Controls[i].SetBounds(4, i * Height / count, Width - 8, Height / count);
        }

        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            LayoutButtons();
        }
    }

    public class ListBoxControl : ListBox, ISupportInitialize
    {
        public ListBoxControl()
        {
            Appearance = new AppearanceObject(this);
            IntegralHeight = false;
        }

        public AppearanceObject Appearance { get; private set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class CheckedListBoxControl : CheckedListBox, ISupportInitialize
    {
        public CheckedListBoxControl()
        {
            Appearance = new AppearanceObject(this);
            Items = new CheckedListBoxItemCollection(this);
            CheckOnClick = true;
            IntegralHeight = false;
        }

        public AppearanceObject Appearance { get; private set; }

        public new CheckedListBoxItemCollection Items { get; private set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
