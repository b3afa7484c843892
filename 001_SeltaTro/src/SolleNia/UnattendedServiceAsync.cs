/*
 * Client side of the remote UnattendedService. Each remote operation is exposed three ways: a
 * Begin method that builds and sends a request, an End method that reads the reply, and a Task
 * method that joins the two through TaskFactory.FromAsync. A Begin method takes a message from the
 * base proxy, names the library, interface and operation, and writes the arguments by name. It
 * then finalizes the message and hands it to the client channel's AsyncDispatch. The same message
 * object travels inside the returned async result, and the matching End method pulls it back out,
 * reads any Result and clears it. CoUnattendedServiceAsync wraps the constructors so callers
 * receive only the IUnattendedService_Async interface.
 */
using System;
using RemObjects.SDK.IO;
using RemObjects.SDK.Types;
using RemObjects.SDK;
using RemObjects.SDK.Server;

namespace SolleNia
{
	/// <summary>
	/// Every call here uses the message and channel handled by the base AsyncProxy. A message
	/// obtained in a Begin method is cleared either in that method's catch block or in the matching
	/// End method, and nowhere else in this class.
	/// </summary>
	public class UnattendedService_AsyncProxy : RemObjects.SDK.AsyncProxy, IUnattendedService_Async
	{
		/// <summary>
		/// The constructors only forward to AsyncProxy. The overloads taking interfaceName pass it
		/// to the base, while the requests below are addressed with the base's ActiveInterfaceName
		/// rather than the constant returned by InterfaceName.
		/// </summary>
		public UnattendedService_AsyncProxy(RemObjects.SDK.IMessage message, RemObjects.SDK.IClientChannel clientChannel) : base(message, clientChannel)
		{
		}
		
		public UnattendedService_AsyncProxy(RemObjects.SDK.IMessage message, RemObjects.SDK.IClientChannel clientChannel, string interfaceName) : base(message, clientChannel, interfaceName)
		{
		}
		
		public UnattendedService_AsyncProxy(RemObjects.SDK.IRemoteService remoteService) : base(remoteService)
		{
		}
		
		public UnattendedService_AsyncProxy(RemObjects.SDK.IRemoteService remoteService, string interfaceName) : base(remoteService, interfaceName)
		{
		}
		
		public UnattendedService_AsyncProxy(System.Uri uri) : base(uri)
		{
		}
		
		public UnattendedService_AsyncProxy(string url) : base(url)
		{
		}

		/// <summary>
		/// Fixed service name reported by the proxy. The server-side invoker also writes
		/// 'UnattendedService' into its responses, so a rename has to be made on both sides.
		/// </summary>
		public override string InterfaceName
		{
			get
			{
				return "UnattendedService";
			}
		}
		
		/// <summary>
		/// Sends AddItem without waiting for the reply and returns the channel's async result.
		/// Callers must later pass that result to EndAddItem, which is the only place the message
		/// is cleared once dispatch has succeeded.
		/// </summary>
		public virtual System.IAsyncResult BeginAddItem(string Caption, string Entry, RemObjects.SDK.Types.Binary Icon, System.AsyncCallback ___callback, object ___userData)
		{
			RemObjects.SDK.IMessage ___message = this.___GetMessage();
			try
			{
				// The library, active interface and operation names select the server method.
				// 'UnattendedLibrary' and 'AddItem' must match the server side, whose invoker
				// answers with 'UnattendedLibrary' and 'AddItemResponse'.
				___message.InitializeRequestMessage(this.ClientChannel, "UnattendedLibrary", this.ActiveInterfaceName, "AddItem");
				// Arguments are written by name in the order Caption, Entry, Icon, the same names
				// and order Invoke_AddItem reads them in. Strings are written with WriteAnsiString
				// and read back with ReadAnsiString, so both sides must use the same string kind.
				___message.WriteAnsiString("Caption", Caption);
				___message.WriteAnsiString("Entry", Entry);
				// The Binary icon is streamed with the default format, and the server reads it
				// back with the same type and format.
				___message.Write("Icon", Icon, typeof(RemObjects.SDK.Types.Binary), RemObjects.SDK.StreamingFormat.Default);
				// FinalizeMessage comes after the last write and before dispatch, so nothing can
				// be added to the request once it is handed to the channel.
				___message.FinalizeMessage();
				// AsyncDispatch returns an IAsyncResult that carries this message. The callback
				// and user data go to the channel and may be null, as the Task wrappers pass them.
				return this.ClientChannel.AsyncDispatch(___message, ___callback, ___userData);
			}
			catch (System.Exception ___exception)
			{
				// If building or dispatching fails, no async result exists to hand the message to
				// an End method, so it is cleared here and the exception is rethrown to the
				// caller.
				this.___ClearMessage(___message);
				throw ___exception;
			}
		}
		
