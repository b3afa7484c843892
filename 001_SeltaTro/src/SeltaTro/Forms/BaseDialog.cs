/*
 * Dialog base that centres itself on the primary screen when it loads in the normal window state.
 * It raises OnShown just before Show or ShowDialog hands control to the form.
 */
using System;

using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using SeltaTro.Controls;

namespace SeltaTro.Forms
{
    public class BaseDialog : BaseForm
    {
        private System.ComponentModel.IContainer components;

        public delegate void OnShownEventHandler(object sender);
        public event OnShownEventHandler OnShown;

        public BaseDialog()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Maximized windows and the designer keep their own placement. As an example, a
            // 640-wide form on a 1024-wide screen gets Left 512 - 320 = 192.
            if(this.WindowState == FormWindowState.Normal && !this.IsDesignMode())
            {
                int midx = Screen.PrimaryScreen.Bounds.Width / 2;
                int midy = Screen.PrimaryScreen.Bounds.Height / 2;

                this.Left = midx - this.Width / 2;
                this.Top = midy - this.Height / 2;

                Trace.WriteLine(String.Format("{0}, {1}", this.Left, this.Top));
            }
        }

        /// <summary>
        /// These hide the Form methods rather than override them, so OnShown fires only when the
        /// call goes through a BaseDialog-typed reference.
        /// </summary>
        public new void Show()
        {
            DoShown();
            base.Show();
        }
        public new DialogResult ShowDialog()
        {
            DoShown();
            return base.ShowDialog();
        }

        protected virtual void DoShown()
        {
            if (OnShown != null)
                OnShown(this);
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
            // BaseDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.ControlBox = false;
            this.Name = "BaseDialog";
            this.Text = "BaseDialog";
            this.ResumeLayout(false);

        }
    }
}
