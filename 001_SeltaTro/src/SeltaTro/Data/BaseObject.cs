/*
 * SimpleObject with a Guid primary key, Oid, that AfterConstruction fills with a new Guid once the
 * base class's own setup has run.
 */
using System;
using System.Data;

namespace SeltaTro.Data
{
    public class BaseObject : SimpleObject
    {
        [PrimaryKey]
        public Guid Oid { get; set; }

        public BaseObject(Session Session) : base(Session)
        {
        }

        public BaseObject(Session Session, DataRow row) : base(Session, row)
        {
        }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
            Oid = Guid.NewGuid();
        }
    }
}
