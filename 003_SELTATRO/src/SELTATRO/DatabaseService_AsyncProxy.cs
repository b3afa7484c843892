/*
 * Client-side asynchronous proxy for the remote "DatabaseService" interface, where each operation
 * is split into a Begin method that builds and sends a request and an End method that unpacks the
 * reply. Each Begin call takes a message from __GetMessage and initializes it as a request for
 * library "CommonLibrary", the active interface name and the operation name. It then writes the
 * arguments under their names, finalizes the message and hands it to the client channel's
 * AsyncDispatch together with the caller's callback and user data. The matching End call takes the
 * reply message from the IAsyncResult, reads its "Result" field with the type that operation
 * returns, and clears the message. Callers should pass each End method the IAsyncResult returned
 * by its own Begin counterpart, because each End reads "Result" as one fixed type.
 */
using System;

namespace SELTATRO
{
   //
   // DatabaseService
   //


   public class DatabaseService_AsyncProxy : RemObjects.SDK.AsyncProxy, IDatabaseService_Async, RemObjects.SDK.IROService_Async, RemObjects.SDK.IROService
   {

      /// <summary>
      /// Builds the proxy from an explicit message and client channel. All four constructors only
      /// forward their arguments to the AsyncProxy base, which supplies the __GetMessage and
      /// __ClientChannel members used by every Begin method below.
      /// </summary>
      public DatabaseService_AsyncProxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) :
              base(aMessage, aClientChannel)
      {
      }

