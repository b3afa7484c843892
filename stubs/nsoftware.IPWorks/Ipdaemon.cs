// Stand-in for nsoftware IPWorks Ipdaemon: a TCP server on TcpListener that accepts connections and
// sends each one its DataToSend.
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace nsoftware.IPWorks
{
    public class IpdaemonConnectionRequestEventArgs : EventArgs
    {
        public bool Accept { get; set; } = true;
    }

    public class Connection
    {
        private readonly Ipdaemon daemon;
        internal readonly TcpClient Client;

        internal Connection(Ipdaemon daemon, string id, TcpClient client)
        {
            this.daemon = daemon;
            ConnectionId = id;
            Client = client;
        }

        public string ConnectionId { get; private set; }

        public string DataToSend
        {
            set
            {
                var data = Ipport.Bytes.GetBytes(value);
                try
                {
                    Client.GetStream().Write(data, 0, data.Length);
                }
                catch (Exception)
                {
                    daemon.Drop(this);
                    throw;
                }
            }
        }
    }

    public class Ipdaemon : Component
    {
        public delegate void OnConnectionRequestHandler(object sender, IpdaemonConnectionRequestEventArgs e);

        public event OnConnectionRequestHandler OnConnectionRequest;

        private TcpListener listener;
        private int lastId;

        public Ipdaemon(IContainer container)
        {
            container.Add(this);
        }

        public string About { get; set; }
        public int LocalPort { get; set; }
        public ConcurrentDictionary<string, Connection> Connections { get; } = new ConcurrentDictionary<string, Connection>();

        public bool Listening
        {
            get { return listener != null; }
            set
            {
                if (value && listener == null)
                {
                    listener = new TcpListener(IPAddress.Any, LocalPort);
                    listener.Start();
                    new Thread(Accept) { IsBackground = true }.Start(listener);
                }
                else if (!value && listener != null)
                {
                    listener.Stop();
                    listener = null;
                }
            }
        }

        private void Accept(object state)
        {
            var server = (TcpListener)state;
            while (true)
            {
                TcpClient client;
                try
                {
                    client = server.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                var e = new IpdaemonConnectionRequestEventArgs();
                OnConnectionRequest?.Invoke(this, e);
                if (!e.Accept)
                {
                    client.Close();
                    continue;
                }
                var id = Interlocked.Increment(ref lastId).ToString();
                // Accepted clients are stored but never read, and this stub has no data-in or
                // disconnect event. A client closed by the peer stays in Connections until a write
                // to it fails, whereas IPWorks raises DataIn and Disconnected and drops the
                // connection itself.
                Connections[id] = new Connection(this, id, client);
            }
        }

        internal void Drop(Connection connection)
        {
            Connection removed;
            Connections.TryRemove(connection.ConnectionId, out removed);
            connection.Client.Close();
        }

        public void Shutdown()
        {
            Listening = false;
            foreach (var connection in Connections.Values)
                Drop(connection);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Shutdown();
            base.Dispose(disposing);
        }
    }
}
