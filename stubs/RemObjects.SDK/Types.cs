// Stand-in for the RemObjects SDK types: Binary, complex types, type activators and the attributes on them.
using System;
using System.ComponentModel;
using System.IO;

namespace RemObjects.SDK.Types
{
	/// <summary>Binary data; sent from its start whatever its position, read back at position 0.</summary>
	public class Binary : MemoryStream { }

	/// <summary>A structure sent as its own named fields.</summary>
	public abstract class ComplexType : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		public abstract void ReadComplex(Serializer serializer);
		public abstract void WriteComplex(Serializer serializer);

		protected void TriggerPropertyChanged(string propertyName)
		{
			var handler = PropertyChanged;
			if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}



namespace RemObjects.SDK
{
	public interface ITypeActivator { object CreateInstance(); }

	public abstract class TypeActivator : ITypeActivator { public abstract object CreateInstance(); }

	[AttributeUsage(AttributeTargets.Class)]
	public class ActivatorAttribute : Attribute { }

	/// <summary>Marks a type that travels in messages; ActivatorClass builds the empty instance that is then read.</summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Enum)]
	public class RemotableAttribute : Attribute { public Type ActivatorClass { get; set; } }

	[AttributeUsage(AttributeTargets.Property)]
	public class StreamAsAttribute : Attribute
	{
		public StreamAsAttribute(StreamingFormat format) { }
	}

	[AttributeUsage(AttributeTargets.Interface)]
	public class EventSinkAttribute : Attribute
	{
		public string Name { get; set; }
		public Type InvokerClass { get; set; }
	}

	public interface IROEventSink { }

	/// <summary>The receivers an event is handed to.</summary>
	public interface IROEventSinkHandlers
	{
		int Count { get; }
		object this[int index] { get; }
	}

	public abstract class EventSinkInvoker { }

	/// <summary>Holds what an invoker read or made for one call. A Binary holds only managed memory and is left
	/// to the collector, because the service may keep a Bitmap on it after the call.</summary>
	public sealed class ObjectDisposer : IDisposable
	{
		readonly System.Collections.Generic.List<object> objects;

		public ObjectDisposer(int capacity) { objects = new System.Collections.Generic.List<object>(capacity); }

		public void Add(object value) { objects.Add(value); }

		public void Dispose() { objects.Clear(); }
	}
}