      /// <summary>
      /// The aOverrideInterfaceName variants hand that name to the base class. Requests are stamped
      /// through __GetActiveInterfaceName rather than by calling __GetInterfaceName directly, so
      /// the name the base resolves is the one sent.
      /// </summary>
      public DatabaseService_AsyncProxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) :
              base(aMessage, aClientChannel, aOverrideInterfaceName)
      {
      }

      /// <summary>
      /// Builds the proxy from an IRemoteService instead of a separate message and channel pair.
      /// </summary>
      public DatabaseService_AsyncProxy(RemObjects.SDK.IRemoteService aRemoteService) :
              base(aRemoteService)
      {
      }

      public DatabaseService_AsyncProxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) :
              base(aRemoteService, aOverrideInterfaceName)
      {
      }

      /// <summary>
      /// Overrides the base hook that names this proxy's interface. The Begin methods do not call
      /// it directly; they go through __GetActiveInterfaceName.
      /// </summary>
      protected override string __GetInterfaceName()
      {
         return "DatabaseService";
      }

      /// <summary>
      /// Sends an AppendRecord request carrying Catalog, TableName and the Values array, then
      /// returns at once with the IAsyncResult. __Callback and __UserData go along with the
      /// dispatch, and that result is what EndAppendRecord later needs.
      /// </summary>
      public virtual System.IAsyncResult BeginAppendRecord(string Catalog, string TableName, Parameter[] Values, System.AsyncCallback __Callback, object __UserData)
      {
         // Every request starts from a message supplied by the base class, and each Begin method
         // below repeats the same sequence of steps.
         RemObjects.SDK.IMessage __Message = this.__GetMessage();
         // Initialization names the library, the active interface and the operation
         // "AppendRecord". In every Begin method here it comes before any argument is written.
         __Message.InitializeRequestMessage(this.__ClientChannel, "CommonLibrary", this.__GetActiveInterfaceName(), "AppendRecord");
         // Arguments are written by name, in the order of the method's parameters.
         __Message.WriteAnsiString("Catalog", Catalog);
         __Message.WriteAnsiString("TableName", TableName);
         // The Parameter array is streamed with the general Write call, given its declared type
         // and the default streaming format.
         __Message.Write("Values", Values, typeof(Parameter[]), RemObjects.SDK.StreamingFormat.Default);
         // Finalizing closes the request; only after this step is the message dispatched.
         __Message.FinalizeMessage();
         // Dispatch does not block. The reply is reached later through the returned IAsyncResult,
         // not through this local message variable.
         return this.__ClientChannel.AsyncDispatch(__Message, __Callback, __UserData);
      }

      /// <summary>
      /// Completes AppendRecord by taking the reply carried in the given IAsyncResult and returning
      /// it as a ServerResponse.
      /// </summary>
      public virtual ServerResponse EndAppendRecord(System.IAsyncResult __AsyncResult)
      {
         // The cast requires an IClientAsyncResult. Any other IAsyncResult implementation passed
         // in makes it throw InvalidCastException.
         RemObjects.SDK.IMessage __ResultMessage = ((RemObjects.SDK.IClientAsyncResult)(__AsyncResult)).Message;
         // Reads the reply field "Result" as a ServerResponse with the default streaming format,
         // the same format the request's structured arguments used.
         ServerResponse __Result = ((ServerResponse)(__ResultMessage.Read("Result", typeof(ServerResponse), RemObjects.SDK.StreamingFormat.Default)));
         // The read happens before Clear, so the returned value is taken out while the reply still
         // holds it.
         __ResultMessage.Clear();
         return __Result;
      }

      /// <summary>
      /// ApplyUpdates sends Catalog plus a Binary named Table. Unlike the record operations, it
      /// carries no table name and no Parameter array.
      /// </summary>
      public virtual System.IAsyncResult BeginApplyUpdates(string Catalog, RemObjects.SDK.Types.Binary Table, System.AsyncCallback __Callback, object __UserData)
      {
         RemObjects.SDK.IMessage __Message = this.__GetMessage();
         __Message.InitializeRequestMessage(this.__ClientChannel, "CommonLibrary", this.__GetActiveInterfaceName(), "ApplyUpdates");
         __Message.WriteAnsiString("Catalog", Catalog);
         // The Binary value is streamed through the general Write call with its declared type.
         __Message.Write("Table", Table, typeof(RemObjects.SDK.Types.Binary), RemObjects.SDK.StreamingFormat.Default);
         __Message.FinalizeMessage();
         return this.__ClientChannel.AsyncDispatch(__Message, __Callback, __UserData);
      }

      /// <summary>
      /// Uses the same reply handling as EndAppendRecord and returns the ServerResponse for
      /// ApplyUpdates.
      /// </summary>
      public virtual ServerResponse EndApplyUpdates(System.IAsyncResult __AsyncResult)
      {
         RemObjects.SDK.IMessage __ResultMessage = ((RemObjects.SDK.IClientAsyncResult)(__AsyncResult)).Message;
         ServerResponse __Result = ((ServerResponse)(__ResultMessage.Read("Result", typeof(ServerResponse), RemObjects.SDK.StreamingFormat.Default)));
         __ResultMessage.Clear();
         return __Result;
      }

      /// <summary>
      /// DeleteRecords sends Catalog, TableName and a Parameter array written under the name
      /// "Params" rather than "Values".
      /// </summary>
      public virtual System.IAsyncResult BeginDeleteRecords(string Catalog, string TableName, Parameter[] Params, System.AsyncCallback __Callback, object __UserData)
      {
         RemObjects.SDK.IMessage __Message = this.__GetMessage();
         __Message.InitializeRequestMessage(this.__ClientChannel, "CommonLibrary", this.__GetActiveInterfaceName(), "DeleteRecords");
         __Message.WriteAnsiString("Catalog", Catalog);
         __Message.WriteAnsiString("TableName", TableName);
         __Message.Write("Params", Params, typeof(Parameter[]), RemObjects.SDK.StreamingFormat.Default);
         __Message.FinalizeMessage();
         return this.__ClientChannel.AsyncDispatch(__Message, __Callback, __UserData);
      }

      public virtual ServerResponse EndDeleteRecords(System.IAsyncResult __AsyncResult)
      {
         RemObjects.SDK.IMessage __ResultMessage = ((RemObjects.SDK.IClientAsyncResult)(__AsyncResult)).Message;
         ServerResponse __Result = ((ServerResponse)(__ResultMessage.Read("Result", typeof(ServerResponse), RemObjects.SDK.StreamingFormat.Default)));
         __ResultMessage.Clear();
         return __Result;
      }

      /// <summary>
      /// ExecQuery sends only Catalog and the SQL text as strings with no Parameter array, while
      /// ExecSQL below also sends Params.
      /// </summary>
      public virtual System.IAsyncResult BeginExecQuery(string Catalog, string sql, System.AsyncCallback __Callback, object __UserData)
      {
         RemObjects.SDK.IMessage __Message = this.__GetMessage();
         __Message.InitializeRequestMessage(this.__ClientChannel, "CommonLibrary", this.__GetActiveInterfaceName(), "ExecQuery");
         __Message.WriteAnsiString("Catalog", Catalog);
         __Message.WriteAnsiString("sql", sql);
         __Message.FinalizeMessage();
         return this.__ClientChannel.AsyncDispatch(__Message, __Callback, __UserData);
      }

      /// <summary>
      /// The ExecQuery reply is read as a plain string with ReadAnsiString, not as a
      /// ServerResponse, so its return type differs from EndExecSQL.
      /// </summary>
      public virtual string EndExecQuery(System.IAsyncResult __AsyncResult)
      {
         RemObjects.SDK.IMessage __ResultMessage = ((RemObjects.SDK.IClientAsyncResult)(__AsyncResult)).Message;
         string __Result = __ResultMessage.ReadAnsiString("Result");
         __ResultMessage.Clear();
         return __Result;
      }

      /// <summary>
      /// ExecSQL carries the SQL text together with a Params array, and its reply is read as a
      /// ServerResponse.
      /// </summary>
      public virtual System.IAsyncResult BeginExecSQL(string Catalog, string sql, Parameter[] Params, System.AsyncCallback __Callback, object __UserData)
      {
         RemObjects.SDK.IMessage __Message = this.__GetMessage();
         __Message.InitializeRequestMessage(this.__ClientChannel, "CommonLibrary", this.__GetActiveInterfaceName(), "ExecSQL");
         __Message.WriteAnsiString("Catalog", Catalog);
         __Message.WriteAnsiString("sql", sql);
         __Message.Write("Params", Params, typeof(Parameter[]), RemObjects.SDK.StreamingFormat.Default);
         __Message.FinalizeMessage();
         return this.__ClientChannel.AsyncDispatch(__Message, __Callback, __UserData);
      }

      public virtual ServerResponse EndExecSQL(System.IAsyncResult __AsyncResult)
      {
         RemObjects.SDK.IMessage __ResultMessage = ((RemObjects.SDK.IClientAsyncResult)(__AsyncResult)).Message;
         ServerResponse __Result = ((ServerResponse)(__ResultMessage.Read("Result", typeof(ServerResponse), RemObjects.SDK.StreamingFormat.Default)));
         __ResultMessage.Clear();
         return __Result;
      }

      /// <summary>
      /// GetData has the same request shape as ExecQuery (Catalog and sql), and its reply is also
      /// read as a string.
      /// </summary>
      public virtual System.IAsyncResult BeginGetData(string Catalog, string sql, System.AsyncCallback __Callback, object __UserData)
      {
         RemObjects.SDK.IMessage __Message = this.__GetMessage();
         __Message.InitializeRequestMessage(this.__ClientChannel, "CommonLibrary", this.__GetActiveInterfaceName(), "GetData");
         __Message.WriteAnsiString("Catalog", Catalog);
         __Message.WriteAnsiString("sql", sql);
         __Message.FinalizeMessage();
         return this.__ClientChannel.AsyncDispatch(__Message, __Callback, __UserData);
      }

      public virtual string EndGetData(System.IAsyncResult __AsyncResult)
      {
         RemObjects.SDK.IMessage __ResultMessage = ((RemObjects.SDK.IClientAsyncResult)(__AsyncResult)).Message;
         string __Result = __ResultMessage.ReadAnsiString("Result");
         __ResultMessage.Clear();
         return __Result;
      }

      /// <summary>
      /// GetRecords sends the same three arguments as ExecSQL, so the two requests differ on the
      /// wire only by operation name.
      /// </summary>
      public virtual System.IAsyncResult BeginGetRecords(string Catalog, string sql, Parameter[] Params, System.AsyncCallback __Callback, object __UserData)
      {
         RemObjects.SDK.IMessage __Message = this.__GetMessage();
         __Message.InitializeRequestMessage(this.__ClientChannel, "CommonLibrary", this.__GetActiveInterfaceName(), "GetRecords");
         __Message.WriteAnsiString("Catalog", Catalog);
         __Message.WriteAnsiString("sql", sql);
         __Message.Write("Params", Params, typeof(Parameter[]), RemObjects.SDK.StreamingFormat.Default);
         __Message.FinalizeMessage();
         return this.__ClientChannel.AsyncDispatch(__Message, __Callback, __UserData);
      }

      public virtual ServerResponse EndGetRecords(System.IAsyncResult __AsyncResult)
      {
         RemObjects.SDK.IMessage __ResultMessage = ((RemObjects.SDK.IClientAsyncResult)(__AsyncResult)).Message;
         ServerResponse __Result = ((ServerResponse)(__ResultMessage.Read("Result", typeof(ServerResponse), RemObjects.SDK.StreamingFormat.Default)));
         __ResultMessage.Clear();
         return __Result;
      }

      /// <summary>
      /// GetSchema needs only Catalog and its reply is a ServerResponse, whereas GetTableSchema
      /// below also takes a TableName and returns a string.
      /// </summary>
      public virtual System.IAsyncResult BeginGetSchema(string Catalog, System.AsyncCallback __Callback, object __UserData)
      {
         RemObjects.SDK.IMessage __Message = this.__GetMessage();
         __Message.InitializeRequestMessage(this.__ClientChannel, "CommonLibrary", this.__GetActiveInterfaceName(), "GetSchema");
         __Message.WriteAnsiString("Catalog", Catalog);
         __Message.FinalizeMessage();
         return this.__ClientChannel.AsyncDispatch(__Message, __Callback, __UserData);
      }

      public virtual ServerResponse EndGetSchema(System.IAsyncResult __AsyncResult)
      {
         RemObjects.SDK.IMessage __ResultMessage = ((RemObjects.SDK.IClientAsyncResult)(__AsyncResult)).Message;
         ServerResponse __Result = ((ServerResponse)(__ResultMessage.Read("Result", typeof(ServerResponse), RemObjects.SDK.StreamingFormat.Default)));
         __ResultMessage.Clear();
         return __Result;
      }

      /// <summary>
      /// GetTableNames sends Catalog alone, and its End method reads the reply as a single string.
      /// </summary>
      public virtual System.IAsyncResult BeginGetTableNames(string Catalog, System.AsyncCallback __Callback, object __UserData)
      {
         RemObjects.SDK.IMessage __Message = this.__GetMessage();
         __Message.InitializeRequestMessage(this.__ClientChannel, "CommonLibrary", this.__GetActiveInterfaceName(), "GetTableNames");
         __Message.WriteAnsiString("Catalog", Catalog);
         __Message.FinalizeMessage();
         return this.__ClientChannel.AsyncDispatch(__Message, __Callback, __UserData);
      }

      public virtual string EndGetTableNames(System.IAsyncResult __AsyncResult)
      {
         RemObjects.SDK.IMessage __ResultMessage = ((RemObjects.SDK.IClientAsyncResult)(__AsyncResult)).Message;
         string __Result = __ResultMessage.ReadAnsiString("Result");
         __ResultMessage.Clear();
         return __Result;
      }

      public virtual System.IAsyncResult BeginGetTableSchema(string Catalog, string TableName, System.AsyncCallback __Callback, object __UserData)
      {
         RemObjects.SDK.IMessage __Message = this.__GetMessage();
         __Message.InitializeRequestMessage(this.__ClientChannel, "CommonLibrary", this.__GetActiveInterfaceName(), "GetTableSchema");
         __Message.WriteAnsiString("Catalog", Catalog);
         __Message.WriteAnsiString("TableName", TableName);
         __Message.FinalizeMessage();
         return this.__ClientChannel.AsyncDispatch(__Message, __Callback, __UserData);
      }

      public virtual string EndGetTableSchema(System.IAsyncResult __AsyncResult)
      {
         RemObjects.SDK.IMessage __ResultMessage = ((RemObjects.SDK.IClientAsyncResult)(__AsyncResult)).Message;
         string __Result = __ResultMessage.ReadAnsiString("Result");
         __ResultMessage.Clear();
         return __Result;
      }

      /// <summary>
      /// Ping writes no arguments: the message is initialized and finalized directly, then
      /// dispatched like the others.
      /// </summary>
      public virtual System.IAsyncResult BeginPing(System.AsyncCallback __Callback, object __UserData)
      {
         RemObjects.SDK.IMessage __Message = this.__GetMessage();
         __Message.InitializeRequestMessage(this.__ClientChannel, "CommonLibrary", this.__GetActiveInterfaceName(), "Ping");
         __Message.FinalizeMessage();
         return this.__ClientChannel.AsyncDispatch(__Message, __Callback, __UserData);
      }

      public virtual bool EndPing(System.IAsyncResult __AsyncResult)
      {
         RemObjects.SDK.IMessage __ResultMessage = ((RemObjects.SDK.IClientAsyncResult)(__AsyncResult)).Message;
         // The Ping reply is a Boolean read with ReadBoolean instead of a structured Read.
         bool __Result = __ResultMessage.ReadBoolean("Result");
         __ResultMessage.Clear();
         return __Result;
      }

      /// <summary>
      /// UpdateRecords sends two Parameter arrays, Values and then Keys, each under its own field
      /// name. Swapping the two arguments would send each array under the other's name.
      /// </summary>
      public virtual System.IAsyncResult BeginUpdateRecords(string Catalog, string TableName, Parameter[] Values, Parameter[] Keys, System.AsyncCallback __Callback, object __UserData)
      {
         RemObjects.SDK.IMessage __Message = this.__GetMessage();
         __Message.InitializeRequestMessage(this.__ClientChannel, "CommonLibrary", this.__GetActiveInterfaceName(), "UpdateRecords");
         __Message.WriteAnsiString("Catalog", Catalog);
         __Message.WriteAnsiString("TableName", TableName);
         __Message.Write("Values", Values, typeof(Parameter[]), RemObjects.SDK.StreamingFormat.Default);
         __Message.Write("Keys", Keys, typeof(Parameter[]), RemObjects.SDK.StreamingFormat.Default);
         __Message.FinalizeMessage();
         return this.__ClientChannel.AsyncDispatch(__Message, __Callback, __UserData);
      }

      public virtual ServerResponse EndUpdateRecords(System.IAsyncResult __AsyncResult)
      {
         RemObjects.SDK.IMessage __ResultMessage = ((RemObjects.SDK.IClientAsyncResult)(__AsyncResult)).Message;
         ServerResponse __Result = ((ServerResponse)(__ResultMessage.Read("Result", typeof(ServerResponse), RemObjects.SDK.StreamingFormat.Default)));
         __ResultMessage.Clear();
         return __Result;
      }

      /// <summary>
      /// AppendUpdate and DeleteObject build identical three-string requests (Catalog, DataType and
      /// Data) and differ only in the operation name.
      /// </summary>
      public virtual System.IAsyncResult BeginAppendUpdate(string Catalog, string DataType, string Data, System.AsyncCallback __Callback, object __UserData)
      {
         RemObjects.SDK.IMessage __Message = this.__GetMessage();
         __Message.InitializeRequestMessage(this.__ClientChannel, "CommonLibrary", this.__GetActiveInterfaceName(), "AppendUpdate");
         __Message.WriteAnsiString("Catalog", Catalog);
         __Message.WriteAnsiString("DataType", DataType);
         __Message.WriteAnsiString("Data", Data);
         __Message.FinalizeMessage();
         return this.__ClientChannel.AsyncDispatch(__Message, __Callback, __UserData);
      }

      public virtual string EndAppendUpdate(System.IAsyncResult __AsyncResult)
      {
         RemObjects.SDK.IMessage __ResultMessage = ((RemObjects.SDK.IClientAsyncResult)(__AsyncResult)).Message;
         string __Result = __ResultMessage.ReadAnsiString("Result");
         __ResultMessage.Clear();
         return __Result;
      }

      public virtual System.IAsyncResult BeginDeleteObject(string Catalog, string DataType, string Data, System.AsyncCallback __Callback, object __UserData)
      {
         RemObjects.SDK.IMessage __Message = this.__GetMessage();
         __Message.InitializeRequestMessage(this.__ClientChannel, "CommonLibrary", this.__GetActiveInterfaceName(), "DeleteObject");
         __Message.WriteAnsiString("Catalog", Catalog);
         __Message.WriteAnsiString("DataType", DataType);
         __Message.WriteAnsiString("Data", Data);
         __Message.FinalizeMessage();
         return this.__ClientChannel.AsyncDispatch(__Message, __Callback, __UserData);
      }

      public virtual string EndDeleteObject(System.IAsyncResult __AsyncResult)
      {
         RemObjects.SDK.IMessage __ResultMessage = ((RemObjects.SDK.IClientAsyncResult)(__AsyncResult)).Message;
         string __Result = __ResultMessage.ReadAnsiString("Result");
         __ResultMessage.Clear();
         return __Result;
      }

      /// <summary>
      /// GetObjects pairs a DataType string with a Keys Parameter array. Like AppendUpdate and
      /// DeleteObject, its reply is read as a string.
      /// </summary>
      public virtual System.IAsyncResult BeginGetObjects(string Catalog, string DataType, Parameter[] Keys, System.AsyncCallback __Callback, object __UserData)
      {
         RemObjects.SDK.IMessage __Message = this.__GetMessage();
         __Message.InitializeRequestMessage(this.__ClientChannel, "CommonLibrary", this.__GetActiveInterfaceName(), "GetObjects");
         __Message.WriteAnsiString("Catalog", Catalog);
         __Message.WriteAnsiString("DataType", DataType);
         __Message.Write("Keys", Keys, typeof(Parameter[]), RemObjects.SDK.StreamingFormat.Default);
         __Message.FinalizeMessage();
         return this.__ClientChannel.AsyncDispatch(__Message, __Callback, __UserData);
      }

      public virtual string EndGetObjects(System.IAsyncResult __AsyncResult)
      {
         RemObjects.SDK.IMessage __ResultMessage = ((RemObjects.SDK.IClientAsyncResult)(__AsyncResult)).Message;
         string __Result = __ResultMessage.ReadAnsiString("Result");
         __ResultMessage.Clear();
         return __Result;
      }

   }
}
