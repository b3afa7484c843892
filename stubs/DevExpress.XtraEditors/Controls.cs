// Stand-in for DevExpress.XtraEditors.Controls: the items and event data the editors use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder }

    public class RadioGroupItem
    {
        public RadioGroupItem(object value, string description)
        {
            Value = value;
            Description = description;
        }

        public object Value { get; set; }

        public string Description { get; set; }

        public override string ToString()
        {
            return Description;
        }
    }

    /// <summary>A list that tells the control owning it when items are added or cleared.</summary>
    public class ChangingList<T> : List<T>
    {
        internal event EventHandler Changed;

        /// <summary>
        /// Only Add, AddRange and Clear called on this type raise Changed; Insert, Remove, RemoveAt
        /// or a call made through a List&lt;T&gt; reference change the items silently, so a
        /// RadioGroup is not rebuilt then, unlike the DevExpress item collection, which reports
        /// every change to its editor.
        /// </summary>
        public new void Add(T item)
        {
            base.Add(item);
            OnChanged();
        }

        public new void AddRange(IEnumerable<T> items)
        {
            base.AddRange(items);
            OnChanged();
        }

        public new void Clear()
        {
            base.Clear();
            OnChanged();
        }

        private void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }
    }

    public class RadioGroupItemCollection : ChangingList<RadioGroupItem>
    {
    }

    /// <summary>An item of a CheckedListBoxControl; once added, its CheckState is the list's.</summary>
    public class CheckedListBoxItem
    {
        private CheckState checkState;

        public CheckedListBoxItem(object value, string description) : this(value, description, CheckState.Unchecked)
        {
        }

        public CheckedListBoxItem(object value, string description, CheckState checkState)
        {
            Value = value;
            Description = description;
            this.checkState = checkState;
        }

        public object Value { get; set; }

        public string Description { get; set; }

        internal CheckedListBox Owner { get; set; }

        public CheckState CheckState
        {
            get
            {
                int index = Owner == null ? -1 : Owner.Items.IndexOf(this);
                return index < 0 ? checkState : Owner.GetItemCheckState(index);
            }
            set
            {
                checkState = value;
                int index = Owner == null ? -1 : Owner.Items.IndexOf(this);
                if (index >= 0)
                    Owner.SetItemCheckState(index, value);
            }
        }

        public override string ToString()
        {
            return Description ?? (Value == null ? string.Empty : Value.ToString());
        }
    }

    public class CheckedListBoxItemCollection : IEnumerable
    {
        private readonly CheckedListBox owner;

        internal CheckedListBoxItemCollection(CheckedListBox owner)
        {
            this.owner = owner;
        }

        public CheckedListBoxItem this[int index]
        {
            get { return (CheckedListBoxItem)owner.Items[index]; }
        }

        internal void Add(CheckedListBoxItem item)
        {
            CheckState state = item.CheckState;
            item.Owner = owner;
            owner.Items.Add(item, state);
        }

        public void AddRange(CheckedListBoxItem[] items)
        {
            foreach (CheckedListBoxItem item in items)
                Add(item);
        }

        public IEnumerator GetEnumerator()
        {
            return owner.Items.GetEnumerator();
        }
    }

    public class EditorButton
    {
        public string Caption { get; set; }
    }

    public class EditorButtonCollection : List<EditorButton>
    {
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        /// <summary>
        /// These args carry no pressed button, unlike the DevExpress ones, whose Button property
        /// tells a handler which editor button was clicked.
        /// </summary>
        internal ButtonPressedEventArgs()
        {
        }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);
}

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>Combo items, kept in the ComboBox they belong to or, for a repository item, in a list.</summary>
    public class ComboBoxItemCollection : IEnumerable
    {
        private readonly IList items;

        internal ComboBoxItemCollection(IList items)
        {
            this.items = items;
        }

        public int Add(object item)
        {
            return items.Add(item);
        }

        public void Clear()
        {
            items.Clear();
        }

        public int IndexOf(object item)
        {
            return items.IndexOf(item);
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }
}
