/*
 * Declares the client contracts for remote scale, database, file, print and settings services,
 * plus the parity values passed to printer setup. Each service but settings comes as a pair: the
 * synchronous interface returns results directly, while the _Async one splits each call into a
 * Begin method, taking the same arguments plus a callback and user state and returning an
 * IAsyncResult, and an End method that takes that IAsyncResult and returns what the synchronous
 * call would. All extend IROService, and the async ones also IROService_Async.
 */
namespace SELTATRO {
	using System;
	using RemObjects.SDK;
	
	
	/// <summary>
	/// Contract of the ScaleService_Proxy proxy, taken from its members.
	/// </summary>
	public interface IScaleService : IROService {
		/// <summary>
		/// Takes no scale name, so it checks the service as a whole rather than any one scale.
		/// </summary>
		bool Ping();
		
		/// <summary>
		/// Every scale reading and command is addressed by a scale name string; GetScaleNames
		/// returns the names to choose from.
		/// </summary>
		double GetGross(string @ScaleName);
		
		/// <summary>
		/// Gross, tare and net come back as bare doubles, so GetUnits is the only call here that
		/// reports the unit of a reading.
		/// </summary>
		String GetUnits(string @ScaleName);
		
		double GetTare(string @ScaleName);
		
		/// <summary>
		/// SetTare sends an explicit tare value, while AutoTare and ZeroScale take only the scale
		/// name.
		/// </summary>
		void SetTare(string @ScaleName, double @Value);
		
		void AutoTare(string @ScaleName);
		
		void ZeroScale(string @ScaleName);
		
		/// <summary>
		/// Takes no scale name, so it is not scoped to one scale.
		/// </summary>
		void Reboot();
		
		/// <summary>
		/// Inputs and outputs are addressed by a string Id, separate from scale names; ReadInput
		/// returns one state as a bool and SetOutput sets one.
		/// </summary>
		bool ReadInput(string @Id);
		
		void SetOutput(string @Id, bool @State);
		
		String[] GetScaleNames();
		
		/// <summary>
		/// Net is read by its own call rather than worked out from GetGross and GetTare, so the
		/// three values come from separate calls.
		/// </summary>
		double GetNet(string @ScaleName);
		
		/// <summary>
		/// StartVNC takes a password and both VNC calls return a string.
		/// </summary>
		String StartVNC(string @Password);
		
		String StopVNC();
	}
	
	/// <summary>
	/// Contract of the ScaleService_AsyncProxy proxy, taken from its members.
	/// </summary>
	public interface IScaleService_Async : IROService_Async, IROService {
		/// <summary>
		/// Pair each Begin call with the End call of the same name, passing the IAsyncResult it
		/// returned; for example, BeginGetGross then EndGetGross yields the double that GetGross
		/// returns.
		/// </summary>
		System.IAsyncResult BeginPing(AsyncCallback __Callback, Object __UserData);
		
		bool EndPing(IAsyncResult __AsyncResult);
		
		System.IAsyncResult BeginGetGross(string @ScaleName, AsyncCallback __Callback, Object __UserData);
		
		double EndGetGross(IAsyncResult __AsyncResult);
		
		System.IAsyncResult BeginGetUnits(string @ScaleName, AsyncCallback __Callback, Object __UserData);
		
		string EndGetUnits(IAsyncResult __AsyncResult);
		
		System.IAsyncResult BeginGetTare(string @ScaleName, AsyncCallback __Callback, Object __UserData);
		
		double EndGetTare(IAsyncResult __AsyncResult);
		
		System.IAsyncResult BeginSetTare(string @ScaleName, double @Value, AsyncCallback __Callback, Object __UserData);
		
		/// <summary>
		/// End methods of void calls are still needed, since in this pattern End is where the
		/// call's completion and any failure are observed.
		/// </summary>
		void EndSetTare(IAsyncResult __AsyncResult);
		
