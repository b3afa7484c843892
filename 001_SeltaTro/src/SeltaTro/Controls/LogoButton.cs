/*
 * A hold-to-activate setup button. Holding it for TimerDuration seconds latches it as pressed, and
 * clicking it while pressed prompts for a password. The password is compared with a user and a
 * tech password stored in LocalSettings, each with a built-in fallback, to open the matching
 * AdminDialog settings page. Other entries go to the OnPassword subscribers. The constructor also
 * registers admin callbacks for changing either stored password.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using SeltaTro.Forms;
using SeltaTro.Utility;

namespace SeltaTro.Controls
{

	public class LogoButton : TransparentControl
	{
		/// <summary>
		/// IsDown marks a hold in progress, and TimeOut is the moment that hold becomes a press;
		/// both are reset on mouse up.
		/// </summary>
		private bool IsDown;
		private DateTime TimeOut;

		public delegate void LogoEventHandler();

		public delegate void PasswordEventHandler(string password);

		public event LogoEventHandler AfterPassword;

		public event LogoEventHandler BeforePassword;

		/// <summary>
		/// Static, so every subscriber receives each non-empty password entered on any LogoButton.
		/// </summary>
		public static event PasswordEventHandler OnExternalPassword;

		public event PasswordEventHandler OnPassword;

		/// <summary>
		/// Hold time in seconds before the button latches as pressed.
		/// </summary>
		private int _TimerDuration = 3;
		private bool _IsPressed;
		private Bitmap ButtonDown;

		private Bitmap ButtonUp;
		private string _TechPassword;

		private string _UserPassword;

		public LogoButton()
		{
			Width = 200;
			Height = 55;
			InitializeComponent();
			try
			{
				// Copies of the resource bitmaps used to draw the up and pressed states.
				ButtonDown = new Bitmap(Manager.Properties.Resources.ZENDALIA_Config_Down);
				ButtonUp = new Bitmap(Manager.Properties.Resources.ZENDALIA_Config_Up);
				// Starts the one-second polling timer that turns a long hold into IsPressed.
				tmrSetup.Enabled = true;

				AdminDialog.RegisterCallback("Passwords", "User Password", AdminGroup.Both, Manager.Properties.Resources.operator_128, diade_ExecuteAction);
				AdminDialog.RegisterCallback("Passwords", "Tech Password", AdminGroup.Technician, Manager.Properties.Resources.administrator_128, diade_ExecuteAction);

				StartServer();
			}
			catch (Exception e)
			{
				MessageDialog.ShowException(e);
			}
		}

		private void StartServer()
		{
		}

		private void StopServer()
		{
		}

		/// <summary>
		/// Handles both registered admin actions by caption. An empty or cancelled password entry
		/// leaves the stored value unchanged.
		/// </summary>
		private void diade_ExecuteAction(AdminPageItem item)
		{
			string s;
			switch (item.Caption)
			{
				case "User Password":
					s = PasswordDialog.GetPassword();
					if (!string.IsNullOrEmpty(s))
					{
						LocalSettings.WriteString("Passwords", "User", s);
					}
					break;
				case "Tech Password":
					s = PasswordDialog.GetPassword();
					if (!string.IsNullOrEmpty(s))
					{
						LocalSettings.WriteString("Passwords", "Tech", s);
					}
					break;
				default:
					MessageDialog.ShowMessage("Admin Error", "Unrecognized action");
					break;
			}
		}

		public bool IsPressed
		{
			get
			{
				return _IsPressed;
			}
			set
			{
				_IsPressed = value;
				Refresh();
			}
		}

		public string TechPassword
		{
			get
			{
				// Reads the stored setting, passing the field as the default. An empty result
				// falls back to a built-in value, so the setter changes only that default and
				// never the stored setting.
				string result = LocalSettings.ReadString("Passwords", "Tech", _TechPassword);
				if (string.IsNullOrEmpty(result))
					return ("2835");
				return result;
			}
			set
			{
				_TechPassword = value;
			}
		}

		public int TimerDuration
		{
			get
			{
				return _TimerDuration;
			}
			set
			{
				_TimerDuration = value;
			}
		}

		public string UserPassword
		{
			get
			{
				// The user password uses the same lookup and fallback as TechPassword, with its
				// own setting key and built-in value.
				string result = LocalSettings.ReadString("Passwords", "User", _UserPassword);
				if (string.IsNullOrEmpty(result))
					return ("2050");
				return result;
			}
			set
			{
				_UserPassword = value;
			}
		}

		#region Overrides...

		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			try
			{
				if (IsPressed)
					pe.Graphics.DrawImage(ButtonDown, new Rectangle(0, 0, ClientRectangle.Width, ClientRectangle.Height), new Rectangle(0, 0, ButtonDown.Width, ButtonDown.Height), GraphicsUnit.Pixel);
				else
					pe.Graphics.DrawImage(ButtonUp, new Rectangle(0, 0, ClientRectangle.Width, ClientRectangle.Height), new Rectangle(0, 0, ButtonUp.Width, ButtonUp.Height), GraphicsUnit.Pixel);

				base.OnPaint(pe);
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.Message);
			}
		}

		/// <summary>
		/// Only the first mouse down of a hold sets the deadline. With TimerDuration 3 and a press
		/// at 10:00:00, TimeOut is 10:00:03, and the one-second tick latches the press up to a
		/// second later.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (!IsDown)
			{
				IsDown = true;
				TimeOut = DateTime.Now.AddSeconds(TimerDuration);
			}
		}

		/// <summary>
		/// WinForms raises Click before MouseUp, so IsPressed still shows whether the hold was long
		/// enough; a short click does nothing.
		/// </summary>
		protected override void OnClick(EventArgs e)
		{
			if (IsPressed)
				DoSetup();
			base.OnClick(e);
		}

		/// <summary>
		/// Clears both flags so the next press starts a new hold timer.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			IsPressed = false;
			IsDown = false;
		}

		#endregion

		#region Event Handlers...

		private void tmrSetup_Tick(object sender, EventArgs e)
		{
			if (IsDown && DateTime.Now >= TimeOut)
				IsPressed = true;
		}

		#endregion

		/// <summary>
		/// Runs BeforePassword, then StopServer, then the prompt. The finally block always runs
		/// AfterPassword and StartServer, even after an empty entry, a matched password or an
		/// exception.
		/// </summary>
		protected virtual void DoSetup()
		{
			try
			{
				Trace.WriteLine("DoSetup");
				if (BeforePassword != null)
				{
					Trace.WriteLine("BeforePassword");
					BeforePassword();
				}
				StopServer();
				Trace.WriteLine("Prompt for a password");

				string result = PasswordDialog.GetPassword();

				if (string.IsNullOrEmpty(result))
					return;
				Trace.WriteLine("Password entered");

				if (OnExternalPassword != null)
					OnExternalPassword(result);

				// A fixed reset code asks for confirmation and then writes the in-memory default
				// fields back to both stored passwords. Checking continues afterward, so the same
				// entry is also compared below.
				if (result == "3304718900")
				{
					var answer = MessageDialog.ShowMessage("Password Reset", "Reset User and Tech passwords?", new[] {"YES", "NO"});
					if (answer.Caption == "YES")
					{
						LocalSettings.WriteString("Passwords", "User", _UserPassword);
						LocalSettings.WriteString("Passwords", "Tech", _TechPassword);
					}
				}

				// The user password is checked first, so if both passwords are equal the user
				// settings open. OnPassword receives only entries that match neither.
				if (result == UserPassword)
				{                    
					ShowUserSettingsDialog();
				}
				else if (result == TechPassword)
				{
					ShowTechSettingsDialog();
				}
				else if (OnPassword != null)
					OnPassword(result);
			}
			catch (Exception exc)
			{
				MessageDialog.ShowException(exc);
			}
			finally
			{
				if (AfterPassword != null)
					AfterPassword();
				StartServer();
			}
		}

		public void ShowUserSettingsDialog()
		{
			AdminDialog.ShowUserSettings(FindForm().GetType().Assembly, AdminGroup.User);
		}

		public void ShowTechSettingsDialog()
		{
			AdminDialog.ShowUserSettings(FindForm().GetType().Assembly, AdminGroup.Technician);
		}

		/// <summary>
		/// Disables itself before running DoSetup so each enabling prompts once; any exception is
		/// discarded.
		/// </summary>
		private void timerPassword_Tick(object sender, EventArgs e)
		{
			try
			{
				timerPassword.Enabled = false;
				DoSetup();
			}
			catch
			{
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Designer generated code

		private IContainer components;

		private Timer tmrSetup;
		private Timer timerPassword;

		private void InitializeComponent()
		{
			tmrSetup = new Timer();
			timerPassword = new Timer();
			SuspendLayout();
			// 
			// tmrSetup
			// 
			tmrSetup.Interval = 1000;
			tmrSetup.Tick += tmrSetup_Tick;
			// 
			// timerPassword
			// 
			timerPassword.Interval = 200;
			timerPassword.Tick += timerPassword_Tick;
			ResumeLayout(false);

		}

		#endregion
	}

}
