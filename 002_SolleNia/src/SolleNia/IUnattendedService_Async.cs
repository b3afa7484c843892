using System;
using System.CodeDom.Compiler;
using RemObjects.SDK;
using RemObjects.SDK.Types;
using RemObjects.SDK.Server;

namespace SolleNia
{
	[GeneratedCode("RemObjects SDK", "11.0.5.3008 (Universal)")]
	public interface IUnattendedService_Async : IROService_Async, IROService 
	{
		#region Async methods

		IAsyncResult BeginAddItem(string Caption, string Entry, Binary Icon, AsyncCallback ___callback, object ___userData);
		void EndAddItem(IAsyncResult ___asyncResult);

		System.Threading.Tasks.Task AddItemAsync(string Caption, string Entry, Binary Icon);


		IAsyncResult BeginAddItems(string DisplayMember, string ValueMember, Binary Data, AsyncCallback ___callback, object ___userData);
		void EndAddItems(IAsyncResult ___asyncResult);

		System.Threading.Tasks.Task AddItemsAsync(string DisplayMember, string ValueMember, Binary Data);


		IAsyncResult BeginClearItems(AsyncCallback ___callback, object ___userData);
		void EndClearItems(IAsyncResult ___asyncResult);

		System.Threading.Tasks.Task ClearItemsAsync();


		IAsyncResult BeginConfigureClient(string Host, int Port, string StationName, AsyncCallback ___callback, object ___userData);
		void EndConfigureClient(IAsyncResult ___asyncResult);

		System.Threading.Tasks.Task ConfigureClientAsync(string Host, int Port, string StationName);


		IAsyncResult BeginConfirmEntries(Binary Entries, AsyncCallback ___callback, object ___userData);
		void EndConfirmEntries(IAsyncResult ___asyncResult);

		System.Threading.Tasks.Task ConfirmEntriesAsync(Binary Entries);


		IAsyncResult BeginGetEntry(AsyncCallback ___callback, object ___userData);
		string EndGetEntry(IAsyncResult ___asyncResult);

		System.Threading.Tasks.Task<string> GetEntryAsync();


		IAsyncResult BeginGetMode(AsyncCallback ___callback, object ___userData);
		int EndGetMode(IAsyncResult ___asyncResult);

		System.Threading.Tasks.Task<int> GetModeAsync();


		IAsyncResult BeginLoadCustomKeyboard(string Filename, AsyncCallback ___callback, object ___userData);
		void EndLoadCustomKeyboard(IAsyncResult ___asyncResult);

		System.Threading.Tasks.Task LoadCustomKeyboardAsync(string Filename);


		IAsyncResult BeginPing(AsyncCallback ___callback, object ___userData);
		bool EndPing(IAsyncResult ___asyncResult);

		System.Threading.Tasks.Task<bool> PingAsync();


		IAsyncResult BeginSelectKeyboard(int Keyboard, AsyncCallback ___callback, object ___userData);
		void EndSelectKeyboard(IAsyncResult ___asyncResult);

		System.Threading.Tasks.Task SelectKeyboardAsync(int Keyboard);


		IAsyncResult BeginSetCaption(string Caption, AsyncCallback ___callback, object ___userData);
		void EndSetCaption(IAsyncResult ___asyncResult);

		System.Threading.Tasks.Task SetCaptionAsync(string Caption);


		IAsyncResult BeginSetEntry(string Entry, AsyncCallback ___callback, object ___userData);
		void EndSetEntry(IAsyncResult ___asyncResult);

		System.Threading.Tasks.Task SetEntryAsync(string Entry);


		IAsyncResult BeginSetMode(int Mode, AsyncCallback ___callback, object ___userData);
		void EndSetMode(IAsyncResult ___asyncResult);

		System.Threading.Tasks.Task SetModeAsync(int Mode);


		IAsyncResult BeginShowMessage(string Caption, string Msg, AsyncCallback ___callback, object ___userData);
		void EndShowMessage(IAsyncResult ___asyncResult);

		System.Threading.Tasks.Task ShowMessageAsync(string Caption, string Msg);


		#endregion

	}
}
