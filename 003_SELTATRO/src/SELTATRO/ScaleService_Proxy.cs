/*
 * Synchronous counterpart of ScaleService_AsyncProxy. Each method builds a request for one
 * operation of the ScaleLibrary library and calls Dispatch on the client channel. It then reads
 * any result from the same message object and clears it. Operation names, field names and field
 * types match those in the async proxy, so both address the same server operations.
 * ScaleServiceClient creates this class through CoScaleService and calls its other methods only
 * after its own Ping check.
 */
namespace SELTATRO
{
    using System;
    using System.Data.SqlClient;
    
    using RemObjects.SDK;
    using RemObjects.SDK.Server;

    
  
/// <summary>
/// Declares no fields; the message, the channel and the interface name all come from the Proxy base
/// class.
/// </summary>
public class ScaleService_Proxy : RemObjects.SDK.Proxy , IScaleService, RemObjects.SDK.IROService
{

    /// <summary>
    /// Constructor overloads identical to those of ScaleService_AsyncProxy: a message and channel,
    /// or an IRemoteService, each optionally with an override interface name.
    /// </summary>
    public ScaleService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : base(aMessage, aClientChannel) 
    {
    }

    public ScaleService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, String aOverrideInterfaceName) : base (aMessage, aClientChannel, aOverrideInterfaceName) 
    {
    }

    public ScaleService_Proxy ( RemObjects.SDK.IRemoteService aRemoteService ) : base( aRemoteService )
    {
    }

    public ScaleService_Proxy ( RemObjects.SDK.IRemoteService aRemoteService, String aOverrideInterfaceName ) : base( aRemoteService, aOverrideInterfaceName )
    {
    }


    /// <summary>
    /// The service name requests go to when no override name was supplied.
    /// </summary>
    protected override String __GetInterfaceName () 
    {
      return "ScaleService";
    }

    public virtual bool Ping () 
    { 
        RemObjects.SDK.IMessage __Message = this.__GetMessage();
        __Message.InitializeRequestMessage(__ClientChannel, "ScaleLibrary",  this.__GetActiveInterfaceName(), "Ping"); 
        __Message.FinalizeMessage();
        
        // Dispatch leaves the reply in __Message, which is why Result is read from the same object
        // that carried the request.
        __ClientChannel.Dispatch(__Message);
        bool __Result;
        __Result = __Message.ReadBoolean("Result");
        // Cleared only after the boolean has been copied out.
        __Message.Clear();
        return __Result;    
    }


    /// <summary>
    /// Writes ScaleName, dispatches, then reads the double Result.
    /// </summary>
    public virtual double GetGross (string @ScaleName) 
    { 
        RemObjects.SDK.IMessage __Message = this.__GetMessage();
        __Message.InitializeRequestMessage(__ClientChannel, "ScaleLibrary",  this.__GetActiveInterfaceName(), "GetGross"); 
        __Message.WriteAnsiString("ScaleName", @ScaleName); 
        __Message.FinalizeMessage();
        
        __ClientChannel.Dispatch(__Message);
        double __Result;
        __Result = __Message.ReadDouble("Result");
        __Message.Clear();
        return __Result;    
    }


    /// <summary>
    /// Same request as GetGross; the reply is read as an ANSI string.
    /// </summary>
    public virtual String GetUnits (string @ScaleName) 
    { 
        RemObjects.SDK.IMessage __Message = this.__GetMessage();
        __Message.InitializeRequestMessage(__ClientChannel, "ScaleLibrary",  this.__GetActiveInterfaceName(), "GetUnits"); 
        __Message.WriteAnsiString("ScaleName", @ScaleName); 
        __Message.FinalizeMessage();
        
        __ClientChannel.Dispatch(__Message);
        String __Result;
        __Result = __Message.ReadAnsiString("Result");
        __Message.Clear();
        return __Result;    
    }


    /// <summary>
    /// Same request shape as GetGross, addressed to GetTare.
    /// </summary>
    public virtual double GetTare (string @ScaleName) 
    { 
        RemObjects.SDK.IMessage __Message = this.__GetMessage();
        __Message.InitializeRequestMessage(__ClientChannel, "ScaleLibrary",  this.__GetActiveInterfaceName(), "GetTare"); 
        __Message.WriteAnsiString("ScaleName", @ScaleName); 
        __Message.FinalizeMessage();
        
        __ClientChannel.Dispatch(__Message);
        double __Result;
        __Result = __Message.ReadDouble("Result");
        __Message.Clear();
        return __Result;    
    }


    /// <summary>
    /// ScaleName is written before Value, matching BeginSetTare.
    /// </summary>
    public virtual void SetTare (string @ScaleName, double @Value) 
    { 
        RemObjects.SDK.IMessage __Message = this.__GetMessage();
        __Message.InitializeRequestMessage(__ClientChannel, "ScaleLibrary",  this.__GetActiveInterfaceName(), "SetTare"); 
        __Message.WriteAnsiString("ScaleName", @ScaleName); 
        __Message.WriteDouble("Value", @Value); 
        __Message.FinalizeMessage();
        
        __ClientChannel.Dispatch(__Message);
        // With no result to read, the message is cleared straight after Dispatch returns.
        __Message.Clear();
    }


