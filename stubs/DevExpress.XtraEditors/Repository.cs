// Stand-in for DevExpress.XtraEditors.Repository: editor settings, and the editors a grid column shows while a cell is edited.
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>The editor a grid cell shows, or null for the grid's own text box.</summary>
        internal virtual Control CreateEditor()
        {
            // Only the button-edit, combo-box and lookup items override this, so text, memo,
            // picture, check and radio-group columns all edit in the grid's text box in this stub,
            // unlike DevExpress, which gives each of them its own editor.
            return null;
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public RepositoryItemRadioGroup()
        {
            Items = new RadioGroupItemCollection();
        }

        public RadioGroupItemCollection Items { get; private set; }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public RepositoryItemButtonEdit()
        {
            Buttons = new EditorButtonCollection();
            Buttons.Add(new EditorButton());
        }

        public EditorButtonCollection Buttons { get; private set; }

        /// <summary>Raised with the editor (a ButtonEdit) as sender.</summary>
        public event ButtonPressedEventHandler ButtonClick;

        internal void RaiseButtonClick(object editor, ButtonPressedEventArgs e)
        {
            if (ButtonClick != null)
                ButtonClick(editor, e);
        }

        internal override Control CreateEditor()
        {
            return new ButtonEdit(this);
        }
    }

    public class RepositoryItemComboBox : RepositoryItem
    {
        public RepositoryItemComboBox() : this(new ArrayList())
        {
        }

        internal RepositoryItemComboBox(IList items)
        {
            Items = new ComboBoxItemCollection(items);
        }

        public ComboBoxItemCollection Items { get; private set; }

        internal override Control CreateEditor()
        {
            ComboBoxEdit editor = new ComboBoxEdit();
            foreach (object item in Items)
                editor.Properties.Items.Add(item);
            return editor;
        }
    }

    /// <summary>Picks one object of DataSource; the value is its ValueMember, or the object itself.</summary>
    public class RepositoryItemLookUpEditBase : RepositoryItem
    {
        public object DataSource { get; set; }

        public string DisplayMember { get; set; }

        public string ValueMember { get; set; }

        internal override Control CreateEditor()
        {
            return new LookUpEditor(this);
        }
    }

    public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
    {
    }

    public class RepositoryItemGridLookUpEdit : RepositoryItemLookUpEditBase
    {
    }

    internal class LookUpEditor : ComboBox, IEditValue
    {
        private readonly RepositoryItemLookUpEditBase item;

        public LookUpEditor(RepositoryItemLookUpEditBase item)
        {
            this.item = item;
            DropDownStyle = ComboBoxStyle.DropDownList;
            // A DataTable is not IEnumerable, so a DataTable source leaves the list empty in this
            // stub, unlike DevExpress, which binds one.
            if (item.DataSource is IEnumerable)
                foreach (object row in (IEnumerable)item.DataSource)
                    Items.Add(row);
            Format += (sender, e) => e.Value = Member(e.ListItem, item.DisplayMember);
        }

        public object EditValue
        {
            get { return SelectedItem == null ? null : Member(SelectedItem, item.ValueMember); }
            set
            {
                foreach (object row in Items)
                    if (Equals(Member(row, item.ValueMember), value))
                        SelectedItem = row;
            }
        }

        private static object Member(object row, string member)
        {
            if (row == null || string.IsNullOrEmpty(member))
                return row;
            PropertyDescriptor property = TypeDescriptor.GetProperties(row)[member];
            return property == null ? row : property.GetValue(row);
        }
    }
}
