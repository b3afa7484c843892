// Stand-in for DevExpress XPO's XPCollection: the objects a query or an association finds, as a bindable list.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using DevExpress.Data.Filtering;
using DevExpress.Xpo.Metadata;

namespace DevExpress.Xpo {
	/// <summary>
	/// Loads on first use. A query collection holds what Criteria found and what was added; an association
	/// collection holds the session's objects whose back reference names the owner, so both ends stay in
	/// step. Deleted objects are left out unless SelectDeleted.
	/// </summary>
	public class XPCollection : Component, IBindingList, ITypedList {
		private readonly List<XPObject> items = new List<XPObject>();
		private readonly XPObject owner;
		private readonly XPMemberInfo ownerMember;
		private CriteriaOperator criteria;
		private bool loaded;

		public XPCollection() { LoadingEnabled = true; }

		internal XPCollection(Session session, Type objectType) : this() {
			Session = session;
			ObjectType = objectType;
		}

		internal XPCollection(Session session, Type objectType, XPObject owner, PropertyInfo property) : this(session, objectType) {
			this.owner = owner;
			Aggregated = property.IsDefined(typeof(AggregatedAttribute), true);
			AssociationAttribute association = (AssociationAttribute)Attribute.GetCustomAttribute(property, typeof(AssociationAttribute));
			List<XPMemberInfo> members = session.Dictionary.GetClassInfo(objectType).Members;
			// When no back reference carries the same Association name, the first reference to the
			// owner's type is taken instead. XPO pairs the two ends of an association only by that
			// name.
			ownerMember = members.Find(m => m.IsReference && m.MemberType.IsInstanceOfType(owner) && association != null && m.AssociationName == association.Name)
				?? members.Find(m => m.IsReference && m.MemberType.IsInstanceOfType(owner));
			if (ownerMember == null)
				throw new InvalidOperationException(string.Format("{0} has no reference back to {1} for {2}.", objectType.Name, owner.GetType().Name, property.Name));
		}

		public Session Session { get; set; }
		public Type ObjectType { get; set; }
		public bool LoadingEnabled { get; set; }
		public bool SelectDeleted { get; set; }
		public SortingCollection Sorting { get; set; }
		internal bool Aggregated { get; private set; }

		public CriteriaOperator Criteria {
			get { return criteria; }
			set { criteria = value; loaded = false; }
		}

		public int Count { get { return View().Count; } }

		public object this[int index] {
			get { return View()[index]; }
			set { throw new NotSupportedException(); }
		}

		public void Load() { View(); }

		public void Reload() {
			loaded = false;
			items.Clear();
			OnListChanged();
		}

		public int Add(object newObject) {
			View();
			if (owner != null)
				ownerMember.SetValue(newObject, owner);
			else if (!items.Contains((XPObject)newObject))
				items.Add((XPObject)newObject);
			OnListChanged();
			return IndexOf(newObject);
		}

		public void Remove(object theObject) {
			View();
			if (owner == null)
				items.Remove((XPObject)theObject);
			else if (ownerMember.GetValue(theObject) == owner)
				ownerMember.SetValue(theObject, null);
			OnListChanged();
		}

		internal List<XPObject> Snapshot() { return View(); }

		private List<XPObject> View() {
			if (Session == null || ObjectType == null)
				return new List<XPObject>();
			lock (Session) {
				XPClassInfo info = Session.Dictionary.GetClassInfo(ObjectType);
				if (!loaded && LoadingEnabled) {
					if (owner == null) {
						items.Clear();
						items.AddRange(Session.Select(info, criteria, Sorting, 0, SelectDeleted, false));
					}
					else if (owner.Oid > 0)
						Session.Select(info, new BinaryOperator(ownerMember.Name, owner), null, 0, SelectDeleted, false);
					loaded = true;
				}
				List<XPObject> view = owner == null ? new List<XPObject>(items) : Session.ObjectsOf(ObjectType).FindAll(o => ownerMember.GetValue(o) == owner);
				view.RemoveAll(o => o.IsDeleted && !SelectDeleted);
				if (owner != null && Sorting != null)
					view.Sort(Compare);
				return view;
			}
		}

