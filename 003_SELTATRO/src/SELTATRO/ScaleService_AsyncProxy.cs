/*
 * Offers each scale service operation as a Begin/End pair over a RemObjects SDK client channel.
 * Each Begin method takes a message from the base proxy and initializes it as a request for one
 * named operation in the ScaleLibrary library under the active interface name. It then writes the
 * parameters under fixed field names, finalizes the message and hands it to AsyncDispatch together
 * with the caller's callback and state. The matching End method takes the IAsyncResult that Begin
 * returned, reads the reply from the message attached to it, and clears that message. Field names
 * and types written here must match what the server reads, and each End call needs the result of
 * its own Begin.
 */
namespace SELTATRO
{
  using System;

    /// <summary>
    /// Implements both the async and the plain service interfaces on top of AsyncProxy; it declares
    /// no fields, so all state comes from the base class.
    /// </summary>
    public class ScaleService_AsyncProxy : RemObjects.SDK.AsyncProxy , IScaleService_Async, RemObjects.SDK.IROService_Async, RemObjects.SDK.IROService
    {

    #region Client implementation

    /// <summary>
    /// The four constructors mirror the base: either an explicit message and channel, or an
    /// IRemoteService. Each can optionally take an interface name, which is passed to the base as
    /// an override.
    /// </summary>
    public ScaleService_AsyncProxy( RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : base (aMessage, aClientChannel)
    {}

    public ScaleService_AsyncProxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName)
    {}

    public ScaleService_AsyncProxy(RemObjects.SDK.IRemoteService aRemoteService) : base(aRemoteService)
    {}

    public ScaleService_AsyncProxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName)
    {}

    /// <summary>
    /// This default service name is what requests are addressed to unless an override name was
    /// given; it must match the name the server exposes.
    /// </summary>
    protected override string __GetInterfaceName() 
    {
      return "ScaleService";
    }

    /// <summary>
    /// Ping sends no parameters, so the request carries only the library, interface and operation
    /// names.
    /// </summary>
    public virtual System.IAsyncResult BeginPing(AsyncCallback __Callback, Object __UserData)
    { 
        RemObjects.SDK.IMessage __Message = this.__GetMessage();
        // The order matters: the message is initialized before any parameter is written and
        // finalized before it is dispatched.
        __Message.InitializeRequestMessage(__ClientChannel, "ScaleLibrary", this.__GetActiveInterfaceName(), "Ping");
        __Message.FinalizeMessage();
        // Returns without waiting, following the usual IAsyncResult pattern; __Callback and
        // __UserData are passed through for completion.
        return __ClientChannel.AsyncDispatch( __Message, __Callback, __UserData);
  }


    public virtual bool EndPing(IAsyncResult __AsyncResult)
    { 
        // The explicit cast needs the IAsyncResult produced by AsyncDispatch; any object that does
        // not implement IClientAsyncResult throws InvalidCastException here.
        RemObjects.SDK.IMessage __Message = ((RemObjects.SDK.IClientAsyncResult)__AsyncResult).Message;
        bool __Result;
        __Result = __Message.ReadBoolean("Result");
        // Cleared only after Result has been copied into the local.
        __Message.Clear();
        return __Result;    
    }


    /// <summary>
    /// The server reads the argument by the field name ScaleName, written as an ANSI string.
    /// </summary>
    public virtual System.IAsyncResult BeginGetGross(string @ScaleName, AsyncCallback __Callback, Object __UserData)
    { 
        RemObjects.SDK.IMessage __Message = this.__GetMessage();
        __Message.InitializeRequestMessage(__ClientChannel, "ScaleLibrary", this.__GetActiveInterfaceName(), "GetGross");
        __Message.WriteAnsiString("ScaleName", @ScaleName); 
        __Message.FinalizeMessage();
        return __ClientChannel.AsyncDispatch( __Message, __Callback, __UserData);
  }


    /// <summary>
    /// Same cast, read and clear sequence as EndPing, but reading a double.
    /// </summary>
    public virtual double EndGetGross(IAsyncResult __AsyncResult)
    { 
        RemObjects.SDK.IMessage __Message = ((RemObjects.SDK.IClientAsyncResult)__AsyncResult).Message;
        double __Result;
        __Result = __Message.ReadDouble("Result");
        __Message.Clear();
        return __Result;    
    }