		System.IAsyncResult BeginAutoTare(string @ScaleName, AsyncCallback __Callback, Object __UserData);
		
		void EndAutoTare(IAsyncResult __AsyncResult);
		
		System.IAsyncResult BeginZeroScale(string @ScaleName, AsyncCallback __Callback, Object __UserData);
		
		void EndZeroScale(IAsyncResult __AsyncResult);
		
		System.IAsyncResult BeginReboot(AsyncCallback __Callback, Object __UserData);
		
		void EndReboot(IAsyncResult __AsyncResult);
		
		System.IAsyncResult BeginReadInput(string @Id, AsyncCallback __Callback, Object __UserData);
		
		bool EndReadInput(IAsyncResult __AsyncResult);
		
		System.IAsyncResult BeginSetOutput(string @Id, bool @State, AsyncCallback __Callback, Object __UserData);
		
		void EndSetOutput(IAsyncResult __AsyncResult);
		
		System.IAsyncResult BeginGetScaleNames(AsyncCallback __Callback, Object __UserData);
		
		string[] EndGetScaleNames(IAsyncResult __AsyncResult);
		
		System.IAsyncResult BeginGetNet(string @ScaleName, AsyncCallback __Callback, Object __UserData);
		
		double EndGetNet(IAsyncResult __AsyncResult);
		
		System.IAsyncResult BeginStartVNC(string @Password, AsyncCallback __Callback, Object __UserData);
		
		string EndStartVNC(IAsyncResult __AsyncResult);
		
		System.IAsyncResult BeginStopVNC(AsyncCallback __Callback, Object __UserData);
		
		string EndStopVNC(IAsyncResult __AsyncResult);
	}
	
	/// <summary>
	/// Contract of the DatabaseService_Proxy proxy, taken from its members.
	/// </summary>
	public interface IDatabaseService : IROService {
		/// <summary>
		/// Every call is scoped by a Catalog name; field values go in as Parameter arrays and the
		/// table-level writes report back through a ServerResponse.
		/// </summary>
		ServerResponse AppendRecord(string Catalog, string TableName, Parameter[] Values);
		
		ServerResponse ApplyUpdates(string Catalog, RemObjects.SDK.Types.Binary Table);
		
		ServerResponse DeleteRecords(string Catalog, string TableName, Parameter[] Params);
		
		/// <summary>
		/// ExecQuery and GetData take only SQL text and return a string, while ExecSQL and
		/// GetRecords add a Parameter array and return a ServerResponse.
		/// </summary>
		string ExecQuery(string Catalog, string sql);
		
		ServerResponse ExecSQL(string Catalog, string sql, Parameter[] Params);
		
		string GetData(string Catalog, string sql);
		
		ServerResponse GetRecords(string Catalog, string sql, Parameter[] Params);
		
		ServerResponse GetSchema(string Catalog);
		
		/// <summary>
		/// Table names and one table's schema come back as strings, whereas GetSchema answers for
		/// the whole catalog with a ServerResponse.
		/// </summary>
		string GetTableNames(string Catalog);
		
		string GetTableSchema(string Catalog, string TableName);
		
		bool Ping();
		
		/// <summary>
		/// Takes two separate Parameter arrays, Values and Keys.
		/// </summary>
		ServerResponse UpdateRecords(string Catalog, string TableName, Parameter[] Values, Parameter[] Keys);
		
		/// <summary>
		/// AppendUpdate, DeleteObject and GetObjects address objects by a DataType string rather
		/// than a table name, and answer with a string.
		/// </summary>
		string AppendUpdate(string Catalog, string DataType, string Data);
		
		string DeleteObject(string Catalog, string DataType, string Data);
		
		string GetObjects(string Catalog, string DataType, Parameter[] Keys);
	}
	
