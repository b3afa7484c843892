using System;
using DevExpress.Xpo;

namespace Unattended.Database {
    /// <summary>
    /// A business database that the sequences read and write through Repository.
    /// </summary>
    public class Database : XPObject {
        public Database(DevExpress.Xpo.Session session) : base(session) { }
        public override string ToString() {
            return this.Name;
        }

        /// <summary>
        /// Which tables the database holds: SolleNia has Inbound, Ticket and Truck, ScaleIt has
        /// Orders and OrderLines, Generic only what the tables' SQL names.
        /// </summary>
        public enum DbSchema { Generic, SolleNia, ScaleIt }

        /// <summary>
        /// Ticket: the inbound record is numbered when it is written.
        /// </summary>
        public enum TicketNumber { None, Ticket }

        public string Name { get; set; }

        public string Provider { get; set; }

        public string Server { get; set; }

        public int Port { get; set; }

        public string UserId { get; set; }

        public string Password { get; set; }

        public string FileName { get; set; }

        [Size(-1)]
        public string Parameters { get; set; }

        public DbSchema Schema { get; set; }

        public TicketNumber GenerateTicket { get; set; }

        public int CardTimer { get; set; }
    }
}
