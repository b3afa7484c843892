/*
 * Shows a modal dialog that lists sequences so the user can pick one, with OK and Cancel buttons
 * that close it with the matching dialog result. Setting Sequences refills the list and skips the
 * item equal to Sequence, so Sequence must be set first for that exclusion to apply.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Xpo;
using DevExpress.XtraEditors;

using Unattended;
using Unattended.Database;

namespace Manager
{
	public class PickSequenceDialog : Form
	{
		private XPCollection _Sequences;
		private IContainer components;
		private PanelControl panelControl2;
		private SimpleButton simpleButton2;
		private SimpleButton simpleButton1;
		private ListBoxControl listBoxControl1;

		public PickSequenceDialog()
		{
			InitializeComponent();
		}

		public UnattendedSequence Selected
		{
			get
			{
				// Null when nothing is selected.
				return (UnattendedSequence)listBoxControl1.SelectedItem;
			}
		}

		public XPCollection Sequences
		{
			get
			{
				return _Sequences;
			}
			set
			{
				_Sequences = value;
				// Cleared first so that a new assignment replaces the items, and a null collection
				// leaves the list empty.
				listBoxControl1.Items.Clear();
				if (value != null)
				{
					foreach (UnattendedSequence sequence in value)
					{
						if (sequence != this.Sequence)
						{
							listBoxControl1.Items.Add(sequence);
						}
					}
				}
			}
		}

		public UnattendedSequence Sequence
		{
			get;
			set;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(PickSequenceDialog));
			this.panelControl2 = new PanelControl();
			this.simpleButton2 = new SimpleButton();
			this.simpleButton1 = new SimpleButton();
			this.listBoxControl1 = new ListBoxControl();
			((ISupportInitialize)(this.panelControl2)).BeginInit();
			this.panelControl2.SuspendLayout();
			((ISupportInitialize)(this.listBoxControl1)).BeginInit();
			this.SuspendLayout();
			// 
			// panelControl2
			// 
			this.panelControl2.Controls.Add(this.simpleButton2);
			this.panelControl2.Controls.Add(this.simpleButton1);
			this.panelControl2.Dock = DockStyle.Bottom;
			this.panelControl2.Location = new Point(0, 351);
			this.panelControl2.Name = "panelControl2";
			this.panelControl2.Size = new Size(493, 73);
			this.panelControl2.TabIndex = 3;
			// 
			// simpleButton2
			// 
			this.simpleButton2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.simpleButton2.Appearance.Font = new Font("Tahoma", 13.8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.simpleButton2.Appearance.Options.UseFont = true;
			this.simpleButton2.DialogResult = DialogResult.Cancel;
			this.simpleButton2.Image = global::Manager.Properties.Resources.cancel_64;
			this.simpleButton2.Location = new Point(264, 6);
			this.simpleButton2.Name = "simpleButton2";
			this.simpleButton2.Size = new Size(224, 62);
			this.simpleButton2.TabIndex = 1;
			this.simpleButton2.Text = "CANCEL";
			// 
			// simpleButton1
			// 
			this.simpleButton1.Appearance.Font = new Font("Tahoma", 13.8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.simpleButton1.Appearance.Options.UseFont = true;
			this.simpleButton1.DialogResult = DialogResult.OK;
			this.simpleButton1.Image = global::Manager.Properties.Resources.ok_64;
			this.simpleButton1.Location = new Point(5, 6);
			this.simpleButton1.Name = "simpleButton1";
			this.simpleButton1.Size = new Size(224, 62);
			this.simpleButton1.TabIndex = 0;
			this.simpleButton1.Text = "OK";
			// 
			// listBoxControl1
			// 
			this.listBoxControl1.Appearance.Font = new Font("Tahoma", 10.2F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.listBoxControl1.Appearance.Options.UseFont = true;
			this.listBoxControl1.Dock = DockStyle.Fill;
			this.listBoxControl1.Location = new Point(0, 0);
			this.listBoxControl1.Name = "listBoxControl1";
			this.listBoxControl1.Size = new Size(493, 351);
			this.listBoxControl1.TabIndex = 4;
			// 
			// PickSequenceDialog
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.ClientSize = new Size(493, 424);
			this.ControlBox = false;
			this.Controls.Add(this.listBoxControl1);
			this.Controls.Add(this.panelControl2);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
			this.Name = "PickSequenceDialog";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Sequences";
			((ISupportInitialize)(this.panelControl2)).EndInit();
			this.panelControl2.ResumeLayout(false);
			((ISupportInitialize)(this.listBoxControl1)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
