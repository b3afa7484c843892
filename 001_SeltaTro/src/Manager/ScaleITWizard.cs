using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using Manager.Wizards;

namespace Manager
{
	/// <summary>
	/// The database wizard for Scaleit sites: the options of ScaleitBuilder on one page. Finish
	/// confirms, then rebuilds the database's tables and sequences.
	/// </summary>
	public class ScaleITWizard : Form
	{
		private IContainer components;
		private GroupControl groupControl1;
		private RadioGroup rgMode;
		private GroupControl groupControl2;
		private RadioGroup rgTruck;
		private GroupControl groupControl3;
		private RadioGroup rgCustomer;
		private GroupControl groupControl4;
		private RadioGroup rgOrder;
		private GroupControl groupControl5;
		private CheckedListBoxControl clbMainMenu;
		private Panel panel1;
		private SimpleButton btnFinish;
		private SimpleButton btnCancel;

		public ScaleITWizard()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Assign Database and Session before the form is shown; Finish builds with both.
		/// </summary>
		public Unattended.Database.Database Database { get; set; }

		public DevExpress.Xpo.Session Session { get; set; }

		private void ScaleITWizard_Shown(object sender, EventArgs e)
		{
			rgMode.SelectedIndex = 0;
			rgTruck.SelectedIndex = 0;
			rgCustomer.SelectedIndex = 0;
			rgOrder.SelectedIndex = 0;
			btnFinish.Enabled = Session != null && Database != null;
		}

		private void btnFinish_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show("Create the sequences now?", "Please Confirm"
				, MessageBoxButtons.YesNo, MessageBoxIcon.Question
				, MessageBoxDefaultButton.Button1)
				== DialogResult.No)
				return;
			try
			{
				new ScaleitBuilder
				{
					Database = Database,
					Session = Session,
					OperatingMode = rgMode.SelectedIndex,
					TruckMode = rgTruck.SelectedIndex,
					CustomerMode = rgCustomer.SelectedIndex,
					OrderMode = rgOrder.SelectedIndex,
					AddUpdateTare = clbMainMenu.Items[0].CheckState == CheckState.Checked,
					AddGrossTicket = clbMainMenu.Items[1].CheckState == CheckState.Checked
				}.Execute();
				this.Close();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private static RadioGroup Options(GroupControl group, string caption, Point location, params string[] items)
		{
			RadioGroup options = new RadioGroup();
			foreach (string item in items)
			{
				options.Properties.Items.Add(new RadioGroupItem(null, item));
			}
			options.Dock = DockStyle.Fill;
			group.Controls.Add(options);
			group.Location = location;
			group.Size = new Size(300, 30 + 26 * items.Length);
			group.Text = caption;
			return options;
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			this.groupControl1 = new GroupControl();
			this.groupControl2 = new GroupControl();
			this.groupControl3 = new GroupControl();
			this.groupControl4 = new GroupControl();
			this.groupControl5 = new GroupControl();
			this.clbMainMenu = new CheckedListBoxControl();
			this.panel1 = new Panel();
			this.btnFinish = new SimpleButton();
			this.btnCancel = new SimpleButton();
			this.SuspendLayout();
			// 
			// the options, numbered as ScaleitBuilder reads them
			// 
			this.rgMode = Options(this.groupControl1, "Operating Mode", new Point(10, 10),
				"Weigh In / Weigh Out", "Weigh Out (Stored Tares)", "Weigh In / Weigh Out or Stored Tare");
			this.rgTruck = Options(this.groupControl2, "Vehicle Selection", new Point(10, 124),
				"Keyed Vehicle Number", "Keyed Vehicle Number with validation", "Vehicle List",
				"Client List then Vehicle List", "Client List then Keyed Vehicle Number");
			this.rgCustomer = Options(this.groupControl3, "Client Selection", new Point(320, 10),
				"Disabled", "Inbound", "Outbound");
			this.rgOrder = Options(this.groupControl4, "Project Selection", new Point(320, 124),
				"Disabled", "Inbound", "Outbound");
			this.clbMainMenu.Dock = DockStyle.Fill;
			this.clbMainMenu.Items.AddRange(new CheckedListBoxItem[] {
				new CheckedListBoxItem(null, "Update Tare"),
				new CheckedListBoxItem(null, "Gross Ticket", CheckState.Checked)});
			this.clbMainMenu.Name = "clbMainMenu";
			this.groupControl5.Controls.Add(this.clbMainMenu);
			this.groupControl5.Location = new Point(320, 238);
			this.groupControl5.Size = new Size(300, 80);
			this.groupControl5.Text = "Main Menu Buttons";
			// 
			// panel1
			// 
			this.btnFinish.Image = global::Manager.Properties.Resources.ok_32;
			this.btnFinish.Location = new Point(380, 6);
			this.btnFinish.Name = "btnFinish";
			this.btnFinish.Size = new Size(115, 40);
			this.btnFinish.Text = "FINISH";
			this.btnFinish.Click += new EventHandler(this.btnFinish_Click);
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Image = global::Manager.Properties.Resources.cancel_32;
			this.btnCancel.Location = new Point(505, 6);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(115, 40);
			this.btnCancel.Text = "CANCEL";
			this.panel1.Controls.Add(this.btnFinish);
			this.panel1.Controls.Add(this.btnCancel);
			this.panel1.Dock = DockStyle.Bottom;
			this.panel1.Size = new Size(630, 52);
			// 
			// ScaleITWizard
			// 
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(630, 380);
			this.ControlBox = false;
			this.Controls.Add(this.groupControl1);
			this.Controls.Add(this.groupControl2);
			this.Controls.Add(this.groupControl3);
			this.Controls.Add(this.groupControl4);
			this.Controls.Add(this.groupControl5);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Name = "ScaleITWizard";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Scaleit Database Wizard";
			this.Shown += new EventHandler(this.ScaleITWizard_Shown);
			this.ResumeLayout(false);
		}
	}
}