		/// <summary>
		/// Completes AddItem. The async result must be the IClientAsyncResult returned by
		/// BeginAddItem, or the cast throws InvalidCastException; AddItem returns nothing, so
		/// nothing is read.
		/// </summary>
		public virtual void EndAddItem(System.IAsyncResult ___asyncResult)
		{
			RemObjects.SDK.IMessage ___message = (RemObjects.SDK.IMessage)(((RemObjects.SDK.IClientAsyncResult)___asyncResult).Message);
			try
			{
			}
			finally
			{
				// The empty try exists so the message is cleared in finally; calling End is what
				// releases the message of a dispatched call.
				this.___ClearMessage(___message);
			}
		}
		
		/// <summary>
		/// BeginAddItem is evaluated as an argument before FromAsync runs. Errors while building or
		/// dispatching therefore throw synchronously from this method instead of faulting the
		/// returned task, which completes when EndAddItem runs.
		/// </summary>
		public virtual System.Threading.Tasks.Task AddItemAsync(string Caption, string Entry, RemObjects.SDK.Types.Binary Icon)
		{
			return System.Threading.Tasks.Task.Factory.FromAsync(BeginAddItem(Caption, Entry, Icon, null, null), EndAddItem);
		}
		
		/// <summary>
		/// Same request pattern as BeginAddItem, with DisplayMember, ValueMember and Data written
		/// in that order to match Invoke_AddItems.
		/// </summary>
		public virtual System.IAsyncResult BeginAddItems(string DisplayMember, string ValueMember, RemObjects.SDK.Types.Binary Data, System.AsyncCallback ___callback, object ___userData)
		{
			RemObjects.SDK.IMessage ___message = this.___GetMessage();
			try
			{
				___message.InitializeRequestMessage(this.ClientChannel, "UnattendedLibrary", this.ActiveInterfaceName, "AddItems");
				___message.WriteAnsiString("DisplayMember", DisplayMember);
				___message.WriteAnsiString("ValueMember", ValueMember);
				___message.Write("Data", Data, typeof(RemObjects.SDK.Types.Binary), RemObjects.SDK.StreamingFormat.Default);
				___message.FinalizeMessage();
				return this.ClientChannel.AsyncDispatch(___message, ___callback, ___userData);
			}
			catch (System.Exception ___exception)
			{
				this.___ClearMessage(___message);
				throw ___exception;
			}
		}
		
		/// <summary>
		/// Clears the AddItems message; like the other void End methods, it reads nothing from the
		/// reply.
		/// </summary>
		public virtual void EndAddItems(System.IAsyncResult ___asyncResult)
		{
			RemObjects.SDK.IMessage ___message = (RemObjects.SDK.IMessage)(((RemObjects.SDK.IClientAsyncResult)___asyncResult).Message);
			try
			{
			}
			finally
			{
				this.___ClearMessage(___message);
			}
		}
		
		public virtual System.Threading.Tasks.Task AddItemsAsync(string DisplayMember, string ValueMember, RemObjects.SDK.Types.Binary Data)
		{
			return System.Threading.Tasks.Task.Factory.FromAsync(BeginAddItems(DisplayMember, ValueMember, Data, null, null), EndAddItems);
		}
		
		/// <summary>
		/// ClearItems carries no arguments, so the request holds only the library, interface and
		/// operation names before it is finalized.
		/// </summary>
		public virtual System.IAsyncResult BeginClearItems(System.AsyncCallback ___callback, object ___userData)
		{
			RemObjects.SDK.IMessage ___message = this.___GetMessage();
			try
			{
				___message.InitializeRequestMessage(this.ClientChannel, "UnattendedLibrary", this.ActiveInterfaceName, "ClearItems");
				___message.FinalizeMessage();
				return this.ClientChannel.AsyncDispatch(___message, ___callback, ___userData);
			}
			catch (System.Exception ___exception)
			{
				this.___ClearMessage(___message);
				throw ___exception;
			}
		}
		
