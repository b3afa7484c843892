/*
 * Declares the SolleNia remoting contract. IUnattendedService lists the calls a client makes on
 * the server: adding and clearing items, setting caption, entry, mode and keyboard, reading entry
 * and mode back, and showing a message. IUnattendedService_Async gives each of these calls a
 * non-blocking form.
 */
namespace SolleNia {
	using RemObjects.SDK;
	
	
	public interface IUnattendedService : IROService {
		
		/// <summary>
		/// AddItem adds one item from a caption, an entry and icon bytes. AddItems below takes two
		/// member names plus one binary Data block, so bulk data arrives packed rather than item by
		/// item.
		/// </summary>
		void AddItem(string Caption, string Entry, RemObjects.SDK.Types.Binary Icon);
		
		void AddItems(string DisplayMember, string ValueMember, RemObjects.SDK.Types.Binary Data);
		
		void ClearItems();
		
		void ConfigureClient(string Host, int Port, string StationName);
		
		void ConfirmEntries(RemObjects.SDK.Types.Binary Entries);
		
		string GetEntry();
		
		/// <summary>
		/// Mode travels as a plain int here and in SetMode, and so does the keyboard number in
		/// SelectKeyboard. No enum limits these values, so caller and server must agree on what
		/// each number means.
		/// </summary>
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
	/// Each operation has three forms. Begin returns an IAsyncResult that must be handed to the
	/// matching End, which finishes the call and yields its result or failure; the Async method
	/// returns a Task instead. For example, GetModeAsync yields a Task&lt;int&gt; whose result is
	/// the same int that EndGetMode would return.
	/// </summary>
	public interface IUnattendedService_Async : IROService_Async, IROService {
		
		System.IAsyncResult BeginAddItem(string Caption, string Entry, RemObjects.SDK.Types.Binary Icon, System.AsyncCallback ___callback, object ___userData);
		
		void EndAddItem(System.IAsyncResult ___asyncResult);
		
		System.Threading.Tasks.Task AddItemAsync(string Caption, string Entry, RemObjects.SDK.Types.Binary Icon);
		
		System.IAsyncResult BeginAddItems(string DisplayMember, string ValueMember, RemObjects.SDK.Types.Binary Data, System.AsyncCallback ___callback, object ___userData);
		
		void EndAddItems(System.IAsyncResult ___asyncResult);
		
		System.Threading.Tasks.Task AddItemsAsync(string DisplayMember, string ValueMember, RemObjects.SDK.Types.Binary Data);
		
		System.IAsyncResult BeginClearItems(System.AsyncCallback ___callback, object ___userData);
		
		void EndClearItems(System.IAsyncResult ___asyncResult);
		
		System.Threading.Tasks.Task ClearItemsAsync();
		
		System.IAsyncResult BeginConfigureClient(string Host, int Port, string StationName, System.AsyncCallback ___callback, object ___userData);
		
		void EndConfigureClient(System.IAsyncResult ___asyncResult);
		
		System.Threading.Tasks.Task ConfigureClientAsync(string Host, int Port, string StationName);
		
		System.IAsyncResult BeginConfirmEntries(RemObjects.SDK.Types.Binary Entries, System.AsyncCallback ___callback, object ___userData);
		
		void EndConfirmEntries(System.IAsyncResult ___asyncResult);
		
		System.Threading.Tasks.Task ConfirmEntriesAsync(RemObjects.SDK.Types.Binary Entries);
		
		System.IAsyncResult BeginGetEntry(System.AsyncCallback ___callback, object ___userData);
		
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
