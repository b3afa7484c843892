// Stand-in for DevExpress.Utils, DevExpress.Skins and DevExpress.LookAndFeel: appearance settings applied to the WinForms control that owns them.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { False, Default }

    public enum HorzAlignment { Default, Center, Far }

    public enum VertAlignment { Default, Center, Bottom }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        private readonly AppearanceObject owner;
        private HorzAlignment hAlignment;
        private VertAlignment vAlignment;

        internal TextOptions(AppearanceObject owner)
        {
            this.owner = owner;
        }

        public HorzAlignment HAlignment
        {
            get { return hAlignment; }
            set { hAlignment = value; owner.OnChanged(); }
        }

        public VertAlignment VAlignment
        {
            get { return vAlignment; }
            set { vAlignment = value; owner.OnChanged(); }
        }

        /// <summary>The ContentAlignment these options stand for (Default is near/top).</summary>
        internal ContentAlignment ToContentAlignment()
        {
            int column = hAlignment == HorzAlignment.Center ? 1 : hAlignment == HorzAlignment.Far ? 2 : 0;
            int row = vAlignment == VertAlignment.Center ? 1 : vAlignment == VertAlignment.Bottom ? 2 : 0;
            return (ContentAlignment)(1 << (row * 4 + column));
        }
    }

    /// <summary>Font and colours of a control; with an owner, each value set is applied to it.</summary>
    public class AppearanceObject
    {
        private readonly Control owner;
        private Font font;
        private Color foreColor = Color.Empty;
        private Color backColor = Color.Empty;

        internal AppearanceObject() : this(null)
        {
        }

        internal AppearanceObject(Control owner)
        {
            this.owner = owner;
            Options = new AppearanceOptions();
            TextOptions = new TextOptions(this);
        }

        internal event EventHandler Changed;

        public AppearanceOptions Options { get; private set; }

        public TextOptions TextOptions { get; private set; }

        public Font Font
        {
            get { return font ?? (owner != null ? owner.Font : Control.DefaultFont); }
            set { font = value; if (owner != null) owner.Font = value; OnChanged(); }
        }

        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; if (owner != null) owner.ForeColor = value; OnChanged(); }
        }

        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; if (owner != null) owner.BackColor = value; OnChanged(); }
        }

        internal void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }
    }
}

namespace DevExpress.Skins
{
    /// <summary>Skins only choose a paint style; the WinForms look is kept, so nothing is done here.</summary>
    public static class SkinManager
    {
    }
}

namespace DevExpress.LookAndFeel
{
    /// <summary>Look-and-feel only chooses a paint style; the WinForms look is kept, so nothing is done here.</summary>
    public class UserLookAndFeel
    {
    }
}