	/// <summary>
	/// Contract of the DatabaseService_AsyncProxy proxy, taken from its members.
	/// </summary>
	public interface IDatabaseService_Async : IROService_Async, IROService {
		System.IAsyncResult BeginAppendRecord(string Catalog, string TableName, Parameter[] Values, System.AsyncCallback __Callback, object __UserData);
		
		ServerResponse EndAppendRecord(System.IAsyncResult __AsyncResult);
		
		System.IAsyncResult BeginApplyUpdates(string Catalog, RemObjects.SDK.Types.Binary Table, System.AsyncCallback __Callback, object __UserData);
		
		ServerResponse EndApplyUpdates(System.IAsyncResult __AsyncResult);
		
		System.IAsyncResult BeginDeleteRecords(string Catalog, string TableName, Parameter[] Params, System.AsyncCallback __Callback, object __UserData);
		
		ServerResponse EndDeleteRecords(System.IAsyncResult __AsyncResult);
		
		System.IAsyncResult BeginExecQuery(string Catalog, string sql, System.AsyncCallback __Callback, object __UserData);
		
		string EndExecQuery(System.IAsyncResult __AsyncResult);
		
		System.IAsyncResult BeginExecSQL(string Catalog, string sql, Parameter[] Params, System.AsyncCallback __Callback, object __UserData);
		
		ServerResponse EndExecSQL(System.IAsyncResult __AsyncResult);
		
		System.IAsyncResult BeginGetData(string Catalog, string sql, System.AsyncCallback __Callback, object __UserData);
		
		string EndGetData(System.IAsyncResult __AsyncResult);
		
		System.IAsyncResult BeginGetRecords(string Catalog, string sql, Parameter[] Params, System.AsyncCallback __Callback, object __UserData);
		
		ServerResponse EndGetRecords(System.IAsyncResult __AsyncResult);
		
		System.IAsyncResult BeginGetSchema(string Catalog, System.AsyncCallback __Callback, object __UserData);
		
		ServerResponse EndGetSchema(System.IAsyncResult __AsyncResult);
		
		System.IAsyncResult BeginGetTableNames(string Catalog, System.AsyncCallback __Callback, object __UserData);
		
		string EndGetTableNames(System.IAsyncResult __AsyncResult);
		
		System.IAsyncResult BeginGetTableSchema(string Catalog, string TableName, System.AsyncCallback __Callback, object __UserData);
		
		string EndGetTableSchema(System.IAsyncResult __AsyncResult);
		
		System.IAsyncResult BeginPing(System.AsyncCallback __Callback, object __UserData);
		
		bool EndPing(System.IAsyncResult __AsyncResult);
		
		System.IAsyncResult BeginUpdateRecords(string Catalog, string TableName, Parameter[] Values, Parameter[] Keys, System.AsyncCallback __Callback, object __UserData);
		
		ServerResponse EndUpdateRecords(System.IAsyncResult __AsyncResult);
		
		System.IAsyncResult BeginAppendUpdate(string Catalog, string DataType, string Data, System.AsyncCallback __Callback, object __UserData);
		
		string EndAppendUpdate(System.IAsyncResult __AsyncResult);
		
		System.IAsyncResult BeginDeleteObject(string Catalog, string DataType, string Data, System.AsyncCallback __Callback, object __UserData);
		
		string EndDeleteObject(System.IAsyncResult __AsyncResult);
		
		System.IAsyncResult BeginGetObjects(string Catalog, string DataType, Parameter[] Keys, System.AsyncCallback __Callback, object __UserData);
		
		string EndGetObjects(System.IAsyncResult __AsyncResult);
	}
	
	/// <summary>
	/// Contract of the FileService_Proxy proxy, taken from its members.
	/// </summary>
	public interface IFileService : IROService {
		/// <summary>
		/// Files and directories are named by path strings; GetDirectory takes a search path and
		/// returns an array of TFileInfo.
		/// </summary>
		TFileInfo[] GetDirectory(string SearchPath);
		
