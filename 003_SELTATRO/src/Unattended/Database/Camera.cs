/*
 * XPO persistent class for one camera of an UnattendedStation, linked through the
 * UnattendedStation-Cameras association. StationManager starts a monitor only for rows with
 * Enabled set, using Description and URL; Size(-1) gives URL unlimited length.
 */
using System;
using DevExpress.Xpo;

namespace Unattended.Database {
    public class Camera : XPObject {
        public Camera(DevExpress.Xpo.Session session) : base(session) { }

        [Association(@"UnattendedStation-Cameras")]
        public UnattendedStation Station { get; set; }

        public bool Enabled { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// The snapshot's file name; [Field] takes the field's entry.
        /// </summary>
        public string Naming { get; set; }

        [Size(-1)]
        public string URL { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }

        public CameraAuthorization Authorization { get; set; }
    }
}