		public virtual void EndClearItems(System.IAsyncResult ___asyncResult)
		{
			RemObjects.SDK.IMessage ___message = (RemObjects.SDK.IMessage)(((RemObjects.SDK.IClientAsyncResult)___asyncResult).Message);
			try
			{
			}
			finally
			{
				this.___ClearMessage(___message);
			}
		}
		
		public virtual System.Threading.Tasks.Task ClearItemsAsync()
		{
			return System.Threading.Tasks.Task.Factory.FromAsync(BeginClearItems(null, null), EndClearItems);
		}
		
		/// <summary>
		/// Port is sent as a 32-bit integer between the two ANSI strings Host and StationName, and
		/// the server reads them back in that same order.
		/// </summary>
		public virtual System.IAsyncResult BeginConfigureClient(string Host, int Port, string StationName, System.AsyncCallback ___callback, object ___userData)
		{
			RemObjects.SDK.IMessage ___message = this.___GetMessage();
			try
			{
				___message.InitializeRequestMessage(this.ClientChannel, "UnattendedLibrary", this.ActiveInterfaceName, "ConfigureClient");
				___message.WriteAnsiString("Host", Host);
				___message.WriteInt32("Port", Port);
				___message.WriteAnsiString("StationName", StationName);
				___message.FinalizeMessage();
				return this.ClientChannel.AsyncDispatch(___message, ___callback, ___userData);
			}
			catch (System.Exception ___exception)
			{
				this.___ClearMessage(___message);
				throw ___exception;
			}
		}
		
		public virtual void EndConfigureClient(System.IAsyncResult ___asyncResult)
		{
			RemObjects.SDK.IMessage ___message = (RemObjects.SDK.IMessage)(((RemObjects.SDK.IClientAsyncResult)___asyncResult).Message);
			try
			{
			}
			finally
			{
				this.___ClearMessage(___message);
			}
		}
		
		public virtual System.Threading.Tasks.Task ConfigureClientAsync(string Host, int Port, string StationName)
		{
			return System.Threading.Tasks.Task.Factory.FromAsync(BeginConfigureClient(Host, Port, StationName, null, null), EndConfigureClient);
		}
		
		/// <summary>
		/// Entries is the only argument and is streamed as Binary; the server side disposes it
		/// after handling the call.
		/// </summary>
		public virtual System.IAsyncResult BeginConfirmEntries(RemObjects.SDK.Types.Binary Entries, System.AsyncCallback ___callback, object ___userData)
		{
			RemObjects.SDK.IMessage ___message = this.___GetMessage();
			try
			{
				___message.InitializeRequestMessage(this.ClientChannel, "UnattendedLibrary", this.ActiveInterfaceName, "ConfirmEntries");
				___message.Write("Entries", Entries, typeof(RemObjects.SDK.Types.Binary), RemObjects.SDK.StreamingFormat.Default);
				___message.FinalizeMessage();
				return this.ClientChannel.AsyncDispatch(___message, ___callback, ___userData);
			}
			catch (System.Exception ___exception)
			{
				this.___ClearMessage(___message);
				throw ___exception;
			}
		}
		
		public virtual void EndConfirmEntries(System.IAsyncResult ___asyncResult)
		{
			RemObjects.SDK.IMessage ___message = (RemObjects.SDK.IMessage)(((RemObjects.SDK.IClientAsyncResult)___asyncResult).Message);
			try
			{
			}
			finally
			{
				this.___ClearMessage(___message);
			}
		}
		
		public virtual System.Threading.Tasks.Task ConfirmEntriesAsync(RemObjects.SDK.Types.Binary Entries)
		{
			return System.Threading.Tasks.Task.Factory.FromAsync(BeginConfirmEntries(Entries, null, null), EndConfirmEntries);
		}
		
		public virtual System.IAsyncResult BeginGetEntry(System.AsyncCallback ___callback, object ___userData)
		{
			RemObjects.SDK.IMessage ___message = this.___GetMessage();
			try
			{
				___message.InitializeRequestMessage(this.ClientChannel, "UnattendedLibrary", this.ActiveInterfaceName, "GetEntry");
				___message.FinalizeMessage();
				return this.ClientChannel.AsyncDispatch(___message, ___callback, ___userData);
			}
			catch (System.Exception ___exception)
			{
				this.___ClearMessage(___message);
				throw ___exception;
			}
		}
		
