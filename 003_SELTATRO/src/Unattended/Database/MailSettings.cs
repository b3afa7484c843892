/*
 * XPO persistent class for one set of outgoing mail settings: server, port, Secure flag,
 * credentials, sender and recipient.
 */
using System;
using DevExpress.Xpo;

namespace Unattended.Database {
    public class MailSettings : XPObject {
        public MailSettings(DevExpress.Xpo.Session session) : base(session) { }

        public string MailServer { get; set; }

        public int Port { get; set; }

        public bool Secure { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }

        public string From { get; set; }

        public string SendTo { get; set; }
    }
}
