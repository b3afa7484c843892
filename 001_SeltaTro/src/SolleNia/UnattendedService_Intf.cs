/*
 * Declares the contract of the UnattendedService remote service. The synchronous interface is
 * implemented by the server class. Its asynchronous twin offers each operation both as a Begin/End
 * pair and as a Task-returning method. Every operation in the first interface has exactly three
 * matching members in the second, so adding or renaming an operation means changing both
 * interfaces and the implementing class together.
 */
using System;
using RemObjects.SDK;
using RemObjects.SDK.Types;


#region User Code
namespace SolleNia {
#endregion
	/// <summary>
	/// The interface for your service described service 'UnattendedService'
	/// </summary>
	public interface IUnattendedService :IROService {
		/// <summary>
		/// Binary parameters carry raw payload streams. UnattendedService turns Icon into a bitmap
		/// and reads Data and Entries as DataTable XML.
		/// </summary>
		void AddItem(string Caption, string Entry, Binary Icon);
		void AddItems(string DisplayMember, string ValueMember, Binary Data);
		void ClearItems();
		/// <summary>
		/// ConfigureClient makes the form disconnect, take the new host, port and station name, and
		/// connect again.
		/// </summary>
		void ConfigureClient(string Host, int Port, string StationName);
		void ConfirmEntries(Binary Entries);
		string GetEntry();
		int GetMode();
		void LoadCustomKeyboard(string Filename);
		bool Ping();
		void SelectKeyboard(int Keyboard);
		void SetCaption(string Caption);
		void SetEntry(string Entry);
		void SetMode(int Mode);
		void ShowMessage(string Caption, string Msg);
	}

	/// <summary>
	/// Inherits IROService as well as IROService_Async, so an async proxy is still usable wherever
	/// the base service type is expected.
	/// </summary>
	public interface IUnattendedService_Async : IROService_Async, IROService {
		/// <summary>
		/// Begin methods start the call and return an IAsyncResult, and the callback and userData
		/// are handed back when the call finishes. The matching End method must be given that same
		/// IAsyncResult to finish the call and surface its result or error.
		/// </summary>
		System.IAsyncResult BeginAddItem(string Caption, string Entry, Binary Icon, System.AsyncCallback ___callback, object ___userData);
		void EndAddItem(System.IAsyncResult ___asyncResult);
		/// <summary>
		/// The Task form of the same call, which completes when the remote call does.
		/// </summary>
		System.Threading.Tasks.Task AddItemAsync(string Caption, string Entry, Binary Icon);
		
		System.IAsyncResult BeginAddItems(string DisplayMember, string ValueMember, Binary Data, System.AsyncCallback ___callback, object ___userData);
		void EndAddItems(System.IAsyncResult ___asyncResult);
		System.Threading.Tasks.Task AddItemsAsync(string DisplayMember, string ValueMember, Binary Data);
		
		System.IAsyncResult BeginClearItems(System.AsyncCallback ___callback, object ___userData);
		void EndClearItems(System.IAsyncResult ___asyncResult);
		System.Threading.Tasks.Task ClearItemsAsync();
		
		System.IAsyncResult BeginConfigureClient(string Host, int Port, string StationName, System.AsyncCallback ___callback, object ___userData);
		void EndConfigureClient(System.IAsyncResult ___asyncResult);
		System.Threading.Tasks.Task ConfigureClientAsync(string Host, int Port, string StationName);
		
		System.IAsyncResult BeginConfirmEntries(Binary Entries, System.AsyncCallback ___callback, object ___userData);
		void EndConfirmEntries(System.IAsyncResult ___asyncResult);
		System.Threading.Tasks.Task ConfirmEntriesAsync(Binary Entries);
		
		System.IAsyncResult BeginGetEntry(System.AsyncCallback ___callback, object ___userData);
		/// <summary>
		/// Value-returning operations give their result only from End or from the Task; here the
		/// string is the form's current entry, or empty when the server has no form.
		/// </summary>
		string EndGetEntry(System.IAsyncResult ___asyncResult);
		System.Threading.Tasks.Task<string> GetEntryAsync();
		
		System.IAsyncResult BeginGetMode(System.AsyncCallback ___callback, object ___userData);
		int EndGetMode(System.IAsyncResult ___asyncResult);
		System.Threading.Tasks.Task<int> GetModeAsync();
		
		System.IAsyncResult BeginLoadCustomKeyboard(string Filename, System.AsyncCallback ___callback, object ___userData);
		void EndLoadCustomKeyboard(System.IAsyncResult ___asyncResult);
		System.Threading.Tasks.Task LoadCustomKeyboardAsync(string Filename);
		
		System.IAsyncResult BeginPing(System.AsyncCallback ___callback, object ___userData);
		bool EndPing(System.IAsyncResult ___asyncResult);
		System.Threading.Tasks.Task<bool> PingAsync();
		
		System.IAsyncResult BeginSelectKeyboard(int Keyboard, System.AsyncCallback ___callback, object ___userData);
		void EndSelectKeyboard(System.IAsyncResult ___asyncResult);
		System.Threading.Tasks.Task SelectKeyboardAsync(int Keyboard);
		
		System.IAsyncResult BeginSetCaption(string Caption, System.AsyncCallback ___callback, object ___userData);
		void EndSetCaption(System.IAsyncResult ___asyncResult);
		System.Threading.Tasks.Task SetCaptionAsync(string Caption);
		
		System.IAsyncResult BeginSetEntry(string Entry, System.AsyncCallback ___callback, object ___userData);
		void EndSetEntry(System.IAsyncResult ___asyncResult);
		System.Threading.Tasks.Task SetEntryAsync(string Entry);
		
		System.IAsyncResult BeginSetMode(int Mode, System.AsyncCallback ___callback, object ___userData);
		void EndSetMode(System.IAsyncResult ___asyncResult);
		System.Threading.Tasks.Task SetModeAsync(int Mode);
		
		System.IAsyncResult BeginShowMessage(string Caption, string Msg, System.AsyncCallback ___callback, object ___userData);
		void EndShowMessage(System.IAsyncResult ___asyncResult);
		System.Threading.Tasks.Task ShowMessageAsync(string Caption, string Msg);
	}
}
