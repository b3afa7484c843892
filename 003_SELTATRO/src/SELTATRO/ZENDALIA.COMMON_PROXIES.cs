/*
 * Defines client-side asynchronous proxies for three remote services: FileService, PrintService
 * and SettingsService. Each remote call is split into a Begin method that sends the request and an
 * End method that collects the reply. Every Begin method gets a message from the base proxy and
 * initializes it with the CommonLibrary library name, the proxy's active interface name and the
 * remote method name. It then writes its arguments as named fields, finalizes the message and
 * passes it to the client channel's AsyncDispatch with the caller's callback and state. Every End
 * method takes the IAsyncResult that dispatch returned, reads a Result field where the call has
 * one, and clears the message.
 */
namespace SELTATRO
{
using System;
using RemObjects.SDK;

/// <summary>
/// Original Service Interface: 'FileService'
/// </summary>
public class FileService_AsyncProxy : RemObjects.SDK.AsyncProxy, IFileService_Async
{
  /// <summary>
  /// Each proxy has four constructors. Two take a message format plus a client channel, and two
  /// take an existing remote service. One of each pair also accepts an interface name, which is
  /// passed straight to the base class.
  /// </summary>
  public FileService_AsyncProxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : base(aMessage, aClientChannel)  {
	}

  public FileService_AsyncProxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, String aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName)  {
	}

  public FileService_AsyncProxy(RemObjects.SDK.IRemoteService aRemoteService) : base(aRemoteService)  {
	}

  public FileService_AsyncProxy(RemObjects.SDK.IRemoteService aRemoteService, String aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName)  {
	}


  #region IFileService_Async Members

  /// <summary>
  /// Returns the fixed service name for this proxy. The Begin methods do not call this directly;
  /// they build requests with __GetActiveInterfaceName instead.
  /// </summary>
  protected override System.String __GetInterfaceName()
  {
    return "FileService";
  }

  /// <summary>
  /// Sends GetDirectory with SearchPath as a single ANSI string field and returns without waiting.
  /// __Callback and __UserData are handed to AsyncDispatch unchanged, and the returned IAsyncResult
  /// is what EndGetDirectory needs later.
  /// </summary>
  public virtual System.IAsyncResult BeginGetDirectory(System.String SearchPath, System.AsyncCallback __Callback, object __UserData) {
    RemObjects.SDK.IMessage lRequestMessage = this.__GetMessage();
	// The library name, interface name and method name string together select the remote
	// operation. The method name is a plain string, so a misspelling is not caught at compile
	// time.
	lRequestMessage.InitializeRequestMessage(this.__ClientChannel, @"CommonLibrary", this.__GetActiveInterfaceName(), @"GetDirectory");
	lRequestMessage.WriteAnsiString(@"SearchPath", SearchPath);
	// All argument fields must be written before FinalizeMessage, which is the last step before
	// dispatch.
	lRequestMessage.FinalizeMessage();
	return this.__ClientChannel.AsyncDispatch(lRequestMessage, __Callback, __UserData);
  }

  /// <summary>
  /// The explicit cast to IClientAsyncResult throws InvalidCastException for any result object that
  /// does not implement it. Pass only the IAsyncResult returned by BeginGetDirectory, because the
  /// Result field is read from the message attached to that object.
  /// </summary>
  public virtual TFileInfo[] EndGetDirectory(System.IAsyncResult __AsyncResult) {
	IMessage lAsyncMessage = ((IClientAsyncResult)__AsyncResult).Message;
    // Result is read as a TFileInfo array with the default streaming format and then cast. It is
    // taken out before Clear empties the message.
    TFileInfo[] lResult = (TFileInfo[])lAsyncMessage.Read(@"Result", typeof(TFileInfo[]), StreamingFormat.Default);
	lAsyncMessage.Clear();
	return lResult;
  }


  /// <summary>
  /// The request carries only Filename. The file contents come back through EndGetFile.
  /// </summary>
  public virtual System.IAsyncResult BeginGetFile(System.String Filename, System.AsyncCallback __Callback, object __UserData) {
    RemObjects.SDK.IMessage lRequestMessage = this.__GetMessage();
	lRequestMessage.InitializeRequestMessage(this.__ClientChannel, @"CommonLibrary", this.__GetActiveInterfaceName(), @"GetFile");
	lRequestMessage.WriteAnsiString(@"Filename", Filename);
	lRequestMessage.FinalizeMessage();
	return this.__ClientChannel.AsyncDispatch(lRequestMessage, __Callback, __UserData);
  }

  /// <summary>
  /// Result is read as a RemObjects.SDK.Types.Binary, the same type BeginPutFile sends. A file
  /// fetched here can therefore be passed to BeginPutFile without conversion.
  /// </summary>
  public virtual RemObjects.SDK.Types.Binary EndGetFile(System.IAsyncResult __AsyncResult) {
	IMessage lAsyncMessage = ((IClientAsyncResult)__AsyncResult).Message;
    RemObjects.SDK.Types.Binary lResult = (RemObjects.SDK.Types.Binary)lAsyncMessage.Read(@"Result", typeof(RemObjects.SDK.Types.Binary), StreamingFormat.Default);
	lAsyncMessage.Clear();
	return lResult;
  }


