// Stand-in for nsoftware IPWorks Smtp: sends the message through System.Net.Mail. OtherHeaders and
// MessageText, when they hold a MIME entity (as Mime makes them), are sent as they are.
// System.Net.Mail shows no protocol trail, so OnConnectionStatus and OnPITrail are not raised.
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Net.Security;
using System.Text;

namespace nsoftware.IPWorks
{
    public enum SmtpSSLStartModes { sslAutomatic, sslNone }

    public class SmtpSSLServerAuthenticationEventArgs : EventArgs
    {
        public bool Accept { get; set; }
        public string Status { get; set; }
    }

    public class SmtpConnectionStatusEventArgs : EventArgs
    {
        public int StatusCode { get; set; }
        public string Description { get; set; }
    }

    public class SmtpErrorEventArgs : EventArgs
    {
        public int ErrorCode { get; set; }
        public string Description { get; set; }
    }

    public class SmtpPITrailEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class SmtpEndTransferEventArgs : EventArgs { }

    public class Smtp : Component
    {
        public delegate void OnSSLServerAuthenticationHandler(object sender, SmtpSSLServerAuthenticationEventArgs e);
        public delegate void OnConnectionStatusHandler(object sender, SmtpConnectionStatusEventArgs e);
        public delegate void OnErrorHandler(object sender, SmtpErrorEventArgs e);
        public delegate void OnPITrailHandler(object sender, SmtpPITrailEventArgs e);
        public delegate void OnEndTransferHandler(object sender, SmtpEndTransferEventArgs e);

        public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;
        public event OnConnectionStatusHandler OnConnectionStatus;
        public event OnErrorHandler OnError;
        public event OnPITrailHandler OnPITrail;
        public event OnEndTransferHandler OnEndTransfer;

        public Smtp() { }

        /// <summary>
        /// RuntimeLicense is stored here but never read, so Send runs with any value or none; the
        /// IPWorks component checks its runtime license.
        /// </summary>
        public string RuntimeLicense { get; set; }
        public string MailServer { get; set; }
        public int MailPort { get; set; } = 25;
        public string User { get; set; }
        public string Password { get; set; }
        public string Subject { get; set; }
        public string SendTo { get; set; }
        public string From { get; set; }
        public SmtpSSLStartModes SSLStartMode { get; set; }
        public string OtherHeaders { get; set; }
        public string MessageText { get; set; }

        public void ResetHeaders()
        {
            Subject = SendTo = From = OtherHeaders = null;
        }

        public void Send()
        {
            using (var message = new MailMessage())
            using (var client = new SmtpClient(MailServer, MailPort))
            {
                message.From = new MailAddress(From);
                message.To.Add(SendTo);
                message.Subject = Subject ?? "";
                string contentType = null;
                foreach (var line in (OtherHeaders ?? "").Replace("\r\n ", " ").Replace("\r\n\t", " ").Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
                {
                    int colon = line.IndexOf(':');
                    if (colon < 0)
                        continue;
                    var name = line.Substring(0, colon).Trim();
                    var value = line.Substring(colon + 1).Trim();
                    if (name.Equals("Content-Type", StringComparison.OrdinalIgnoreCase))
                        contentType = value;
                    else if (!name.Equals("MIME-Version", StringComparison.OrdinalIgnoreCase))
                        message.Headers.Add(name, value);
                }
                if (contentType == null)
                {
                    message.Body = MessageText ?? "";
                }
                else
                {
                    // One alternate view and no body: its content is the whole message body.
                    var view = new AlternateView(new MemoryStream(Encoding.ASCII.GetBytes(MessageText ?? "")), new System.Net.Mime.ContentType(contentType));
                    view.TransferEncoding = System.Net.Mime.TransferEncoding.SevenBit;
                    message.AlternateViews.Add(view);
                }

                if (!string.IsNullOrEmpty(User))
                    client.Credentials = new NetworkCredential(User, Password);
                client.EnableSsl = SSLStartMode == SmtpSSLStartModes.sslAutomatic;

                RemoteCertificateValidationCallback check = (s, certificate, chain, errors) =>
                {
                    var e = new SmtpSSLServerAuthenticationEventArgs { Accept = errors == SslPolicyErrors.None, Status = errors.ToString() };
                    OnSSLServerAuthentication?.Invoke(this, e);
                    return e.Accept;
                };
                var previous = ServicePointManager.ServerCertificateValidationCallback;
                ServicePointManager.ServerCertificateValidationCallback = check;
                try
                {
                    client.Send(message);
                }
                catch (Exception ex)
                {
                    // A failed send goes to OnError with the SMTP status code, or -1 for any other
                    // exception, and the System.Net.Mail exception is then rethrown as it came,
                    // where IPWorks throws its own IPWorksException.
                    OnError?.Invoke(this, new SmtpErrorEventArgs { ErrorCode = ex is SmtpException smtp ? (int)smtp.StatusCode : -1, Description = ex.Message });
                    throw;
                }
                finally
                {
                    ServicePointManager.ServerCertificateValidationCallback = previous;
                }
                OnEndTransfer?.Invoke(this, new SmtpEndTransferEventArgs());
            }
        }
    }
}
