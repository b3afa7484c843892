// Replacement for SQL Server, which can't be had here: the TDS token stream it writes (pre-login, login
// acknowledgement, column metadata, rows, DONE, errors) and the typed values of an RPC's parameters it reads.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace SqlServer
{
	/// <summary>A reply being written: tokens in the client's byte order.</summary>
	public class Tokens
	{
		static readonly byte[] collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
		readonly MemoryStream data = new MemoryStream();
		readonly BinaryWriter w;

		public Tokens()
		{
			w = new BinaryWriter(data, Encoding.Unicode);
		}

		public byte[] ToArray()
		{
			w.Flush();
			return data.ToArray();
		}

		void BString(string s)
		{
			w.Write((byte)s.Length);
			w.Write(Encoding.Unicode.GetBytes(s));
		}

		void UsString(string s)
		{
			w.Write((ushort)s.Length);
			w.Write(Encoding.Unicode.GetBytes(s));
		}

		/// <summary>Version 11.0, encryption not supported, no instance check, no MARS.</summary>
		public void PreLogin()
		{
			byte[] options = { 0, 0, 21, 0, 6, 1, 0, 27, 0, 1, 2, 0, 28, 0, 1, 4, 0, 29, 0, 1, 0xFF };
			w.Write(options);
			w.Write(new byte[] { 11, 0, 0, 0, 0, 0, 2, 0, 0 });
		}

		public void LoginAck()
		{
			string name = "Microsoft SQL Server";
			w.Write((byte)0xAD);
			w.Write((ushort)(1 + 4 + 1 + name.Length * 2 + 4));
			w.Write((byte)1);
			w.Write(new byte[] { 0x74, 0, 0, 4 });
			BString(name);
			w.Write(new byte[] { 11, 0, 0, 0 });
		}

		public void EnvChange(byte type, string value, string old)
		{
			w.Write((byte)0xE3);
			w.Write((ushort)(1 + 2 + (value.Length + old.Length) * 2));
			w.Write(type);
			BString(value);
			BString(old);
		}

		public void Collation()
		{
			w.Write((byte)0xE3);
			w.Write((ushort)(1 + 1 + collation.Length + 1));
			w.Write((byte)7);
			w.Write((byte)collation.Length);
			w.Write(collation);
			w.Write((byte)0);
		}

		public void Error(SqlError error, byte severity = 16)
		{
			string message = error.Message.Length > 4000 ? error.Message.Substring(0, 4000) : error.Message;
			// The server name in every error is fixed at localhost here, whereas SQL Server sends
			// its own server name.
			string server = "localhost";
			w.Write((byte)0xAA);
			w.Write((ushort)(4 + 1 + 1 + 2 + message.Length * 2 + 1 + server.Length * 2 + 1 + 4));
			w.Write(error.Number);
			w.Write((byte)1);
			w.Write(severity);
			UsString(message);
			BString(server);
			BString("");
			// The line number is always 1 here, and the state written above is always 1 too,
			// whereas SQL Server reports the actual state of the error and the line of the batch
			// or procedure that raised it.
			w.Write(1);
		}

		public void Done(byte token, ushort status, byte command, long count)
		{
			w.Write(token);
			w.Write(status);
			w.Write((ushort)command);
			w.Write(count);
		}

		public void ReturnStatus(int value)
		{
			w.Write((byte)0x79);
			w.Write(value);
		}

		/// <summary>COLMETADATA: a key or plain table column is updatable, an identity is not.</summary>
		public void Columns(List<ResultColumn> columns)
		{
			w.Write((byte)0x81);
			w.Write((ushort)columns.Count);
			foreach (ResultColumn c in columns)
			{
				w.Write(0);
				ushort flags = (ushort)((c.Nullable ? 0x01 : 0) | (c.IsIdentity ? 0x10 : 0) | (c.BaseTable != null && !c.IsIdentity ? 0x08 : 0));
				w.Write(flags);
				if (FixedType(c) != 0)
				{
					w.Write(FixedType(c));
				}
				else switch (c.DataType)
				{
					case "tinyint": w.Write((byte)0x26); w.Write((byte)1); break;
					case "smallint": w.Write((byte)0x26); w.Write((byte)2); break;
					case "int": w.Write((byte)0x26); w.Write((byte)4); break;
					case "bigint": w.Write((byte)0x26); w.Write((byte)8); break;
					case "bit": w.Write((byte)0x68); w.Write((byte)1); break;
					case "float": w.Write((byte)0x6D); w.Write((byte)8); break;
					case "real": w.Write((byte)0x6D); w.Write((byte)4); break;
					case "money": w.Write((byte)0x6E); w.Write((byte)8); break;
					case "datetime": w.Write((byte)0x6F); w.Write((byte)8); break;
					case "uniqueidentifier": w.Write((byte)0x24); w.Write((byte)16); break;
					case "numeric": w.Write((byte)0x6C); w.Write((byte)17); w.Write(c.Precision); w.Write(c.Scale); break;
					case "varbinary":
					case "image":
						w.Write((byte)0xA5); w.Write((ushort)(Plp(c) ? 0xFFFF : c.MaxLength)); break;
					default:
						// In this stub, any type not listed above, such as varchar, char, date,
						// time or decimal, is described to the client as nvarchar, and its values
						// are sent as UTF-16 text. SQL Server instead describes each column with
						// its own type.
						w.Write((byte)0xE7); w.Write((ushort)(Plp(c) ? 0xFFFF : c.MaxLength * 2)); w.Write(collation); break;
				}
				BString(c.Name);
			}
		}

		/// <summary>A column that can't be null has the type of fixed length, its values no length (SqlClient reads
		/// them so); 0 where the type has none.</summary>
		static byte FixedType(ResultColumn c)
		{
			if (c.Nullable)
			{
				return 0;
			}
			switch (c.DataType)
			{
				case "tinyint": return 0x30;
				case "smallint": return 0x34;
				case "int": return 0x38;
				case "bigint": return 0x7F;
				case "bit": return 0x32;
				case "float": return 0x3E;
				case "real": return 0x3B;
				case "money": return 0x3C;
				case "datetime": return 0x3D;
				default: return 0;
			}
		}

		/// <summary>A column over 8000 bytes goes in chunks (varbinary(max), nvarchar(max)).</summary>
		static bool Plp(ResultColumn c)
		{
			return c.MaxLength <= 0 || c.MaxLength > (c.DataType == "varbinary" || c.DataType == "image" ? 8000 : 4000);
		}

		/// <summary>TABNAME and COLINFO, sent in browse mode: the one table the columns come from and its key columns.</summary>
		public void TableInfo(List<ResultColumn> columns)
		{
			string table = columns.Find(c => c.BaseTable != null)?.BaseTable;
			if (table == null)
			{
				return;
			}
			w.Write((byte)0xA4);
			w.Write((ushort)(1 + 2 + table.Length * 2));
			w.Write((byte)1);
			UsString(table);
			w.Write((byte)0xA5);
			w.Write((ushort)(columns.Count * 3));
			for (int i = 0; i < columns.Count; i++)
			{
				w.Write((byte)(i + 1));
				w.Write((byte)(columns[i].BaseTable == null ? 0 : 1));
				w.Write((byte)(columns[i].BaseTable == null ? 0x04 : columns[i].IsKey ? 0x08 : 0));
			}
		}

		public void Row(List<ResultColumn> columns, object[] row)
		{
			w.Write((byte)0xD1);
			for (int i = 0; i < columns.Count; i++)
			{
				Value(columns[i], row[i]);
			}
		}

		void Value(ResultColumn c, object v)
		{
			bool isNull = v == null || v == DBNull.Value;
			switch (c.DataType)
			{
				case "tinyint":
				case "smallint":
				case "int":
				case "bigint":
				case "bit":
				case "float":
				case "real":
				case "money":
				case "datetime":
				case "uniqueidentifier":
				case "numeric":
					if (isNull)
					{
						w.Write((byte)0);
						return;
					}
					byte[] bytes = Fixed(c, v);
					if (FixedType(c) == 0)
					{
						w.Write((byte)bytes.Length);
					}
					w.Write(bytes);
					return;
			}
			byte[] value = isNull ? null : v is byte[] ? (byte[])v : v is Guid ? Encoding.Unicode.GetBytes(v.ToString()) : Encoding.Unicode.GetBytes(Convert.ToString(v, CultureInfo.InvariantCulture));
			if (!Plp(c))
			{
				w.Write((ushort)(isNull ? 0xFFFF : value.Length));
				if (!isNull)
				{
					w.Write(value);
				}
				return;
			}
			w.Write(isNull ? ulong.MaxValue : (ulong)value.Length);
			if (!isNull)
			{
				if (value.Length > 0)
				{
					w.Write(value.Length);
					w.Write(value);
				}
				w.Write(0);
			}
		}

		static readonly DateTime Epoch = new DateTime(1900, 1, 1);

		static byte[] Fixed(ResultColumn c, object v)
		{
			switch (c.DataType)
			{
				case "tinyint": return new[] { Convert.ToByte(v) };
				case "smallint": return BitConverter.GetBytes(Convert.ToInt16(v));
				case "int": return BitConverter.GetBytes(Convert.ToInt32(v));
				case "bigint": return BitConverter.GetBytes(Convert.ToInt64(v));
				case "bit": return new[] { (byte)(Convert.ToBoolean(v) ? 1 : 0) };
				case "float": return BitConverter.GetBytes(Convert.ToDouble(v, CultureInfo.InvariantCulture));
				case "real": return BitConverter.GetBytes(Convert.ToSingle(v, CultureInfo.InvariantCulture));
				case "money":
					long money = (long)Math.Round(Convert.ToDecimal(v, CultureInfo.InvariantCulture) * 10000m);
					byte[] m = new byte[8];
					BitConverter.GetBytes((int)(money >> 32)).CopyTo(m, 0);
					BitConverter.GetBytes((uint)money).CopyTo(m, 4);
					return m;
				case "datetime":
					DateTime date = v is DateTime ? (DateTime)v : DateTime.Parse(Convert.ToString(v), CultureInfo.InvariantCulture);
					int days = (date.Date - Epoch).Days;
					long ticks = (long)Math.Round(date.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond);
					if (ticks >= 300L * 86400)
					{
						days++;
						ticks = 0;
					}
					byte[] d = new byte[8];
					BitConverter.GetBytes(days).CopyTo(d, 0);
					BitConverter.GetBytes((uint)ticks).CopyTo(d, 4);
					return d;
				case "uniqueidentifier":
					return (v is Guid ? (Guid)v : v is byte[] ? new Guid((byte[])v) : new Guid(Convert.ToString(v))).ToByteArray();
				default:
					decimal number = Math.Round(Convert.ToDecimal(v, CultureInfo.InvariantCulture), c.Scale);
					for (int i = 0; i < c.Scale; i++)
					{
						number *= 10;
					}
					int[] bits = decimal.GetBits(decimal.Truncate(number));
					byte[] n = new byte[17];
					n[0] = (byte)(number < 0 ? 0 : 1);
					for (int i = 0; i < 3; i++)
					{
						BitConverter.GetBytes(bits[i]).CopyTo(n, 1 + i * 4);
					}
					return n;
			}
		}
	}

	/// <summary>Reads an RPC's parameters: name, status, TYPE_INFO and the value in the form the type gives.</summary>
	public class Reader
	{
		readonly byte[] data;
		int at;

		public Reader(byte[] data, int at)
		{
			this.data = data;
			this.at = at;
		}

		public bool End { get { return at >= data.Length; } }

		public byte Byte()
		{
			return data[at++];
		}

		public ushort UShort()
		{
			at += 2;
			return BitConverter.ToUInt16(data, at - 2);
		}

		int Int()
		{
			at += 4;
			return BitConverter.ToInt32(data, at - 4);
		}

		byte[] Bytes(int count)
		{
			byte[] bytes = new byte[count];
			Array.Copy(data, at, bytes, 0, count);
			at += count;
			return bytes;
		}

		public string BString()
		{
			int length = Byte();
			return Encoding.Unicode.GetString(Bytes(length * 2));
		}

		/// <summary>PLP data: a total length (all ones: null), then chunks until one of length 0.</summary>
		byte[] Plp()
		{
			ulong total = BitConverter.ToUInt64(data, at);
			at += 8;
			if (total == ulong.MaxValue)
			{
				return null;
			}
			MemoryStream value = new MemoryStream();
			for (int length = Int(); length > 0; length = Int())
			{
				value.Write(Bytes(length), 0, length);
			}
			return value.ToArray();
		}

		public object Value()
		{
			byte type = Byte();
			switch (type)
			{
				case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24:
					Byte();
					int length = Byte();
					if (length == 0)
					{
						return DBNull.Value;
					}
					byte[] v = Bytes(length);
					switch (type)
					{
						case 0x26: return length == 1 ? v[0] : length == 2 ? BitConverter.ToInt16(v, 0) : length == 4 ? BitConverter.ToInt32(v, 0) : (object)BitConverter.ToInt64(v, 0);
						case 0x68: return v[0] != 0;
						case 0x6D: return length == 4 ? BitConverter.ToSingle(v, 0) : (object)BitConverter.ToDouble(v, 0);
						case 0x6E: return length == 4 ? BitConverter.ToInt32(v, 0) / 10000m : (((long)BitConverter.ToInt32(v, 0) << 32) | BitConverter.ToUInt32(v, 4)) / 10000m;
						case 0x6F:
							return length == 4 ? new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(v, 0)).AddMinutes(BitConverter.ToUInt16(v, 2))
								: new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(v, 0)).AddTicks((long)Math.Round(BitConverter.ToUInt32(v, 4) * (double)TimeSpan.TicksPerSecond / 300));
						default: return new Guid(v);
					}
				case 0x6A: case 0x6C:
					Byte();
					Byte();
					byte scale = Byte();
					int size = Byte();
					if (size == 0)
					{
						return DBNull.Value;
					}
					byte sign = Byte();
					byte[] magnitude = Bytes(size - 1);
					decimal number = new decimal(BitConverter.ToInt32(magnitude, 0), size > 5 ? BitConverter.ToInt32(magnitude, 4) : 0, size > 9 ? BitConverter.ToInt32(magnitude, 8) : 0, sign == 0, scale);
					return number;
				case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD:
					ushort max = UShort();
					bool text = type != 0xA5 && type != 0xAD;
					if (text)
					{
						Bytes(5);
					}
					byte[] bytes;
					if (max == 0xFFFF)
					{
						bytes = Plp();
					}
					else
					{
						ushort count = UShort();
						bytes = count == 0xFFFF ? null : Bytes(count);
					}
					if (bytes == null)
					{
						return DBNull.Value;
					}
					return !text ? bytes : type == 0xE7 || type == 0xEF ? Encoding.Unicode.GetString(bytes) : (object)Encoding.Default.GetString(bytes);
				case 0x63: case 0x23: case 0x22:
					Int();
					if (type != 0x22)
					{
						Bytes(5);
					}
					int textLength = Int();
					if (textLength == -1)
					{
						return DBNull.Value;
					}
					byte[] content = Bytes(textLength);
					return type == 0x63 ? Encoding.Unicode.GetString(content) : type == 0x23 ? Encoding.Default.GetString(content) : (object)content;
				default:
					// Parameter types not handled above, such as date, time, datetime2 or xml, are
					// refused by this stub with error 8016, whereas SQL Server accepts them as RPC
					// parameters.
					throw new SqlError(8016, string.Format("Parameter type 0x{0:X2} not supported by this server.", type));
			}
		}
	}
}