		/// <summary>
		/// Reads the reply from the message stored in the async result, under 'Result', the name
		/// Invoke_GetEntry writes. The finally block clears the message even when the read throws.
		/// </summary>
		public virtual string EndGetEntry(System.IAsyncResult ___asyncResult)
		{
			RemObjects.SDK.IMessage ___message = (RemObjects.SDK.IMessage)(((RemObjects.SDK.IClientAsyncResult)___asyncResult).Message);
			try
			{
				return ___message.ReadAnsiString("Result");
			}
			finally
			{
				this.___ClearMessage(___message);
			}
		}
		
		/// <summary>
		/// The generic Task&lt;string&gt; factory is used so the string from EndGetEntry becomes
		/// the task's result.
		/// </summary>
		public virtual System.Threading.Tasks.Task<string> GetEntryAsync()
		{
			return System.Threading.Tasks.Task<string>.Factory.FromAsync(BeginGetEntry(null, null), EndGetEntry);
		}
		
		public virtual System.IAsyncResult BeginGetMode(System.AsyncCallback ___callback, object ___userData)
		{
			RemObjects.SDK.IMessage ___message = this.___GetMessage();
			try
			{
				___message.InitializeRequestMessage(this.ClientChannel, "UnattendedLibrary", this.ActiveInterfaceName, "GetMode");
				___message.FinalizeMessage();
				return this.ClientChannel.AsyncDispatch(___message, ___callback, ___userData);
			}
			catch (System.Exception ___exception)
			{
				this.___ClearMessage(___message);
				throw ___exception;
			}
		}
		
		/// <summary>
		/// Returns the 32-bit 'Result' written by Invoke_GetMode; the message is cleared after the
		/// read, whether the read succeeds or throws.
		/// </summary>
		public virtual int EndGetMode(System.IAsyncResult ___asyncResult)
		{
			RemObjects.SDK.IMessage ___message = (RemObjects.SDK.IMessage)(((RemObjects.SDK.IClientAsyncResult)___asyncResult).Message);
			try
			{
				return ___message.ReadInt32("Result");
			}
			finally
			{
				this.___ClearMessage(___message);
			}
		}
		
		public virtual System.Threading.Tasks.Task<int> GetModeAsync()
		{
			return System.Threading.Tasks.Task<int>.Factory.FromAsync(BeginGetMode(null, null), EndGetMode);
		}
		
		/// <summary>
		/// Sends only the Filename string; what happens with that name is up to the server's
		/// service implementation.
		/// </summary>
		public virtual System.IAsyncResult BeginLoadCustomKeyboard(string Filename, System.AsyncCallback ___callback, object ___userData)
		{
			RemObjects.SDK.IMessage ___message = this.___GetMessage();
			try
			{
				___message.InitializeRequestMessage(this.ClientChannel, "UnattendedLibrary", this.ActiveInterfaceName, "LoadCustomKeyboard");
				___message.WriteAnsiString("Filename", Filename);
				___message.FinalizeMessage();
				return this.ClientChannel.AsyncDispatch(___message, ___callback, ___userData);
			}
			catch (System.Exception ___exception)
			{
				this.___ClearMessage(___message);
				throw ___exception;
			}
		}
		
		public virtual void EndLoadCustomKeyboard(System.IAsyncResult ___asyncResult)
		{
			RemObjects.SDK.IMessage ___message = (RemObjects.SDK.IMessage)(((RemObjects.SDK.IClientAsyncResult)___asyncResult).Message);
			try
			{
			}
			finally
			{
				this.___ClearMessage(___message);
			}
		}
		
		public virtual System.Threading.Tasks.Task LoadCustomKeyboardAsync(string Filename)
		{
			return System.Threading.Tasks.Task.Factory.FromAsync(BeginLoadCustomKeyboard(Filename, null, null), EndLoadCustomKeyboard);
		}
		
		public virtual System.IAsyncResult BeginPing(System.AsyncCallback ___callback, object ___userData)
		{
			RemObjects.SDK.IMessage ___message = this.___GetMessage();
			try
			{
				___message.InitializeRequestMessage(this.ClientChannel, "UnattendedLibrary", this.ActiveInterfaceName, "Ping");
				___message.FinalizeMessage();
				return this.ClientChannel.AsyncDispatch(___message, ___callback, ___userData);
			}
			catch (System.Exception ___exception)
			{
				this.___ClearMessage(___message);
				throw ___exception;
			}
		}
		
