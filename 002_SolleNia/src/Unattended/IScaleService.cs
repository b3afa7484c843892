/*
 * Declares a remote service contract; every call except Ping names the station that an entry,
 * card, signature, key echo or reset concerns.
 */
using RemObjects.SDK;
using RemObjects.SDK.Types;

namespace Unattended
{
    public interface IScaleService : IROService 
    {
		#region Service calls
		void CompleteStep(string StationName, string Entry);
		void ResetStation(string StationName);
		bool Ping();
		void ConfirmSuccess(string StationName);
		void CardScanned(int SiteCode, int AccessCode, string StationName);
		void CreditCard(string Track1, string Track2, string Track3, string StationName);
		void SaveSignature(string StationName, Binary Signature);
		void EchoKeys(string StationName, string Keys);
		#endregion
    }
}
