/*
 * Launches Unattended.exe from the test output folder with -start and polls the server's Ping
 * through a SOAP client proxy until it answers. It always runs -stop afterwards, then polls until
 * Ping stops answering.
 */
using System;
using System.Diagnostics;
using System.IO;
using RemObjects.SDK;
using Xunit;

namespace SeltaTro.Tests
{
	public class UnattendedServiceTests
	{
		/// <summary>Manager's service menu runs Unattended.exe from its folder with -start and -stop.</summary>
		[Fact]
		public void StartServesTheStationServerAndStopEndsIt()
		{
			string exe = Path.Combine(Path.GetDirectoryName(typeof(UnattendedServiceTests).Assembly.Location), "Unattended.exe");
			var server = Unattended.CoScaleService.Create(new SoapMessage(), new IpHttpClientChannel { TargetUrl = "http://127.0.0.1:8182/soap" });
			try
			{
				Run(exe, "-start");
				Assert.True(Answers(server, true));
			}
			finally
			{
				Run(exe, "-stop");
			}
			Assert.False(Answers(server, false));
		}

		static void Run(string exe, string arguments)
		{
			// Waits for exit so the start or stop command has finished before polling begins.
			Process.Start(new ProcessStartInfo { FileName = exe, Arguments = arguments, UseShellExecute = false }).WaitForExit();
		}

		/// <summary>Pings until the answer is the one expected or 20 seconds pass.</summary>
		static bool Answers(Unattended.IScaleService server, bool expected)
		{
			// Starting opposite to expected makes the loop run at least once. Forty tries with 500
			// ms sleeps give the 20 seconds, and a thrown call counts as false, so a stopped
			// server reads as not answering.
			bool answer = !expected;
			for (int i = 0; i < 40 && answer != expected; i++)
			{
				try { answer = server.Ping(); }
				catch (Exception) { answer = false; }
				if (answer != expected) System.Threading.Thread.Sleep(500);
			}
			return answer;
		}
	}
}