  /// <summary>
  /// Filename is written before Data. The Binary payload goes through the general Write call, with
  /// its type and the default streaming format, rather than through a typed helper such as
  /// WriteAnsiString.
  /// </summary>
  public virtual System.IAsyncResult BeginPutFile(System.String Filename, RemObjects.SDK.Types.Binary Data, System.AsyncCallback __Callback, object __UserData) {
    RemObjects.SDK.IMessage lRequestMessage = this.__GetMessage();
	lRequestMessage.InitializeRequestMessage(this.__ClientChannel, @"CommonLibrary", this.__GetActiveInterfaceName(), @"PutFile");
	lRequestMessage.WriteAnsiString(@"Filename", Filename);
	lRequestMessage.Write(@"Data", Data, typeof(RemObjects.SDK.Types.Binary), StreamingFormat.Default);
	lRequestMessage.FinalizeMessage();
	return this.__ClientChannel.AsyncDispatch(lRequestMessage, __Callback, __UserData);
  }

  /// <summary>
  /// PutFile has no result, so ending it only clears the message attached to the async result.
  /// </summary>
  public virtual void EndPutFile(System.IAsyncResult __AsyncResult) {
    IMessage lAsyncMessage = ((IClientAsyncResult)__AsyncResult).Message;
	lAsyncMessage.Clear();
  }


  /// <summary>
  /// This request has the same shape as GetFile and FileExists: one Filename field. Only the method
  /// name string differs, so that string alone decides which of the three operations runs.
  /// </summary>
  public virtual System.IAsyncResult BeginDeleteFile(System.String Filename, System.AsyncCallback __Callback, object __UserData) {
    RemObjects.SDK.IMessage lRequestMessage = this.__GetMessage();
	lRequestMessage.InitializeRequestMessage(this.__ClientChannel, @"CommonLibrary", this.__GetActiveInterfaceName(), @"DeleteFile");
	lRequestMessage.WriteAnsiString(@"Filename", Filename);
	lRequestMessage.FinalizeMessage();
	return this.__ClientChannel.AsyncDispatch(lRequestMessage, __Callback, __UserData);
  }

  /// <summary>
  /// Nothing is read back; the method only clears the message for the DeleteFile call.
  /// </summary>
  public virtual void EndDeleteFile(System.IAsyncResult __AsyncResult) {
    IMessage lAsyncMessage = ((IClientAsyncResult)__AsyncResult).Message;
	lAsyncMessage.Clear();
  }


  /// <summary>
  /// Writes OriginalFilename and then NewFilename, each as its own named ANSI string field.
  /// </summary>
  public virtual System.IAsyncResult BeginRenameFile(System.String OriginalFilename, System.String NewFilename, System.AsyncCallback __Callback, object __UserData) {
    RemObjects.SDK.IMessage lRequestMessage = this.__GetMessage();
	lRequestMessage.InitializeRequestMessage(this.__ClientChannel, @"CommonLibrary", this.__GetActiveInterfaceName(), @"RenameFile");
	lRequestMessage.WriteAnsiString(@"OriginalFilename", OriginalFilename);
	lRequestMessage.WriteAnsiString(@"NewFilename", NewFilename);
	lRequestMessage.FinalizeMessage();
	return this.__ClientChannel.AsyncDispatch(lRequestMessage, __Callback, __UserData);
  }

  /// <summary>
  /// RenameFile has no result, so only the message is cleared.
  /// </summary>
  public virtual void EndRenameFile(System.IAsyncResult __AsyncResult) {
    IMessage lAsyncMessage = ((IClientAsyncResult)__AsyncResult).Message;
	lAsyncMessage.Clear();
  }


  /// <summary>
  /// Sends one Directory field. EndDirectoryExists reads the answer as a Boolean.
  /// </summary>
  public virtual System.IAsyncResult BeginDirectoryExists(System.String Directory, System.AsyncCallback __Callback, object __UserData) {
    RemObjects.SDK.IMessage lRequestMessage = this.__GetMessage();
	lRequestMessage.InitializeRequestMessage(this.__ClientChannel, @"CommonLibrary", this.__GetActiveInterfaceName(), @"DirectoryExists");
	lRequestMessage.WriteAnsiString(@"Directory", Directory);
	lRequestMessage.FinalizeMessage();
	return this.__ClientChannel.AsyncDispatch(lRequestMessage, __Callback, __UserData);
  }

  /// <summary>
  /// ReadBoolean returns the Result field as a Boolean directly. The array and Binary readers above
  /// need the general Read call plus a cast instead.
  /// </summary>
  public virtual System.Boolean EndDirectoryExists(System.IAsyncResult __AsyncResult) {
	IMessage lAsyncMessage = ((IClientAsyncResult)__AsyncResult).Message;
    System.Boolean lResult = lAsyncMessage.ReadBoolean(@"Result");
	lAsyncMessage.Clear();
	return lResult;
  }


