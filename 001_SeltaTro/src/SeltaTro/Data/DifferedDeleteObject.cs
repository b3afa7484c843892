/*
 * BaseObject whose delete marks the object inactive and saves it. Every new object starts with
 * Active set to true.
 */
using System.Data;
using VistaDB.Provider;
using System.Data.SqlClient;

namespace SeltaTro.Data
{
	public class DifferedDeleteObject : BaseObject
	{
		public DifferedDeleteObject(Session Session)
			: base(Session)
		{
		}

		public DifferedDeleteObject(Session Session, DataRow row)
			: base(Session, row)
		{
		}

		public override void AfterConstruction()
		{
			base.AfterConstruction();
			Active = true;
		}

		public override void OnDelete()
		{
			Active = false;
			Save();
		}

		public bool Active { get; set; }
	}
}
