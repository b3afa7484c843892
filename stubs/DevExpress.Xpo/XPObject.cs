// Stand-in for DevExpress XPO's XPObject: a persistent object with an integer Oid, saved and deleted through its Session.
using System.Collections.Generic;
using System.ComponentModel;

namespace DevExpress.Xpo {
	/// <summary>Saved at once by Save(); a grid's EndEdit saves it too. Delete() only marks the row deleted.</summary>
	public class XPObject : INotifyPropertyChanged, IEditableObject {
		private readonly Dictionary<string, XPCollection> collections = new Dictionary<string, XPCollection>();
		internal int LockField;
		internal bool Loading;
		internal bool Saving;

		public XPObject(Session session) {
			Session = session;
			Oid = -1;
			session.Register(this);
		}

		public int Oid { get; internal set; }
		public Session Session { get; private set; }
		public bool IsDeleted { get; internal set; }
		protected bool IsLoading { get { return Loading; } }
		protected bool IsSaving { get { return Saving; } }

		public event PropertyChangedEventHandler PropertyChanged;

		public void Save() { Session.Save(this, new HashSet<XPObject>()); }
		public void Delete() { Session.Delete(this); }
		public void Reload() { Session.Reload(this, false); }

		protected bool SetPropertyValue<T>(string propertyName, ref T propertyValueHolder, T newValue) {
			if (EqualityComparer<T>.Default.Equals(propertyValueHolder, newValue))
				return false;
			propertyValueHolder = newValue;
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			return true;
		}

		/// <summary>The objects whose reference of the same [Association] names this one; one collection per property.</summary>
		protected XPCollection<T> GetCollection<T>(string propertyName) where T : XPObject {
			lock (collections) {
				XPCollection collection;
				if (!collections.TryGetValue(propertyName, out collection))
					collections.Add(propertyName, collection = new XPCollection<T>(Session, this, GetType().GetProperty(propertyName)));
				return (XPCollection<T>)collection;
			}
		}

		internal List<XPCollection> Collections {
			get { lock (collections) return new List<XPCollection>(collections.Values); }
		}

		void IEditableObject.BeginEdit() { }
		void IEditableObject.CancelEdit() { }
		void IEditableObject.EndEdit() { Save(); }
	}
}