    /// <summary>
    /// Same request shape as BeginGetGross with a different operation name.
    /// </summary>
    public virtual System.IAsyncResult BeginGetUnits(string @ScaleName, AsyncCallback __Callback, Object __UserData)
    { 
        RemObjects.SDK.IMessage __Message = this.__GetMessage();
        __Message.InitializeRequestMessage(__ClientChannel, "ScaleLibrary", this.__GetActiveInterfaceName(), "GetUnits");
        __Message.WriteAnsiString("ScaleName", @ScaleName); 
        __Message.FinalizeMessage();
        return __ClientChannel.AsyncDispatch( __Message, __Callback, __UserData);
  }


    /// <summary>
    /// The reply is read as an ANSI string under Result.
    /// </summary>
    public virtual string EndGetUnits(IAsyncResult __AsyncResult)
    { 
        RemObjects.SDK.IMessage __Message = ((RemObjects.SDK.IClientAsyncResult)__AsyncResult).Message;
        string __Result;
        __Result = __Message.ReadAnsiString("Result");
        __Message.Clear();
        return __Result;    
    }


    /// <summary>
    /// Same request shape as BeginGetGross, addressed to GetTare.
    /// </summary>
    public virtual System.IAsyncResult BeginGetTare(string @ScaleName, AsyncCallback __Callback, Object __UserData)
    { 
        RemObjects.SDK.IMessage __Message = this.__GetMessage();
        __Message.InitializeRequestMessage(__ClientChannel, "ScaleLibrary", this.__GetActiveInterfaceName(), "GetTare");
        __Message.WriteAnsiString("ScaleName", @ScaleName); 
        __Message.FinalizeMessage();
        return __ClientChannel.AsyncDispatch( __Message, __Callback, __UserData);
  }


    /// <summary>
    /// Reads the tare as a double from the reply.
    /// </summary>
    public virtual double EndGetTare(IAsyncResult __AsyncResult)
    { 
        RemObjects.SDK.IMessage __Message = ((RemObjects.SDK.IClientAsyncResult)__AsyncResult).Message;
        double __Result;
        __Result = __Message.ReadDouble("Result");
        __Message.Clear();
        return __Result;    
    }


    /// <summary>
    /// Writes two fields in order, ScaleName and then the double Value.
    /// </summary>
    public virtual System.IAsyncResult BeginSetTare(string @ScaleName, double @Value, AsyncCallback __Callback, Object __UserData)
    { 
        RemObjects.SDK.IMessage __Message = this.__GetMessage();
        __Message.InitializeRequestMessage(__ClientChannel, "ScaleLibrary", this.__GetActiveInterfaceName(), "SetTare");
        __Message.WriteAnsiString("ScaleName", @ScaleName); 
        __Message.WriteDouble("Value", @Value); 
        __Message.FinalizeMessage();
        return __ClientChannel.AsyncDispatch( __Message, __Callback, __UserData);
  }


    /// <summary>
    /// There is no result to read; this only clears the reply message attached to the async result.
    /// </summary>
    public virtual void EndSetTare(IAsyncResult __AsyncResult)
    { 
        ((RemObjects.SDK.IClientAsyncResult)__AsyncResult).Message.Clear();
    }


    /// <summary>
    /// One ScaleName field; the reply carries no value.
    /// </summary>
    public virtual System.IAsyncResult BeginAutoTare(string @ScaleName, AsyncCallback __Callback, Object __UserData)
    { 
        RemObjects.SDK.IMessage __Message = this.__GetMessage();
        __Message.InitializeRequestMessage(__ClientChannel, "ScaleLibrary", this.__GetActiveInterfaceName(), "AutoTare");
        __Message.WriteAnsiString("ScaleName", @ScaleName); 
        __Message.FinalizeMessage();
        return __ClientChannel.AsyncDispatch( __Message, __Callback, __UserData);
  }