		/// <summary>
		/// Ping replies with a Boolean named 'Result', which is read here before the message is
		/// cleared.
		/// </summary>
		public virtual bool EndPing(System.IAsyncResult ___asyncResult)
		{
			RemObjects.SDK.IMessage ___message = (RemObjects.SDK.IMessage)(((RemObjects.SDK.IClientAsyncResult)___asyncResult).Message);
			try
			{
				return ___message.ReadBoolean("Result");
			}
			finally
			{
				this.___ClearMessage(___message);
			}
		}
		
		public virtual System.Threading.Tasks.Task<bool> PingAsync()
		{
			return System.Threading.Tasks.Task<bool>.Factory.FromAsync(BeginPing(null, null), EndPing);
		}
		
		/// <summary>
		/// Keyboard is sent as a 32-bit integer with no range check on this side, so any int value
		/// is transmitted.
		/// </summary>
		public virtual System.IAsyncResult BeginSelectKeyboard(int Keyboard, System.AsyncCallback ___callback, object ___userData)
		{
			RemObjects.SDK.IMessage ___message = this.___GetMessage();
			try
			{
				___message.InitializeRequestMessage(this.ClientChannel, "UnattendedLibrary", this.ActiveInterfaceName, "SelectKeyboard");
				___message.WriteInt32("Keyboard", Keyboard);
				___message.FinalizeMessage();
				return this.ClientChannel.AsyncDispatch(___message, ___callback, ___userData);
			}
			catch (System.Exception ___exception)
			{
				this.___ClearMessage(___message);
				throw ___exception;
			}
		}
		
		public virtual void EndSelectKeyboard(System.IAsyncResult ___asyncResult)
		{
			RemObjects.SDK.IMessage ___message = (RemObjects.SDK.IMessage)(((RemObjects.SDK.IClientAsyncResult)___asyncResult).Message);
			try
			{
			}
			finally
			{
				this.___ClearMessage(___message);
			}
		}
		
		public virtual System.Threading.Tasks.Task SelectKeyboardAsync(int Keyboard)
		{
			return System.Threading.Tasks.Task.Factory.FromAsync(BeginSelectKeyboard(Keyboard, null, null), EndSelectKeyboard);
		}
		
		/// <summary>
		/// Sends a single ANSI string under the name 'Caption', read by Invoke_SetCaption.
		/// </summary>
		public virtual System.IAsyncResult BeginSetCaption(string Caption, System.AsyncCallback ___callback, object ___userData)
		{
			RemObjects.SDK.IMessage ___message = this.___GetMessage();
			try
			{
				___message.InitializeRequestMessage(this.ClientChannel, "UnattendedLibrary", this.ActiveInterfaceName, "SetCaption");
				___message.WriteAnsiString("Caption", Caption);
				___message.FinalizeMessage();
				return this.ClientChannel.AsyncDispatch(___message, ___callback, ___userData);
			}
			catch (System.Exception ___exception)
			{
				this.___ClearMessage(___message);
				throw ___exception;
			}
		}
		
		public virtual void EndSetCaption(System.IAsyncResult ___asyncResult)
		{
			RemObjects.SDK.IMessage ___message = (RemObjects.SDK.IMessage)(((RemObjects.SDK.IClientAsyncResult)___asyncResult).Message);
			try
			{
			}
			finally
			{
				this.___ClearMessage(___message);
			}
		}
		
		public virtual System.Threading.Tasks.Task SetCaptionAsync(string Caption)
		{
			return System.Threading.Tasks.Task.Factory.FromAsync(BeginSetCaption(Caption, null, null), EndSetCaption);
		}
		
		/// <summary>
		/// Sends a single ANSI string under the name 'Entry', read by Invoke_SetEntry.
		/// </summary>
		public virtual System.IAsyncResult BeginSetEntry(string Entry, System.AsyncCallback ___callback, object ___userData)
		{
			RemObjects.SDK.IMessage ___message = this.___GetMessage();
			try
			{
				___message.InitializeRequestMessage(this.ClientChannel, "UnattendedLibrary", this.ActiveInterfaceName, "SetEntry");
				___message.WriteAnsiString("Entry", Entry);
				___message.FinalizeMessage();
				return this.ClientChannel.AsyncDispatch(___message, ___callback, ___userData);
			}
			catch (System.Exception ___exception)
			{
				this.___ClearMessage(___message);
				throw ___exception;
			}
		}
		
		public virtual void EndSetEntry(System.IAsyncResult ___asyncResult)
		{
			RemObjects.SDK.IMessage ___message = (RemObjects.SDK.IMessage)(((RemObjects.SDK.IClientAsyncResult)___asyncResult).Message);
			try
			{
			}
			finally
			{
				this.___ClearMessage(___message);
			}
		}
		
