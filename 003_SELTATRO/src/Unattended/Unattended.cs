/*
 * Declares the scale-service remoting contract. IScaleService covers step completion, station
 * reset, success confirmation, card scans, credit card tracks, signatures and echoed keys, and
 * every call except Ping names the station it concerns. IScaleService_Async gives each call a
 * Begin/End pair and a Task form.
 */
namespace Unattended {
	using RemObjects.SDK;
	
	
	public interface IScaleService : IROService {
		
		/// <summary>
		/// IKioskService names its station once, at Login. These calls instead carry StationName
		/// every time, so the station is chosen per call rather than held between calls.
		/// </summary>
		void CompleteStep(string StationName, string Entry);
		
		void ResetStation(string StationName);
		
		bool Ping();
		
		void ConfirmSuccess(string StationName);
		
		/// <summary>
		/// SiteCode and AccessCode arrive as ints, while the card tracks in CreditCard arrive as
		/// three strings.
		/// </summary>
		void CardScanned(int SiteCode, int AccessCode, string StationName);
		
		void CreditCard(string Track1, string Track2, string Track3, string StationName);
		
		void SaveSignature(string StationName, RemObjects.SDK.Types.Binary Signature);

		void EchoKeys(string StationName, string Keys);
	}

    /// <summary>
    /// The Begin/End pairs follow the standard asynchronous pattern: End must receive the
    /// IAsyncResult that its Begin returned, and gives back the result or the call's failure; for
    /// example, EndPing returns the bool for a call started by BeginPing. The Task forms can be
    /// awaited instead.
    /// </summary>
    public interface IScaleService_Async : IROService_Async, IROService
    {

        System.IAsyncResult BeginCompleteStep(string StationName, string Entry, System.AsyncCallback ___callback, object ___userData);

        void EndCompleteStep(System.IAsyncResult ___asyncResult);

        System.Threading.Tasks.Task CompleteStepAsync(string StationName, string Entry);

        System.IAsyncResult BeginResetStation(string StationName, System.AsyncCallback ___callback, object ___userData);

        void EndResetStation(System.IAsyncResult ___asyncResult);

        System.Threading.Tasks.Task ResetStationAsync(string StationName);

        System.IAsyncResult BeginPing(System.AsyncCallback ___callback, object ___userData);

        bool EndPing(System.IAsyncResult ___asyncResult);

        System.Threading.Tasks.Task<bool> PingAsync();

        System.IAsyncResult BeginConfirmSuccess(string StationName, System.AsyncCallback ___callback, object ___userData);

        void EndConfirmSuccess(System.IAsyncResult ___asyncResult);

        System.Threading.Tasks.Task ConfirmSuccessAsync(string StationName);

        System.IAsyncResult BeginCardScanned(int SiteCode, int AccessCode, string StationName, System.AsyncCallback ___callback, object ___userData);

        void EndCardScanned(System.IAsyncResult ___asyncResult);

        System.Threading.Tasks.Task CardScannedAsync(int SiteCode, int AccessCode, string StationName);

        System.IAsyncResult BeginCreditCard(string Track1, string Track2, string Track3, string StationName, System.AsyncCallback ___callback, object ___userData);

        void EndCreditCard(System.IAsyncResult ___asyncResult);

        System.Threading.Tasks.Task CreditCardAsync(string Track1, string Track2, string Track3, string StationName);

        System.IAsyncResult BeginSaveSignature(string StationName, RemObjects.SDK.Types.Binary Signature, System.AsyncCallback ___callback, object ___userData);

        void EndSaveSignature(System.IAsyncResult ___asyncResult);

        System.Threading.Tasks.Task SaveSignatureAsync(string StationName, RemObjects.SDK.Types.Binary Signature);

        System.IAsyncResult BeginEchoKeys(string StationName, string Keys, System.AsyncCallback ___callback, object ___userData);

        void EndEchoKeys(System.IAsyncResult ___asyncResult);

        System.Threading.Tasks.Task EchoKeysAsync(string StationName, string Keys);
    }
}
