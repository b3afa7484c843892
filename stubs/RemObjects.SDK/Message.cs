// Stand-in for the RemObjects SDK messages: named, typed values written to and read from a stream.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Text;
using RemObjects.SDK.IO;
using RemObjects.SDK.Types;

namespace RemObjects.SDK
{
	public enum StreamingFormat { Default, AnsiString, Native }

	public interface IMessage
	{
		void InitializeRequestMessage(IClientChannel channel, string library, string interfaceName, string messageName);
		void InitializeResponseMessage(Server.IServerChannelInfo channelInfo, string library, string interfaceName, string messageName);
		void InitializeEventMessage(Server.IServerEventChannel channel, string interfaceName, string messageName);
		void FinalizeMessage();
		void Clear();
		void WriteAnsiString(string name, string value);
		void WriteInt32(string name, int value);
		void WriteBoolean(string name, bool value);
		void WriteDouble(string name, double value);
		void WriteDateTime(string name, DateTime value);
		void Write(string name, object value, Type type, StreamingFormat format);
		string ReadAnsiString(string name);
		int ReadInt32(string name);
		bool ReadBoolean(string name);
		double ReadDouble(string name);
		DateTime ReadDateTime(string name);
		object Read(string name, Type type, StreamingFormat format);
	}

	/// <summary>Named values in write order; a complex type writes its fields into a nested one.</summary>
	public class Serializer
	{
		readonly List<KeyValuePair<string, object>> fields = new List<KeyValuePair<string, object>>();

		internal Serializer() { }

		public bool RecordStrictOrder { get { return true; } }

		public string ReadAnsiString(string name) { return (string)Read(name, typeof(string), StreamingFormat.AnsiString); }
		public int ReadInt32(string name) { return (int)Read(name, typeof(int), StreamingFormat.Default); }
		public long ReadInt64(string name) { return (long)Read(name, typeof(long), StreamingFormat.Default); }
		internal bool ReadBoolean(string name) { return (bool)Read(name, typeof(bool), StreamingFormat.Default); }
		internal double ReadDouble(string name) { return (double)Read(name, typeof(double), StreamingFormat.Default); }
		internal DateTime ReadDateTime(string name) { return (DateTime)Read(name, typeof(DateTime), StreamingFormat.Default); }

		public void WriteAnsiString(string name, string value) { Write(name, value, typeof(string), StreamingFormat.AnsiString); }
		public void WriteInt32(string name, int value) { Write(name, value, typeof(int), StreamingFormat.Default); }
		public void WriteInt64(string name, long value) { Write(name, value, typeof(long), StreamingFormat.Default); }
		internal void WriteBoolean(string name, bool value) { Write(name, value, typeof(bool), StreamingFormat.Default); }
		internal void WriteDouble(string name, double value) { Write(name, value, typeof(double), StreamingFormat.Default); }
		internal void WriteDateTime(string name, DateTime value) { Write(name, value, typeof(DateTime), StreamingFormat.Default); }

		public object Read(string name, Type type, StreamingFormat format)
		{
			foreach (var field in fields)
				if (field.Key == name)
					return FromWire(field.Value, type);
			throw new InvalidOperationException(string.Format("The message holds no value named '{0}'", name));
		}

		public void Write(string name, object value, Type type, StreamingFormat format)
		{
			fields.Add(new KeyValuePair<string, object>(name, ToWire(value, type)));
		}

		internal void Clear() { fields.Clear(); }

		static object ToWire(object value, Type type)
		{
			if (value == null) return null;
			if (value is MemoryStream) return ((MemoryStream)value).ToArray();
			if (value is ComplexType)
			{
				var nested = new Serializer();
				((ComplexType)value).WriteComplex(nested);
				return nested;
			}
			if (type.IsArray)
			{
				var array = (Array)value;
				var items = new object[array.Length];
				for (int i = 0; i < items.Length; i++)
					items[i] = ToWire(array.GetValue(i), type.GetElementType());
				return items;
			}
			if (type.IsEnum) return Convert.ToInt32(value);
			return value;
		}

