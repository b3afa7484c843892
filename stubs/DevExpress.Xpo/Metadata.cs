// Stand-in for DevExpress XPO metadata: how a persistent class maps to a table and its columns.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace DevExpress.Xpo {
	[AttributeUsage(AttributeTargets.Property)]
	public class AssociationAttribute : Attribute {
		public AssociationAttribute(string name) { Name = name; }
		internal string Name { get; private set; }
	}

	/// <summary>Children saved and deleted with their owner.</summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class AggregatedAttribute : Attribute { }

	/// <summary>A property kept in memory only, with no column.</summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class NonPersistentAttribute : Attribute { }

	/// <summary>The column a property is stored in.</summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class PersistentAttribute : Attribute {
		public PersistentAttribute(string mapTo) { MapTo = mapTo; }
		internal string MapTo { get; private set; }
	}

	/// <summary>A string column's length; -1 is unlimited, the default 100.</summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class SizeAttribute : Attribute {
		public SizeAttribute(int size) { Size = size; }
		internal int Size { get; private set; }
	}
}

namespace DevExpress.Xpo.Metadata {
	public class XPDictionary {
		private readonly Dictionary<Type, XPClassInfo> classes = new Dictionary<Type, XPClassInfo>();

		public XPClassInfo GetClassInfo(Type classType) {
			lock (classes) {
				XPClassInfo info;
				if (!classes.TryGetValue(classType, out info))
					classes.Add(classType, info = new XPClassInfo(classType));
				return info;
			}
		}
	}

	/// <summary>A persistent class: its table, named after the class, and one column per stored property.</summary>
	public class XPClassInfo {
		internal readonly List<XPMemberInfo> Members = new List<XPMemberInfo>();
		internal readonly List<PropertyInfo> AggregatedCollections = new List<PropertyInfo>();

		internal XPClassInfo(Type classType) {
			ClassType = classType;
			TableName = classType.Name;
			foreach (PropertyInfo property in classType.GetProperties(BindingFlags.Public | BindingFlags.Instance)) {
				if (property.DeclaringType == typeof(XPObject) || property.GetIndexParameters().Length > 0 || property.IsDefined(typeof(NonPersistentAttribute), true))
					continue;
				if (property.CanRead && property.GetSetMethod() != null && XPMemberInfo.IsStored(property.PropertyType))
					Members.Add(new XPMemberInfo(property));
				else if (typeof(XPCollection).IsAssignableFrom(property.PropertyType) && property.IsDefined(typeof(AggregatedAttribute), true))
					AggregatedCollections.Add(property);
			}
		}

		internal Type ClassType { get; private set; }
		internal string TableName { get; private set; }

		internal XPMemberInfo FindMember(string propertyName) {
			return Members.Find(m => string.Equals(m.Name, propertyName, StringComparison.OrdinalIgnoreCase));
		}
	}

	internal class XPMemberInfo {
		/// <summary>
		/// Only these types, enums and persistent objects count as stored. A property of another
		/// type, such as uint, sbyte, ulong or TimeSpan, gets no column here and is skipped,
		/// whereas XPO stores those types as well.
		/// </summary>
		private static readonly Type[] stored = { typeof(string), typeof(bool), typeof(byte), typeof(short), typeof(int), typeof(long), typeof(float), typeof(double), typeof(decimal), typeof(DateTime), typeof(Guid), typeof(char), typeof(byte[]) };
		private readonly PropertyInfo property;

		internal XPMemberInfo(PropertyInfo property) {
			this.property = property;
			PersistentAttribute persistent = (PersistentAttribute)Attribute.GetCustomAttribute(property, typeof(PersistentAttribute));
			MappingField = persistent != null && !string.IsNullOrEmpty(persistent.MapTo) ? persistent.MapTo : property.Name;
			SizeAttribute size = (SizeAttribute)Attribute.GetCustomAttribute(property, typeof(SizeAttribute));
			Size = size != null ? size.Size : 100;
			AssociationAttribute association = (AssociationAttribute)Attribute.GetCustomAttribute(property, typeof(AssociationAttribute));
			AssociationName = association != null ? association.Name : null;
		}

		public string Name { get { return property.Name; } }
		public Type MemberType { get { return property.PropertyType; } }
		public string MappingField { get; private set; }
		public int Size { get; private set; }
		public string AssociationName { get; private set; }
		public bool IsReference { get { return typeof(XPObject).IsAssignableFrom(property.PropertyType); } }

		public object GetValue(object theObject) { return property.GetValue(theObject, null); }
		public void SetValue(object theObject, object value) { property.SetValue(theObject, value, null); }

		internal static bool IsStored(Type type) {
			type = Nullable.GetUnderlyingType(type) ?? type;
			return type.IsEnum || Array.IndexOf(stored, type) >= 0 || typeof(XPObject).IsAssignableFrom(type);
		}
	}
}
