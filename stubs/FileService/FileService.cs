// Replacement for the file service's server, which can't be had: SELTATRO.IFileService on a folder of this
// machine (FileService.RootFolder), with its invoker and activator, served by the RemObjects stand-in's
// IpHttpServerChannel at "/bin" once this assembly is loaded.
using System;
using System.Collections.Generic;
using System.IO;
using RemObjects.SDK;
using RemObjects.SDK.Server;
using RemObjects.SDK.Server.ClassFactories;
using RemObjects.SDK.Types;

namespace SELTATRO
{
	[StandardClassFactory]
	[Service(Name = "FileService", InvokerClass = typeof(FileService_Invoker), ActivatorClass = typeof(FileService_Activator))]
	public class FileService : Service, IFileService
	{
		/// <summary>The folder that the clients' paths are taken from; the current folder unless set.</summary>
		public static string RootFolder { get; set; } = Environment.CurrentDirectory;

		/// <summary>A client's path (with either separator) under RootFolder.</summary>
		static string Local(string path)
		{
			return Path.Combine(RootFolder, (path ?? "").Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar));
		}

		/// <summary>A folder lists all its entries; any other path is a folder and a pattern such as "Data\*.xml".</summary>
		public TFileInfo[] GetDirectory(string SearchPath)
		{
			string folder = Local(SearchPath), pattern = "*";
			if (!Directory.Exists(folder))
			{
				pattern = Path.GetFileName(folder);
				folder = Path.GetDirectoryName(folder);
			}
			var list = new List<TFileInfo>();
			foreach (string name in Directory.GetDirectories(folder, pattern))
				list.Add(new TFileInfo { Filename = Path.GetFileName(name), FileTypeName = "Directory" });
			foreach (string name in Directory.GetFiles(folder, pattern))
				list.Add(new TFileInfo { Filename = Path.GetFileName(name), FileTypeName = "File", FileSize = new FileInfo(name).Length });
			return list.ToArray();
		}

		public Binary GetFile(string Filename)
		{
			var data = new Binary();
			byte[] bytes = File.ReadAllBytes(Local(Filename));
			data.Write(bytes, 0, bytes.Length);
			data.Position = 0;
			return data;
		}

		public void PutFile(string Filename, Binary Data) { File.WriteAllBytes(Local(Filename), Data.ToArray()); }

		public void DeleteFile(string Filename) { File.Delete(Local(Filename)); }

		public void RenameFile(string OriginalFilename, string NewFilename) { File.Move(Local(OriginalFilename), Local(NewFilename)); }

		public bool DirectoryExists(string Directory) { return System.IO.Directory.Exists(Local(Directory)); }

		public void CreateDirectory(string Directory) { System.IO.Directory.CreateDirectory(Local(Directory)); }

		public void DeleteDirectory(string Directory) { System.IO.Directory.Delete(Local(Directory)); }

		public bool FileExists(string Filename) { return File.Exists(Local(Filename)); }
	}

	/// <summary>Reads each call's arguments in the order FileService_Proxy writes them (C# evaluates them left to
	/// right) and answers in the same message.</summary>
	public class FileService_Invoker
	{
		static void Reply(IMessage message, IServerChannelInfo channel, string method, object result, Type type, out ResponseOptions options)
		{
			message.InitializeResponseMessage(channel, "CommonLibrary", "FileService", method + "Response");
			if (type != null) message.Write("Result", result, type, StreamingFormat.Default);
			message.FinalizeMessage();
			options = ResponseOptions.roDefault;
		}

		public static void Invoke_GetDirectory(IROService ___Instance, IMessage ___Message, IServerChannelInfo ___ServerChannelInfo, out ResponseOptions ___oResponseOptions)
		{
			TFileInfo[] Result = ((IFileService)___Instance).GetDirectory(___Message.ReadAnsiString("SearchPath"));
			Reply(___Message, ___ServerChannelInfo, "GetDirectory", Result, typeof(TFileInfo[]), out ___oResponseOptions);
		}

		public static void Invoke_GetFile(IROService ___Instance, IMessage ___Message, IServerChannelInfo ___ServerChannelInfo, out ResponseOptions ___oResponseOptions)
		{
			Binary Result = ((IFileService)___Instance).GetFile(___Message.ReadAnsiString("Filename"));
			Reply(___Message, ___ServerChannelInfo, "GetFile", Result, typeof(Binary), out ___oResponseOptions);
		}

		public static void Invoke_PutFile(IROService ___Instance, IMessage ___Message, IServerChannelInfo ___ServerChannelInfo, out ResponseOptions ___oResponseOptions)
		{
			((IFileService)___Instance).PutFile(___Message.ReadAnsiString("Filename"), (Binary)___Message.Read("Data", typeof(Binary), StreamingFormat.Default));
			Reply(___Message, ___ServerChannelInfo, "PutFile", null, null, out ___oResponseOptions);
		}

		public static void Invoke_DeleteFile(IROService ___Instance, IMessage ___Message, IServerChannelInfo ___ServerChannelInfo, out ResponseOptions ___oResponseOptions)
		{
			((IFileService)___Instance).DeleteFile(___Message.ReadAnsiString("Filename"));
			Reply(___Message, ___ServerChannelInfo, "DeleteFile", null, null, out ___oResponseOptions);
		}

		public static void Invoke_RenameFile(IROService ___Instance, IMessage ___Message, IServerChannelInfo ___ServerChannelInfo, out ResponseOptions ___oResponseOptions)
		{
			((IFileService)___Instance).RenameFile(___Message.ReadAnsiString("OriginalFilename"), ___Message.ReadAnsiString("NewFilename"));
			Reply(___Message, ___ServerChannelInfo, "RenameFile", null, null, out ___oResponseOptions);
		}

		public static void Invoke_DirectoryExists(IROService ___Instance, IMessage ___Message, IServerChannelInfo ___ServerChannelInfo, out ResponseOptions ___oResponseOptions)
		{
			bool Result = ((IFileService)___Instance).DirectoryExists(___Message.ReadAnsiString("Directory"));
			Reply(___Message, ___ServerChannelInfo, "DirectoryExists", Result, typeof(bool), out ___oResponseOptions);
		}

		public static void Invoke_CreateDirectory(IROService ___Instance, IMessage ___Message, IServerChannelInfo ___ServerChannelInfo, out ResponseOptions ___oResponseOptions)
		{
			((IFileService)___Instance).CreateDirectory(___Message.ReadAnsiString("Directory"));
			Reply(___Message, ___ServerChannelInfo, "CreateDirectory", null, null, out ___oResponseOptions);
		}

		public static void Invoke_DeleteDirectory(IROService ___Instance, IMessage ___Message, IServerChannelInfo ___ServerChannelInfo, out ResponseOptions ___oResponseOptions)
		{
			((IFileService)___Instance).DeleteDirectory(___Message.ReadAnsiString("Directory"));
			Reply(___Message, ___ServerChannelInfo, "DeleteDirectory", null, null, out ___oResponseOptions);
		}

		public static void Invoke_FileExists(IROService ___Instance, IMessage ___Message, IServerChannelInfo ___ServerChannelInfo, out ResponseOptions ___oResponseOptions)
		{
			bool Result = ((IFileService)___Instance).FileExists(___Message.ReadAnsiString("Filename"));
			Reply(___Message, ___ServerChannelInfo, "FileExists", Result, typeof(bool), out ___oResponseOptions);
		}
	}

	/// <summary>A new FileService for each call.</summary>
	public class FileService_Activator : IServiceActivator
	{
		public IROService CreateInstance() { return new FileService(); }
	}
}
