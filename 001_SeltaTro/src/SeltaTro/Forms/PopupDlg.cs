/*
 * Hosts a PopupPanel editor in a full-screen modal dialog with OK and CANCEL buttons. ShowPanel
 * docks the panel into panelClient and copies its caption and icon to the header. It calls the
 * panel's Load, then runs the dialog. Button clicks route to the panel's Save or Cancel before
 * closing. The header icon shows the panel's help text.
 */
namespace SeltaTro.Forms
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using SeltaTro.Themes;
	using SeltaTro.Controls;

	public partial class PopupDlg : System.Windows.Forms.Form
	{
		public static DialogResult ShowPanel(Type panel)
		{
			PopupDlg dlg = new PopupDlg();
			try
			{
				// Rejects any type that is not a PopupPanel before creating an instance, so the
				// cast below cannot fail.
				if (typeof(PopupPanel).IsAssignableFrom(panel))
				{
					dlg.editor = (PopupPanel) Activator.CreateInstance(panel);
					dlg.editor.Parent = dlg.panelClient;
					dlg.panelClient.Controls.Add(dlg.editor);
					dlg.editor.Dock = DockStyle.Fill;
					dlg.editor.Visible = true;
					dlg.headerControl1.Text = dlg.editor.Caption;
					dlg.headerControl1.Icon = dlg.editor.Icon;
					// Load runs before ShowDialog, so the panel is filled in before it is first
					// displayed.
					dlg.editor.Load();
				}
				else
				{
					throw new Exception("Panel must descend from AdminPanel");
				}

				return dlg.ShowDialog();
			}
			finally
			{
				// Disposing the form also disposes its child controls, including the hosted panel.
				dlg.Dispose();
			}
		}


		/// <summary>
		/// The caller's panel becomes a child of the dialog, so it is disposed with it on return.
		/// </summary>
		public static DialogResult ShowPanel(PopupPanel panel)
		{
			PopupDlg dlg = new PopupDlg();
			try
			{
				dlg.editor = panel;
				dlg.editor.Parent = dlg.panelClient;
				dlg.panelClient.Controls.Add(dlg.editor);
				dlg.editor.Dock = DockStyle.Fill;
				dlg.editor.Visible = true;
				dlg.headerControl1.Text = dlg.editor.Caption;
				dlg.headerControl1.Icon = dlg.editor.Icon;
				dlg.editor.Load();

				return dlg.ShowDialog();
			}
			finally
			{
				dlg.Dispose();
			}
		}


		public PopupDlg()
		{
			InitializeComponent();
			buttonBar1.AddItem("OK");
			buttonBar1.AddItem("CANCEL");
		}

		private void buttonBar1_ButtonClick(ButtonBarItem item)
		{
			try
			{
				// Matches the caption text added in the constructor; any other button counts as
				// cancel.
				if (item.Caption == "OK")
				{
					editor.Save();
					this.DialogResult = System.Windows.Forms.DialogResult.OK;
				}
				else
				{
					editor.Cancel();
					this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
				}
			}
			catch (Exception ex)
			{
				// If Save or Cancel throws, DialogResult is never set, so the dialog stays open
				// after the error message.
				MessageDialog.ShowMessage("Configuration Error", ex.Message, new string[] {"OK"});
			}
		}

		private void headerControl1_OnIconClicked()
		{
			string help = editor.GetHelp();
			MessageDialog.ShowMessage(editor.Caption, help, new string[] {"OK"});
		}

	}
}
