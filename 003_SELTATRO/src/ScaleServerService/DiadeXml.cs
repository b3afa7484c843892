/*
 * Sends XML-wrapped commands to a device over TCP at Host:Port and waits up to about two seconds
 * for a reply. Each public command goes through SendCommand, which opens the connection if needed
 * and writes ASCII text ending in a NUL. A background thread started by Open polls the socket and
 * feeds each received byte to ProcessCharacter. When a NUL arrives, ProcessCharacter sets the
 * shared success flag and closes the connection, so the next command reconnects. The loop ends
 * once tcpClient is null, and Close, a read error or a completed reply all bring that about.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace ScaleServerService
{
	public class DiadeXml : Component
	{
		private TcpClient tcpClient;
		private NetworkStream dataStream;
		private Thread thread;
		/// <summary>
		/// Cleared by SendCommand before each send and set by ProcessCharacter on the reader thread
		/// when a NUL-terminated reply arrives.
		/// </summary>
		private bool success;
		private IContainer components = null;

		public string Host { get; set; }
		public int Port { get { return _Port; } set { _Port = value; } }
		private int _Port = 5001;

		public Control InvokeThrough { get; set; }

		/// <summary>
		/// Also the stop condition for PortMonitor, because Close nulls tcpClient.
		/// </summary>
		public bool IsActive { get { return (tcpClient != null); } }

		/// <summary>
		/// Holds received characters until a NUL ends the reply.
		/// </summary>
		private string buffer = String.Empty;		//Accumulation Buffer
		private const string CmdStartVNCXml = "<Name>Core.VNCStart</Name><Data><PSW Value=\"{0}\" /></Data>";
		private const string CmdStopVNCXml = "<Name>Core.VNCStop</Name><Data />";
		private const string ZeroScaleXml = "<Name>Core.SERVICECALL</Name><Data><Alias>{0}</Alias><COMMAND><EXEC Name=\" ZERO SET\" /></COMMAND></Data>";
		private const string RebootXml = "<Name>Core.Restart</Name><Data />";

		public DiadeXml() : base()
		{
			InitializeComponent();
		}

		public DiadeXml(IContainer container)
		{
			container.Add(this);
			InitializeComponent();
		}

		public void Open()
		{
			// Calling Open while connected does nothing, which lets SendData call it before every
			// send.
			if (IsActive)
				return;

			if (String.IsNullOrEmpty(Host))
				throw new Exception("Please specify a host");
			if ((Port <= 0) || (Port > 65535))
				throw new Exception("Port number is outside of expected range");


			tcpClient = new TcpClient();

			try
			{
				// IPAddress.Parse accepts only a literal IP address, so a host name in Host throws
				// here.
				IPEndPoint ep = new IPEndPoint(IPAddress.Parse(Host), Port);
				tcpClient.Connect(ep);

				dataStream = tcpClient.GetStream();
			}
			catch
			{
				// The client is released and nulled so IsActive stays false and a later Open can
				// try again.
				tcpClient.Close();
				tcpClient = null;
				throw;
			}

			// The reader thread starts only after Connect and GetStream have succeeded.
			thread = new Thread(PortMonitor);
			thread.Start();
		}

		public void Close()
		{
			if (IsActive)
			{
				tcpClient.Client.Close();
				tcpClient.Close();
				tcpClient = null;
			}
		}

		private void PortMonitor()
		{
			while (IsActive)
			{
				try
				{
					//Let the other guy finish typing.
					Thread.Sleep(250);
					// Only bytes already waiting are read, so Read returns without waiting for
					// more data.
					int bytes = tcpClient.Client.Available;
					if (bytes > 0)
					{
						byte[] buf = new byte[bytes];
						int bytesRead = dataStream.Read(buf, 0, bytes);

						for (int i = 0; i < bytesRead; i++)
						{
							// Each byte becomes one char, matching the ASCII encoding used when
							// sending.
							ProcessCharacter((char)buf[i]);
						}
					}
				}
				catch (Exception ex)
				{
					Trace.WriteLine(ex.Message);
					// Close nulls tcpClient, which ends this loop after any read error.
					Close();
				}
			}
		}

		private void ProcessCharacter(char c)
		{
			buffer = buffer + c;

			// A NUL ends the reply: it is traced, the buffer is cleared, the waiting sender is
			// released and the connection is closed.
			if (c == '\0')
			{
				Trace.WriteLine(buffer);
				buffer = String.Empty;
				success = true;
				Close();
			}
		}

		protected bool SendCommand(string Command, params object[] parameters)
		{
			success = false;
			// For example, ZeroScale("S1") sends the SERVICECALL body with Alias S1 inside
			// <Command>…</Command>, followed by a NUL.
			SendData($"<Command>{string.Format(Command, parameters)}</Command>\0");

			//See about 2 seconds or until a result is received.
			DateTime dt = DateTime.Now.AddSeconds(2);
			// Spins until the reader sets success, or returns false once two seconds have passed.
			while (DateTime.Now <= dt)
			{
				if (success)
					return true;
			}

			return false;
		}

		protected void SendData(string Data)
		{
			//Connect to the scale if we are disconnected.
			Open();

			if (IsActive && (!String.IsNullOrEmpty(Data)))
			{
				// Commands that carry a PSW element are logged as a placeholder, so the password
				// never reaches the trace.
				Trace.WriteLine("Send: " + (Data.Contains("<PSW") ? "(password command)" : Data));
				byte[] buf = System.Text.Encoding.ASCII.GetBytes(Data);
				dataStream.Write(buf, 0, buf.Length);
			}
		}

		public bool Reboot()
		{
			return SendCommand(RebootXml);
		}

		public bool StartVNC(string Password)
		{
			return SendCommand(CmdStartVNCXml, Password);
		}

		public bool StopVNC()
		{
			return SendCommand(CmdStopVNCXml);
		}

		public bool ZeroScale(string ScaleName)
		{
			return SendCommand(ZeroScaleXml, ScaleName);
		}

		protected override void Dispose(bool disposing)
		{
			// Errors from Close are ignored so that disposal continues.
			try
			{
				Close();
			}
			catch
			{}

			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
		}
	}
}