    /// <summary>
    /// Completes the call by clearing the reply, like EndSetTare.
    /// </summary>
    public virtual void EndAutoTare(IAsyncResult __AsyncResult)
    { 
        ((RemObjects.SDK.IClientAsyncResult)__AsyncResult).Message.Clear();
    }


    /// <summary>
    /// Same single-field request as BeginAutoTare, addressed to ZeroScale.
    /// </summary>
    public virtual System.IAsyncResult BeginZeroScale(string @ScaleName, AsyncCallback __Callback, Object __UserData)
    { 
        RemObjects.SDK.IMessage __Message = this.__GetMessage();
        __Message.InitializeRequestMessage(__ClientChannel, "ScaleLibrary", this.__GetActiveInterfaceName(), "ZeroScale");
        __Message.WriteAnsiString("ScaleName", @ScaleName); 
        __Message.FinalizeMessage();
        return __ClientChannel.AsyncDispatch( __Message, __Callback, __UserData);
  }


    /// <summary>
    /// Only clears the reply message.
    /// </summary>
    public virtual void EndZeroScale(IAsyncResult __AsyncResult)
    { 
        ((RemObjects.SDK.IClientAsyncResult)__AsyncResult).Message.Clear();
    }


    /// <summary>
    /// Reboot takes no scale name, so the request carries no parameters.
    /// </summary>
    public virtual System.IAsyncResult BeginReboot(AsyncCallback __Callback, Object __UserData)
    { 
        RemObjects.SDK.IMessage __Message = this.__GetMessage();
        __Message.InitializeRequestMessage(__ClientChannel, "ScaleLibrary", this.__GetActiveInterfaceName(), "Reboot");
        __Message.FinalizeMessage();
        return __ClientChannel.AsyncDispatch( __Message, __Callback, __UserData);
  }


    /// <summary>
    /// Only clears the reply message.
    /// </summary>
    public virtual void EndReboot(IAsyncResult __AsyncResult)
    { 
        ((RemObjects.SDK.IClientAsyncResult)__AsyncResult).Message.Clear();
    }


    /// <summary>
    /// The identifier goes in a field named Id, not ScaleName.
    /// </summary>
    public virtual System.IAsyncResult BeginReadInput(string @Id, AsyncCallback __Callback, Object __UserData)
    { 
        RemObjects.SDK.IMessage __Message = this.__GetMessage();
        __Message.InitializeRequestMessage(__ClientChannel, "ScaleLibrary", this.__GetActiveInterfaceName(), "ReadInput");
        __Message.WriteAnsiString("Id", @Id); 
        __Message.FinalizeMessage();
        return __ClientChannel.AsyncDispatch( __Message, __Callback, __UserData);
  }


    /// <summary>
    /// Reads a boolean Result, like EndPing.
    /// </summary>
    public virtual bool EndReadInput(IAsyncResult __AsyncResult)
    { 
        RemObjects.SDK.IMessage __Message = ((RemObjects.SDK.IClientAsyncResult)__AsyncResult).Message;
        bool __Result;
        __Result = __Message.ReadBoolean("Result");
        __Message.Clear();
        return __Result;    
    }


    /// <summary>
    /// Writes Id as an ANSI string and State as a boolean, in that order.
    /// </summary>
    public virtual System.IAsyncResult BeginSetOutput(string @Id, bool @State, AsyncCallback __Callback, Object __UserData)
    { 
        RemObjects.SDK.IMessage __Message = this.__GetMessage();
        __Message.InitializeRequestMessage(__ClientChannel, "ScaleLibrary", this.__GetActiveInterfaceName(), "SetOutput");
        __Message.WriteAnsiString("Id", @Id); 
        __Message.WriteBoolean("State", @State); 
        __Message.FinalizeMessage();
        return __ClientChannel.AsyncDispatch( __Message, __Callback, __UserData);
  }


    /// <summary>
    /// Only clears the reply message.
    /// </summary>
    public virtual void EndSetOutput(IAsyncResult __AsyncResult)
    { 
        ((RemObjects.SDK.IClientAsyncResult)__AsyncResult).Message.Clear();
    }