		/// <summary>
		/// File content moves whole as a Binary, returned by GetFile and sent by PutFile.
		/// </summary>
		RemObjects.SDK.Types.Binary GetFile(string Filename);
		
		void PutFile(string Filename, RemObjects.SDK.Types.Binary Data);
		
		void DeleteFile(string Filename);
		
		void RenameFile(string OriginalFilename, string NewFilename);
		
		/// <summary>
		/// DirectoryExists and FileExists return bool, so callers can test a path before
		/// CreateDirectory, DeleteFile or RenameFile.
		/// </summary>
		bool DirectoryExists(string Directory);
		
		void CreateDirectory(string Directory);
		
		void DeleteDirectory(string Directory);
		
		bool FileExists(string Filename);
	}
	
	/// <summary>
	/// Contract of the FileService_AsyncProxy proxy, taken from its members.
	/// </summary>
	public interface IFileService_Async : IROService_Async, IROService {
		System.IAsyncResult BeginGetDirectory(System.String SearchPath, System.AsyncCallback __Callback, object __UserData);
		
		TFileInfo[] EndGetDirectory(System.IAsyncResult __AsyncResult);
		
		System.IAsyncResult BeginGetFile(System.String Filename, System.AsyncCallback __Callback, object __UserData);
		
		RemObjects.SDK.Types.Binary EndGetFile(System.IAsyncResult __AsyncResult);
		
		System.IAsyncResult BeginPutFile(System.String Filename, RemObjects.SDK.Types.Binary Data, System.AsyncCallback __Callback, object __UserData);
		
		void EndPutFile(System.IAsyncResult __AsyncResult);
		
		System.IAsyncResult BeginDeleteFile(System.String Filename, System.AsyncCallback __Callback, object __UserData);
		
		void EndDeleteFile(System.IAsyncResult __AsyncResult);
		
		System.IAsyncResult BeginRenameFile(System.String OriginalFilename, System.String NewFilename, System.AsyncCallback __Callback, object __UserData);
		
		void EndRenameFile(System.IAsyncResult __AsyncResult);
		
		System.IAsyncResult BeginDirectoryExists(System.String Directory, System.AsyncCallback __Callback, object __UserData);
		
		System.Boolean EndDirectoryExists(System.IAsyncResult __AsyncResult);
		
		System.IAsyncResult BeginCreateDirectory(System.String Directory, System.AsyncCallback __Callback, object __UserData);
		
		void EndCreateDirectory(System.IAsyncResult __AsyncResult);
		
		System.IAsyncResult BeginDeleteDirectory(System.String Directory, System.AsyncCallback __Callback, object __UserData);
		
		void EndDeleteDirectory(System.IAsyncResult __AsyncResult);
		
		System.IAsyncResult BeginFileExists(System.String Filename, System.AsyncCallback __Callback, object __UserData);
		
		System.Boolean EndFileExists(System.IAsyncResult __AsyncResult);
	}
	
	/// <summary>
	/// Contract of the PrintService_Proxy proxy, taken from its members.
	/// </summary>
	public interface IPrintService : IROService {
		/// <summary>
		/// Print takes a format string and PrintTemplate a template file name; both also take the
		/// driver name, settings, a copy count and Parameter values, and return a string.
		/// </summary>
		string Print(string PrinterDriver, PrinterSettings Settings, string PrintFormat, int Copies, Parameter[] Values);
		
		string PrintTemplate(string PrinterDriver, PrinterSettings Settings, string FileName, int Copies, Parameter[] Values);
		
		/// <summary>
		/// Returns driver names as strings, the same kind of value that the PrinterDriver arguments
		/// take.
		/// </summary>
		string[] GetDriverNames();
		
		/// <summary>
		/// Sets port mode, serial values (Parity, DataBits, BaudRate), Port and Host for one driver
		/// in a single call.
		/// </summary>
		void SetupPrinter(string PrinterDriver, PortMode Mode, DataParity Parity, int DataBits, int Port, string Host, int BaudRate);
		
