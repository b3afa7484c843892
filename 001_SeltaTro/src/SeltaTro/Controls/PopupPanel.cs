/*
 * A base panel whose Load, Cancel and Save methods raise the OnShown, OnCancel and OnSave events.
 * Each call does nothing when no handler is attached. Caption and Icon are plain data for whatever
 * hosts the panel, and GetHelp returns fixed text unless a derived panel overrides it.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SeltaTro.Controls
{
	public class PopupPanel : UserControl
	{
		public delegate void AdminEventHandler();

		public event AdminEventHandler OnCancel;

		public event AdminEventHandler OnSave;

		public event AdminEventHandler OnShown;

		private IContainer components;

		public PopupPanel()
		{
			InitializeComponent();
		}

		public string Caption { get; set; }

		public Image Icon { get; set; }

		public void Load()
		{
			if (OnShown != null)
				OnShown();
		}

		public void Cancel()
		{
			if (OnCancel != null)
				OnCancel();
		}

		public void Save()
		{
			if (OnSave != null)
				OnSave();
		}

		public virtual string GetHelp()
		{
			return "There is no help available for this panel. Please refer to the documentation provided with your software for assistance.";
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
			components = new Container();
			AutoScaleMode = AutoScaleMode.Dpi;
		}
	}
}
