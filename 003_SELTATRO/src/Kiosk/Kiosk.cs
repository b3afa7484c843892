/*
 * Declares the Kiosk remoting contract built on RemObjects SDK. IKioskService lists the calls a
 * client makes on the server, and IKioskService_Async offers the same calls without blocking.
 * IKioskEventSink lists the events the server pushes back to the client. Calls and events travel
 * in opposite directions, so a client both invokes the service and implements the sink to receive
 * events.
 */
namespace Kiosk {
	using RemObjects.SDK;
	
	
	/// <summary>
	/// The EventSinkAttribute registers this sink under the name KioskEventSink and names the
	/// invoker class. That class unpacks an incoming event message and calls the matching method
	/// here on the client's implementation, so method names and parameter order must stay in step
	/// with what the server sends.
	/// </summary>
	[System.Reflection.Obfuscation(Exclude=true)]
	[RemObjects.SDK.EventSinkAttribute(Name="KioskEventSink", InvokerClass=typeof(KioskEventSink_EventSinkInvoker))]
	public interface IKioskEventSink : IROEventSink {
		
		void OnStationReset();
		
		void OnStringPrompt(string Caption, string DefaultValue);
		
		/// <summary>
		/// DefaultValue is a string here, as in OnStringPrompt, so turning it into a number is left
		/// to the receiver.
		/// </summary>
		void OnNumberPrompt(string Caption, string DefaultValue);
		
		void OnGallery(string Caption, GalleryItem[] Items);
		
		void OnMessageDialog(string Caption, string Text, MenuItem[] Buttons);
		
		void OnIdle(string Caption);
		
		void OnConfirm(string Caption, ListItem[] Items);
		
		void OnSignature(string Caption);
		
		/// <summary>
		/// Weight arrives as text, not as a number, so any parsing or unit handling happens in the
		/// implementer.
		/// </summary>
		void OnWeightChange(string Weight);
		
		void OnMenu(MenuItem[] Items);
		
		void OnList(string Caption, ListItem[] Items);
		
		void OnKeys(string Keys);
	}
	
	public interface IKioskService : IROService {
		
		void CompleteStep(string Entry);
		
		void Confirmed();
		
		string[] GetStationList();
		
		bool Login(string Station);
		
		void LogOut();
		
		bool Ping();
		
		void ProcessCreditCard(string Track1, string Track2, string Track3);
		
		void Reset();
		
		/// <summary>
		/// Binary is the SDK's byte stream type, so the signature travels as raw bytes.
		/// </summary>
		void SaveSignature(RemObjects.SDK.Types.Binary Signature);
		
		void SendKeys(string Keys);
	}
	
	/// <summary>
	/// Each call appears in two forms. In a Begin/End pair, the IAsyncResult from Begin must be
	/// passed to the matching End, which returns the result or rethrows a failure of the call. The
	/// Task-returning method can be awaited instead. Inside ___callback, ___userData comes back as
	/// the IAsyncResult's AsyncState.
	/// </summary>
	public interface IKioskService_Async : IROService_Async, IROService {
		
		System.IAsyncResult BeginCompleteStep(string Entry, System.AsyncCallback ___callback, object ___userData);
		
		void EndCompleteStep(System.IAsyncResult ___asyncResult);
		
		System.Threading.Tasks.Task CompleteStepAsync(string Entry);
		
		System.IAsyncResult BeginConfirmed(System.AsyncCallback ___callback, object ___userData);
		
		void EndConfirmed(System.IAsyncResult ___asyncResult);
		
		System.Threading.Tasks.Task ConfirmedAsync();
		
		System.IAsyncResult BeginGetStationList(System.AsyncCallback ___callback, object ___userData);
		
		string[] EndGetStationList(System.IAsyncResult ___asyncResult);
		
		System.Threading.Tasks.Task<string[]> GetStationListAsync();
		
		System.IAsyncResult BeginLogin(string Station, System.AsyncCallback ___callback, object ___userData);
		
		bool EndLogin(System.IAsyncResult ___asyncResult);
		
		System.Threading.Tasks.Task<bool> LoginAsync(string Station);
		
		System.IAsyncResult BeginLogOut(System.AsyncCallback ___callback, object ___userData);
		
		void EndLogOut(System.IAsyncResult ___asyncResult);
		
		System.Threading.Tasks.Task LogOutAsync();
		
		System.IAsyncResult BeginPing(System.AsyncCallback ___callback, object ___userData);
		
		bool EndPing(System.IAsyncResult ___asyncResult);
		
		System.Threading.Tasks.Task<bool> PingAsync();
		
		System.IAsyncResult BeginProcessCreditCard(string Track1, string Track2, string Track3, System.AsyncCallback ___callback, object ___userData);
		
		void EndProcessCreditCard(System.IAsyncResult ___asyncResult);
		
		System.Threading.Tasks.Task ProcessCreditCardAsync(string Track1, string Track2, string Track3);
		
		System.IAsyncResult BeginReset(System.AsyncCallback ___callback, object ___userData);
		
		void EndReset(System.IAsyncResult ___asyncResult);
		
		System.Threading.Tasks.Task ResetAsync();
		
		System.IAsyncResult BeginSaveSignature(RemObjects.SDK.Types.Binary Signature, System.AsyncCallback ___callback, object ___userData);
		
		void EndSaveSignature(System.IAsyncResult ___asyncResult);
		
		System.Threading.Tasks.Task SaveSignatureAsync(RemObjects.SDK.Types.Binary Signature);
		
		System.IAsyncResult BeginSendKeys(string Keys, System.AsyncCallback ___callback, object ___userData);
		
		void EndSendKeys(System.IAsyncResult ___asyncResult);
		
		System.Threading.Tasks.Task SendKeysAsync(string Keys);
	}
}
