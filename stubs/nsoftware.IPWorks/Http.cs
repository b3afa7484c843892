// Stand-in for nsoftware IPWorks Http: Get on HttpWebRequest with the chosen auth scheme, into
// LocalFile or, when that is empty, into TransferredDataB.
using System;
using System.ComponentModel;
using System.IO;
using System.Net;

namespace nsoftware.IPWorks
{
    public enum HttpAuthSchemes { authBasic, authDigest, authProprietary, authNone, authNtlm, authNegotiate }

    public class HttpConnectedEventArgs : EventArgs
    {
        public int StatusCode { get; set; }
        public string Description { get; set; }
    }

    public class HttpConnectionStatusEventArgs : EventArgs
    {
        public int StatusCode { get; set; }
        public string Description { get; set; }
    }

    public class HttpDisconnectedEventArgs : EventArgs
    {
        public int StatusCode { get; set; }
        public string Description { get; set; }
    }

    public class HttpEndTransferEventArgs : EventArgs { }

    public class HttpErrorEventArgs : EventArgs
    {
        public int ErrorCode { get; set; }
        public string Description { get; set; }
    }

    public class HttpStatusEventArgs : EventArgs
    {
        public int StatusCode { get; set; }
        public string Description { get; set; }
    }

    public class Http : Component
    {
        public delegate void OnConnectedHandler(object sender, HttpConnectedEventArgs e);
        public delegate void OnConnectionStatusHandler(object sender, HttpConnectionStatusEventArgs e);
        public delegate void OnDisconnectedHandler(object sender, HttpDisconnectedEventArgs e);
        public delegate void OnEndTransferHandler(object sender, HttpEndTransferEventArgs e);
        public delegate void OnErrorHandler(object sender, HttpErrorEventArgs e);
        public delegate void OnStatusHandler(object sender, HttpStatusEventArgs e);

        public event OnConnectedHandler OnConnected;
        /// <summary>
        /// This stub never raises OnConnectionStatus, while IPWorks raises it during connection
        /// setup.
        /// </summary>
        public event OnConnectionStatusHandler OnConnectionStatus;
        public event OnDisconnectedHandler OnDisconnected;
        public event OnEndTransferHandler OnEndTransfer;
        public event OnErrorHandler OnError;
        public event OnStatusHandler OnStatus;

        public Http() { }

        public Http(IContainer container)
        {
            container.Add(this);
        }

        public string About { get; set; }
        /// <summary>Seconds; 0 waits without limit.</summary>
        public int Timeout { get; set; } = 60;
        public string URL { get; set; }
        public HttpAuthSchemes AuthScheme { get; set; } = HttpAuthSchemes.authBasic;
        public string User { get; set; }
        public string Password { get; set; }
        public string LocalFile { get; set; }
        public byte[] TransferredDataB { get; private set; } = new byte[0];

        public void Get(string url)
        {
            URL = url;
            TransferredDataB = new byte[0];
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Timeout = Timeout > 0 ? Timeout * 1000 : System.Threading.Timeout.Infinite;
            string scheme = AuthScheme == HttpAuthSchemes.authBasic ? "Basic" :
                AuthScheme == HttpAuthSchemes.authDigest ? "Digest" :
                AuthScheme == HttpAuthSchemes.authNtlm ? "NTLM" :
                AuthScheme == HttpAuthSchemes.authNegotiate ? "Negotiate" : null;
            // The credentials go into a CredentialCache, so HttpWebRequest sends them only after
            // the server answers 401 with a matching challenge. IPWorks sends Basic credentials
            // with the first request.
            if (scheme != null && !string.IsNullOrEmpty(User))
            {
                var credentials = new CredentialCache();
                credentials.Add(new Uri(url), scheme, new NetworkCredential(User, Password));
                request.Credentials = credentials;
            }
            try
            {
                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    OnConnected?.Invoke(this, new HttpConnectedEventArgs { StatusCode = 0, Description = "OK" });
                    OnStatus?.Invoke(this, new HttpStatusEventArgs { StatusCode = (int)response.StatusCode, Description = response.StatusDescription });
                    using (var body = response.GetResponseStream())
                    {
                        if (string.IsNullOrEmpty(LocalFile))
                        {
                            var data = new MemoryStream();
                            body.CopyTo(data);
                            TransferredDataB = data.ToArray();
                        }
                        else
                        {
                            using (var file = File.Create(LocalFile))
                                body.CopyTo(file);
                        }
                    }
                }
            }
            catch (WebException ex)
            {
                var status = ex.Response as HttpWebResponse;
                OnError?.Invoke(this, new HttpErrorEventArgs { ErrorCode = status != null ? (int)status.StatusCode : (int)ex.Status, Description = ex.Message });
                // A 4xx or 5xx reply arrives here as a WebException and is rethrown as is. Callers
                // therefore see a WebException rather than the IPWorks exception type, and
                // OnEndTransfer and OnDisconnected are not raised.
                throw;
            }
            OnEndTransfer?.Invoke(this, new HttpEndTransferEventArgs());
            OnDisconnected?.Invoke(this, new HttpDisconnectedEventArgs { StatusCode = 0, Description = "OK" });
        }
    }
}
