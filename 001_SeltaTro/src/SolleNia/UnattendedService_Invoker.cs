/*
 * Server-side dispatch for UnattendedService. Each static Invoke_ method reads the request
 * arguments by name, casts the service instance to IUnattendedService and calls the matching
 * method. It then reinitializes the same message object as the response, named after the operation
 * plus 'Response', and finalizes it. The out ResponseOptions is roDefault for the three operations
 * that write a Result (GetEntry, GetMode, Ping) and roNoResponse for every other one. Binary
 * arguments go into an ObjectDisposer and are disposed in a finally block once the call ends,
 * whether it returned or threw.
 */
using RemObjects.SDK;
using RemObjects.SDK.Types;
using RemObjects.SDK.Server;

namespace SolleNia
{
	[System.Reflection.Obfuscation(Exclude=true)]
	public class UnattendedService_Invoker
	{

		/// <summary>
		/// Reads Caption, Entry and Icon in the order BeginAddItem writes them. If the instance
		/// does not implement IUnattendedService, the cast throws InvalidCastException and no
		/// response is initialized.
		/// </summary>
		public static void Invoke_AddItem(RemObjects.SDK.IROService ___Instance, RemObjects.SDK.IMessage ___Message, RemObjects.SDK.Server.IServerChannelInfo ___ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions ___oResponseOptions)
		{
			// The disposer is sized for one object, the Icon, and disposes it even if reading the
			// argument or calling the service throws.
			RemObjects.SDK.ObjectDisposer ___disposer = new RemObjects.SDK.ObjectDisposer(1);
			try
			{
				string Caption = ((string)(___Message.ReadAnsiString("Caption")));
				string Entry = ((string)(___Message.ReadAnsiString("Entry")));
				RemObjects.SDK.Types.Binary Icon = ((RemObjects.SDK.Types.Binary)(___Message.Read("Icon", typeof(RemObjects.SDK.Types.Binary), RemObjects.SDK.StreamingFormat.Default)));
				// Once added here, Icon is disposed when this method leaves, so the service
				// implementation must not keep a reference to it after AddItem returns.
				___disposer.Add(Icon);
				((IUnattendedService)(___Instance)).AddItem(Caption, Entry, Icon);
				// The response is built in the same message that held the request, and only after
				// every argument has been read and the service call has returned.
				___Message.InitializeResponseMessage(___ServerChannelInfo, "UnattendedLibrary", "UnattendedService", "AddItemResponse");
				___Message.FinalizeMessage();
				// roNoResponse is chosen for this void operation; the operations that return a
				// Result use roDefault instead.
				___oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roNoResponse;
				return;
			}
			finally
			{
				// Runs on both success and failure; an exception from the service call still
				// propagates after the Binary has been disposed.
				___disposer.Dispose();
			}
		}
		
		public static void Invoke_AddItems(RemObjects.SDK.IROService ___Instance, RemObjects.SDK.IMessage ___Message, RemObjects.SDK.Server.IServerChannelInfo ___ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions ___oResponseOptions)
		{
			RemObjects.SDK.ObjectDisposer ___disposer = new RemObjects.SDK.ObjectDisposer(1);
			try
			{
				string DisplayMember = ((string)(___Message.ReadAnsiString("DisplayMember")));
				string ValueMember = ((string)(___Message.ReadAnsiString("ValueMember")));
				RemObjects.SDK.Types.Binary Data = ((RemObjects.SDK.Types.Binary)(___Message.Read("Data", typeof(RemObjects.SDK.Types.Binary), RemObjects.SDK.StreamingFormat.Default)));
				___disposer.Add(Data);
				((IUnattendedService)(___Instance)).AddItems(DisplayMember, ValueMember, Data);
				___Message.InitializeResponseMessage(___ServerChannelInfo, "UnattendedLibrary", "UnattendedService", "AddItemsResponse");
				___Message.FinalizeMessage();
				___oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roNoResponse;
				return;
			}
			finally
			{
				___disposer.Dispose();
			}
		}
		
