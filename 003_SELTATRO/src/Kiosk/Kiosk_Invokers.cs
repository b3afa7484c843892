/*
 * Dispatches incoming KioskService requests on the server. Each static Invoke_ method works in a
 * fixed order. It reads the request parameters from the incoming message by name, casts the
 * service instance to IKioskService and calls the matching method. It then reuses the same message
 * object for the reply: the reply gets a "<Method>Response" header, any Result is written, and the
 * message is finalized. Methods that write a Result set ResponseOptions.Default, while those with
 * empty replies set ClearMessage. The activator supplies the KioskService instances.
 */
using System.Reflection;
using RemObjects.SDK;
using RemObjects.SDK.Types;
using RemObjects.SDK.Server;
namespace Kiosk {
	///<summary>
	/// KioskService_Invoker
	///</summary>
	[System.Reflection.Obfuscation(Exclude=true)]
    public class KioskService_Invoker {
        /// <summary>
        /// Entry is read before the service call, because InitializeResponseMessage later turns
        /// this same message into the reply.
        /// </summary>
        public static void Invoke_CompleteStep(IROService ___Instance, IMessage ___Message, IServerChannelInfo ___ServerChannelInfo, out ResponseOptions ___oResponseOptions) {
			string Entry = ___Message.ReadAnsiString("Entry");
            ((IKioskService)___Instance).CompleteStep(Entry);
            // The reply has only a header and no fields. The client's EndCompleteStep reads
            // nothing back from it.
            ___Message.InitializeResponseMessage(___ServerChannelInfo, "Kiosk", "KioskService", "CompleteStepResponse");
            ___Message.FinalizeMessage();
            ___oResponseOptions = ResponseOptions.ClearMessage;
        }
        public static void Invoke_Confirmed(IROService ___Instance, IMessage ___Message, IServerChannelInfo ___ServerChannelInfo, out ResponseOptions ___oResponseOptions) {
            ((IKioskService)___Instance).Confirmed();
            ___Message.InitializeResponseMessage(___ServerChannelInfo, "Kiosk", "KioskService", "ConfirmedResponse");
            ___Message.FinalizeMessage();
            ___oResponseOptions = ResponseOptions.ClearMessage;
        }
        /// <summary>
        /// The disposer holds the returned array. Its using block disposes it only after the array
        /// has been written into the reply, and it also does so if any step throws.
        /// </summary>
        public static void Invoke_GetStationList(IROService ___Instance, IMessage ___Message, IServerChannelInfo ___ServerChannelInfo, out ResponseOptions ___oResponseOptions) {
			using (ObjectDisposer __disposer = new ObjectDisposer(1))
			{
				string[] Result = ((IKioskService)___Instance).GetStationList();
				__disposer.Add(Result);
				___Message.InitializeResponseMessage(___ServerChannelInfo, "Kiosk", "KioskService", "GetStationListResponse");
				// The array is streamed in AnsiString format. EndGetStationList in the client
				// proxy reads it back with the same type and format, so the two sides must change
				// together.
				___Message.Write("Result", Result, typeof(string[]), StreamingFormat.AnsiString);
				___Message.FinalizeMessage();
				// Default here, as in every invoker that writes a Result. The invokers with empty
				// replies use ClearMessage instead.
				___oResponseOptions = ResponseOptions.Default;
			}
		}
		/// <summary>
		/// Station is read before the call. The boolean result goes back under "Result", which is
		/// the name EndLogin reads.
		/// </summary>
		public static void Invoke_Login(IROService ___Instance, IMessage ___Message, IServerChannelInfo ___ServerChannelInfo, out ResponseOptions ___oResponseOptions) {
			string Station = ___Message.ReadAnsiString("Station");
			bool Result = ((IKioskService)___Instance).Login(Station);
            ___Message.InitializeResponseMessage(___ServerChannelInfo, "Kiosk", "KioskService", "LoginResponse");
            ___Message.WriteBoolean("Result", Result);
            ___Message.FinalizeMessage();
            ___oResponseOptions = ResponseOptions.Default;
        }
        public static void Invoke_LogOut(IROService ___Instance, IMessage ___Message, IServerChannelInfo ___ServerChannelInfo, out ResponseOptions ___oResponseOptions) {
            ((IKioskService)___Instance).LogOut();
            ___Message.InitializeResponseMessage(___ServerChannelInfo, "Kiosk", "KioskService", "LogOutResponse");
            ___Message.FinalizeMessage();
            ___oResponseOptions = ResponseOptions.ClearMessage;
        }
        /// <summary>
        /// Ping takes no parameters. Its boolean result is written under "Result" for EndPing.
        /// </summary>
        public static void Invoke_Ping(IROService ___Instance, IMessage ___Message, IServerChannelInfo ___ServerChannelInfo, out ResponseOptions ___oResponseOptions) {
			bool Result = ((IKioskService)___Instance).Ping();
            ___Message.InitializeResponseMessage(___ServerChannelInfo, "Kiosk", "KioskService", "PingResponse");
            ___Message.WriteBoolean("Result", Result);
            ___Message.FinalizeMessage();
            ___oResponseOptions = ResponseOptions.Default;
        }
        /// <summary>
        /// The three tracks are read by name as ANSI strings, in the same order that
        /// BeginProcessCreditCard writes them.
        /// </summary>
        public static void Invoke_ProcessCreditCard(IROService ___Instance, IMessage ___Message, IServerChannelInfo ___ServerChannelInfo, out ResponseOptions ___oResponseOptions) {
			string Track1 = ___Message.ReadAnsiString("Track1");
			string Track2 = ___Message.ReadAnsiString("Track2");
			string Track3 = ___Message.ReadAnsiString("Track3");
			((IKioskService)___Instance).ProcessCreditCard(Track1, Track2, Track3);
            ___Message.InitializeResponseMessage(___ServerChannelInfo, "Kiosk", "KioskService", "ProcessCreditCardResponse");
            ___Message.FinalizeMessage();
            ___oResponseOptions = ResponseOptions.ClearMessage;
        }
        public static void Invoke_Reset(IROService ___Instance, IMessage ___Message, IServerChannelInfo ___ServerChannelInfo, out ResponseOptions ___oResponseOptions) {
            ((IKioskService)___Instance).Reset();
            ___Message.InitializeResponseMessage(___ServerChannelInfo, "Kiosk", "KioskService", "ResetResponse");
            ___Message.FinalizeMessage();
            ___oResponseOptions = ResponseOptions.ClearMessage;
        }
        /// <summary>
        /// The disposer holds the Binary read from the request, and the using block disposes it
        /// after the service call and the reply. If SaveSignature throws, the block still disposes
        /// it before the exception leaves.
        /// </summary>
        public static void Invoke_SaveSignature(IROService ___Instance, IMessage ___Message, IServerChannelInfo ___ServerChannelInfo, out ResponseOptions ___oResponseOptions) {
			using (ObjectDisposer __disposer = new ObjectDisposer(1))
			{
				// Read with the declared Binary type and the default format, the same ones
				// BeginSaveSignature writes with.
				RemObjects.SDK.Types.Binary Signature = (RemObjects.SDK.Types.Binary)___Message.Read("Signature", typeof(RemObjects.SDK.Types.Binary), StreamingFormat.Default);
				__disposer.Add(Signature);
				((IKioskService)___Instance).SaveSignature(Signature);
				___Message.InitializeResponseMessage(___ServerChannelInfo, "Kiosk", "KioskService", "SaveSignatureResponse");
				___Message.FinalizeMessage();
				___oResponseOptions = ResponseOptions.ClearMessage;
			}
		}
		/// <summary>
		/// The key string is read before the call. The reply carries no fields.
		/// </summary>
		public static void Invoke_SendKeys(IROService ___Instance, IMessage ___Message, IServerChannelInfo ___ServerChannelInfo, out ResponseOptions ___oResponseOptions) {
			string Keys = ___Message.ReadAnsiString("Keys");
			((IKioskService)___Instance).SendKeys(Keys);
            ___Message.InitializeResponseMessage(___ServerChannelInfo, "Kiosk", "KioskService", "SendKeysResponse");
            ___Message.FinalizeMessage();
            ___oResponseOptions = ResponseOptions.ClearMessage;
        }
    }
	///<summary>
	/// KioskService_Activator.
	/// </summary>
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=false)]
	public class KioskService_Activator : IServiceActivator {
		/// <summary>
		/// Returns a new KioskService on every call. This activator keeps no instance for reuse.
		/// </summary>
		public IROService CreateInstance() {
			return new KioskService();
		}

	}
}
