// Replacement for SQL Server, which can't be had here: a TDS 7.4 listener on a loopback port that System.Data.SqlClient
// talks to as it talks to SQL Server. It logs in the one user and password it was started with (SQL Server
// authentication; no encryption, no Windows login), runs SQL batches and sp_executesql calls on a Catalog (SQLite files
// in a folder) and sends back the rows, counts and errors as SQL Server's token stream.
//   mono SqlServer.exe <port> <folder> <user> <password>
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServer
{
	public class TdsServer : IDisposable
	{
		readonly TcpListener listener;
		readonly string folder, user, password;

		public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

		/// <summary>Listens on 127.0.0.1 at the port (0: a free one) for the user and password, with catalogs in the folder.</summary>
		public TdsServer(int port, string folder, string user, string password)
		{
			this.folder = folder;
			this.user = user;
			this.password = password;
			Directory.CreateDirectory(folder);
			listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			new Thread(Accept) { IsBackground = true }.Start();
		}

		public static void Main(string[] args)
		{
			if (args.Length != 4)
			{
				Console.Error.WriteLine("usage: SqlServer.exe <port> <folder> <user> <password>");
				Environment.Exit(2);
			}
			TdsServer server = new TdsServer(int.Parse(args[0]), args[1], args[2], args[3]);
			Console.WriteLine("SQL Server replacement on 127.0.0.1,{0}, catalogs in {1}", server.Port, Path.GetFullPath(args[1]));
			Thread.Sleep(Timeout.Infinite);
		}

		public void Dispose()
		{
			listener.Stop();
		}

		void Accept()
		{
			while (true)
			{
				TcpClient client;
				try
				{
					client = listener.AcceptTcpClient();
				}
				catch (Exception)
				{
					return;
				}
				new Thread(() => Serve(client)) { IsBackground = true }.Start();
			}
		}

		void Serve(TcpClient client)
		{
			using (client)
			using (NetworkStream stream = client.GetStream())
			using (Catalog catalog = new Catalog(folder))
			{
				try
				{
					byte type, status;
					byte[] message;
					while ((message = Read(stream, out type, out status)) != null)
					{
						if ((status & 0x08) != 0)
						{
							catalog.Reset();
						}
						Tokens reply = new Tokens();
						bool carried = catalog.FormatOnly || catalog.Browse;
						switch (type)
						{
							case 0x12:
								reply.PreLogin();
								break;
							case 0x10:
								if (!Login(message, catalog, reply))
								{
									Send(stream, reply);
									return;
								}
								break;
							case 0x01:
								Batch(catalog, Encoding.Unicode.GetString(message, Headers(message), message.Length - Headers(message)), new Dictionary<string, object>(), reply, false);
								break;
							case 0x03:
								Rpc(catalog, message, reply);
								break;
							case 0x06:
								reply.Done(0xFD, 0x20, 0, 0);
								break;
							default:
								reply.Error(new SqlError(40000, "Request not supported by this server."));
								reply.Done(0xFD, 0x02, 0, 0);
								break;
						}
						catalog.EndRequest(carried);
						Send(stream, reply);
					}
				}
				catch (IOException)
				{
				}
				catch (Exception x)
				{
					Console.Error.WriteLine(x);
				}
			}
		}

		/// <summary>One message (its packets joined), or null when the client has gone.</summary>
		static byte[] Read(Stream stream, out byte type, out byte status)
		{
			MemoryStream message = new MemoryStream();
			byte[] header = new byte[8];
			type = status = 0;
			bool first = true;
			do
			{
				if (!Fill(stream, header))
				{
					return null;
				}
				type = header[0];
				if (first)
				{
					status = header[1];
					first = false;
				}
				byte[] body = new byte[((header[2] << 8) | header[3]) - 8];
				if (!Fill(stream, body))
				{
					return null;
				}
				message.Write(body, 0, body.Length);
			}
			while ((header[1] & 0x01) == 0);
			return message.ToArray();
		}

		static bool Fill(Stream stream, byte[] buffer)
		{
			for (int read = 0, n; read < buffer.Length; read += n)
			{
				if ((n = stream.Read(buffer, read, buffer.Length - read)) <= 0)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>Sends a reply as packets of 4096 bytes at most.</summary>
		static void Send(Stream stream, Tokens reply)
		{
			byte[] data = reply.ToArray();
			byte id = 1;
			for (int offset = 0; offset < data.Length || offset == 0; offset += 4088)
			{
				int length = Math.Min(4088, data.Length - offset);
				bool last = offset + length >= data.Length;
				byte[] packet = new byte[length + 8];
				packet[0] = 0x04;
				packet[1] = (byte)(last ? 0x01 : 0x00);
				packet[2] = (byte)((length + 8) >> 8);
				packet[3] = (byte)(length + 8);
				packet[6] = id++;
				Array.Copy(data, offset, packet, 8, length);
				stream.Write(packet, 0, packet.Length);
				if (last)
				{
					break;
				}
			}
		}

		/// <summary>Where a batch or call begins, after its ALL_HEADERS.</summary>
		static int Headers(byte[] message)
		{
			return message.Length >= 4 ? BitConverter.ToInt32(message, 0) : 0;
		}

		static string LoginString(byte[] login, int at)
		{
			int offset = BitConverter.ToUInt16(login, at), length = BitConverter.ToUInt16(login, at + 2);
			return Encoding.Unicode.GetString(login, offset, length * 2);
		}

		/// <summary>LOGIN7: the user and password (sent in the protocol's scrambled form), then the catalog asked for.</summary>
		bool Login(byte[] login, Catalog catalog, Tokens reply)
		{
			string loginUser = LoginString(login, 40), database = LoginString(login, 68);
			int offset = BitConverter.ToUInt16(login, 44), length = BitConverter.ToUInt16(login, 46);
			byte[] scrambled = new byte[length * 2];
			for (int i = 0; i < scrambled.Length; i++)
			{
				byte b = (byte)(login[offset + i] ^ 0xA5);
				scrambled[i] = (byte)((b << 4) | (b >> 4));
			}
			string loginPassword = Encoding.Unicode.GetString(scrambled);
			if ((login[25] & 0x80) != 0 || loginUser != user || loginPassword != password)
			{
				reply.Error(new SqlError(18456, string.Format("Login failed for user '{0}'.", loginUser)), 14);
				reply.Done(0xFD, 0x02, 0, 0);
				return false;
			}
			try
			{
				catalog.Use(string.IsNullOrEmpty(database) ? "master" : database);
			}
			catch (SqlError x)
			{
				reply.Error(new SqlError(4060, string.Format("Cannot open database \"{0}\" requested by the login. The login failed. {1}", database, x.Message)), 11);
				reply.Done(0xFD, 0x02, 0, 0);
				return false;
			}
			catalog.LoginDatabase = catalog.Database;
			reply.EnvChange(1, catalog.Database, "master");
			reply.Collation();
			reply.EnvChange(4, "4096", "4096");
			reply.LoginAck();
			reply.Done(0xFD, 0, 0, 0);
			return true;
		}

		/// <summary>Runs the statements; each gives its columns and rows, a DONE with its count, or an error that ends the batch.</summary>
		static void Batch(Catalog catalog, string sql, Dictionary<string, object> parameters, Tokens reply, bool inProc)
		{
			byte done = inProc ? (byte)0xFF : (byte)0xFD;
			try
			{
				List<Result> results = catalog.Execute(sql, parameters);
				for (int i = 0; i < results.Count; i++)
				{
					Result result = results[i];
					if (result.Columns != null)
					{
						reply.Columns(result.Columns);
						if (result.Browse)
						{
							reply.TableInfo(result.Columns);
						}
						foreach (object[] row in result.Rows)
						{
							reply.Row(result.Columns, row);
						}
					}
					if (result.Database != null)
					{
						reply.EnvChange(1, result.Database, "");
					}
					bool more = inProc || i < results.Count - 1;
					reply.Done(done, (ushort)((more ? 0x01 : 0) | (result.Count >= 0 ? 0x10 : 0)), result.Command, Math.Max(result.Count, 0));
				}
				if (results.Count == 0 && !inProc)
				{
					reply.Done(done, 0, 0, 0);
				}
			}
			catch (Exception x)
			{
				SqlError error = x as SqlError ?? new SqlError(50000, x.Message);
				reply.Error(error);
				reply.Done(done, (ushort)(inProc ? 0x03 : 0x02), 0, 0);
			}
		}

		/// <summary>An RPC: sp_executesql (procedure 10) with the statement, its declarations and the named values.</summary>
		static void Rpc(Catalog catalog, byte[] message, Tokens reply)
		{
			Reader r = new Reader(message, Headers(message));
			ushort nameLength = r.UShort();
			if (nameLength != 0xFFFF || r.UShort() != 10)
			{
				reply.Error(new SqlError(2812, "Only sp_executesql is served here."));
				reply.Done(0xFE, 0x02, 0, 0);
				return;
			}
			r.UShort();
			List<KeyValuePair<string, object>> values = new List<KeyValuePair<string, object>>();
			while (!r.End)
			{
				string name = r.BString();
				r.Byte();
				values.Add(new KeyValuePair<string, object>(name, r.Value()));
			}
			Dictionary<string, object> parameters = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
			for (int i = 2; i < values.Count; i++)
			{
				parameters[values[i].Key] = values[i].Value;
			}
			Batch(catalog, (string)values[0].Value, parameters, reply, true);
			reply.ReturnStatus(0);
			reply.Done(0xFE, 0, 0, 0);
		}
	}
}