		/// <summary>
		/// ClearItems has no arguments and nothing to dispose, so it calls the service at once
		/// without a try block.
		/// </summary>
		public static void Invoke_ClearItems(RemObjects.SDK.IROService ___Instance, RemObjects.SDK.IMessage ___Message, RemObjects.SDK.Server.IServerChannelInfo ___ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions ___oResponseOptions)
		{
			((IUnattendedService)(___Instance)).ClearItems();
			___Message.InitializeResponseMessage(___ServerChannelInfo, "UnattendedLibrary", "UnattendedService", "ClearItemsResponse");
			___Message.FinalizeMessage();
			___oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roNoResponse;
		}
		
		public static void Invoke_ConfigureClient(RemObjects.SDK.IROService ___Instance, RemObjects.SDK.IMessage ___Message, RemObjects.SDK.Server.IServerChannelInfo ___ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions ___oResponseOptions)
		{
			// Host, Port and StationName are read as ANSI string, 32-bit integer and ANSI string,
			// matching the order and types written by BeginConfigureClient.
			string Host = ((string)(___Message.ReadAnsiString("Host")));
			int Port = ((int)(___Message.ReadInt32("Port")));
			string StationName = ((string)(___Message.ReadAnsiString("StationName")));
			((IUnattendedService)(___Instance)).ConfigureClient(Host, Port, StationName);
			___Message.InitializeResponseMessage(___ServerChannelInfo, "UnattendedLibrary", "UnattendedService", "ConfigureClientResponse");
			___Message.FinalizeMessage();
			___oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roNoResponse;
		}
		
		public static void Invoke_ConfirmEntries(RemObjects.SDK.IROService ___Instance, RemObjects.SDK.IMessage ___Message, RemObjects.SDK.Server.IServerChannelInfo ___ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions ___oResponseOptions)
		{
			RemObjects.SDK.ObjectDisposer ___disposer = new RemObjects.SDK.ObjectDisposer(1);
			try
			{
				RemObjects.SDK.Types.Binary Entries = ((RemObjects.SDK.Types.Binary)(___Message.Read("Entries", typeof(RemObjects.SDK.Types.Binary), RemObjects.SDK.StreamingFormat.Default)));
				// Entries is disposed in the finally block after ConfirmEntries returns, so its
				// contents must be used or copied during the call.
				___disposer.Add(Entries);
				((IUnattendedService)(___Instance)).ConfirmEntries(Entries);
				___Message.InitializeResponseMessage(___ServerChannelInfo, "UnattendedLibrary", "UnattendedService", "ConfirmEntriesResponse");
				___Message.FinalizeMessage();
				___oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roNoResponse;
				return;
			}
			finally
			{
				___disposer.Dispose();
			}
		}
		
		public static void Invoke_GetEntry(RemObjects.SDK.IROService ___Instance, RemObjects.SDK.IMessage ___Message, RemObjects.SDK.Server.IServerChannelInfo ___ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions ___oResponseOptions)
		{
			// The service result is obtained before the response is initialized, then written
			// under the name 'Result' that EndGetEntry reads.
			string Result = ((IUnattendedService)(___Instance)).GetEntry();
			___Message.InitializeResponseMessage(___ServerChannelInfo, "UnattendedLibrary", "UnattendedService", "GetEntryResponse");
			___Message.WriteAnsiString("Result", Result);
			___Message.FinalizeMessage();
			// roDefault is used here because the response carries a value that EndGetEntry reads.
			___oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
		}
		
		public static void Invoke_GetMode(RemObjects.SDK.IROService ___Instance, RemObjects.SDK.IMessage ___Message, RemObjects.SDK.Server.IServerChannelInfo ___ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions ___oResponseOptions)
		{
			int Result = ((IUnattendedService)(___Instance)).GetMode();
			___Message.InitializeResponseMessage(___ServerChannelInfo, "UnattendedLibrary", "UnattendedService", "GetModeResponse");
			// GetMode's integer goes back as a 32-bit 'Result', read by EndGetMode with ReadInt32.
			___Message.WriteInt32("Result", Result);
			___Message.FinalizeMessage();
			___oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
		}
		
		public static void Invoke_LoadCustomKeyboard(RemObjects.SDK.IROService ___Instance, RemObjects.SDK.IMessage ___Message, RemObjects.SDK.Server.IServerChannelInfo ___ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions ___oResponseOptions)
		{
			string Filename = ((string)(___Message.ReadAnsiString("Filename")));
			((IUnattendedService)(___Instance)).LoadCustomKeyboard(Filename);
			___Message.InitializeResponseMessage(___ServerChannelInfo, "UnattendedLibrary", "UnattendedService", "LoadCustomKeyboardResponse");
			___Message.FinalizeMessage();
			___oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roNoResponse;
		}
		
