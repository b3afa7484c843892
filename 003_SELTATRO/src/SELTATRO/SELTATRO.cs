/*
 * Declares the asynchronous settings contract and the PortMode choice. Every operation in
 * ISettingsService_Async is a Begin/End pair. Begin starts the remote call and returns an
 * IAsyncResult, and End, given that result, waits for completion and yields the value read or
 * surfaces a failure.
 */
namespace SELTATRO {
	using RemObjects.SDK;
	
	
	public interface ISettingsService_Async : IROService_Async, IROService {
		/// <summary>
		/// Typed reads address a value by Node and Key and carry a DefaultValue of the same type
		/// that the paired End returns; for example, BeginReadInt takes an int default and
		/// EndReadInt returns an int.
		/// </summary>
		System.IAsyncResult BeginReadBool(string Node, string Key, bool DefaultValue, System.AsyncCallback __Callback, object __UserData);
		
		bool EndReadBool(System.IAsyncResult __AsyncResult);
		
		System.IAsyncResult BeginReadDateTime(string Node, string Key, System.DateTime DefaultValue, System.AsyncCallback __Callback, object __UserData);
		
		System.DateTime EndReadDateTime(System.IAsyncResult __AsyncResult);
		
		System.IAsyncResult BeginReadDouble(string Node, string Key, double DefaultValue, System.AsyncCallback __Callback, object __UserData);
		
		double EndReadDouble(System.IAsyncResult __AsyncResult);
		
		System.IAsyncResult BeginReadInt(string Node, string Key, int DefaultValue, System.AsyncCallback __Callback, object __UserData);
		
		int EndReadInt(System.IAsyncResult __AsyncResult);
		
		System.IAsyncResult BeginReadString(string Node, string Key, string DefaultValue, System.AsyncCallback __Callback, object __UserData);
		
		string EndReadString(System.IAsyncResult __AsyncResult);
		
		System.IAsyncResult BeginReadStrings(string Node, string Key, string[] DefaultValues, System.AsyncCallback __Callback, object __UserData);
		
		string[] EndReadStrings(System.IAsyncResult __AsyncResult);
		
		System.IAsyncResult BeginWriteBool(string Node, string Key, bool Value, System.AsyncCallback __Callback, object __UserData);
		
		void EndWriteBool(System.IAsyncResult __AsyncResult);
		
		System.IAsyncResult BeginWriteDateTime(string Node, string Key, System.DateTime Value, System.AsyncCallback __Callback, object __UserData);
		
		void EndWriteDateTime(System.IAsyncResult __AsyncResult);
		
		System.IAsyncResult BeginWriteDouble(string Node, string Key, double Value, System.AsyncCallback __Callback, object __UserData);
		
		void EndWriteDouble(System.IAsyncResult __AsyncResult);
		
		System.IAsyncResult BeginWriteInt(string Node, string Key, int Value, System.AsyncCallback __Callback, object __UserData);
		
		void EndWriteInt(System.IAsyncResult __AsyncResult);
		
		/// <summary>
		/// ReadSettings and WriteSettings move the whole settings as one string with no Node or
		/// Key, unlike the per-key reads and writes around them.
		/// </summary>
		System.IAsyncResult BeginReadSettings(System.AsyncCallback __Callback, object __UserData);
		
		string EndReadSettings(System.IAsyncResult __AsyncResult);
		
		System.IAsyncResult BeginWriteSettings(string Settings, System.AsyncCallback __Callback, object __UserData);
		
		void EndWriteSettings(System.IAsyncResult __AsyncResult);
		
		System.IAsyncResult BeginWriteString(string Node, string Key, string Value, System.AsyncCallback __Callback, object __UserData);
		
		void EndWriteString(System.IAsyncResult __AsyncResult);
		
		System.IAsyncResult BeginWriteStrings(string Node, string Key, string[] Values, System.AsyncCallback __Callback, object __UserData);
		
		void EndWriteStrings(System.IAsyncResult __AsyncResult);
	}
	
	/// <summary>
	/// Marked Remotable so the enum can be passed in SDK calls. Its members are numbered
	/// explicitly, COM as 0 and TCP as 1, so the values sent stay fixed even if the members are
	/// reordered.
	/// </summary>
	[System.Reflection.Obfuscation(Exclude=true)]
	[RemObjects.SDK.RemotableAttribute()]
	public enum PortMode {
		
		COM = 0,
		
		TCP = 1,
	}
}
