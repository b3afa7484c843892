// Stand-in for the DevExpress ControlNavigator: a strip of buttons over a navigatable control (a grid).
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public enum NavigatorButtonType { Custom, First, PrevPage, Prev, Next, NextPage, Last, Append, Remove, Edit, EndEdit, CancelEdit }

    /// <summary>What a ControlNavigator moves through: it runs the built-in buttons' actions.</summary>
    public interface INavigatableControl
    {
        /// <summary>
        /// Only DoAction is declared in this stub, unlike DevExpress, whose INavigatableControl
        /// also reports the position, the record count and which actions are enabled.
        /// </summary>
        void DoAction(NavigatorButtonType type);
    }

    public class NavigatorButtonBase
    {
        private bool visible = true;
        private bool enabled = true;

        internal NavigatorButtonBase(NavigatorButtonType type)
        {
            ButtonType = type;
        }

        internal event EventHandler Changed;

        public NavigatorButtonType ButtonType { get; private set; }

        public string Hint { get; set; }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; OnChanged(); }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; OnChanged(); }
        }

        private void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }
    }

    public class NavigatorButton : NavigatorButtonBase
    {
        internal NavigatorButton(NavigatorButtonType type, string hint) : base(type)
        {
            Hint = hint;
        }
    }

    public class NavigatorCustomButton : NavigatorButtonBase
    {
        public NavigatorCustomButton() : base(NavigatorButtonType.Custom)
        {
        }
    }

    public class NavigatorCustomButtons : Controls.ChangingList<NavigatorCustomButton>
    {
    }

    public class NavigatorButtons
    {
        internal NavigatorButtons()
        {
            First = new NavigatorButton(NavigatorButtonType.First, "First");
            PrevPage = new NavigatorButton(NavigatorButtonType.PrevPage, "Previous page") { Visible = false };
            Prev = new NavigatorButton(NavigatorButtonType.Prev, "Previous");
            Next = new NavigatorButton(NavigatorButtonType.Next, "Next");
            NextPage = new NavigatorButton(NavigatorButtonType.NextPage, "Next page") { Visible = false };
            Last = new NavigatorButton(NavigatorButtonType.Last, "Last");
            Append = new NavigatorButton(NavigatorButtonType.Append, "Append");
            Remove = new NavigatorButton(NavigatorButtonType.Remove, "Delete");
            Edit = new NavigatorButton(NavigatorButtonType.Edit, "Edit") { Visible = false };
            EndEdit = new NavigatorButton(NavigatorButtonType.EndEdit, "End edit");
            CancelEdit = new NavigatorButton(NavigatorButtonType.CancelEdit, "Cancel edit");
            CustomButtons = new NavigatorCustomButtons();
        }

        /// <summary>
        /// The built-in buttons are internal in this stub, so outside code can reach only
        /// CustomButtons, unlike DevExpress, where First, Prev, Next and the others are public.
        /// </summary>
        internal NavigatorButton First { get; private set; }
        internal NavigatorButton PrevPage { get; private set; }
        internal NavigatorButton Prev { get; private set; }
        internal NavigatorButton Next { get; private set; }
        internal NavigatorButton NextPage { get; private set; }
        internal NavigatorButton Last { get; private set; }
        internal NavigatorButton Append { get; private set; }
        internal NavigatorButton Remove { get; private set; }
        internal NavigatorButton Edit { get; private set; }
        internal NavigatorButton EndEdit { get; private set; }
        internal NavigatorButton CancelEdit { get; private set; }
        public NavigatorCustomButtons CustomButtons { get; private set; }

        /// <summary>The built-in buttons in strip order, then the custom ones.</summary>
        internal IEnumerable<NavigatorButtonBase> All
        {
            get
            {
                NavigatorButtonBase[] builtIn = { First, PrevPage, Prev, Next, NextPage, Last, Append, Remove, Edit, EndEdit, CancelEdit };
                foreach (NavigatorButtonBase button in builtIn)
                    yield return button;
                foreach (NavigatorButtonBase button in CustomButtons)
                    yield return button;
            }
        }
    }

    public class NavigatorButtonClickEventArgs : EventArgs
    {
        internal NavigatorButtonClickEventArgs(NavigatorButtonBase button)
        {
            Button = button;
        }

        public NavigatorButtonBase Button { get; private set; }

        public bool Handled { get; set; }
    }

    public delegate void NavigatorButtonClickEventHandler(object sender, NavigatorButtonClickEventArgs e);

    /// <summary>
    /// Shows one button per visible navigator button (custom ones captioned with their hint). A click raises
    /// ButtonClick; unless a handler sets Handled, the built-in action runs on NavigatableControl.
    /// </summary>
    public class ControlNavigator : FlowLayoutPanel, System.ComponentModel.ISupportInitialize
    {
        public ControlNavigator()
        {
            Buttons = new NavigatorButtons();
            foreach (NavigatorButtonBase button in Buttons.All)
                button.Changed += OnButtonChanged;
            Buttons.CustomButtons.Changed += (sender, e) =>
            {
                foreach (NavigatorButtonBase button in Buttons.CustomButtons)
                {
                    button.Changed -= OnButtonChanged;
                    button.Changed += OnButtonChanged;
                }
                CreateButtons();
            };
            WrapContents = false;
            Height = 24;
            CreateButtons();
        }

        public NavigatorButtons Buttons { get; private set; }

        public INavigatableControl NavigatableControl { get; set; }

        public event NavigatorButtonClickEventHandler ButtonClick;

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            CreateButtons();
        }

        private void OnButtonChanged(object sender, EventArgs e)
        {
            CreateButtons();
        }

        private void CreateButtons()
        {
            Controls.Clear();
            foreach (NavigatorButtonBase navigatorButton in Buttons.All)
            {
                if (!navigatorButton.Visible)
                    continue;
                NavigatorButtonBase pressed = navigatorButton;
                // Each button is captioned with its hint and enabled only by its own Enabled flag,
                // unlike DevExpress, which draws image buttons with the hint as a tooltip and also
                // disables buttons that cannot act on the current record.
                Button button = new Button { Text = pressed.Hint, Enabled = pressed.Enabled, AutoSize = true, Height = 22, Margin = new Padding(1) };
                button.Click += (sender, e) => OnButtonClick(pressed);
                Controls.Add(button);
            }
        }

        private void OnButtonClick(NavigatorButtonBase button)
        {
            NavigatorButtonClickEventArgs e = new NavigatorButtonClickEventArgs(button);
            if (ButtonClick != null)
                ButtonClick(this, e);
            if (!e.Handled && button.ButtonType != NavigatorButtonType.Custom && NavigatableControl != null)
                NavigatableControl.DoAction(button.ButtonType);
        }
    }
}
