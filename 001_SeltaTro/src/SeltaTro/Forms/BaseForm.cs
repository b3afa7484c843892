/*
 * Form base with DPI scaling and auto-scroll; its Visible property hides the inherited one but
 * only forwards to it, so reads and writes act as on Form.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Unattended;

namespace SeltaTro.Forms
{
    public class BaseForm : Form
    {
        private System.ComponentModel.IContainer components;

        public new bool Visible
        {
            get { return base.Visible; }
            set { base.Visible = value; }
        }

        public BaseForm()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // BaseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Name = "BaseForm";
            this.Text = "BaseForm";
            this.ResumeLayout(false);

        }
    }
}