  /// <summary>
  /// This request has the same shape as DirectoryExists and DeleteDirectory: one Directory string
  /// field. Only the method name string differs.
  /// </summary>
  public virtual System.IAsyncResult BeginCreateDirectory(System.String Directory, System.AsyncCallback __Callback, object __UserData) {
    RemObjects.SDK.IMessage lRequestMessage = this.__GetMessage();
	lRequestMessage.InitializeRequestMessage(this.__ClientChannel, @"CommonLibrary", this.__GetActiveInterfaceName(), @"CreateDirectory");
	lRequestMessage.WriteAnsiString(@"Directory", Directory);
	lRequestMessage.FinalizeMessage();
	return this.__ClientChannel.AsyncDispatch(lRequestMessage, __Callback, __UserData);
  }

  /// <summary>
  /// CreateDirectory has no result, so ending it only clears the message.
  /// </summary>
  public virtual void EndCreateDirectory(System.IAsyncResult __AsyncResult) {
    IMessage lAsyncMessage = ((IClientAsyncResult)__AsyncResult).Message;
	lAsyncMessage.Clear();
  }


  /// <summary>
  /// Sends one Directory field under the DeleteDirectory method name.
  /// </summary>
  public virtual System.IAsyncResult BeginDeleteDirectory(System.String Directory, System.AsyncCallback __Callback, object __UserData) {
    RemObjects.SDK.IMessage lRequestMessage = this.__GetMessage();
	lRequestMessage.InitializeRequestMessage(this.__ClientChannel, @"CommonLibrary", this.__GetActiveInterfaceName(), @"DeleteDirectory");
	lRequestMessage.WriteAnsiString(@"Directory", Directory);
	lRequestMessage.FinalizeMessage();
	return this.__ClientChannel.AsyncDispatch(lRequestMessage, __Callback, __UserData);
  }

  /// <summary>
  /// Nothing is returned; the method only clears the message for the DeleteDirectory call.
  /// </summary>
  public virtual void EndDeleteDirectory(System.IAsyncResult __AsyncResult) {
    IMessage lAsyncMessage = ((IClientAsyncResult)__AsyncResult).Message;
	lAsyncMessage.Clear();
  }


  /// <summary>
  /// Sends one Filename field under the FileExists method name. The answer comes back through
  /// EndFileExists.
  /// </summary>
  public virtual System.IAsyncResult BeginFileExists(System.String Filename, System.AsyncCallback __Callback, object __UserData) {
    RemObjects.SDK.IMessage lRequestMessage = this.__GetMessage();
	lRequestMessage.InitializeRequestMessage(this.__ClientChannel, @"CommonLibrary", this.__GetActiveInterfaceName(), @"FileExists");
	lRequestMessage.WriteAnsiString(@"Filename", Filename);
	lRequestMessage.FinalizeMessage();
	return this.__ClientChannel.AsyncDispatch(lRequestMessage, __Callback, __UserData);
  }

  /// <summary>
  /// Reads Result with ReadBoolean, as EndDirectoryExists does, then clears the message.
  /// </summary>
  public virtual System.Boolean EndFileExists(System.IAsyncResult __AsyncResult) {
	IMessage lAsyncMessage = ((IClientAsyncResult)__AsyncResult).Message;
    System.Boolean lResult = lAsyncMessage.ReadBoolean(@"Result");
	lAsyncMessage.Clear();
	return lResult;
  }
  #endregion
}

/// <summary>
/// Original Service Interface: 'PrintService'
/// </summary>
public class PrintService_AsyncProxy : RemObjects.SDK.AsyncProxy, IPrintService_Async
{
  /// <summary>
  /// This proxy has the same constructor set as FileService_AsyncProxy, but its fixed interface
  /// name is PrintService.
  /// </summary>
  public PrintService_AsyncProxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : base(aMessage, aClientChannel)  {
	}