		public virtual System.Threading.Tasks.Task SetEntryAsync(string Entry)
		{
			return System.Threading.Tasks.Task.Factory.FromAsync(BeginSetEntry(Entry, null, null), EndSetEntry);
		}
		
		/// <summary>
		/// Mode travels as a 32-bit integer, the same type GetMode returns, and is not
		/// range-checked before sending.
		/// </summary>
		public virtual System.IAsyncResult BeginSetMode(int Mode, System.AsyncCallback ___callback, object ___userData)
		{
			RemObjects.SDK.IMessage ___message = this.___GetMessage();
			try
			{
				___message.InitializeRequestMessage(this.ClientChannel, "UnattendedLibrary", this.ActiveInterfaceName, "SetMode");
				___message.WriteInt32("Mode", Mode);
				___message.FinalizeMessage();
				return this.ClientChannel.AsyncDispatch(___message, ___callback, ___userData);
			}
			catch (System.Exception ___exception)
			{
				this.___ClearMessage(___message);
				throw ___exception;
			}
		}
		
		public virtual void EndSetMode(System.IAsyncResult ___asyncResult)
		{
			RemObjects.SDK.IMessage ___message = (RemObjects.SDK.IMessage)(((RemObjects.SDK.IClientAsyncResult)___asyncResult).Message);
			try
			{
			}
			finally
			{
				this.___ClearMessage(___message);
			}
		}
		
		public virtual System.Threading.Tasks.Task SetModeAsync(int Mode)
		{
			return System.Threading.Tasks.Task.Factory.FromAsync(BeginSetMode(Mode, null, null), EndSetMode);
		}
		
		/// <summary>
		/// Two ANSI strings, Caption then Msg, make up the request, matching the read order in
		/// Invoke_ShowMessage.
		/// </summary>
		public virtual System.IAsyncResult BeginShowMessage(string Caption, string Msg, System.AsyncCallback ___callback, object ___userData)
		{
			RemObjects.SDK.IMessage ___message = this.___GetMessage();
			try
			{
				___message.InitializeRequestMessage(this.ClientChannel, "UnattendedLibrary", this.ActiveInterfaceName, "ShowMessage");
				___message.WriteAnsiString("Caption", Caption);
				___message.WriteAnsiString("Msg", Msg);
				___message.FinalizeMessage();
				return this.ClientChannel.AsyncDispatch(___message, ___callback, ___userData);
			}
			catch (System.Exception ___exception)
			{
				this.___ClearMessage(___message);
				throw ___exception;
			}
		}
		
		public virtual void EndShowMessage(System.IAsyncResult ___asyncResult)
		{
			RemObjects.SDK.IMessage ___message = (RemObjects.SDK.IMessage)(((RemObjects.SDK.IClientAsyncResult)___asyncResult).Message);
			try
			{
			}
			finally
			{
				this.___ClearMessage(___message);
			}
		}
		
		/// <summary>
		/// Completes once EndShowMessage has cleared the message; like the other void Task methods,
		/// it carries no result value.
		/// </summary>
		public virtual System.Threading.Tasks.Task ShowMessageAsync(string Caption, string Msg)
		{
			return System.Threading.Tasks.Task.Factory.FromAsync(BeginShowMessage(Caption, Msg, null, null), EndShowMessage);
		}
	}
	
	/// <summary>
	/// Static factory that exposes the proxy only through IUnattendedService_Async. It offers the
	/// message-and-channel, remote-service, Uri and url constructors but none of the interfaceName
	/// overloads.
	/// </summary>
	public class CoUnattendedServiceAsync
	{
		public static IUnattendedService_Async Create(RemObjects.SDK.IMessage message, RemObjects.SDK.IClientChannel clientChannel)
		{
			return (IUnattendedService_Async)(new UnattendedService_AsyncProxy(message, clientChannel));
		}
		
		public static IUnattendedService_Async Create(RemObjects.SDK.IRemoteService remoteService)
		{
			return (IUnattendedService_Async)(new UnattendedService_AsyncProxy(remoteService));
		}
		
		public static IUnattendedService_Async Create(System.Uri uri)
		{
			return (IUnattendedService_Async)(new UnattendedService_AsyncProxy(uri));
		}
		
		public static IUnattendedService_Async Create(System.String url)
		{
			return (IUnattendedService_Async)(new UnattendedService_AsyncProxy(url));
		}
	}
}
