/*
 * Dispatches incoming ScaleService calls for a RemObjects SDK server. Each Invoke_ method receives
 * the service instance, the request message and the channel, reads the request's named parameters,
 * calls the matching IScaleService method, then reuses the same message object as the reply of
 * ScaleLibrary.ScaleService. The order inside each method matters: every parameter is read before
 * InitializeResponseMessage starts the reply on that object, then result fields are written and
 * FinalizeMessage closes it. Calls that return a value answer with roDefault; calls without a
 * result still build an empty reply but mark it roNoResponse. ScaleService_Activator gives the
 * server a fresh ScaleService each time it asks.
 */
namespace SELTATRO
{
	[System.Reflection.Obfuscation(Exclude=true)]
	public class ScaleService_Invoker
	{
		/// <summary>
		/// Ping takes no parameters, so nothing is read from the request; its bool goes back in the
		/// Result field.
		/// </summary>
		public static void Invoke_Ping(RemObjects.SDK.IROService ___Instance, RemObjects.SDK.IMessage ___Message, RemObjects.SDK.Server.IServerChannelInfo ___ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions ___oResponseOptions)
		{
			bool __Result = ((IScaleService)___Instance).Ping();
			// The three names identify the reply: library ScaleLibrary, service ScaleService, and
			// the method name plus Response, the pattern every invoker here follows.
			___Message.InitializeResponseMessage(___ServerChannelInfo, "ScaleLibrary", "ScaleService", "PingResponse");
			___Message.WriteBoolean("Result", __Result);
			___Message.FinalizeMessage();
			// roDefault here because the reply carries the Result field.
			___oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
		}
		
		/// <summary>
		/// ScaleName is read as an ANSI string and passed to GetGross unchecked, so what an unknown
		/// or empty name gives is decided by ScaleService.
		/// </summary>
		public static void Invoke_GetGross(RemObjects.SDK.IROService ___Instance, RemObjects.SDK.IMessage ___Message, RemObjects.SDK.Server.IServerChannelInfo ___ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions ___oResponseOptions)
		{
			string __ScaleName = ___Message.ReadAnsiString("ScaleName");
			double __Result = ((IScaleService)___Instance).GetGross(__ScaleName);
			___Message.InitializeResponseMessage(___ServerChannelInfo, "ScaleLibrary", "ScaleService", "GetGrossResponse");
			// The result goes back as a double in Result; GetTare and GetNet have the same shape,
			// differing only in the method called and the reply name.
			___Message.WriteDouble("Result", __Result);
			___Message.FinalizeMessage();
			___oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
		}
		
		/// <summary>
		/// Same flow as GetGross, but the units come back as an ANSI string instead of a double.
		/// </summary>
		public static void Invoke_GetUnits(RemObjects.SDK.IROService ___Instance, RemObjects.SDK.IMessage ___Message, RemObjects.SDK.Server.IServerChannelInfo ___ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions ___oResponseOptions)
		{
			string __ScaleName = ___Message.ReadAnsiString("ScaleName");
			string __Result = ((IScaleService)___Instance).GetUnits(__ScaleName);
			___Message.InitializeResponseMessage(___ServerChannelInfo, "ScaleLibrary", "ScaleService", "GetUnitsResponse");
			___Message.WriteAnsiString("Result", __Result);
			___Message.FinalizeMessage();
			___oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
		}
		
		public static void Invoke_GetTare(RemObjects.SDK.IROService ___Instance, RemObjects.SDK.IMessage ___Message, RemObjects.SDK.Server.IServerChannelInfo ___ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions ___oResponseOptions)
		{
			string __ScaleName = ___Message.ReadAnsiString("ScaleName");
			double __Result = ((IScaleService)___Instance).GetTare(__ScaleName);
			___Message.InitializeResponseMessage(___ServerChannelInfo, "ScaleLibrary", "ScaleService", "GetTareResponse");
			___Message.WriteDouble("Result", __Result);
			___Message.FinalizeMessage();
			___oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
		}
		