		private int Compare(XPObject x, XPObject y) {
			foreach (SortProperty sort in Sorting) {
				XPMemberInfo member = Session.Dictionary.GetClassInfo(ObjectType).FindMember(sort.PropertyName);
				int result = Comparer.Default.Compare(member.GetValue(x), member.GetValue(y));
				if (result != 0)
					return result;
			}
			return 0;
		}

		public event ListChangedEventHandler ListChanged;

		private void OnListChanged() {
			if (ListChanged != null)
				ListChanged(this, new ListChangedEventArgs(ListChangedType.Reset, -1));
		}

		public IEnumerator GetEnumerator() { return View().GetEnumerator(); }
		public bool Contains(object value) { return View().Contains(value as XPObject); }
		public int IndexOf(object value) { return View().IndexOf(value as XPObject); }
		public void RemoveAt(int index) { Remove(this[index]); }
		public void CopyTo(Array array, int index) { ((ICollection)View()).CopyTo(array, index); }
		void IList.Clear() { foreach (XPObject obj in View()) Remove(obj); }
		void IList.Insert(int index, object value) { Add(value); }
		bool IList.IsFixedSize { get { return false; } }
		bool IList.IsReadOnly { get { return false; } }
		bool ICollection.IsSynchronized { get { return false; } }
		object ICollection.SyncRoot { get { return this; } }

		bool IBindingList.AllowEdit { get { return true; } }
		bool IBindingList.AllowNew { get { return ObjectType != null; } }
		bool IBindingList.AllowRemove { get { return true; } }
		bool IBindingList.SupportsChangeNotification { get { return true; } }
		bool IBindingList.SupportsSearching { get { return false; } }
		bool IBindingList.SupportsSorting { get { return false; } }
		bool IBindingList.IsSorted { get { return false; } }
		PropertyDescriptor IBindingList.SortProperty { get { return null; } }
		ListSortDirection IBindingList.SortDirection { get { return ListSortDirection.Ascending; } }
		/// <summary>A grid's new row: an object of ObjectType in the session, added here (and to the owner of an association).</summary>
		object IBindingList.AddNew() { object obj = Activator.CreateInstance(ObjectType, Session); Add(obj); return obj; }
		void IBindingList.AddIndex(PropertyDescriptor property) { }
		void IBindingList.RemoveIndex(PropertyDescriptor property) { }
		void IBindingList.ApplySort(PropertyDescriptor property, ListSortDirection direction) { throw new NotSupportedException(); }
		void IBindingList.RemoveSort() { }
		int IBindingList.Find(PropertyDescriptor property, object key) { throw new NotSupportedException(); }

		/// <summary>The columns of the object type, or of the element type of a nested collection property.</summary>
		public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors) {
			if (ObjectType == null)
				return new PropertyDescriptorCollection(null);
			if (listAccessors == null || listAccessors.Length == 0)
				return TypeDescriptor.GetProperties(ObjectType);
			Type type = listAccessors[listAccessors.Length - 1].PropertyType;
			return TypeDescriptor.GetProperties(type.IsGenericType ? type.GetGenericArguments()[0] : type);
		}

		public string GetListName(PropertyDescriptor[] listAccessors) { return ObjectType == null ? string.Empty : ObjectType.Name; }
	}

	public class XPCollection<T> : XPCollection, IEnumerable<T> where T : XPObject {
		public XPCollection(Session session) : base(session, typeof(T)) { }

		internal XPCollection(Session session, XPObject owner, PropertyInfo property) : base(session, typeof(T), owner, property) { }

		public new T this[int index] { get { return (T)base[index]; } }

		public new IEnumerator<T> GetEnumerator() {
			foreach (T obj in Snapshot())
				yield return obj;
		}
	}
}
