/*
 * Runs client proxies against services hosted in this process on RemObjects SDK HTTP server
 * channels at free loopback ports. The kiosk service is reached over SOAP, the scale and file
 * services over the binary message. ScaleServiceClient and FileServiceClient are static, so each
 * test sets Host and Port and disconnects around its use. Two tests aim them at a port where
 * nothing listens, to see how failures surface.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Kiosk;
using RemObjects.SDK;
using RemObjects.SDK.Server;
using RemObjects.SDK.Types;
using SELTATRO;
using Xunit;

namespace SeltaTro.Tests
{
	public class RemotingTests
	{
		[Fact]
		public void KioskProxyCallsTheKioskServiceOverLoopbackHttp()
		{
			int port = CameraMonitorTests.FreePort();
			var server = new IpHttpServerChannel { Port = port };
			// The "soap" dispatcher name is the path the client's TargetUrl ends in, and both
			// sides use SoapMessage.
			server.Dispatchers.Add("soap", new SoapMessage());
			server.Active = true;
			try
			{
				var channel = new IpHttpClientChannel { TargetUrl = string.Format("http://127.0.0.1:{0}/soap", port) };
				IKioskService kiosk = CoKioskService.Create(new SoapMessage(), channel);

				Assert.True(kiosk.Login("Station 1"));
				using (var signature = new Binary())
				{
					signature.Write(new byte[] { 1, 2, 3 }, 0, 3);
					kiosk.SaveSignature(signature);
				}
				Assert.Null(kiosk.GetStationList());
			}
			finally
			{
				server.Dispose();
			}
		}

		[Fact]
		public void ScaleClientReadsAWeightAndSetsAnOutputThroughTheScaleService()
		{
			// Port 0 lets the OS pick a free port, which is read back from LocalEndpoint for the
			// scale's Port.
			var indicator = new TcpListener(IPAddress.Loopback, 0);
			indicator.Start();
			var server = new IpHttpServerChannel { Port = CameraMonitorTests.FreePort() };
			server.Dispatchers.Add("bin", new BinMessage());
			server.Active = true;
			var scale = new ScaleServerService.Scale
			{
				ScaleName = "Scale 1", Host = "127.0.0.1", Port = ((IPEndPoint)indicator.LocalEndpoint).Port,
				StringFormat = Unattended.Database.ScaleDefinition.StringFormatType.Generic,
				Configuration = new Unattended.Database.ScaleDefinition(new DevExpress.Xpo.Session())
			};
			using (var manager = new ScaleServerService.ScaleManager())
			{
				try
				{
					manager.Scales.Add(scale);
					scale.Start();
					ScaleServiceClient.Disconnect();
					ScaleServiceClient.Host = "127.0.0.1";
					ScaleServiceClient.Port = server.Port;
					// AcceptTcpClient blocks until the started scale connects, so the frame is
					// written only after Start.
					using (var device = indicator.AcceptTcpClient())
					{
						byte[] frame = Encoding.ASCII.GetBytes("  1250 lb GR\r");
						device.GetStream().Write(frame, 0, frame.Length);
						double gross = 0;
						// Polls up to 50 times, 100 ms apart (about 5 s), because the weight
						// reaches the service only after the frame is read.
						for (int i = 0; i < 50 && gross != 1250; i++, Thread.Sleep(100))
							gross = ScaleServiceClient.GetGross("Scale 1");
						Assert.Equal(1250, gross);
					}
					ScaleServiceClient.SetOutput("5", true);
					// The output set through the remote call is read back from IOBoard.Board in
					// this process.
					Assert.True(IOBoard.Board.ReadOutput("5"));
				}
				finally
				{
					scale.Stop();
					server.Dispose();
					indicator.Stop();
					ScaleServiceClient.Disconnect();
				}
			}
		}

		[Fact]
		public void ScaleClientReportsAServerThatDoesNotAnswer()
		{
			SELTATRO.ScaleServiceClient.Host = "127.0.0.1";
			SELTATRO.ScaleServiceClient.Port = CameraMonitorTests.FreePort();

			Assert.False(SELTATRO.ScaleServiceClient.Ping());
			var ex = Assert.Throws<Exception>(() => SELTATRO.ScaleServiceClient.ZeroScale("Scale 1"));
			// The expected text is built from the client's own URL.
			Assert.Equal("Cannot connect to server: " + SELTATRO.ScaleServiceClient.URL, ex.Message);
		}

		[Fact]
		public void FileClientListsWhatIsPutThroughTheFileService()
		{
			string root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(root);
			// RootFolder is static, so the service works in this temporary folder, which finally
			// deletes recursively.
			FileService.RootFolder = root;
			var server = new IpHttpServerChannel { Port = CameraMonitorTests.FreePort() };
			server.Dispatchers.Add("bin", new BinMessage());
			server.Active = true;
			try
			{
				FileServiceClient.Disconnect();
				FileServiceClient.Host = "127.0.0.1";
				FileServiceClient.Port = server.Port;
				IFileService files = CoFileService.Create(new BinMessage(), new IpHttpClientChannel { TargetUrl = FileServiceClient.URL });
				files.CreateDirectory(@"Tickets\Old");
				using (var data = new Binary())
				{
					data.Write(new byte[] { 1, 2, 3 }, 0, 3);
					files.PutFile(@"Tickets\1.txt", data);
				}

				// Only the .txt file matches the pattern; the Old subfolder does not.
				TFileInfo[] found = FileServiceClient.GetFileNames(@"Tickets\*.txt");
				Assert.Equal("1.txt", Assert.Single(found).Filename);
				Assert.Equal(3, found[0].FileSize);
				// Two entries, after one subfolder and one file were created above.
				Assert.Equal(2, FileServiceClient.GetDirectory("Tickets").Length);
				Assert.Equal(new byte[] { 1, 2, 3 }, files.GetFile(@"Tickets\1.txt").ToArray());

				files.DeleteFile(@"Tickets\1.txt");
				Assert.False(files.FileExists(@"Tickets\1.txt"));
				Assert.Empty(FileServiceClient.GetFileNames("Tickets"));
			}
			finally
			{
				server.Dispose();
				FileServiceClient.Disconnect();
				Directory.Delete(root, true);
			}
		}

		[Fact]
		public void FileClientFailsWhereNothingListens()
		{
			FileServiceClient.Disconnect();
			FileServiceClient.Host = "127.0.0.1";
			FileServiceClient.Port = CameraMonitorTests.FreePort();

			// Here the failure surfaces as the transport's WebException, unlike the scale client's
			// plain Exception with a message.
			Assert.Throws<System.Net.WebException>(() => FileServiceClient.GetFileNames("Tickets"));
			FileServiceClient.Disconnect();
		}
	}
}