		/// <summary>
		/// Both ScaleName and Value are read before SetTare is called, since afterwards the same
		/// message object is reinitialized as the reply.
		/// </summary>
		public static void Invoke_SetTare(RemObjects.SDK.IROService ___Instance, RemObjects.SDK.IMessage ___Message, RemObjects.SDK.Server.IServerChannelInfo ___ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions ___oResponseOptions)
		{
			string __ScaleName = ___Message.ReadAnsiString("ScaleName");
			double __Value = ___Message.ReadDouble("Value");
			((IScaleService)___Instance).SetTare(__ScaleName, __Value);
			___Message.InitializeResponseMessage(___ServerChannelInfo, "ScaleLibrary", "ScaleService", "SetTareResponse");
			___Message.FinalizeMessage();
			// SetTare returns nothing, so the reply has no fields and is flagged roNoResponse.
			___oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roNoResponse;
		}
		
		/// <summary>
		/// AutoTare and ZeroScale share SetTare's shape: read the arguments, call the service, then
		/// build an empty reply flagged roNoResponse.
		/// </summary>
		public static void Invoke_AutoTare(RemObjects.SDK.IROService ___Instance, RemObjects.SDK.IMessage ___Message, RemObjects.SDK.Server.IServerChannelInfo ___ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions ___oResponseOptions)
		{
			string __ScaleName = ___Message.ReadAnsiString("ScaleName");
			((IScaleService)___Instance).AutoTare(__ScaleName);
			___Message.InitializeResponseMessage(___ServerChannelInfo, "ScaleLibrary", "ScaleService", "AutoTareResponse");
			___Message.FinalizeMessage();
			___oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roNoResponse;
		}
		
		public static void Invoke_ZeroScale(RemObjects.SDK.IROService ___Instance, RemObjects.SDK.IMessage ___Message, RemObjects.SDK.Server.IServerChannelInfo ___ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions ___oResponseOptions)
		{
			string __ScaleName = ___Message.ReadAnsiString("ScaleName");
			((IScaleService)___Instance).ZeroScale(__ScaleName);
			___Message.InitializeResponseMessage(___ServerChannelInfo, "ScaleLibrary", "ScaleService", "ZeroScaleResponse");
			___Message.FinalizeMessage();
			___oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roNoResponse;
		}
		
		/// <summary>
		/// Reboot takes no argument, and the empty reply is built only after Reboot returns.
		/// </summary>
		public static void Invoke_Reboot(RemObjects.SDK.IROService ___Instance, RemObjects.SDK.IMessage ___Message, RemObjects.SDK.Server.IServerChannelInfo ___ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions ___oResponseOptions)
		{
			((IScaleService)___Instance).Reboot();
			___Message.InitializeResponseMessage(___ServerChannelInfo, "ScaleLibrary", "ScaleService", "RebootResponse");
			___Message.FinalizeMessage();
			___oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roNoResponse;
		}
		
		/// <summary>
		/// ReadInput and SetOutput take an Id rather than a scale name; ReadInput answers with a
		/// bool in Result.
		/// </summary>
		public static void Invoke_ReadInput(RemObjects.SDK.IROService ___Instance, RemObjects.SDK.IMessage ___Message, RemObjects.SDK.Server.IServerChannelInfo ___ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions ___oResponseOptions)
		{
			string __Id = ___Message.ReadAnsiString("Id");
			bool __Result = ((IScaleService)___Instance).ReadInput(__Id);
			___Message.InitializeResponseMessage(___ServerChannelInfo, "ScaleLibrary", "ScaleService", "ReadInputResponse");
			___Message.WriteBoolean("Result", __Result);
			___Message.FinalizeMessage();
			___oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
		}
		