		public static void Invoke_Ping(RemObjects.SDK.IROService ___Instance, RemObjects.SDK.IMessage ___Message, RemObjects.SDK.Server.IServerChannelInfo ___ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions ___oResponseOptions)
		{
			bool Result = ((IUnattendedService)(___Instance)).Ping();
			___Message.InitializeResponseMessage(___ServerChannelInfo, "UnattendedLibrary", "UnattendedService", "PingResponse");
			// Ping's Boolean is written under 'Result' and sent with roDefault, like the other
			// value-returning operations.
			___Message.WriteBoolean("Result", Result);
			___Message.FinalizeMessage();
			___oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
		}
		
		public static void Invoke_SelectKeyboard(RemObjects.SDK.IROService ___Instance, RemObjects.SDK.IMessage ___Message, RemObjects.SDK.Server.IServerChannelInfo ___ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions ___oResponseOptions)
		{
			// Keyboard is passed to the service exactly as read, with no range check in this
			// layer.
			int Keyboard = ((int)(___Message.ReadInt32("Keyboard")));
			((IUnattendedService)(___Instance)).SelectKeyboard(Keyboard);
			___Message.InitializeResponseMessage(___ServerChannelInfo, "UnattendedLibrary", "UnattendedService", "SelectKeyboardResponse");
			___Message.FinalizeMessage();
			___oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roNoResponse;
		}
		
		public static void Invoke_SetCaption(RemObjects.SDK.IROService ___Instance, RemObjects.SDK.IMessage ___Message, RemObjects.SDK.Server.IServerChannelInfo ___ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions ___oResponseOptions)
		{
			string Caption = ((string)(___Message.ReadAnsiString("Caption")));
			((IUnattendedService)(___Instance)).SetCaption(Caption);
			___Message.InitializeResponseMessage(___ServerChannelInfo, "UnattendedLibrary", "UnattendedService", "SetCaptionResponse");
			___Message.FinalizeMessage();
			___oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roNoResponse;
		}
		
		public static void Invoke_SetEntry(RemObjects.SDK.IROService ___Instance, RemObjects.SDK.IMessage ___Message, RemObjects.SDK.Server.IServerChannelInfo ___ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions ___oResponseOptions)
		{
			string Entry = ((string)(___Message.ReadAnsiString("Entry")));
			((IUnattendedService)(___Instance)).SetEntry(Entry);
			___Message.InitializeResponseMessage(___ServerChannelInfo, "UnattendedLibrary", "UnattendedService", "SetEntryResponse");
			___Message.FinalizeMessage();
			___oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roNoResponse;
		}
		
		public static void Invoke_SetMode(RemObjects.SDK.IROService ___Instance, RemObjects.SDK.IMessage ___Message, RemObjects.SDK.Server.IServerChannelInfo ___ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions ___oResponseOptions)
		{
			// Mode is passed on unchecked; any range rule has to live in the service
			// implementation.
			int Mode = ((int)(___Message.ReadInt32("Mode")));
			((IUnattendedService)(___Instance)).SetMode(Mode);
			___Message.InitializeResponseMessage(___ServerChannelInfo, "UnattendedLibrary", "UnattendedService", "SetModeResponse");
			___Message.FinalizeMessage();
			___oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roNoResponse;
		}
		
		public static void Invoke_ShowMessage(RemObjects.SDK.IROService ___Instance, RemObjects.SDK.IMessage ___Message, RemObjects.SDK.Server.IServerChannelInfo ___ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions ___oResponseOptions)
		{
			// Caption is read before Msg, matching the write order in BeginShowMessage.
			string Caption = ((string)(___Message.ReadAnsiString("Caption")));
			string Msg = ((string)(___Message.ReadAnsiString("Msg")));
			((IUnattendedService)(___Instance)).ShowMessage(Caption, Msg);
			___Message.InitializeResponseMessage(___ServerChannelInfo, "UnattendedLibrary", "UnattendedService", "ShowMessageResponse");
			___Message.FinalizeMessage();
			// Like the other void operations, ShowMessage finishes with roNoResponse.
			___oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roNoResponse;
		}
	}
}
