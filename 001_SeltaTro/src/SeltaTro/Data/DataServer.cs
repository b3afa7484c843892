/*
 * Hosts a RemObjects SDK HTTP server channel that accepts binary, SOAP and JSON messages through
 * dispatchers registered under the names "bin", "soap" and "json". StartServer builds the channel
 * and its messages on first use and then activates it. StopServer deactivates and disposes the
 * channel, so the next start builds a fresh one.
 */
using SeltaTro.Utility;
using RemObjects.SDK.Server;
using RemObjects.SDK;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Windows.Forms;
using VistaDB.Provider;
using VistaDB.DDA;

namespace SeltaTro.Data {
	public class DataServer : Component {

		RemObjects.SDK.Server.IpHttpServerChannel fServerChannel;
		RemObjects.SDK.Message binServerMessage;
		RemObjects.SDK.Message soapServerMessage;
		RemObjects.SDK.JsonMessage jsonServerMessage;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Read only when StartServer creates the channel. A change while the server is running
		/// takes effect only after StopServer and StartServer.
		/// </summary>
		private int _Port = 8095;

		public DataServer() {
			InitializeComponent();
		}

		public DataServer(IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();
		}

		public int Port
		{
			get { return _Port; }
			set
			{
				_Port = value;
			}
		}

		/// <summary>
		/// Once the channel exists, later calls reuse it and only set it active again.
		/// </summary>
		public void StartServer()
		{
			if (fServerChannel == null)
			{
				binServerMessage = new RemObjects.SDK.BinMessage();
				soapServerMessage = new RemObjects.SDK.SoapMessage();
				jsonServerMessage = new RemObjects.SDK.JsonMessage();

				fServerChannel = new RemObjects.SDK.Server.IpHttpServerChannel();
				fServerChannel.Port = Port;
				fServerChannel.SendCrossOriginHeader = true;

				fServerChannel.Dispatchers.Add("bin", binServerMessage);
				fServerChannel.Dispatchers.Add("soap", soapServerMessage);
				fServerChannel.Dispatchers.Add("json", jsonServerMessage);

				jsonServerMessage.WrapResult = true;
				jsonServerMessage.SessionIdAsId = true;
				jsonServerMessage.SendExtendedException = true;
			}
			fServerChannel.Active = true;
		}

		/// <summary>
		/// Assumes StartServer ran first. Clearing the field makes the next StartServer create a
		/// new channel that uses the current Port.
		/// </summary>
		public void StopServer()
		{
			fServerChannel.Active = false;
			fServerChannel.Dispose();
			fServerChannel = null;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
