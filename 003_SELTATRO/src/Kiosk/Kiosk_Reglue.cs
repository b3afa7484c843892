/*
 * Client-side asynchronous proxy for the remote KioskService, plus a static factory for it. Each
 * operation has a Begin/End pair and a Task wrapper. Begin takes a message from ___GetMessage,
 * writes the request header using ActiveInterfaceName and the operation's parameters, finalizes
 * the message and passes it to ClientChannel.AsyncDispatch. End recovers that message from the
 * IClientAsyncResult, reads "Result" if the operation has one, and always releases the message
 * with ___ClearMessage in a finally block. Each Begin call therefore needs its matching End call
 * for the message to be cleared after a successful dispatch. The Async methods pair Begin and End
 * through Task.Factory.FromAsync.
 */
using System;
using Kiosk;
using RemObjects.SDK;
using RemObjects.SDK.Types;
using RemObjects.SDK.Server;
namespace Kiosk {
	#region Async Proxy
	///<summary>
	/// KioskService_AsyncProxy
	///</summary>
	public class KioskService_AsyncProxy : AsyncProxy, IKioskService_Async {
		/// <summary>
		/// The overloads differ only in how the message and channel are supplied to the base:
		/// directly, through a remote service, or from a URI or URL. The overloads that take
		/// interfaceName pass that name to the base.
		/// </summary>
		public KioskService_AsyncProxy(IMessage message, IClientChannel clientChannel) : base(message, clientChannel) { }
		public KioskService_AsyncProxy(IMessage message, IClientChannel clientChannel, string interfaceName) : base(message, clientChannel, interfaceName) { }
		public KioskService_AsyncProxy(IRemoteService remoteService) : base(remoteService) { }
		public KioskService_AsyncProxy(IRemoteService remoteService, string interfaceName) : base(remoteService, interfaceName) { }
		public KioskService_AsyncProxy(Uri uri) : base(uri) { }
		public KioskService_AsyncProxy(string url) : base(url) { }

		/// <summary>
		/// The same service name that the server invokers use when they build their replies.
		/// </summary>
		public override string InterfaceName {
			get {
				return "KioskService";
			}
		}

		/// <summary>
		/// After a successful dispatch the message stays in use until EndCompleteStep clears it. If
		/// building or dispatching throws, the message is cleared here instead, so it is not left
		/// held.
		/// </summary>
		public virtual IAsyncResult BeginCompleteStep(string Entry, AsyncCallback ___callback, object ___userData) {
			IMessage ___localMessage = ___GetMessage();
			try {
				___localMessage.InitializeRequestMessage(ClientChannel, "Kiosk", ActiveInterfaceName, "CompleteStep");
				___localMessage.WriteAnsiString("Entry", Entry);
				___localMessage.FinalizeMessage();
				return ClientChannel.AsyncDispatch(___localMessage, ___callback, ___userData);
			} catch (Exception) {
				___ClearMessage(___localMessage);
				// A bare throw rethrows the original exception with its stack trace intact.
				throw;
			}
		}

		/// <summary>
		/// The cast means that passing an IAsyncResult that did not come from this proxy's
		/// AsyncDispatch throws InvalidCastException. The try block is empty because there is no
		/// result to read, but the finally block still clears the message.
		/// </summary>
		public virtual void EndCompleteStep(IAsyncResult ___asyncResult) {
			IMessage ___localMessage = ((IClientAsyncResult)___asyncResult).Message;
			try {
			} finally {
				___ClearMessage(___localMessage);
			}
		}
		/// <summary>
		/// BeginCompleteStep runs at once, before FromAsync is entered, so errors from building or
		/// dispatching the request are thrown to the caller directly. Errors raised in
		/// EndCompleteStep fault the returned task instead.
		/// </summary>
		public virtual System.Threading.Tasks.Task CompleteStepAsync(string Entry) { return System.Threading.Tasks.Task.Factory.FromAsync(BeginCompleteStep(Entry, null, null), EndCompleteStep); }