  public PrintService_AsyncProxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, String aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName)  {
	}

  public PrintService_AsyncProxy(RemObjects.SDK.IRemoteService aRemoteService) : base(aRemoteService)  {
	}

  public PrintService_AsyncProxy(RemObjects.SDK.IRemoteService aRemoteService, String aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName)  {
	}


  #region IPrintService_Async Members

  protected override System.String __GetInterfaceName()
  {
    return "PrintService";
  }

  /// <summary>
  /// Writes five fields in order: PrinterDriver, then a PrinterSettings value through the general
  /// Write, then PrintFormat, then Copies as a 32-bit integer, then the Parameter array Values.
  /// Copies is sent exactly as given; this method does not check its range.
  /// </summary>
  public virtual System.IAsyncResult BeginPrint(System.String PrinterDriver, PrinterSettings Settings, System.String PrintFormat, System.Int32 Copies, Parameter[] Values, System.AsyncCallback __Callback, object __UserData) {
    RemObjects.SDK.IMessage lRequestMessage = this.__GetMessage();
	lRequestMessage.InitializeRequestMessage(this.__ClientChannel, @"CommonLibrary", this.__GetActiveInterfaceName(), @"Print");
	lRequestMessage.WriteAnsiString(@"PrinterDriver", PrinterDriver);
	lRequestMessage.Write(@"Settings", Settings, typeof(PrinterSettings), StreamingFormat.Default);
	lRequestMessage.WriteAnsiString(@"PrintFormat", PrintFormat);
	lRequestMessage.WriteInt32(@"Copies", Copies);
	lRequestMessage.Write(@"Values", Values, typeof(Parameter[]), StreamingFormat.Default);
	lRequestMessage.FinalizeMessage();
	return this.__ClientChannel.AsyncDispatch(lRequestMessage, __Callback, __UserData);
  }

  /// <summary>
  /// The Print call answers with one ANSI string, read from Result before the message is cleared.
  /// </summary>
  public virtual System.String EndPrint(System.IAsyncResult __AsyncResult) {
	IMessage lAsyncMessage = ((IClientAsyncResult)__AsyncResult).Message;
    System.String lResult = lAsyncMessage.ReadAnsiString(@"Result");
	lAsyncMessage.Clear();
	return lResult;
  }


  /// <summary>
  /// Writes the same fields as BeginPrint, except that the third field is named FileName instead of
  /// PrintFormat. The method name string is PrintTemplate.
  /// </summary>
  public virtual System.IAsyncResult BeginPrintTemplate(System.String PrinterDriver, PrinterSettings Settings, System.String FileName, System.Int32 Copies, Parameter[] Values, System.AsyncCallback __Callback, object __UserData) {
    RemObjects.SDK.IMessage lRequestMessage = this.__GetMessage();
	lRequestMessage.InitializeRequestMessage(this.__ClientChannel, @"CommonLibrary", this.__GetActiveInterfaceName(), @"PrintTemplate");
	lRequestMessage.WriteAnsiString(@"PrinterDriver", PrinterDriver);
	lRequestMessage.Write(@"Settings", Settings, typeof(PrinterSettings), StreamingFormat.Default);
	lRequestMessage.WriteAnsiString(@"FileName", FileName);
	lRequestMessage.WriteInt32(@"Copies", Copies);
	lRequestMessage.Write(@"Values", Values, typeof(Parameter[]), StreamingFormat.Default);
	lRequestMessage.FinalizeMessage();
	return this.__ClientChannel.AsyncDispatch(lRequestMessage, __Callback, __UserData);
  }

  /// <summary>
  /// Reads the PrintTemplate reply as one ANSI string from Result, as EndPrint does.
  /// </summary>
  public virtual System.String EndPrintTemplate(System.IAsyncResult __AsyncResult) {
	IMessage lAsyncMessage = ((IClientAsyncResult)__AsyncResult).Message;
    System.String lResult = lAsyncMessage.ReadAnsiString(@"Result");
	lAsyncMessage.Clear();
	return lResult;
  }


  /// <summary>
  /// GetDriverNames takes no arguments, so nothing is written between InitializeRequestMessage and
  /// FinalizeMessage.
  /// </summary>
  public virtual System.IAsyncResult BeginGetDriverNames(System.AsyncCallback __Callback, object __UserData) {
    RemObjects.SDK.IMessage lRequestMessage = this.__GetMessage();
	lRequestMessage.InitializeRequestMessage(this.__ClientChannel, @"CommonLibrary", this.__GetActiveInterfaceName(), @"GetDriverNames");
	lRequestMessage.FinalizeMessage();
	return this.__ClientChannel.AsyncDispatch(lRequestMessage, __Callback, __UserData);
  }

  /// <summary>
  /// The string array is read with StreamingFormat.AnsiString rather than Default. The settings
  /// proxy uses the same format for the string arrays it sends and receives.
  /// </summary>
  public virtual System.String[] EndGetDriverNames(System.IAsyncResult __AsyncResult) {
	IMessage lAsyncMessage = ((IClientAsyncResult)__AsyncResult).Message;
    System.String[] lResult = (System.String[])lAsyncMessage.Read(@"Result", typeof(System.String[]), StreamingFormat.AnsiString);
	lAsyncMessage.Clear();
	return lResult;
  }


  /// <summary>
  /// Sends seven fields in order: PrinterDriver, then the PortMode and DataParity enum values
  /// through the general Write with their own types, then DataBits, Port, Host and BaudRate. Port
  /// and Host here are arguments to this call and are unrelated to FileServiceClient's static Host
  /// and Port.
  /// </summary>
  public virtual System.IAsyncResult BeginSetupPrinter(System.String PrinterDriver, PortMode Mode, DataParity Parity, System.Int32 DataBits, System.Int32 Port, System.String Host, System.Int32 BaudRate, System.AsyncCallback __Callback, object __UserData) {
    RemObjects.SDK.IMessage lRequestMessage = this.__GetMessage();
	lRequestMessage.InitializeRequestMessage(this.__ClientChannel, @"CommonLibrary", this.__GetActiveInterfaceName(), @"SetupPrinter");
	lRequestMessage.WriteAnsiString(@"PrinterDriver", PrinterDriver);
	lRequestMessage.Write(@"Mode", Mode, typeof(PortMode), StreamingFormat.Default);
	lRequestMessage.Write(@"Parity", Parity, typeof(DataParity), StreamingFormat.Default);
	lRequestMessage.WriteInt32(@"DataBits", DataBits);
	lRequestMessage.WriteInt32(@"Port", Port);
	lRequestMessage.WriteAnsiString(@"Host", Host);
	lRequestMessage.WriteInt32(@"BaudRate", BaudRate);
	lRequestMessage.FinalizeMessage();
	return this.__ClientChannel.AsyncDispatch(lRequestMessage, __Callback, __UserData);
  }

  /// <summary>
  /// SetupPrinter has no result, so ending it only clears the message.
  /// </summary>
  public virtual void EndSetupPrinter(System.IAsyncResult __AsyncResult) {
    IMessage lAsyncMessage = ((IClientAsyncResult)__AsyncResult).Message;
	lAsyncMessage.Clear();
  }


  /// <summary>
  /// Writes Catalog and DataType first, then the Keys Parameter array, then FileName.
  /// EndPrintBusinessObject reads one string back.
  /// </summary>
  public virtual System.IAsyncResult BeginPrintBusinessObject(System.String Catalog, System.String DataType, Parameter[] Keys, System.String FileName, System.AsyncCallback __Callback, object __UserData) {
    RemObjects.SDK.IMessage lRequestMessage = this.__GetMessage();
	lRequestMessage.InitializeRequestMessage(this.__ClientChannel, @"CommonLibrary", this.__GetActiveInterfaceName(), @"PrintBusinessObject");
	lRequestMessage.WriteAnsiString(@"Catalog", Catalog);
	lRequestMessage.WriteAnsiString(@"DataType", DataType);
	lRequestMessage.Write(@"Keys", Keys, typeof(Parameter[]), StreamingFormat.Default);
	lRequestMessage.WriteAnsiString(@"FileName", FileName);
	lRequestMessage.FinalizeMessage();
	return this.__ClientChannel.AsyncDispatch(lRequestMessage, __Callback, __UserData);
  }

  /// <summary>
  /// Reads the PrintBusinessObject reply as one ANSI string from Result, then clears the message.
  /// </summary>
  public virtual System.String EndPrintBusinessObject(System.IAsyncResult __AsyncResult) {
	IMessage lAsyncMessage = ((IClientAsyncResult)__AsyncResult).Message;
    System.String lResult = lAsyncMessage.ReadAnsiString(@"Result");
	lAsyncMessage.Clear();
	return lResult;
  }
  #endregion
}