    /// <summary>
    /// Takes no parameters; the reply carries an array.
    /// </summary>
    public virtual System.IAsyncResult BeginGetScaleNames(AsyncCallback __Callback, Object __UserData)
    { 
        RemObjects.SDK.IMessage __Message = this.__GetMessage();
        __Message.InitializeRequestMessage(__ClientChannel, "ScaleLibrary", this.__GetActiveInterfaceName(), "GetScaleNames");
        __Message.FinalizeMessage();
        return __ClientChannel.AsyncDispatch( __Message, __Callback, __UserData);
  }


    public virtual string[] EndGetScaleNames(IAsyncResult __AsyncResult)
    { 
        RemObjects.SDK.IMessage __Message = ((RemObjects.SDK.IClientAsyncResult)__AsyncResult).Message;
        string[] __Result;
        // Uses the generic Read with the array type and the native streaming format, then casts
        // the returned object back to string[].
        __Result = (string[])__Message.Read("Result", typeof(string[]), RemObjects.SDK.StreamingFormat.Native);
        __Message.Clear();
        return __Result;    
    }


    /// <summary>
    /// Same request shape as BeginGetGross, addressed to GetNet.
    /// </summary>
    public virtual System.IAsyncResult BeginGetNet(string @ScaleName, AsyncCallback __Callback, Object __UserData)
    { 
        RemObjects.SDK.IMessage __Message = this.__GetMessage();
        __Message.InitializeRequestMessage(__ClientChannel, "ScaleLibrary", this.__GetActiveInterfaceName(), "GetNet");
        __Message.WriteAnsiString("ScaleName", @ScaleName); 
        __Message.FinalizeMessage();
        return __ClientChannel.AsyncDispatch( __Message, __Callback, __UserData);
  }


    /// <summary>
    /// Reads the net value as a double under Result.
    /// </summary>
    public virtual double EndGetNet(IAsyncResult __AsyncResult)
    { 
        RemObjects.SDK.IMessage __Message = ((RemObjects.SDK.IClientAsyncResult)__AsyncResult).Message;
        double __Result;
        __Result = __Message.ReadDouble("Result");
        __Message.Clear();
        return __Result;    
    }


    /// <summary>
    /// Sends its argument in an ANSI string field named Password.
    /// </summary>
    public virtual System.IAsyncResult BeginStartVNC(string @Password, AsyncCallback __Callback, Object __UserData)
    { 
        RemObjects.SDK.IMessage __Message = this.__GetMessage();
        __Message.InitializeRequestMessage(__ClientChannel, "ScaleLibrary", this.__GetActiveInterfaceName(), "StartVNC");
        __Message.WriteAnsiString("Password", @Password); 
        __Message.FinalizeMessage();
        return __ClientChannel.AsyncDispatch( __Message, __Callback, __UserData);
  }


    /// <summary>
    /// Returns the string the server puts under Result.
    /// </summary>
    public virtual string EndStartVNC(IAsyncResult __AsyncResult)
    { 
        RemObjects.SDK.IMessage __Message = ((RemObjects.SDK.IClientAsyncResult)__AsyncResult).Message;
        string __Result;
        __Result = __Message.ReadAnsiString("Result");
        __Message.Clear();
        return __Result;    
    }


    /// <summary>
    /// Takes no parameters, unlike BeginStartVNC.
    /// </summary>
    public virtual System.IAsyncResult BeginStopVNC(AsyncCallback __Callback, Object __UserData)
    { 
        RemObjects.SDK.IMessage __Message = this.__GetMessage();
        __Message.InitializeRequestMessage(__ClientChannel, "ScaleLibrary", this.__GetActiveInterfaceName(), "StopVNC");
        __Message.FinalizeMessage();
        return __ClientChannel.AsyncDispatch( __Message, __Callback, __UserData);
  }


    /// <summary>
    /// Also returns a string reply read under Result.
    /// </summary>
    public virtual string EndStopVNC(IAsyncResult __AsyncResult)
    { 
        RemObjects.SDK.IMessage __Message = ((RemObjects.SDK.IClientAsyncResult)__AsyncResult).Message;
        string __Result;
        __Result = __Message.ReadAnsiString("Result");
        __Message.Clear();
        return __Result;    
    }
    #endregion // Client implementation
  }
}