		static object FromWire(object wire, Type type)
		{
			if (wire == null) return type.IsValueType ? System.Activator.CreateInstance(type) : null;
			if (typeof(Binary).IsAssignableFrom(type))
			{
				var bytes = (byte[])wire;
				var binary = new Binary();
				binary.Write(bytes, 0, bytes.Length);
				binary.Position = 0;
				return binary;
			}
			if (typeof(ComplexType).IsAssignableFrom(type))
			{
				var remotable = (RemotableAttribute)Attribute.GetCustomAttribute(type, typeof(RemotableAttribute));
				var instance = remotable != null && remotable.ActivatorClass != null
					? ((ITypeActivator)System.Activator.CreateInstance(remotable.ActivatorClass)).CreateInstance()
					: System.Activator.CreateInstance(type);
				((ComplexType)instance).ReadComplex((Serializer)wire);
				return instance;
			}
			if (type.IsArray)
			{
				var items = (object[])wire;
				var array = Array.CreateInstance(type.GetElementType(), items.Length);
				for (int i = 0; i < items.Length; i++)
					array.SetValue(FromWire(items[i], type.GetElementType()), i);
				return array;
			}
			if (type.IsEnum) return Enum.ToObject(type, wire);
			return Convert.ChangeType(wire, type);
		}

		internal void Save(BinaryWriter writer)
		{
			writer.Write(fields.Count);
			foreach (var field in fields)
			{
				writer.Write(field.Key);
				MessageFormat.SaveValue(writer, field.Value);
			}
		}

		internal void Load(BinaryReader reader)
		{
			fields.Clear();
			for (int count = reader.ReadInt32(); count > 0; count--)
			{
				string name = reader.ReadString();
				fields.Add(new KeyValuePair<string, object>(name, MessageFormat.LoadValue(reader)));
			}
		}
	}

	/// <summary>A request, response or event: library, interface and message name, then the values.</summary>
	public abstract class Message : Component, IMessage
	{
		readonly Serializer values = new Serializer();

		internal string LibraryName { get; private set; }
		internal string InterfaceName { get; private set; }
		internal string MessageName { get; private set; }

		void Initialize(string library, string interfaceName, string messageName)
		{
			values.Clear();
			LibraryName = library;
			InterfaceName = interfaceName;
			MessageName = messageName;
		}

		public void InitializeRequestMessage(IClientChannel channel, string library, string interfaceName, string messageName) { Initialize(library, interfaceName, messageName); }
		public void InitializeResponseMessage(Server.IServerChannelInfo channelInfo, string library, string interfaceName, string messageName) { Initialize(library, interfaceName, messageName); }
		public void InitializeEventMessage(Server.IServerEventChannel channel, string interfaceName, string messageName) { Initialize(null, interfaceName, messageName); }
		public void FinalizeMessage() { }
		public void Clear() { Initialize(null, null, null); }

		public void WriteAnsiString(string name, string value) { values.WriteAnsiString(name, value); }
		public void WriteInt32(string name, int value) { values.WriteInt32(name, value); }
		public void WriteBoolean(string name, bool value) { values.WriteBoolean(name, value); }
		public void WriteDouble(string name, double value) { values.WriteDouble(name, value); }
		public void WriteDateTime(string name, DateTime value) { values.WriteDateTime(name, value); }
		public void Write(string name, object value, Type type, StreamingFormat format) { values.Write(name, value, type, format); }
		public string ReadAnsiString(string name) { return values.ReadAnsiString(name); }
		public int ReadInt32(string name) { return values.ReadInt32(name); }
		public bool ReadBoolean(string name) { return values.ReadBoolean(name); }
		public double ReadDouble(string name) { return values.ReadDouble(name); }
		public DateTime ReadDateTime(string name) { return values.ReadDateTime(name); }
		public object Read(string name, Type type, StreamingFormat format) { return values.Read(name, type, format); }