/// <summary>
/// Original Service Interface: 'SettingsService'
/// </summary>
public class SettingsService_AsyncProxy : RemObjects.SDK.AsyncProxy, ISettingsService_Async
{
  /// <summary>
  /// This proxy has the same constructor set as the other two, for the SettingsService interface.
  /// Each Read call sends Node, Key and a default of the matching type. Each Write call sends Node,
  /// Key and a value.
  /// </summary>
  public SettingsService_AsyncProxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : base(aMessage, aClientChannel)  {
	}

  public SettingsService_AsyncProxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, String aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName)  {
	}

  public SettingsService_AsyncProxy(RemObjects.SDK.IRemoteService aRemoteService) : base(aRemoteService)  {
	}

  public SettingsService_AsyncProxy(RemObjects.SDK.IRemoteService aRemoteService, String aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName)  {
	}


  #region ISettingsService_Async Members

  protected override System.String __GetInterfaceName()
  {
    return "SettingsService";
  }

  /// <summary>
  /// DefaultValue is written with WriteBoolean, matching the ReadBoolean that EndReadBool applies
  /// to the reply.
  /// </summary>
  public virtual System.IAsyncResult BeginReadBool(System.String Node, System.String Key, System.Boolean DefaultValue, System.AsyncCallback __Callback, object __UserData) {
    RemObjects.SDK.IMessage lRequestMessage = this.__GetMessage();
	lRequestMessage.InitializeRequestMessage(this.__ClientChannel, @"CommonLibrary", this.__GetActiveInterfaceName(), @"ReadBool");
	lRequestMessage.WriteAnsiString(@"Node", Node);
	lRequestMessage.WriteAnsiString(@"Key", Key);
	lRequestMessage.WriteBoolean(@"DefaultValue", DefaultValue);
	lRequestMessage.FinalizeMessage();
	return this.__ClientChannel.AsyncDispatch(lRequestMessage, __Callback, __UserData);
  }

  /// <summary>
  /// Reads Result as a Boolean before clearing the message.
  /// </summary>
  public virtual System.Boolean EndReadBool(System.IAsyncResult __AsyncResult) {
	IMessage lAsyncMessage = ((IClientAsyncResult)__AsyncResult).Message;
    System.Boolean lResult = lAsyncMessage.ReadBoolean(@"Result");
	lAsyncMessage.Clear();
	return lResult;
  }


  /// <summary>
  /// DateTime values travel through WriteDateTime, both for the default here and for the value in
  /// BeginWriteDateTime. EndReadDateTime reads the reply with ReadDateTime.
  /// </summary>
  public virtual System.IAsyncResult BeginReadDateTime(System.String Node, System.String Key, System.DateTime DefaultValue, System.AsyncCallback __Callback, object __UserData) {
    RemObjects.SDK.IMessage lRequestMessage = this.__GetMessage();
	lRequestMessage.InitializeRequestMessage(this.__ClientChannel, @"CommonLibrary", this.__GetActiveInterfaceName(), @"ReadDateTime");
	lRequestMessage.WriteAnsiString(@"Node", Node);
	lRequestMessage.WriteAnsiString(@"Key", Key);
	lRequestMessage.WriteDateTime(@"DefaultValue", DefaultValue);
	lRequestMessage.FinalizeMessage();
	return this.__ClientChannel.AsyncDispatch(lRequestMessage, __Callback, __UserData);
  }

  /// <summary>
  /// Reads Result with ReadDateTime before clearing the message.
  /// </summary>
  public virtual System.DateTime EndReadDateTime(System.IAsyncResult __AsyncResult) {
	IMessage lAsyncMessage = ((IClientAsyncResult)__AsyncResult).Message;
    System.DateTime lResult = lAsyncMessage.ReadDateTime(@"Result");
	lAsyncMessage.Clear();
	return lResult;
  }


  /// <summary>
  /// The default is written with WriteDouble, and EndReadDouble reads the reply with ReadDouble.
  /// </summary>
  public virtual System.IAsyncResult BeginReadDouble(System.String Node, System.String Key, System.Double DefaultValue, System.AsyncCallback __Callback, object __UserData) {
    RemObjects.SDK.IMessage lRequestMessage = this.__GetMessage();
	lRequestMessage.InitializeRequestMessage(this.__ClientChannel, @"CommonLibrary", this.__GetActiveInterfaceName(), @"ReadDouble");
	lRequestMessage.WriteAnsiString(@"Node", Node);
	lRequestMessage.WriteAnsiString(@"Key", Key);
	lRequestMessage.WriteDouble(@"DefaultValue", DefaultValue);
	lRequestMessage.FinalizeMessage();
	return this.__ClientChannel.AsyncDispatch(lRequestMessage, __Callback, __UserData);
  }

  /// <summary>
  /// Reads Result as a Double before clearing the message.
  /// </summary>
  public virtual System.Double EndReadDouble(System.IAsyncResult __AsyncResult) {
	IMessage lAsyncMessage = ((IClientAsyncResult)__AsyncResult).Message;
    System.Double lResult = lAsyncMessage.ReadDouble(@"Result");
	lAsyncMessage.Clear();
	return lResult;
  }


  /// <summary>
  /// This call uses Int32 throughout: WriteInt32 for the default and ReadInt32 in EndReadInt. A
  /// value outside the 32-bit range cannot pass through this proxy.
  /// </summary>
  public virtual System.IAsyncResult BeginReadInt(System.String Node, System.String Key, System.Int32 DefaultValue, System.AsyncCallback __Callback, object __UserData) {
    RemObjects.SDK.IMessage lRequestMessage = this.__GetMessage();
	lRequestMessage.InitializeRequestMessage(this.__ClientChannel, @"CommonLibrary", this.__GetActiveInterfaceName(), @"ReadInt");
	lRequestMessage.WriteAnsiString(@"Node", Node);
	lRequestMessage.WriteAnsiString(@"Key", Key);
	lRequestMessage.WriteInt32(@"DefaultValue", DefaultValue);
	lRequestMessage.FinalizeMessage();
	return this.__ClientChannel.AsyncDispatch(lRequestMessage, __Callback, __UserData);
  }

  /// <summary>
  /// Reads Result with ReadInt32 before clearing the message.
  /// </summary>
  public virtual System.Int32 EndReadInt(System.IAsyncResult __AsyncResult) {
	IMessage lAsyncMessage = ((IClientAsyncResult)__AsyncResult).Message;
    System.Int32 lResult = lAsyncMessage.ReadInt32(@"Result");
	lAsyncMessage.Clear();
	return lResult;
  }


  /// <summary>
  /// Node, Key and DefaultValue are all sent as ANSI strings, and EndReadString reads the reply
  /// with ReadAnsiString.
  /// </summary>
  public virtual System.IAsyncResult BeginReadString(System.String Node, System.String Key, System.String DefaultValue, System.AsyncCallback __Callback, object __UserData) {
    RemObjects.SDK.IMessage lRequestMessage = this.__GetMessage();
	lRequestMessage.InitializeRequestMessage(this.__ClientChannel, @"CommonLibrary", this.__GetActiveInterfaceName(), @"ReadString");
	lRequestMessage.WriteAnsiString(@"Node", Node);
	lRequestMessage.WriteAnsiString(@"Key", Key);
	lRequestMessage.WriteAnsiString(@"DefaultValue", DefaultValue);
	lRequestMessage.FinalizeMessage();
	return this.__ClientChannel.AsyncDispatch(lRequestMessage, __Callback, __UserData);
  }

  /// <summary>
  /// Reads Result as an ANSI string before clearing the message.
  /// </summary>
  public virtual System.String EndReadString(System.IAsyncResult __AsyncResult) {
	IMessage lAsyncMessage = ((IClientAsyncResult)__AsyncResult).Message;
    System.String lResult = lAsyncMessage.ReadAnsiString(@"Result");
	lAsyncMessage.Clear();
	return lResult;
  }


  /// <summary>
  /// The default array is written with StreamingFormat.AnsiString, the same format EndReadStrings
  /// uses to read the result array.
  /// </summary>
  public virtual System.IAsyncResult BeginReadStrings(System.String Node, System.String Key, System.String[] DefaultValues, System.AsyncCallback __Callback, object __UserData) {
    RemObjects.SDK.IMessage lRequestMessage = this.__GetMessage();
	lRequestMessage.InitializeRequestMessage(this.__ClientChannel, @"CommonLibrary", this.__GetActiveInterfaceName(), @"ReadStrings");
	lRequestMessage.WriteAnsiString(@"Node", Node);
	lRequestMessage.WriteAnsiString(@"Key", Key);
	lRequestMessage.Write(@"DefaultValues", DefaultValues, typeof(System.String[]), StreamingFormat.AnsiString);
	lRequestMessage.FinalizeMessage();
	return this.__ClientChannel.AsyncDispatch(lRequestMessage, __Callback, __UserData);
  }

  /// <summary>
  /// Reads Result as a string array with StreamingFormat.AnsiString, casts it, then clears the
  /// message.
  /// </summary>
  public virtual System.String[] EndReadStrings(System.IAsyncResult __AsyncResult) {
	IMessage lAsyncMessage = ((IClientAsyncResult)__AsyncResult).Message;
    System.String[] lResult = (System.String[])lAsyncMessage.Read(@"Result", typeof(System.String[]), StreamingFormat.AnsiString);
	lAsyncMessage.Clear();
	return lResult;
  }


  /// <summary>
  /// Sends Node, Key and Value, writing the value with WriteBoolean. EndWriteBool reads nothing
  /// back.
  /// </summary>
  public virtual System.IAsyncResult BeginWriteBool(System.String Node, System.String Key, System.Boolean Value, System.AsyncCallback __Callback, object __UserData) {
    RemObjects.SDK.IMessage lRequestMessage = this.__GetMessage();
	lRequestMessage.InitializeRequestMessage(this.__ClientChannel, @"CommonLibrary", this.__GetActiveInterfaceName(), @"WriteBool");
	lRequestMessage.WriteAnsiString(@"Node", Node);
	lRequestMessage.WriteAnsiString(@"Key", Key);
	lRequestMessage.WriteBoolean(@"Value", Value);
	lRequestMessage.FinalizeMessage();
	return this.__ClientChannel.AsyncDispatch(lRequestMessage, __Callback, __UserData);
  }

  /// <summary>
  /// WriteBool has no result, so ending it only clears the message.
  /// </summary>
  public virtual void EndWriteBool(System.IAsyncResult __AsyncResult) {
    IMessage lAsyncMessage = ((IClientAsyncResult)__AsyncResult).Message;
	lAsyncMessage.Clear();
  }


  /// <summary>
  /// Writes Value with WriteDateTime, the same writer BeginReadDateTime uses for its default.
  /// </summary>
  public virtual System.IAsyncResult BeginWriteDateTime(System.String Node, System.String Key, System.DateTime Value, System.AsyncCallback __Callback, object __UserData) {
    RemObjects.SDK.IMessage lRequestMessage = this.__GetMessage();
	lRequestMessage.InitializeRequestMessage(this.__ClientChannel, @"CommonLibrary", this.__GetActiveInterfaceName(), @"WriteDateTime");
	lRequestMessage.WriteAnsiString(@"Node", Node);
	lRequestMessage.WriteAnsiString(@"Key", Key);
	lRequestMessage.WriteDateTime(@"Value", Value);
	lRequestMessage.FinalizeMessage();
	return this.__ClientChannel.AsyncDispatch(lRequestMessage, __Callback, __UserData);
  }

  /// <summary>
  /// Nothing is returned; the method only clears the message for the WriteDateTime call.
  /// </summary>
  public virtual void EndWriteDateTime(System.IAsyncResult __AsyncResult) {
    IMessage lAsyncMessage = ((IClientAsyncResult)__AsyncResult).Message;
	lAsyncMessage.Clear();
  }


  /// <summary>
  /// Writes Value with WriteDouble after the Node and Key strings.
  /// </summary>
  public virtual System.IAsyncResult BeginWriteDouble(System.String Node, System.String Key, System.Double Value, System.AsyncCallback __Callback, object __UserData) {
    RemObjects.SDK.IMessage lRequestMessage = this.__GetMessage();
	lRequestMessage.InitializeRequestMessage(this.__ClientChannel, @"CommonLibrary", this.__GetActiveInterfaceName(), @"WriteDouble");
	lRequestMessage.WriteAnsiString(@"Node", Node);
	lRequestMessage.WriteAnsiString(@"Key", Key);
	lRequestMessage.WriteDouble(@"Value", Value);
	lRequestMessage.FinalizeMessage();
	return this.__ClientChannel.AsyncDispatch(lRequestMessage, __Callback, __UserData);
  }

  /// <summary>
  /// WriteDouble has no result, so ending it only clears the message.
  /// </summary>
  public virtual void EndWriteDouble(System.IAsyncResult __AsyncResult) {
    IMessage lAsyncMessage = ((IClientAsyncResult)__AsyncResult).Message;
	lAsyncMessage.Clear();
  }


  /// <summary>
  /// Writes Value as a 32-bit integer with WriteInt32, matching ReadInt on the read side.
  /// </summary>
  public virtual System.IAsyncResult BeginWriteInt(System.String Node, System.String Key, System.Int32 Value, System.AsyncCallback __Callback, object __UserData) {
    RemObjects.SDK.IMessage lRequestMessage = this.__GetMessage();
	lRequestMessage.InitializeRequestMessage(this.__ClientChannel, @"CommonLibrary", this.__GetActiveInterfaceName(), @"WriteInt");
	lRequestMessage.WriteAnsiString(@"Node", Node);
	lRequestMessage.WriteAnsiString(@"Key", Key);
	lRequestMessage.WriteInt32(@"Value", Value);
	lRequestMessage.FinalizeMessage();
	return this.__ClientChannel.AsyncDispatch(lRequestMessage, __Callback, __UserData);
  }

  /// <summary>
  /// Nothing is returned; the method only clears the message for the WriteInt call.
  /// </summary>
  public virtual void EndWriteInt(System.IAsyncResult __AsyncResult) {
    IMessage lAsyncMessage = ((IClientAsyncResult)__AsyncResult).Message;
	lAsyncMessage.Clear();
  }


  /// <summary>
  /// ReadSettings takes no arguments. The whole settings content comes back as one ANSI string
  /// through EndReadSettings, and BeginWriteSettings sends content in the same single-string form.
  /// </summary>
  public virtual System.IAsyncResult BeginReadSettings(System.AsyncCallback __Callback, object __UserData) {
    RemObjects.SDK.IMessage lRequestMessage = this.__GetMessage();
	lRequestMessage.InitializeRequestMessage(this.__ClientChannel, @"CommonLibrary", this.__GetActiveInterfaceName(), @"ReadSettings");
	lRequestMessage.FinalizeMessage();
	return this.__ClientChannel.AsyncDispatch(lRequestMessage, __Callback, __UserData);
  }

  /// <summary>
  /// Reads Result as one ANSI string before clearing the message.
  /// </summary>
  public virtual System.String EndReadSettings(System.IAsyncResult __AsyncResult) {
	IMessage lAsyncMessage = ((IClientAsyncResult)__AsyncResult).Message;
    System.String lResult = lAsyncMessage.ReadAnsiString(@"Result");
	lAsyncMessage.Clear();
	return lResult;
  }


  /// <summary>
  /// Sends the complete settings content as a single ANSI string field named Settings.
  /// </summary>
  public virtual System.IAsyncResult BeginWriteSettings(System.String Settings, System.AsyncCallback __Callback, object __UserData) {
    RemObjects.SDK.IMessage lRequestMessage = this.__GetMessage();
	lRequestMessage.InitializeRequestMessage(this.__ClientChannel, @"CommonLibrary", this.__GetActiveInterfaceName(), @"WriteSettings");
	lRequestMessage.WriteAnsiString(@"Settings", Settings);
	lRequestMessage.FinalizeMessage();
	return this.__ClientChannel.AsyncDispatch(lRequestMessage, __Callback, __UserData);
  }

  /// <summary>
  /// WriteSettings has no result, so ending it only clears the message.
  /// </summary>
  public virtual void EndWriteSettings(System.IAsyncResult __AsyncResult) {
    IMessage lAsyncMessage = ((IClientAsyncResult)__AsyncResult).Message;
	lAsyncMessage.Clear();
  }


  /// <summary>
  /// Node, Key and Value are all written as ANSI strings.
  /// </summary>
  public virtual System.IAsyncResult BeginWriteString(System.String Node, System.String Key, System.String Value, System.AsyncCallback __Callback, object __UserData) {
    RemObjects.SDK.IMessage lRequestMessage = this.__GetMessage();
	lRequestMessage.InitializeRequestMessage(this.__ClientChannel, @"CommonLibrary", this.__GetActiveInterfaceName(), @"WriteString");
	lRequestMessage.WriteAnsiString(@"Node", Node);
	lRequestMessage.WriteAnsiString(@"Key", Key);
	lRequestMessage.WriteAnsiString(@"Value", Value);
	lRequestMessage.FinalizeMessage();
	return this.__ClientChannel.AsyncDispatch(lRequestMessage, __Callback, __UserData);
  }

  /// <summary>
  /// Nothing is returned; the method only clears the message for the WriteString call.
  /// </summary>
  public virtual void EndWriteString(System.IAsyncResult __AsyncResult) {
    IMessage lAsyncMessage = ((IClientAsyncResult)__AsyncResult).Message;
	lAsyncMessage.Clear();
  }


  /// <summary>
  /// Values is written through the general Write with StreamingFormat.AnsiString, the same format
  /// used for the string arrays in ReadStrings and GetDriverNames.
  /// </summary>
  public virtual System.IAsyncResult BeginWriteStrings(System.String Node, System.String Key, System.String[] Values, System.AsyncCallback __Callback, object __UserData) {
    RemObjects.SDK.IMessage lRequestMessage = this.__GetMessage();
	lRequestMessage.InitializeRequestMessage(this.__ClientChannel, @"CommonLibrary", this.__GetActiveInterfaceName(), @"WriteStrings");
	lRequestMessage.WriteAnsiString(@"Node", Node);
	lRequestMessage.WriteAnsiString(@"Key", Key);
	lRequestMessage.Write(@"Values", Values, typeof(System.String[]), StreamingFormat.AnsiString);
	lRequestMessage.FinalizeMessage();
	return this.__ClientChannel.AsyncDispatch(lRequestMessage, __Callback, __UserData);
  }

  /// <summary>
  /// WriteStrings has no result, so ending it only clears the message attached to the async result.
  /// </summary>
  public virtual void EndWriteStrings(System.IAsyncResult __AsyncResult) {
    IMessage lAsyncMessage = ((IClientAsyncResult)__AsyncResult).Message;
	lAsyncMessage.Clear();
  }
  #endregion
}
}
