using System;
using Kiosk;
using RemObjects.SDK;
using RemObjects.SDK.Server;
using RemObjects.SDK.Types;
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
		public void ScaleClientReportsAServerThatDoesNotAnswer()
		{
			SELTATRO.ScaleServiceClient.Host = "127.0.0.1";
			SELTATRO.ScaleServiceClient.Port = CameraMonitorTests.FreePort();

			Assert.False(SELTATRO.ScaleServiceClient.Ping());
			var ex = Assert.Throws<Exception>(() => SELTATRO.ScaleServiceClient.ZeroScale("Scale 1"));
			Assert.Equal("Cannot connect to server: " + SELTATRO.ScaleServiceClient.URL, ex.Message);
		}
	}
}
