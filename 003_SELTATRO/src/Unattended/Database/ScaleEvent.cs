/*
 * Stores one logged event through XPO: its time, the area it concerns, its severity and its
 * message.
 */
using System;
using DevExpress.Xpo;

namespace Unattended.Database {
    /// <summary>
    /// A row of the event log that Manager lists.
    /// </summary>
    public class ScaleEvent : XPObject {
        public ScaleEvent(DevExpress.Xpo.Session session) : base(session) { }

        public enum EventCategory { Database, Scale, Station }

        public enum EventSeverity { High, Medium, Error }

        public DateTime Time { get; set; }

        public EventCategory Category { get; set; }

        public EventSeverity Severity { get; set; }

        /// <summary>
        /// Size -1 leaves the message column unlimited in length.
        /// </summary>
        [Size(-1)]
        public string Message { get; set; }
    }
}