		/// <summary>
		/// Sends a header-only request. The layout otherwise matches BeginCompleteStep.
		/// </summary>
		public virtual IAsyncResult BeginConfirmed(AsyncCallback ___callback, object ___userData) {
			IMessage ___localMessage = ___GetMessage();
			try {
				___localMessage.InitializeRequestMessage(ClientChannel, "Kiosk", ActiveInterfaceName, "Confirmed");
				___localMessage.FinalizeMessage();
				return ClientChannel.AsyncDispatch(___localMessage, ___callback, ___userData);
			} catch (Exception) {
				___ClearMessage(___localMessage);
				throw;
			}
		}

		public virtual void EndConfirmed(IAsyncResult ___asyncResult) {
			IMessage ___localMessage = ((IClientAsyncResult)___asyncResult).Message;
			try {
			} finally {
				___ClearMessage(___localMessage);
			}
		}
		public virtual System.Threading.Tasks.Task ConfirmedAsync() { return System.Threading.Tasks.Task.Factory.FromAsync(BeginConfirmed(null, null), EndConfirmed); }

		/// <summary>
		/// Has no parameters. The reply's array is read in EndGetStationList.
		/// </summary>
		public virtual IAsyncResult BeginGetStationList(AsyncCallback ___callback, object ___userData) {
			IMessage ___localMessage = ___GetMessage();
			try {
				___localMessage.InitializeRequestMessage(ClientChannel, "Kiosk", ActiveInterfaceName, "GetStationList");
				___localMessage.FinalizeMessage();
				return ClientChannel.AsyncDispatch(___localMessage, ___callback, ___userData);
			} catch (Exception) {
				___ClearMessage(___localMessage);
				throw;
			}
		}

		/// <summary>
		/// The array is read with the same type and AnsiString format that the server invoker
		/// writes. Because the return is inside the try, the finally block clears the message only
		/// after the value has been read.
		/// </summary>
		public virtual string[] EndGetStationList(IAsyncResult ___asyncResult) {
			IMessage ___localMessage = ((IClientAsyncResult)___asyncResult).Message;
			try {
				return (string[])___localMessage.Read("Result", typeof(string[]), StreamingFormat.AnsiString);
			} finally {
				___ClearMessage(___localMessage);
			}
		}
		/// <summary>
		/// The typed FromAsync overload makes the task's result the array returned by
		/// EndGetStationList.
		/// </summary>
		public virtual System.Threading.Tasks.Task<string[]> GetStationListAsync() { return System.Threading.Tasks.Task<string[]>.Factory.FromAsync(BeginGetStationList(null, null), EndGetStationList); }

		/// <summary>
		/// Station is the only request field and is written as an ANSI string.
		/// </summary>
		public virtual IAsyncResult BeginLogin(string Station, AsyncCallback ___callback, object ___userData) {
			IMessage ___localMessage = ___GetMessage();
			try {
				___localMessage.InitializeRequestMessage(ClientChannel, "Kiosk", ActiveInterfaceName, "Login");
				___localMessage.WriteAnsiString("Station", Station);
				___localMessage.FinalizeMessage();
				return ClientChannel.AsyncDispatch(___localMessage, ___callback, ___userData);
			} catch (Exception) {
				___ClearMessage(___localMessage);
				throw;
			}
		}

		/// <summary>
		/// Reads the boolean that the server invoker writes under "Result", then clears the message
		/// in the finally block.
		/// </summary>
		public virtual bool EndLogin(IAsyncResult ___asyncResult) {
			IMessage ___localMessage = ((IClientAsyncResult)___asyncResult).Message;
			try {
				return ___localMessage.ReadBoolean("Result");
			} finally {
				___ClearMessage(___localMessage);
			}
		}
		public virtual System.Threading.Tasks.Task<bool> LoginAsync(string Station) { return System.Threading.Tasks.Task<bool>.Factory.FromAsync(BeginLogin(Station, null, null), EndLogin); }

		public virtual IAsyncResult BeginLogOut(AsyncCallback ___callback, object ___userData) {
			IMessage ___localMessage = ___GetMessage();
			try {
				___localMessage.InitializeRequestMessage(ClientChannel, "Kiosk", ActiveInterfaceName, "LogOut");
				___localMessage.FinalizeMessage();
				return ClientChannel.AsyncDispatch(___localMessage, ___callback, ___userData);
			} catch (Exception) {
				___ClearMessage(___localMessage);
				throw;
			}
		}