    /// <summary>
    /// One ScaleName field and no returned value.
    /// </summary>
    public virtual void AutoTare (string @ScaleName) 
    { 
        RemObjects.SDK.IMessage __Message = this.__GetMessage();
        __Message.InitializeRequestMessage(__ClientChannel, "ScaleLibrary",  this.__GetActiveInterfaceName(), "AutoTare"); 
        __Message.WriteAnsiString("ScaleName", @ScaleName); 
        __Message.FinalizeMessage();
        
        __ClientChannel.Dispatch(__Message);
        __Message.Clear();
    }


    /// <summary>
    /// Same shape as AutoTare, addressed to ZeroScale.
    /// </summary>
    public virtual void ZeroScale (string @ScaleName) 
    { 
        RemObjects.SDK.IMessage __Message = this.__GetMessage();
        __Message.InitializeRequestMessage(__ClientChannel, "ScaleLibrary",  this.__GetActiveInterfaceName(), "ZeroScale"); 
        __Message.WriteAnsiString("ScaleName", @ScaleName); 
        __Message.FinalizeMessage();
        
        __ClientChannel.Dispatch(__Message);
        __Message.Clear();
    }


    /// <summary>
    /// No parameters and no result; only the dispatch and the clear.
    /// </summary>
    public virtual void Reboot () 
    { 
        RemObjects.SDK.IMessage __Message = this.__GetMessage();
        __Message.InitializeRequestMessage(__ClientChannel, "ScaleLibrary",  this.__GetActiveInterfaceName(), "Reboot"); 
        __Message.FinalizeMessage();
        
        __ClientChannel.Dispatch(__Message);
        __Message.Clear();
    }


    /// <summary>
    /// The identifier travels in a field named Id, and a boolean comes back.
    /// </summary>
    public virtual bool ReadInput (string @Id) 
    { 
        RemObjects.SDK.IMessage __Message = this.__GetMessage();
        __Message.InitializeRequestMessage(__ClientChannel, "ScaleLibrary",  this.__GetActiveInterfaceName(), "ReadInput"); 
        __Message.WriteAnsiString("Id", @Id); 
        __Message.FinalizeMessage();
        
        __ClientChannel.Dispatch(__Message);
        bool __Result;
        __Result = __Message.ReadBoolean("Result");
        __Message.Clear();
        return __Result;    
    }


    /// <summary>
    /// Writes Id and then State; there is no result to read.
    /// </summary>
    public virtual void SetOutput (string @Id, bool @State) 
    { 
        RemObjects.SDK.IMessage __Message = this.__GetMessage();
        __Message.InitializeRequestMessage(__ClientChannel, "ScaleLibrary",  this.__GetActiveInterfaceName(), "SetOutput"); 
        __Message.WriteAnsiString("Id", @Id); 
        __Message.WriteBoolean("State", @State); 
        __Message.FinalizeMessage();
        
        __ClientChannel.Dispatch(__Message);
        __Message.Clear();
    }


    /// <summary>
    /// No parameters; the reply carries an array of names.
    /// </summary>
    public virtual String[] GetScaleNames () 
    { 
        RemObjects.SDK.IMessage __Message = this.__GetMessage();
        __Message.InitializeRequestMessage(__ClientChannel, "ScaleLibrary",  this.__GetActiveInterfaceName(), "GetScaleNames"); 
        __Message.FinalizeMessage();
        
        __ClientChannel.Dispatch(__Message);
        String[] __Result;
        // An array is read with the generic Read, the array type and the native streaming format,
        // then cast back to string[].
        __Result = (string[])__Message.Read("Result", typeof(string[]), RemObjects.SDK.StreamingFormat.Native);
        __Message.Clear();
        return __Result;    
    }


    /// <summary>
    /// Same request shape as GetGross, addressed to GetNet.
    /// </summary>
    public virtual double GetNet (string @ScaleName) 
    { 
        RemObjects.SDK.IMessage __Message = this.__GetMessage();
        __Message.InitializeRequestMessage(__ClientChannel, "ScaleLibrary",  this.__GetActiveInterfaceName(), "GetNet"); 
        __Message.WriteAnsiString("ScaleName", @ScaleName); 
        __Message.FinalizeMessage();
        
        __ClientChannel.Dispatch(__Message);
        double __Result;
        __Result = __Message.ReadDouble("Result");
        __Message.Clear();
        return __Result;    
    }


    /// <summary>
    /// Sends its argument in the Password field and returns the server's string reply.
    /// </summary>
    public virtual String StartVNC (string @Password) 
    { 
        RemObjects.SDK.IMessage __Message = this.__GetMessage();
        __Message.InitializeRequestMessage(__ClientChannel, "ScaleLibrary",  this.__GetActiveInterfaceName(), "StartVNC"); 
        __Message.WriteAnsiString("Password", @Password); 
        __Message.FinalizeMessage();
        
        __ClientChannel.Dispatch(__Message);
        String __Result;
        __Result = __Message.ReadAnsiString("Result");
        __Message.Clear();
        return __Result;    
    }


    /// <summary>
    /// No parameters; returns the string the server places under Result.
    /// </summary>
    public virtual String StopVNC () 
    { 
        RemObjects.SDK.IMessage __Message = this.__GetMessage();
        __Message.InitializeRequestMessage(__ClientChannel, "ScaleLibrary",  this.__GetActiveInterfaceName(), "StopVNC"); 
        __Message.FinalizeMessage();
        
        __ClientChannel.Dispatch(__Message);
        String __Result;
        __Result = __Message.ReadAnsiString("Result");
        __Message.Clear();
        return __Result;    
    }
}
    
}