		public static void Invoke_SetOutput(RemObjects.SDK.IROService ___Instance, RemObjects.SDK.IMessage ___Message, RemObjects.SDK.Server.IServerChannelInfo ___ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions ___oResponseOptions)
		{
			string __Id = ___Message.ReadAnsiString("Id");
			// State is read as a bool and passed with Id to SetOutput; no reply fields are
			// written.
			bool __State = ___Message.ReadBoolean("State");
			((IScaleService)___Instance).SetOutput(__Id, __State);
			___Message.InitializeResponseMessage(___ServerChannelInfo, "ScaleLibrary", "ScaleService", "SetOutputResponse");
			___Message.FinalizeMessage();
			___oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roNoResponse;
		}
		
		/// <summary>
		/// The scale names go back through the general Write, with typeof(string[]) and
		/// StreamingFormat.Native, rather than a typed writer like the scalar results use.
		/// </summary>
		public static void Invoke_GetScaleNames(RemObjects.SDK.IROService ___Instance, RemObjects.SDK.IMessage ___Message, RemObjects.SDK.Server.IServerChannelInfo ___ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions ___oResponseOptions)
		{
			string[] __Result = ((IScaleService)___Instance).GetScaleNames();
			___Message.InitializeResponseMessage(___ServerChannelInfo, "ScaleLibrary", "ScaleService", "GetScaleNamesResponse");
			___Message.Write("Result", __Result, typeof(string[]), RemObjects.SDK.StreamingFormat.Native);
			___Message.FinalizeMessage();
			___oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
		}
		
		public static void Invoke_GetNet(RemObjects.SDK.IROService ___Instance, RemObjects.SDK.IMessage ___Message, RemObjects.SDK.Server.IServerChannelInfo ___ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions ___oResponseOptions)
		{
			string __ScaleName = ___Message.ReadAnsiString("ScaleName");
			double __Result = ((IScaleService)___Instance).GetNet(__ScaleName);
			___Message.InitializeResponseMessage(___ServerChannelInfo, "ScaleLibrary", "ScaleService", "GetNetResponse");
			___Message.WriteDouble("Result", __Result);
			___Message.FinalizeMessage();
			___oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
		}
		
		/// <summary>
		/// The Password parameter is read as an ANSI string and passed as is to StartVNC; whatever
		/// string StartVNC returns is sent back in Result.
		/// </summary>
		public static void Invoke_StartVNC(RemObjects.SDK.IROService ___Instance, RemObjects.SDK.IMessage ___Message, RemObjects.SDK.Server.IServerChannelInfo ___ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions ___oResponseOptions)
		{
			string __Password = ___Message.ReadAnsiString("Password");
			string __Result = ((IScaleService)___Instance).StartVNC(__Password);
			___Message.InitializeResponseMessage(___ServerChannelInfo, "ScaleLibrary", "ScaleService", "StartVNCResponse");
			___Message.WriteAnsiString("Result", __Result);
			___Message.FinalizeMessage();
			___oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
		}
		
		/// <summary>
		/// StopVNC takes no argument and answers with its string in Result.
		/// </summary>
		public static void Invoke_StopVNC(RemObjects.SDK.IROService ___Instance, RemObjects.SDK.IMessage ___Message, RemObjects.SDK.Server.IServerChannelInfo ___ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions ___oResponseOptions)
		{
			string __Result = ((IScaleService)___Instance).StopVNC();
			___Message.InitializeResponseMessage(___ServerChannelInfo, "ScaleLibrary", "ScaleService", "StopVNCResponse");
			___Message.WriteAnsiString("Result", __Result);
			___Message.FinalizeMessage();
			___oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
		}
	}

	[System.Reflection.Obfuscation(Exclude=true,ApplyToMembers=false)]
	public class ScaleService_Activator : RemObjects.SDK.Server.IServiceActivator
	{
		/// <summary>
		/// Returns a new ScaleService on every call, so this activator never reuses an instance.
		/// </summary>
		public RemObjects.SDK.IROService CreateInstance() 
		{
			return new ScaleService();
		}
	}
}