		public virtual void EndLogOut(IAsyncResult ___asyncResult) {
			IMessage ___localMessage = ((IClientAsyncResult)___asyncResult).Message;
			try {
			} finally {
				___ClearMessage(___localMessage);
			}
		}
		public virtual System.Threading.Tasks.Task LogOutAsync() { return System.Threading.Tasks.Task.Factory.FromAsync(BeginLogOut(null, null), EndLogOut); }

		/// <summary>
		/// Has no parameters. EndPing returns the server's boolean.
		/// </summary>
		public virtual IAsyncResult BeginPing(AsyncCallback ___callback, object ___userData) {
			IMessage ___localMessage = ___GetMessage();
			try {
				___localMessage.InitializeRequestMessage(ClientChannel, "Kiosk", ActiveInterfaceName, "Ping");
				___localMessage.FinalizeMessage();
				return ClientChannel.AsyncDispatch(___localMessage, ___callback, ___userData);
			} catch (Exception) {
				___ClearMessage(___localMessage);
				throw;
			}
		}

		public virtual bool EndPing(IAsyncResult ___asyncResult) {
			IMessage ___localMessage = ((IClientAsyncResult)___asyncResult).Message;
			try {
				return ___localMessage.ReadBoolean("Result");
			} finally {
				___ClearMessage(___localMessage);
			}
		}
		public virtual System.Threading.Tasks.Task<bool> PingAsync() { return System.Threading.Tasks.Task<bool>.Factory.FromAsync(BeginPing(null, null), EndPing); }

		/// <summary>
		/// The tracks are written in Track1, Track2, Track3 order under their own names, the same
		/// names the server invoker reads.
		/// </summary>
		public virtual IAsyncResult BeginProcessCreditCard(string Track1, string Track2, string Track3, AsyncCallback ___callback, object ___userData) {
			IMessage ___localMessage = ___GetMessage();
			try {
				___localMessage.InitializeRequestMessage(ClientChannel, "Kiosk", ActiveInterfaceName, "ProcessCreditCard");
				___localMessage.WriteAnsiString("Track1", Track1);
				___localMessage.WriteAnsiString("Track2", Track2);
				___localMessage.WriteAnsiString("Track3", Track3);
				___localMessage.FinalizeMessage();
				return ClientChannel.AsyncDispatch(___localMessage, ___callback, ___userData);
			} catch (Exception) {
				___ClearMessage(___localMessage);
				throw;
			}
		}

		/// <summary>
		/// Nothing is read back. Calling this method is still what clears the message on the
		/// success path.
		/// </summary>
		public virtual void EndProcessCreditCard(IAsyncResult ___asyncResult) {
			IMessage ___localMessage = ((IClientAsyncResult)___asyncResult).Message;
			try {
			} finally {
				___ClearMessage(___localMessage);
			}
		}
		public virtual System.Threading.Tasks.Task ProcessCreditCardAsync(string Track1, string Track2, string Track3) { return System.Threading.Tasks.Task.Factory.FromAsync(BeginProcessCreditCard(Track1, Track2, Track3, null, null), EndProcessCreditCard); }

		public virtual IAsyncResult BeginReset(AsyncCallback ___callback, object ___userData) {
			IMessage ___localMessage = ___GetMessage();
			try {
				___localMessage.InitializeRequestMessage(ClientChannel, "Kiosk", ActiveInterfaceName, "Reset");
				___localMessage.FinalizeMessage();
				return ClientChannel.AsyncDispatch(___localMessage, ___callback, ___userData);
			} catch (Exception) {
				___ClearMessage(___localMessage);
				throw;
			}
		}

		public virtual void EndReset(IAsyncResult ___asyncResult) {
			IMessage ___localMessage = ((IClientAsyncResult)___asyncResult).Message;
			try {
			} finally {
				___ClearMessage(___localMessage);
			}
		}
		public virtual System.Threading.Tasks.Task ResetAsync() { return System.Threading.Tasks.Task.Factory.FromAsync(BeginReset(null, null), EndReset); }

