using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using nsoftware.IPWorks;
using Xunit;

namespace SeltaTro.Tests
{
    public class MailTests
    {
        // A one-message SMTP server on the loopback; gives back what came after DATA.
        private static Thread SmtpSink(int port, StringBuilder received)
        {
            var server = new TcpListener(IPAddress.Loopback, port);
            server.Start();
            var thread = new Thread(() =>
            {
                using (var client = server.AcceptTcpClient())
                using (var reader = new StreamReader(client.GetStream(), Encoding.ASCII))
                using (var writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true })
                {
                    writer.WriteLine("220 sink");
                    bool data = false;
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        if (data)
                        {
                            if (line == ".") { data = false; writer.WriteLine("250 queued"); }
                            else received.Append(line).Append("\r\n");
                        }
                        else if (line.StartsWith("DATA")) { data = true; writer.WriteLine("354 go on"); }
                        else if (line.StartsWith("QUIT")) { writer.WriteLine("221 bye"); break; }
                        else writer.WriteLine("250 ok");
                    }
                }
                server.Stop();
            });
            thread.Start();
            return thread;
        }

        [Fact]
        public void AlertWithPdfIsSentAsEncodedMime()
        {
            // Built as Station.SendAlert builds it: a quoted-printable text part and a PDF part.
            var pdf = new byte[300];
            new Random(6).NextBytes(pdf);
            var body = "Ticket caf\u00e9 = 12\r\n" + new string('x', 100);
            var received = new StringBuilder();
            int port = CameraMonitorTests.FreePort();
            var sink = SmtpSink(port, received);

            using (var mailer = new Smtp())
            using (var packer = new Mime())
            {
                mailer.ResetHeaders();
                mailer.MailServer = "127.0.0.1";
                mailer.MailPort = port;
                mailer.Subject = "Ticket 123";
                mailer.SendTo = "customer@example.com";
                mailer.From = "scale@example.com";
                mailer.SSLStartMode = SmtpSSLStartModes.sslNone;
                packer.ResetData();
                packer.Parts.Add(new MIMEPart());
                packer.Parts[0].DecodedString = body;
                packer.Parts[0].Encoding = MIMEPartEncodings.peQuotedPrintable;
                packer.Parts[0].ContentType = "text/plain";
                packer.Parts.Add(new MIMEPart());
                packer.Parts[1].PartInputStream = new MemoryStream(pdf);
                packer.Parts[1].Name = Path.ChangeExtension(mailer.Subject, ".pdf");
                packer.Parts[1].Filename = packer.Parts[1].Name;
                packer.Parts[1].ContentType = "application/pdf";
                packer.EncodeToString();
                mailer.OtherHeaders = packer.MessageHeadersString;
                mailer.MessageText = packer.Message;
                mailer.Send();
            }
            Assert.True(sink.Join(5000));

            var message = received.ToString();
            Assert.Contains("Subject: Ticket 123", message);
            Assert.Contains("Content-Type: multipart/mixed; boundary=", message);
            Assert.Contains("Ticket caf=C3=A9 =3D 12\r\n", message);
            Assert.DoesNotContain(message.Split(new[] { "\r\n" }, StringSplitOptions.None), line => line.Length > 76);
            Assert.Contains("filename=\"Ticket 123.pdf\"", message);
            var start = message.IndexOf("\r\n\r\n", message.IndexOf("application/pdf")) + 4;
            var base64 = message.Substring(start, message.IndexOf("--", start) - start);
            Assert.Equal(pdf, Convert.FromBase64String(base64));
        }
    }
}
