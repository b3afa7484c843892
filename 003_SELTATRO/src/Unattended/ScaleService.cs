/*
 * Receives station events from remote clients (step entries, resets, confirmations, card scans,
 * card track data, signature images, key echoes) plus a ping, and passes each event to every
 * Station in StationManager.Stations whose Name equals the given station name. Errors are written
 * to Trace and never rethrown. On the client side, ScaleService_Proxy and ScaleService_AsyncProxy
 * write the arguments into named message fields and dispatch them; the CoScaleService classes
 * build these proxies. On the server side, ScaleService_Invoker reads the same fields in the same
 * order and calls a ScaleService made by ScaleService_Activator. Only Ping sends data back.
 * ScaleData is a remotable Oid/Name/Weight record whose field order on the wire must match in
 * ReadComplex and WriteComplex.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using DevExpress.Xpo;
using RemObjects.SDK;
using RemObjects.SDK.Server;
using RemObjects.SDK.Types;
using Unattended.Database;

namespace Unattended
{
	/// <summary>
	/// The Service attribute registers this class under the name ScaleService, which the proxies
	/// return from InterfaceName. It links the class to ScaleService_Invoker, which unpacks
	/// arguments, and to ScaleService_Activator, which constructs instances.
	/// </summary>
	[RemObjects.SDK.Server.ClassFactories.StandardClassFactory]
	[RemObjects.SDK.Server.Service(Name="ScaleService", InvokerClass = typeof(ScaleService_Invoker), ActivatorClass = typeof(ScaleService_Activator))]
	public class ScaleService : Service, IScaleService 
	{
        /// <summary>
        /// InitializeComponent never assigns this container, so it stays null unless something else
        /// sets it. For that reason Dispose checks it for null.
        /// </summary>
        private System.ComponentModel.Container components = null;

		/// <summary>
		/// Each instance the activator creates runs this constructor. Nothing it sets up is shared;
		/// the shared state is the static _Scales list.
		/// </summary>
		public ScaleService()
		{
			// This call is required by the designer.
            InitializeComponent();
		}

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool aDisposing)
        {
            // The components container is disposed only on an explicit Dispose, not on
            // finalization, and only when it is non-null. The base class is disposed in both
            // cases.
            if (aDisposing)
                if (components != null) 
                    components.Dispose();

            base.Dispose(aDisposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }

        /// <summary>
        /// Returns the same static list object to every caller and every service instance. Callers
        /// that change it change the list everyone else sees, and it is never null.
        /// </summary>
        public static List<ScaleData> Scales
        {
            get
            {
                return _Scales;
            }
        }

        /// <summary>
        /// Writes a banner and the station/entry pair to Trace, then hands the entry to each
        /// matching station. Matching uses exact, case-sensitive string equality. With no match
        /// nothing happens; with duplicate names every match receives the entry. An exception stops
        /// the loop and is only traced, so the remote caller sees no error.
        /// </summary>
        public virtual void CompleteStep(string StationName, string Entry)
        {
            try
            {
                Trace.WriteLine("********************");
                Trace.WriteLine(string.Format("{0}: {1}", StationName, Entry));

                // The loop has no break, so stations after the first match are still checked and
                // also called.
                foreach (Station station in StationManager.Stations)
                {
                    if (station.Name == StationName)
                    {
                        station.CompleteStep(Entry);
                    }
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }

            // This closing banner sits after the catch, so it is written whether or not a station
            // threw.
            Trace.WriteLine("********************");
        }

        /// <summary>
        /// Calls Reset on every station whose Name equals StationName exactly. An unknown name does
        /// nothing. Exceptions are traced and swallowed, so a failed reset is visible only in the
        /// trace output.
        /// </summary>
        public virtual void ResetStation(string StationName)
        {
            try
            {
                Trace.WriteLine(string.Format("Reset {0}", StationName));

                foreach (Station station in StationManager.Stations)
                {
                    if (station.Name == StationName)
                    {
                        station.Reset();
                    }
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
        }

        /// <summary>
        /// Always returns true without touching any station. It lets clients test that the channel
        /// and service respond, and it is the only method whose invoker sends a result back.
        /// </summary>
        public bool Ping()
        {
            return true;
        }

        /// <summary>
        /// Forwards the confirmation to each station with the exact name. As with the other
        /// forwarders, a station that throws ends the loop, and the exception goes only to Trace.
        /// </summary>
        public void ConfirmSuccess(string StationName)
        {
            try
            {
                Trace.WriteLine(string.Format("Confirm {0}", StationName));

                foreach (Station station in StationManager.Stations)
                {
                    if (station.Name == StationName)
                    {
                        station.ConfirmSuccess();
                    }
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
        }

        /// <summary>
        /// Writes the message to Trace and also records it as a Database-category, Medium-severity
        /// event when StationManager.Instance exists. The null check lets it run before the manager
        /// has been created, and in that case the message appears only in the trace.
        /// </summary>
        private static void LogEvent(string Message)
        {
            Trace.WriteLine(Message);

            if (StationManager.Instance != null)
            {
                StationManager.Instance.LogEvent(ScaleEvent.EventCategory.Database, ScaleEvent.EventSeverity.Medium, Message);
            }
        }

        /// <summary>
        /// Passes both card codes to matching stations. Unlike CompleteStep and ResetStation, its
        /// catch goes through LogEvent, so failures also reach the station manager's event log.
        /// </summary>
        public void CardScanned(int SiteCode, int AccessCode, string StationName)
        {
            try
            {
                // The format puts the site number after "Site". For example, station "Lane1", site
                // 12 and access code 3456 give "Lane1: Site 12 Code, Access Code 3456".
                Trace.WriteLine(string.Format("{0}: Site {1} Code, Access Code {2}", StationName, SiteCode, AccessCode));

                foreach (Station station in StationManager.Stations)
                {
                    if (station.Name == StationName)
                    {
                        station.CardScanned(SiteCode, AccessCode);
                    }
                }
            }
            catch (Exception e)
            {
                LogEvent(e.ToString());
            }
        }

        /// <summary>
        /// Only the lengths of the three tracks are traced, never their contents. The tracks are
        /// forwarded to matching stations unchanged, nulls included.
        /// </summary>
        public void CreditCard(string Track1, string Track2, string Track3, string StationName)
        {
            try
            {
                // Each null track is replaced by an empty string for the length only. For example,
                // Track1 null and Track2 "abc" trace as "Track 1 0 chars, Track 2 3 chars".
                Trace.WriteLine(string.Format("{0}: Track 1 {1} chars, Track 2 {2} chars, Track 3 {3} chars", StationName, (Track1 ?? string.Empty).Length, (Track2 ?? string.Empty).Length, (Track3 ?? string.Empty).Length));

                foreach (Station station in StationManager.Stations)
                {
                    if (station.Name == StationName)
                    {
                        station.CreditCard(Track1, Track2, Track3);
                    }
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
        }

        /// <summary>
        /// Decodes the received bytes into a Bitmap and gives it to every station with the exact
        /// name. A null or empty station name, or a null Signature, returns silently before any
        /// decoding. Decoding or station errors go through LogEvent.
        /// </summary>
        public void SaveSignature(string StationName, RemObjects.SDK.Types.Binary Signature)
        {
            try
            {
                if (string.IsNullOrEmpty(StationName) || Signature == null) return;

                Trace.WriteLine(string.Format("Save {0} byte signature", Signature.Length));

                // Rewinds to the first byte so the Bitmap decodes the whole image, whatever
                // position the stream was left at.
                Signature.Seek(0, System.IO.SeekOrigin.Begin);
                // If the bytes are not an image format GDI+ can read, this constructor throws, and
                // the catch below logs the error through LogEvent.
                Bitmap bmp = new Bitmap(Signature);
                Trace.WriteLine(string.Format("Bitmap is {0}x{1}", bmp.Width, bmp.Height));

                // If the bmp was not given to a Station, we must destroy it here.
                bool bSaved = false;
                foreach (Station station in StationManager.Stations)
                {
                    if (station.Name == StationName)
                    {
                        // If several stations match, they all receive this same Bitmap instance,
                        // not copies.
                        bSaved = true;
                        station.SaveSignature(bmp);
                    }
                }
                // Ownership passes to the station only when one matched. Otherwise the bitmap
                // would keep its native GDI+ handle until finalization, so it is disposed here.
                if(!bSaved)
                {
                    bmp.Dispose();
                }
            }
            catch (Exception e)
            {
                LogEvent(e.ToString());
            }
        }

        /// <summary>
        /// Only writes the station name and keys to Trace. No station is looked up or called, and
        /// nothing is returned.
        /// </summary>
        public void EchoKeys(string StationName, string Keys)
        {
            Trace.WriteLine(string.Format("EchoKeys('{0}', '{1}'", StationName, Keys));

        }

        /// <summary>
        /// A static field initialised once per application domain and never reassigned. It backs
        /// Scales and is shared by every ScaleService instance.
        /// </summary>
        private static List<ScaleData> _Scales = new List<ScaleData>();
	}

	/// <summary>
	/// A record type that can be sent between client and server. ScaleData_Activator lets the
	/// library create empty instances while reading, and each property setter raises a change
	/// notification through TriggerPropertyChanged.
	/// </summary>
	[Serializable]
	[RemotableAttribute(ActivatorClass = typeof(ScaleData_Activator))]
	[System.Reflection.Obfuscation(Exclude=true,ApplyToMembers=true)]
	public class ScaleData : ComplexType 
	{
		 
		#region internalVariables
		/// <summary>
		/// Backing fields for the three properties. They are read and written only through the
		/// properties, so that every change raises a notification.
		/// </summary>
		private int ___Oid;
		private string ___Name;
		private string ___Weight;
		#endregion

		/// <summary>
		/// The setter raises the "Oid" notification on every assignment, even when the value does
		/// not change. ReadComplex also assigns through it.
		/// </summary>
		public virtual int Oid
		{
			get
			{
				return ___Oid;
			}
			set
			{
				___Oid = value;
				TriggerPropertyChanged("Oid");
			}
		}

		/// <summary>
		/// Streamed as an AnsiString, which matches the ReadAnsiString and WriteAnsiString calls in
		/// ReadComplex and WriteComplex.
		/// </summary>
		[StreamAs(StreamingFormat.AnsiString)]
		public virtual string Name
		{
			get
			{
				return ___Name;
			}
			set
			{
				___Name = value;
				TriggerPropertyChanged("Name");
			}
		}

		/// <summary>
		/// The weight is held and sent as text, not as a number. Any parsing or formatting is left
		/// to whoever reads or sets it.
		/// </summary>
		[StreamAs(StreamingFormat.AnsiString)]
		public virtual string Weight
		{
			get
			{
				return ___Weight;
			}
			set
			{
				___Weight = value;
				TriggerPropertyChanged("Weight");
			}
		}

		/// <summary>
		/// Reads the fields in the order WriteComplex writes them. When the serializer records
		/// strict order, the order is Oid, Name, Weight; otherwise it is Name, Oid, Weight.
		/// Changing one branch without the matching branch in WriteComplex would give fields the
		/// wrong values. Each read goes through a property setter, so loading raises three change
		/// notifications.
		/// </summary>
		public override void ReadComplex(Serializer serializer)
		{
			if (serializer.RecordStrictOrder)
			{
				Oid = serializer.ReadInt32("Oid");
				Name = serializer.ReadAnsiString("Name");
				Weight = serializer.ReadAnsiString("Weight");
				return;
			}
			Name = serializer.ReadAnsiString("Name");
			Oid = serializer.ReadInt32("Oid");
			Weight = serializer.ReadAnsiString("Weight");
		}

		/// <summary>
		/// Mirrors ReadComplex. With strict order it writes Oid, Name, Weight; otherwise Name, Oid,
		/// Weight. Both sides must keep the same sequence.
		/// </summary>
		public override void WriteComplex(Serializer serializer)
		{
			if (serializer.RecordStrictOrder)
			{
				serializer.WriteInt32("Oid", Oid);
				serializer.WriteAnsiString("Name", Name);
				serializer.WriteAnsiString("Weight", Weight);
				return;
			}
			serializer.WriteAnsiString("Name", Name);
			serializer.WriteInt32("Oid", Oid);
			serializer.WriteAnsiString("Weight", Weight);
		}
	}
	[System.Reflection.Obfuscation(Exclude=true,ApplyToMembers=false)]
	public class ScaleData_Activator : ITypeActivator
	{
		/// <summary>
		/// Returns a new, empty ScaleData with all fields at their defaults, ready for ReadComplex
		/// to fill.
		/// </summary>
		public object CreateInstance() 
		{
			return new ScaleData();
		}
	}
	#pragma warning disable 1591
	/// <summary>
	/// A blocking client for the service. Each method takes a message, starts a request addressed
	/// to "ServerLibrary", ActiveInterfaceName and the method name, then writes the arguments under
	/// the names and in the order the invoker reads them. It then finalises and dispatches the
	/// message, and in the finally block clears it even if dispatch throws.
	/// </summary>
	public class ScaleService_Proxy : RemObjects.SDK.Proxy, IScaleService
	{
		
		/// <summary>
		/// These constructors only pass the message and channel, the remote service or the address
		/// to the base proxy, optionally with an interface name.
		/// </summary>
		public ScaleService_Proxy(RemObjects.SDK.IMessage message,  RemObjects.SDK.IClientChannel clientChannel) : base(message, clientChannel) 
		{
		}
		
		public ScaleService_Proxy(RemObjects.SDK.IMessage message,  RemObjects.SDK.IClientChannel clientChannel, string interfaceName) : base(message, clientChannel, interfaceName) 
		{
		}
		
		public ScaleService_Proxy(RemObjects.SDK.IRemoteService remoteService) : base(remoteService) 
		{
		}
		
		public ScaleService_Proxy(RemObjects.SDK.IRemoteService remoteService, string interfaceName) : base(remoteService, interfaceName) 
		{
		}
		
		public ScaleService_Proxy(System.Uri uri) : base(uri) 
		{
		}
		
		public ScaleService_Proxy(string url) : base(url) 
		{
		}

		/// <summary>
		/// Must equal the Name in ScaleService's Service attribute, or the server will not find the
		/// service.
		/// </summary>
		public override string InterfaceName
		{
			get
			{
				return "ScaleService";
			}
		}
		
		
		/// <summary>
		/// Writes StationName before Entry, the order Invoke_CompleteStep reads them.
		/// </summary>
		public virtual void CompleteStep(string StationName, string Entry)
		{
			RemObjects.SDK.IMessage message = ___GetMessage();
			try
			{
				message.InitializeRequestMessage(ClientChannel, "ServerLibrary", ActiveInterfaceName, "CompleteStep");
				message.WriteAnsiString("StationName", StationName);
				message.WriteAnsiString("Entry", Entry);
				message.FinalizeMessage();
				ClientChannel.Dispatch(message);
			}
			finally
			{
			___ClearMessage(message);
			}
		}
		
		public virtual void ResetStation(string StationName)
		{
			RemObjects.SDK.IMessage message = ___GetMessage();
			try
			{
				message.InitializeRequestMessage(ClientChannel, "ServerLibrary", ActiveInterfaceName, "ResetStation");
				message.WriteAnsiString("StationName", StationName);
				message.FinalizeMessage();
				ClientChannel.Dispatch(message);
			}
			finally
			{
			___ClearMessage(message);
			}
		}
		
		/// <summary>
		/// The only proxy call that reads a reply. It takes "Result", which Invoke_Ping writes. The
		/// finally clears the message only after ReadBoolean has produced the return value.
		/// </summary>
		public virtual bool Ping()
		{
			RemObjects.SDK.IMessage message = ___GetMessage();
			try
			{
				message.InitializeRequestMessage(ClientChannel, "ServerLibrary", ActiveInterfaceName, "Ping");
				message.FinalizeMessage();
				ClientChannel.Dispatch(message);
				return message.ReadBoolean("Result");
			}
			finally
			{
			___ClearMessage(message);
			}
		}
		
		public virtual void ConfirmSuccess(string StationName)
		{
			RemObjects.SDK.IMessage message = ___GetMessage();
			try
			{
				message.InitializeRequestMessage(ClientChannel, "ServerLibrary", ActiveInterfaceName, "ConfirmSuccess");
				message.WriteAnsiString("StationName", StationName);
				message.FinalizeMessage();
				ClientChannel.Dispatch(message);
			}
			finally
			{
			___ClearMessage(message);
			}
		}
		
		/// <summary>
		/// The two integers are written before the station name. This matches Invoke_CardScanned
		/// but differs from the other calls, where StationName comes first.
		/// </summary>
		public virtual void CardScanned(int SiteCode, int AccessCode, string StationName)
		{
			RemObjects.SDK.IMessage message = ___GetMessage();
			try
			{
				message.InitializeRequestMessage(ClientChannel, "ServerLibrary", ActiveInterfaceName, "CardScanned");
				message.WriteInt32("SiteCode", SiteCode);
				message.WriteInt32("AccessCode", AccessCode);
				message.WriteAnsiString("StationName", StationName);
				message.FinalizeMessage();
				ClientChannel.Dispatch(message);
			}
			finally
			{
			___ClearMessage(message);
			}
		}
		
		public virtual void CreditCard(string Track1, string Track2, string Track3, string StationName)
		{
			RemObjects.SDK.IMessage message = ___GetMessage();
			try
			{
				message.InitializeRequestMessage(ClientChannel, "ServerLibrary", ActiveInterfaceName, "CreditCard");
				message.WriteAnsiString("Track1", Track1);
				message.WriteAnsiString("Track2", Track2);
				message.WriteAnsiString("Track3", Track3);
				message.WriteAnsiString("StationName", StationName);
				message.FinalizeMessage();
				ClientChannel.Dispatch(message);
			}
			finally
			{
			___ClearMessage(message);
			}
		}
		
		/// <summary>
		/// Sends the binary with the default streaming format. Invoke_SaveSignature reads it with
		/// the same type and format.
		/// </summary>
		public virtual void SaveSignature(string StationName, RemObjects.SDK.Types.Binary Signature)
		{
			RemObjects.SDK.IMessage message = ___GetMessage();
			try
			{
				message.InitializeRequestMessage(ClientChannel, "ServerLibrary", ActiveInterfaceName, "SaveSignature");
				message.WriteAnsiString("StationName", StationName);
				message.Write("Signature", Signature, typeof(RemObjects.SDK.Types.Binary), StreamingFormat.Default);
				message.FinalizeMessage();
				ClientChannel.Dispatch(message);
			}
			finally
			{
			___ClearMessage(message);
			}
		}
		
		public virtual void EchoKeys(string StationName, string Keys)
		{
			RemObjects.SDK.IMessage message = ___GetMessage();
			try
			{
				message.InitializeRequestMessage(ClientChannel, "ServerLibrary", ActiveInterfaceName, "EchoKeys");
				message.WriteAnsiString("StationName", StationName);
				message.WriteAnsiString("Keys", Keys);
				message.FinalizeMessage();
				ClientChannel.Dispatch(message);
			}
			finally
			{
			___ClearMessage(message);
			}
		}
	}

	/// <summary>
	/// Static factories that hide the proxy type behind IScaleService. Each overload matches one
	/// ScaleService_Proxy constructor.
	/// </summary>
	public class CoScaleService
	{
		
		public static IScaleService Create(RemObjects.SDK.IMessage message,  RemObjects.SDK.IClientChannel clientChannel) 
		{
			return new ScaleService_Proxy(message, clientChannel);
		}
		
		public static IScaleService Create(RemObjects.SDK.IRemoteService remoteService) 
		{
			return new ScaleService_Proxy(remoteService);
		}
		
		public static IScaleService Create(Uri uri) 
		{
			return new ScaleService_Proxy(uri);
		}
		
		public static IScaleService Create(string url) 
		{
			return new ScaleService_Proxy(url);
		}
	}
	/// <summary>
	/// A non-blocking client. Each Begin method builds the same request as ScaleService_Proxy and
	/// returns the channel's IAsyncResult. The message stays alive inside that result until the
	/// matching End method takes it out and clears it, so each Begin should be paired with one End.
	/// The Task methods do the pairing.
	/// </summary>
	public class ScaleService_AsyncProxy : RemObjects.SDK.AsyncProxy, IScaleService_Async
	{
		
		public ScaleService_AsyncProxy(RemObjects.SDK.IMessage message,  RemObjects.SDK.IClientChannel clientChannel) : base(message, clientChannel) 
		{
		}
		
		public ScaleService_AsyncProxy(RemObjects.SDK.IMessage message,  RemObjects.SDK.IClientChannel clientChannel, string interfaceName) : base(message, clientChannel, interfaceName) 
		{
		}
		
		public ScaleService_AsyncProxy(RemObjects.SDK.IRemoteService remoteService) : base(remoteService) 
		{
		}
		
		public ScaleService_AsyncProxy(RemObjects.SDK.IRemoteService remoteService, string interfaceName) : base(remoteService, interfaceName) 
		{
		}
		
		public ScaleService_AsyncProxy(System.Uri uri) : base(uri) 
		{
		}
		
		public ScaleService_AsyncProxy(string url) : base(url) 
		{
		}

		public override string InterfaceName
		{
			get
			{
				return "ScaleService";
			}
		}
		
		public virtual System.IAsyncResult BeginCompleteStep(string StationName, string Entry, AsyncCallback ___callback, object ___userData)
		{
			RemObjects.SDK.IMessage message = ___GetMessage();
			try
			{
				message.InitializeRequestMessage(ClientChannel, "ServerLibrary", ActiveInterfaceName, "CompleteStep");
				message.WriteAnsiString("StationName", StationName);
				message.WriteAnsiString("Entry", Entry);
				message.FinalizeMessage();
				// When dispatch succeeds, the message is not cleared here. It is cleared in
				// EndCompleteStep.
				return ClientChannel.AsyncDispatch(message, ___callback, ___userData);
			}
			catch(Exception ex)
			{
				// If building or dispatching the request fails, no End call will follow, so the
				// message is cleared here before the exception is passed on.
				___ClearMessage(message);
				throw ex;
			}
		}
		
		/// <summary>
		/// Reads nothing because CompleteStep returns nothing; it only clears the request's
		/// message. The cast expects an IAsyncResult that came from BeginCompleteStep's channel,
		/// and any other kind throws InvalidCastException.
		/// </summary>
		public virtual void EndCompleteStep(System.IAsyncResult ___asyncResult)
		{
			RemObjects.SDK.IMessage message = ((IClientAsyncResult)___asyncResult).Message;
			try
			{
			}
			finally
			{
			___ClearMessage(message);
			}
		}
		
		public virtual System.Threading.Tasks.Task CompleteStepAsync(string StationName, string Entry)
		{
			// BeginCompleteStep runs at once, so the request is sent before the Task is returned.
			// FromAsync calls EndCompleteStep when the operation completes, which clears the
			// message.
			return System.Threading.Tasks.Task.Factory.FromAsync(BeginCompleteStep(StationName, Entry, null, null), new System.Action<IAsyncResult>(EndCompleteStep));
		}
		
		public virtual System.IAsyncResult BeginResetStation(string StationName, AsyncCallback ___callback, object ___userData)
		{
			RemObjects.SDK.IMessage message = ___GetMessage();
			try
			{
				message.InitializeRequestMessage(ClientChannel, "ServerLibrary", ActiveInterfaceName, "ResetStation");
				message.WriteAnsiString("StationName", StationName);
				message.FinalizeMessage();
				return ClientChannel.AsyncDispatch(message, ___callback, ___userData);
			}
			catch(Exception ex)
			{
				___ClearMessage(message);
				throw ex;
			}
		}
		
		public virtual void EndResetStation(System.IAsyncResult ___asyncResult)
		{
			RemObjects.SDK.IMessage message = ((IClientAsyncResult)___asyncResult).Message;
			try
			{
			}
			finally
			{
			___ClearMessage(message);
			}
		}
		
		public virtual System.Threading.Tasks.Task ResetStationAsync(string StationName)
		{
			return System.Threading.Tasks.Task.Factory.FromAsync(BeginResetStation(StationName, null, null), new System.Action<IAsyncResult>(EndResetStation));
		}
		
		/// <summary>
		/// Sends a request with no arguments. The result is collected later in EndPing.
		/// </summary>
		public virtual System.IAsyncResult BeginPing(AsyncCallback ___callback, object ___userData)
		{
			RemObjects.SDK.IMessage message = ___GetMessage();
			try
			{
				message.InitializeRequestMessage(ClientChannel, "ServerLibrary", ActiveInterfaceName, "Ping");
				message.FinalizeMessage();
				return ClientChannel.AsyncDispatch(message, ___callback, ___userData);
			}
			catch(Exception ex)
			{
				___ClearMessage(message);
				throw ex;
			}
		}
		
		/// <summary>
		/// Reads the "Result" boolean written by Invoke_Ping, then clears the message in the
		/// finally.
		/// </summary>
		public virtual bool EndPing(System.IAsyncResult ___asyncResult)
		{
			RemObjects.SDK.IMessage message = ((IClientAsyncResult)___asyncResult).Message;
			try
			{
				return message.ReadBoolean("Result");
			}
			finally
			{
			___ClearMessage(message);
			}
		}
		
		public virtual System.Threading.Tasks.Task<bool> PingAsync()
		{
			// Uses the generic factory so the Task carries the boolean returned by EndPing.
			return System.Threading.Tasks.Task<bool>.Factory.FromAsync(BeginPing(null, null), new Func<IAsyncResult, bool>(EndPing));
		}
		
		public virtual System.IAsyncResult BeginConfirmSuccess(string StationName, AsyncCallback ___callback, object ___userData)
		{
			RemObjects.SDK.IMessage message = ___GetMessage();
			try
			{
				message.InitializeRequestMessage(ClientChannel, "ServerLibrary", ActiveInterfaceName, "ConfirmSuccess");
				message.WriteAnsiString("StationName", StationName);
				message.FinalizeMessage();
				return ClientChannel.AsyncDispatch(message, ___callback, ___userData);
			}
			catch(Exception ex)
			{
				___ClearMessage(message);
				throw ex;
			}
		}
		
		public virtual void EndConfirmSuccess(System.IAsyncResult ___asyncResult)
		{
			RemObjects.SDK.IMessage message = ((IClientAsyncResult)___asyncResult).Message;
			try
			{
			}
			finally
			{
			___ClearMessage(message);
			}
		}
		
		public virtual System.Threading.Tasks.Task ConfirmSuccessAsync(string StationName)
		{
			return System.Threading.Tasks.Task.Factory.FromAsync(BeginConfirmSuccess(StationName, null, null), new System.Action<IAsyncResult>(EndConfirmSuccess));
		}
		
		/// <summary>
		/// Writes SiteCode, AccessCode and then StationName, the same order the blocking proxy and
		/// the invoker use.
		/// </summary>
		public virtual System.IAsyncResult BeginCardScanned(int SiteCode, int AccessCode, string StationName, AsyncCallback ___callback, object ___userData)
		{
			RemObjects.SDK.IMessage message = ___GetMessage();
			try
			{
				message.InitializeRequestMessage(ClientChannel, "ServerLibrary", ActiveInterfaceName, "CardScanned");
				message.WriteInt32("SiteCode", SiteCode);
				message.WriteInt32("AccessCode", AccessCode);
				message.WriteAnsiString("StationName", StationName);
				message.FinalizeMessage();
				return ClientChannel.AsyncDispatch(message, ___callback, ___userData);
			}
			catch(Exception ex)
			{
				___ClearMessage(message);
				throw ex;
			}
		}
		
		public virtual void EndCardScanned(System.IAsyncResult ___asyncResult)
		{
			RemObjects.SDK.IMessage message = ((IClientAsyncResult)___asyncResult).Message;
			try
			{
			}
			finally
			{
			___ClearMessage(message);
			}
		}
		
		public virtual System.Threading.Tasks.Task CardScannedAsync(int SiteCode, int AccessCode, string StationName)
		{
			return System.Threading.Tasks.Task.Factory.FromAsync(BeginCardScanned(SiteCode, AccessCode, StationName, null, null), new System.Action<IAsyncResult>(EndCardScanned));
		}
		
		public virtual System.IAsyncResult BeginCreditCard(string Track1, string Track2, string Track3, string StationName, AsyncCallback ___callback, object ___userData)
		{
			RemObjects.SDK.IMessage message = ___GetMessage();
			try
			{
				message.InitializeRequestMessage(ClientChannel, "ServerLibrary", ActiveInterfaceName, "CreditCard");
				message.WriteAnsiString("Track1", Track1);
				message.WriteAnsiString("Track2", Track2);
				message.WriteAnsiString("Track3", Track3);
				message.WriteAnsiString("StationName", StationName);
				message.FinalizeMessage();
				return ClientChannel.AsyncDispatch(message, ___callback, ___userData);
			}
			catch(Exception ex)
			{
				___ClearMessage(message);
				throw ex;
			}
		}
		
		public virtual void EndCreditCard(System.IAsyncResult ___asyncResult)
		{
			RemObjects.SDK.IMessage message = ((IClientAsyncResult)___asyncResult).Message;
			try
			{
			}
			finally
			{
			___ClearMessage(message);
			}
		}
		
		public virtual System.Threading.Tasks.Task CreditCardAsync(string Track1, string Track2, string Track3, string StationName)
		{
			return System.Threading.Tasks.Task.Factory.FromAsync(BeginCreditCard(Track1, Track2, Track3, StationName, null, null), new System.Action<IAsyncResult>(EndCreditCard));
		}
		
		/// <summary>
		/// The Signature binary is written into the request when this is called. Nothing here
		/// disposes the caller's Binary.
		/// </summary>
		public virtual System.IAsyncResult BeginSaveSignature(string StationName, RemObjects.SDK.Types.Binary Signature, AsyncCallback ___callback, object ___userData)
		{
			RemObjects.SDK.IMessage message = ___GetMessage();
			try
			{
				message.InitializeRequestMessage(ClientChannel, "ServerLibrary", ActiveInterfaceName, "SaveSignature");
				message.WriteAnsiString("StationName", StationName);
				message.Write("Signature", Signature, typeof(RemObjects.SDK.Types.Binary), StreamingFormat.Default);
				message.FinalizeMessage();
				return ClientChannel.AsyncDispatch(message, ___callback, ___userData);
			}
			catch(Exception ex)
			{
				___ClearMessage(message);
				throw ex;
			}
		}
		
		public virtual void EndSaveSignature(System.IAsyncResult ___asyncResult)
		{
			RemObjects.SDK.IMessage message = ((IClientAsyncResult)___asyncResult).Message;
			try
			{
			}
			finally
			{
			___ClearMessage(message);
			}
		}
		
		public virtual System.Threading.Tasks.Task SaveSignatureAsync(string StationName, RemObjects.SDK.Types.Binary Signature)
		{
			return System.Threading.Tasks.Task.Factory.FromAsync(BeginSaveSignature(StationName, Signature, null, null), new System.Action<IAsyncResult>(EndSaveSignature));
		}
		
		public virtual System.IAsyncResult BeginEchoKeys(string StationName, string Keys, AsyncCallback ___callback, object ___userData)
		{
			RemObjects.SDK.IMessage message = ___GetMessage();
			try
			{
				message.InitializeRequestMessage(ClientChannel, "ServerLibrary", ActiveInterfaceName, "EchoKeys");
				message.WriteAnsiString("StationName", StationName);
				message.WriteAnsiString("Keys", Keys);
				message.FinalizeMessage();
				return ClientChannel.AsyncDispatch(message, ___callback, ___userData);
			}
			catch(Exception ex)
			{
				___ClearMessage(message);
				throw ex;
			}
		}
		
		public virtual void EndEchoKeys(System.IAsyncResult ___asyncResult)
		{
			RemObjects.SDK.IMessage message = ((IClientAsyncResult)___asyncResult).Message;
			try
			{
			}
			finally
			{
			___ClearMessage(message);
			}
		}
		
		public virtual System.Threading.Tasks.Task EchoKeysAsync(string StationName, string Keys)
		{
			return System.Threading.Tasks.Task.Factory.FromAsync(BeginEchoKeys(StationName, Keys, null, null), new System.Action<IAsyncResult>(EndEchoKeys));
		}
	}

	/// <summary>
	/// Static factories for the non-blocking client. Each overload matches one
	/// ScaleService_AsyncProxy constructor.
	/// </summary>
	public class CoScaleServiceAsync
	{
		
		public static IScaleService_Async Create(RemObjects.SDK.IMessage message,  RemObjects.SDK.IClientChannel clientChannel) 
		{
			return new ScaleService_AsyncProxy(message, clientChannel);
		}
		
		public static IScaleService_Async Create(RemObjects.SDK.IRemoteService remoteService) 
		{
			return new ScaleService_AsyncProxy(remoteService);
		}
		
		public static IScaleService_Async Create(Uri uri) 
		{
			return new ScaleService_AsyncProxy(uri);
		}
		
		public static IScaleService_Async Create(string url) 
		{
			return new ScaleService_AsyncProxy(url);
		}
	}	
	#pragma warning restore 1591

	/// <summary>
	/// Server-side dispatch. Each method reads the arguments by name in the order the proxies write
	/// them, calls the service through IScaleService, and builds a response named after the method
	/// plus "Response". It then reports through the out parameter whether the response is sent.
	/// </summary>
	[System.Reflection.Obfuscation(Exclude=true)]
	public class ScaleService_Invoker
	{
		
		public static void Invoke_CompleteStep(RemObjects.SDK.IROService ___Instance, RemObjects.SDK.IMessage ___Message, RemObjects.SDK.Server.IServerChannelInfo ___ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions ___oResponseOptions)
		{
			string __StationName = ___Message.ReadAnsiString("StationName");
			string __Entry = ___Message.ReadAnsiString("Entry");
			((IScaleService)___Instance).CompleteStep(__StationName, __Entry);
			___Message.InitializeResponseMessage(___ServerChannelInfo, "ServerLibrary", "ScaleService", "CompleteStepResponse");
			___Message.FinalizeMessage();
			// Every method except Ping sets roNoResponse, so its empty response carries nothing
			// back to the client.
			___oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roNoResponse;
		}
		
		public static void Invoke_ResetStation(RemObjects.SDK.IROService ___Instance, RemObjects.SDK.IMessage ___Message, RemObjects.SDK.Server.IServerChannelInfo ___ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions ___oResponseOptions)
		{
			string __StationName = ___Message.ReadAnsiString("StationName");
			((IScaleService)___Instance).ResetStation(__StationName);
			___Message.InitializeResponseMessage(___ServerChannelInfo, "ServerLibrary", "ScaleService", "ResetStationResponse");
			___Message.FinalizeMessage();
			___oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roNoResponse;
		}
		
		public static void Invoke_Ping(RemObjects.SDK.IROService ___Instance, RemObjects.SDK.IMessage ___Message, RemObjects.SDK.Server.IServerChannelInfo ___ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions ___oResponseOptions)
		{
			bool __Result = ((IScaleService)___Instance).Ping();
			___Message.InitializeResponseMessage(___ServerChannelInfo, "ServerLibrary", "ScaleService", "PingResponse");
			___Message.WriteBoolean("Result", __Result);
			___Message.FinalizeMessage();
			// Ping alone uses roDefault, so the "Result" value written above is returned to the
			// caller.
			___oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
		}
		
		public static void Invoke_ConfirmSuccess(RemObjects.SDK.IROService ___Instance, RemObjects.SDK.IMessage ___Message, RemObjects.SDK.Server.IServerChannelInfo ___ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions ___oResponseOptions)
		{
			string __StationName = ___Message.ReadAnsiString("StationName");
			((IScaleService)___Instance).ConfirmSuccess(__StationName);
			___Message.InitializeResponseMessage(___ServerChannelInfo, "ServerLibrary", "ScaleService", "ConfirmSuccessResponse");
			___Message.FinalizeMessage();
			___oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roNoResponse;
		}
		
		public static void Invoke_CardScanned(RemObjects.SDK.IROService ___Instance, RemObjects.SDK.IMessage ___Message, RemObjects.SDK.Server.IServerChannelInfo ___ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions ___oResponseOptions)
		{
			int __SiteCode = ___Message.ReadInt32("SiteCode");
			int __AccessCode = ___Message.ReadInt32("AccessCode");
			string __StationName = ___Message.ReadAnsiString("StationName");
			((IScaleService)___Instance).CardScanned(__SiteCode, __AccessCode, __StationName);
			___Message.InitializeResponseMessage(___ServerChannelInfo, "ServerLibrary", "ScaleService", "CardScannedResponse");
			___Message.FinalizeMessage();
			___oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roNoResponse;
		}
		
		public static void Invoke_CreditCard(RemObjects.SDK.IROService ___Instance, RemObjects.SDK.IMessage ___Message, RemObjects.SDK.Server.IServerChannelInfo ___ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions ___oResponseOptions)
		{
			string __Track1 = ___Message.ReadAnsiString("Track1");
			string __Track2 = ___Message.ReadAnsiString("Track2");
			string __Track3 = ___Message.ReadAnsiString("Track3");
			string __StationName = ___Message.ReadAnsiString("StationName");
			((IScaleService)___Instance).CreditCard(__Track1, __Track2, __Track3, __StationName);
			___Message.InitializeResponseMessage(___ServerChannelInfo, "ServerLibrary", "ScaleService", "CreditCardResponse");
			___Message.FinalizeMessage();
			___oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roNoResponse;
		}
		
		public static void Invoke_SaveSignature(RemObjects.SDK.IROService ___Instance, RemObjects.SDK.IMessage ___Message, RemObjects.SDK.Server.IServerChannelInfo ___ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions ___oResponseOptions)
		{
			// Keeps the Signature binary so it is disposed in the finally, even if the service
			// method or the response building throws.
			ObjectDisposer ___objectDisposer = new ObjectDisposer(1);
			try
			{
				string StationName = ___Message.ReadAnsiString("StationName");
				RemObjects.SDK.Types.Binary __Signature = (RemObjects.SDK.Types.Binary)___Message.Read("Signature", typeof(RemObjects.SDK.Types.Binary), StreamingFormat.Default);
				// From here on the invoker owns the binary and disposes it after SaveSignature
				// returns. The service method therefore has only the Bitmap it built, not the
				// Binary itself, once the call is over.
				___objectDisposer.Add(__Signature);
				((IScaleService)___Instance).SaveSignature(StationName, __Signature);
				___Message.InitializeResponseMessage(___ServerChannelInfo, "ServerLibrary", "ScaleService", "SaveSignatureResponse");
				___Message.FinalizeMessage();
				___oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roNoResponse;
			}
			finally
			{
				___objectDisposer.Dispose();
			}
		}
		
		public static void Invoke_EchoKeys(RemObjects.SDK.IROService ___Instance, RemObjects.SDK.IMessage ___Message, RemObjects.SDK.Server.IServerChannelInfo ___ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions ___oResponseOptions)
		{
			string __StationName = ___Message.ReadAnsiString("StationName");
			string __Keys = ___Message.ReadAnsiString("Keys");
			((IScaleService)___Instance).EchoKeys(__StationName, __Keys);
			___Message.InitializeResponseMessage(___ServerChannelInfo, "ServerLibrary", "ScaleService", "EchoKeysResponse");
			___Message.FinalizeMessage();
			___oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roNoResponse;
		}
	}
	[System.Reflection.Obfuscation(Exclude=true,ApplyToMembers=false)]
	public class ScaleService_Activator : RemObjects.SDK.Server.IServiceActivator
	{
		/// <summary>
		/// Builds a new ScaleService each time the library asks for one. Only the static Scales
		/// list carries over between these instances.
		/// </summary>
		public RemObjects.SDK.IROService CreateInstance() 
		{
			return new ScaleService();
		}
	}
}