		/// <summary>
		/// Written with the declared Binary type and default format, the same ones the server
		/// invoker reads with.
		/// </summary>
		public virtual IAsyncResult BeginSaveSignature(RemObjects.SDK.Types.Binary Signature, AsyncCallback ___callback, object ___userData) {
			IMessage ___localMessage = ___GetMessage();
			try {
				___localMessage.InitializeRequestMessage(ClientChannel, "Kiosk", ActiveInterfaceName, "SaveSignature");
				___localMessage.Write("Signature", Signature, typeof(RemObjects.SDK.Types.Binary), StreamingFormat.Default);
				___localMessage.FinalizeMessage();
				return ClientChannel.AsyncDispatch(___localMessage, ___callback, ___userData);
			} catch (Exception) {
				___ClearMessage(___localMessage);
				throw;
			}
		}

		public virtual void EndSaveSignature(IAsyncResult ___asyncResult) {
			IMessage ___localMessage = ((IClientAsyncResult)___asyncResult).Message;
			try {
			} finally {
				___ClearMessage(___localMessage);
			}
		}
		public virtual System.Threading.Tasks.Task SaveSignatureAsync(RemObjects.SDK.Types.Binary Signature) { return System.Threading.Tasks.Task.Factory.FromAsync(BeginSaveSignature(Signature, null, null), EndSaveSignature); }

		/// <summary>
		/// Keys is written as an ANSI string under "Keys".
		/// </summary>
		public virtual IAsyncResult BeginSendKeys(string Keys, AsyncCallback ___callback, object ___userData) {
			IMessage ___localMessage = ___GetMessage();
			try {
				___localMessage.InitializeRequestMessage(ClientChannel, "Kiosk", ActiveInterfaceName, "SendKeys");
				___localMessage.WriteAnsiString("Keys", Keys);
				___localMessage.FinalizeMessage();
				return ClientChannel.AsyncDispatch(___localMessage, ___callback, ___userData);
			} catch (Exception) {
				___ClearMessage(___localMessage);
				throw;
			}
		}

		/// <summary>
		/// Has an empty try, like the other void End methods, so that the finally block can release
		/// the message.
		/// </summary>
		public virtual void EndSendKeys(IAsyncResult ___asyncResult) {
			IMessage ___localMessage = ((IClientAsyncResult)___asyncResult).Message;
			try {
			} finally {
				___ClearMessage(___localMessage);
			}
		}
		public virtual System.Threading.Tasks.Task SendKeysAsync(string Keys) { return System.Threading.Tasks.Task.Factory.FromAsync(BeginSendKeys(Keys, null, null), EndSendKeys); }
	}
	#endregion

	#region Async Entry Point
	///<summary>
	/// CoKioskServiceAsync
	///</summary>
	public class CoKioskServiceAsync {
		/// <summary>
		/// Create(IMessage, IClientChannel).
		/// </summary>
		/// <returns>Instance of KioskService_AsyncProxy</returns>
		public static IKioskService_Async Create(IMessage message, IClientChannel clientChannel) {
			// Each Create call builds a new proxy, with nothing cached or shared between calls.
			return new KioskService_AsyncProxy(message, clientChannel);
	  	}

		/// <summary>
		/// Create(IRemoteService remoteService).
		/// </summary>
		/// <returns>Instance of KioskService_AsyncProxy</returns>
		public static IKioskService_Async Create(IRemoteService remoteService) {
			// Forwards to the constructor that takes a remote service. That constructor's base
			// gets its message and channel from the remote service.
			return new KioskService_AsyncProxy(remoteService);
	 	}

		/// <summary>
		/// Create(Uri uri).
		/// </summary>
		/// <returns>Instance of KioskService_AsyncProxy</returns>
		public static IKioskService_Async Create(Uri uri) {
			return new KioskService_AsyncProxy(uri);
	  	}

		/// <summary>
		/// Create(string url).
		/// </summary>
		/// <returns>Instance of KioskService_AsyncProxy</returns>
		public static IKioskService_Async Create(string url) {
			// The URL string is passed through unchanged to the base constructor.
			return new KioskService_AsyncProxy(url);
	  	}

	}
	#endregion
}
