// Stand-in for nsoftware IPWorks Ipport: a TCP client on TcpClient; received bytes come in OnDataIn
// as text, one character a byte.
using System;
using System.ComponentModel;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace nsoftware.IPWorks
{
    public class IpportDataInEventArgs : EventArgs
    {
        public string Text { get; set; }
    }

    public class IpportReadyToSendEventArgs : EventArgs { }

    public class Ipport : Component
    {
        internal static readonly Encoding Bytes = Encoding.GetEncoding("ISO-8859-1");

        public delegate void OnDataInHandler(object sender, IpportDataInEventArgs e);
        public delegate void OnReadyToSendHandler(object sender, IpportReadyToSendEventArgs e);

        public event OnDataInHandler OnDataIn;
        public event OnReadyToSendHandler OnReadyToSend;

        private TcpClient client;

        public Ipport(IContainer container)
        {
            container.Add(this);
        }

        public string About { get; set; }

        public bool Connected
        {
            get { return client != null && client.Client != null && client.Connected; }
        }

        public string DataToSend
        {
            set
            {
                var data = Bytes.GetBytes(value);
                client.GetStream().Write(data, 0, data.Length);
            }
        }

        public void Connect(string host, int port)
        {
            Disconnect();
            client = new TcpClient(host, port);
            new Thread(Read) { IsBackground = true }.Start(client);
            OnReadyToSend?.Invoke(this, new IpportReadyToSendEventArgs());
        }

        private void Read(object state)
        {
            var tcp = (TcpClient)state;
            var buffer = new byte[1024];
            try
            {
                int count;
                while ((count = tcp.GetStream().Read(buffer, 0, buffer.Length)) > 0)
                    OnDataIn?.Invoke(this, new IpportDataInEventArgs { Text = Bytes.GetString(buffer, 0, count) });
            }
            catch (Exception)
            {
            }
            // When the peer closes, the loop ends and the socket is closed without any event,
            // whereas IPWorks raises OnDisconnected.
            tcp.Close();
        }

        public void Disconnect()
        {
            if (client != null)
            {
                client.Close();
                client = null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Disconnect();
            base.Dispose(disposing);
        }
    }
}
