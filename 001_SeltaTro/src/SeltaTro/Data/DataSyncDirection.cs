using System.Data.Common;

using System.Net.Sockets;
using System.Xml.Schema;

namespace SeltaTro.Data
{
    /// <summary>
    /// Data Synchronize Direction
    /// </summary>
    public enum DataSyncDirection
    {
        /// <summary>Synchronize from remote to local and Local to remote</summary>
        Both,
        /// <summary>Synchronize from local to remote</summary>
        LocalToRemote,
        /// <summary>Synchronize from remote to local</summary>
        RemoteToLocal
    }
}
