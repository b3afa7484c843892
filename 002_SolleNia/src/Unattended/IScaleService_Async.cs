using System;
using System.CodeDom.Compiler;
using RemObjects.SDK;
using RemObjects.SDK.Types;
using RemObjects.SDK.Server;

namespace Unattended
{
	[GeneratedCode("RemObjects SDK", "11.0.5.3008 (Universal)")]
	public interface IScaleService_Async : IROService_Async, IROService 
	{
		#region Async methods

		IAsyncResult BeginCompleteStep(string StationName, string Entry, AsyncCallback ___callback, object ___userData);
		void EndCompleteStep(IAsyncResult ___asyncResult);

		System.Threading.Tasks.Task CompleteStepAsync(string StationName, string Entry);


		IAsyncResult BeginResetStation(string StationName, AsyncCallback ___callback, object ___userData);
		void EndResetStation(IAsyncResult ___asyncResult);

		System.Threading.Tasks.Task ResetStationAsync(string StationName);


		IAsyncResult BeginPing(AsyncCallback ___callback, object ___userData);
		bool EndPing(IAsyncResult ___asyncResult);

		System.Threading.Tasks.Task<bool> PingAsync();


		IAsyncResult BeginConfirmSuccess(string StationName, AsyncCallback ___callback, object ___userData);
		void EndConfirmSuccess(IAsyncResult ___asyncResult);

		System.Threading.Tasks.Task ConfirmSuccessAsync(string StationName);


		IAsyncResult BeginCardScanned(int SiteCode, int AccessCode, string StationName, AsyncCallback ___callback, object ___userData);
		void EndCardScanned(IAsyncResult ___asyncResult);

		System.Threading.Tasks.Task CardScannedAsync(int SiteCode, int AccessCode, string StationName);


		IAsyncResult BeginCreditCard(string Track1, string Track2, string Track3, string StationName, AsyncCallback ___callback, object ___userData);
		void EndCreditCard(IAsyncResult ___asyncResult);

		System.Threading.Tasks.Task CreditCardAsync(string Track1, string Track2, string Track3, string StationName);


		IAsyncResult BeginSaveSignature(string StationName, Binary Signature, AsyncCallback ___callback, object ___userData);
		void EndSaveSignature(IAsyncResult ___asyncResult);

		System.Threading.Tasks.Task SaveSignatureAsync(string StationName, Binary Signature);


		IAsyncResult BeginEchoKeys(string StationName, string Keys, AsyncCallback ___callback, object ___userData);
		void EndEchoKeys(IAsyncResult ___asyncResult);

		System.Threading.Tasks.Task EchoKeysAsync(string StationName, string Keys);


		#endregion

	}
}