		/// <summary>
		/// Takes the same Catalog, DataType and Keys arguments as GetObjects, plus a FileName, and
		/// returns a string.
		/// </summary>
		string PrintBusinessObject(string Catalog, string DataType, Parameter[] Keys, string FileName);
	}
	
	/// <summary>
	/// Contract of the PrintService_AsyncProxy proxy, taken from its members.
	/// </summary>
	public interface IPrintService_Async : IROService_Async, IROService {
		System.IAsyncResult BeginPrint(System.String PrinterDriver, PrinterSettings Settings, System.String PrintFormat, System.Int32 Copies, Parameter[] Values, System.AsyncCallback __Callback, object __UserData);
		
		System.String EndPrint(System.IAsyncResult __AsyncResult);
		
		System.IAsyncResult BeginPrintTemplate(System.String PrinterDriver, PrinterSettings Settings, System.String FileName, System.Int32 Copies, Parameter[] Values, System.AsyncCallback __Callback, object __UserData);
		
		System.String EndPrintTemplate(System.IAsyncResult __AsyncResult);
		
		System.IAsyncResult BeginGetDriverNames(System.AsyncCallback __Callback, object __UserData);
		
		System.String[] EndGetDriverNames(System.IAsyncResult __AsyncResult);
		
		System.IAsyncResult BeginSetupPrinter(System.String PrinterDriver, PortMode Mode, DataParity Parity, System.Int32 DataBits, System.Int32 Port, System.String Host, System.Int32 BaudRate, System.AsyncCallback __Callback, object __UserData);
		
		void EndSetupPrinter(System.IAsyncResult __AsyncResult);
		
		System.IAsyncResult BeginPrintBusinessObject(System.String Catalog, System.String DataType, Parameter[] Keys, System.String FileName, System.AsyncCallback __Callback, object __UserData);
		
		System.String EndPrintBusinessObject(System.IAsyncResult __AsyncResult);
	}
	
	/// <summary>
	/// Contract of the SettingsService_Proxy proxy, taken from its members.
	/// </summary>
	public interface ISettingsService : IROService {
		/// <summary>
		/// Values are addressed by Node and Key; every typed read takes a default of its own type,
		/// and ReadStrings an array of defaults.
		/// </summary>
		bool ReadBool(string Node, string Key, bool DefaultValue);
		
		System.DateTime ReadDateTime(string Node, string Key, System.DateTime DefaultValue);
		
		double ReadDouble(string Node, string Key, double DefaultValue);
		
		int ReadInt(string Node, string Key, int DefaultValue);
		
		string ReadString(string Node, string Key, string DefaultValue);
		
		string[] ReadStrings(string Node, string Key, string[] DefaultValues);
		
		void WriteBool(string Node, string Key, bool Value);
		
		void WriteDateTime(string Node, string Key, System.DateTime Value);
		
		void WriteDouble(string Node, string Key, double Value);
		
		void WriteInt(string Node, string Key, int Value);
		
		/// <summary>
		/// ReadSettings and WriteSettings move all settings as one string rather than key by key.
		/// </summary>
		string ReadSettings();
		
		void WriteSettings(string Settings);
		
		/// <summary>
		/// Writes come one method per type to match the reads: bool, DateTime, double, int, string
		/// and string array.
		/// </summary>
		void WriteString(string Node, string Key, string Value);
		
		void WriteStrings(string Node, string Key, string[] Values);
	}
	
	/// <summary>
	/// Serial parity of a printer port, as UniPort.DataParity.
	/// </summary>
	[System.Reflection.Obfuscation(Exclude=true)]
	[RemObjects.SDK.RemotableAttribute()]
	public enum DataParity {
		
		/// <summary>
		/// Numbers are set explicitly, so each value keeps its number if members are reordered or
		/// added.
		/// </summary>
		None = 0,
		
		Odd = 1,
		
		Even = 2,
	}
}
