using System;
using System.Data;

namespace SeltaTro.Data
{
    /// <summary>
    /// One instance is reused for every row of a pass, so handlers should not keep references to
    /// it.
    /// </summary>
    public class DataSyncRowEventArgs
    {
        DataSync _Sync;

        public DataSyncRowEventArgs(DataSync sync)
        {
            _Sync = sync;
            Skip = false;
        }

        /// <summary>
        /// Set by a handler to stop the current pass over the remaining rows.
        /// </summary>
        public bool Abort { get; set; }

        public DataRow Destination { get; set; }

        public DataSyncDirection Direction { get; set; }

        public Exception Error { get; set; }

        /// <summary>
        /// Gets or set a DataSyncJob for the current event
        /// </summary>
        public DataSyncJob Job { get; set; }

        /// <summary>
        /// Skips the current operation
        /// </summary>
        public bool Skip { get; set; }

        public DataRow Source { get; set; }

        /// <summary>
        /// Gets the DataSync object that triggered the event
        /// </summary>
        public DataSync Sync
        {
            get { return _Sync; }
        }
    }
}