		/// <summary>A fresh, empty message of the same kind, so that each call has its own.</summary>
		internal Message CreateEmpty() { return (Message)System.Activator.CreateInstance(GetType()); }

		internal void WriteToStream(Stream stream)
		{
			var writer = new BinaryWriter(stream, Encoding.UTF8);
			writer.Write(LibraryName ?? "");
			writer.Write(InterfaceName ?? "");
			writer.Write(MessageName ?? "");
			values.Save(writer);
			writer.Flush();
		}

		internal void ReadFromStream(Stream stream)
		{
			var reader = new BinaryReader(stream, Encoding.UTF8);
			Initialize(reader.ReadString(), reader.ReadString(), reader.ReadString());
			values.Load(reader);
		}
	}

	// The three kinds share one format.
	public class BinMessage : Message { }
	/// <summary>
	/// SoapMessage and JsonMessage write the same binary layout as BinMessage here, unlike
	/// RemObjects, where SoapMessage writes SOAP XML and JsonMessage writes JSON. So only a peer
	/// that uses this same stub can read what they send.
	/// </summary>
	public class SoapMessage : Message { }
	public class JsonMessage : Message
	{
		/// <summary>
		/// WrapResult, SessionIdAsId and SendExtendedException are only stored in this stub and
		/// change nothing that is written or read. In RemObjects they shape the JSON of a message.
		/// </summary>
		public bool WrapResult { get; set; }
		public bool SessionIdAsId { get; set; }
		public bool SendExtendedException { get; set; }
	}
}

namespace RemObjects.SDK.IO
{
	/// <summary>The stream format of a message's values.</summary>
	internal static class MessageFormat
	{
		// One tag byte a value: 0 null, 1 string, 2 int, 3 long, 4 bool, 5 double, 6 DateTime, 7 bytes, 8 array, 9 complex.
		internal static void SaveValue(BinaryWriter writer, object value)
		{
			if (value == null) writer.Write((byte)0);
			else if (value is string) { writer.Write((byte)1); writer.Write((string)value); }
			else if (value is int) { writer.Write((byte)2); writer.Write((int)value); }
			else if (value is long) { writer.Write((byte)3); writer.Write((long)value); }
			else if (value is bool) { writer.Write((byte)4); writer.Write((bool)value); }
			else if (value is double) { writer.Write((byte)5); writer.Write((double)value); }
			else if (value is DateTime) { writer.Write((byte)6); writer.Write(((DateTime)value).ToBinary()); }
			else if (value is byte[]) { writer.Write((byte)7); writer.Write(((byte[])value).Length); writer.Write((byte[])value); }
			else if (value is object[])
			{
				writer.Write((byte)8);
				writer.Write(((object[])value).Length);
				foreach (object item in (object[])value)
					SaveValue(writer, item);
			}
			else if (value is Serializer) { writer.Write((byte)9); ((Serializer)value).Save(writer); }
			else throw new NotSupportedException("Cannot stream a value of type " + value.GetType());
		}

		internal static object LoadValue(BinaryReader reader)
		{
			switch (reader.ReadByte())
			{
				case 0: return null;
				case 1: return reader.ReadString();
				case 2: return reader.ReadInt32();
				case 3: return reader.ReadInt64();
				case 4: return reader.ReadBoolean();
				case 5: return reader.ReadDouble();
				case 6: return DateTime.FromBinary(reader.ReadInt64());
				case 7: return reader.ReadBytes(reader.ReadInt32());
				case 8:
					var items = new object[reader.ReadInt32()];
					for (int i = 0; i < items.Length; i++)
						items[i] = LoadValue(reader);
					return items;
				case 9:
					var nested = new Serializer();
					nested.Load(reader);
					return nested;
				default: throw new InvalidDataException("Unknown value in message");
			}
		}
	}
}
