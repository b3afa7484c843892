/*
 * Client-side stub for the kiosk service: each IKioskService method packs its arguments into a
 * RemObjects SDK message, sends it over the client channel and unpacks any result. Every call
 * follows the same sequence. It gets a message from ___GetMessage, initializes it as a request
 * naming the operation, writes the parameters, finalizes and dispatches it, then reads the result.
 * Finally it passes the message to ___ClearMessage in a finally block. CoKioskService builds the
 * proxy and returns it typed as the interface, so callers need not depend on the concrete class.
 */
using System;
using RemObjects.SDK;
using RemObjects.SDK.Types;

namespace Kiosk {
  public class KioskService_Proxy : RemObjects.SDK.Proxy, IKioskService, RemObjects.SDK.IROService {
    /// <summary>
    /// Each constructor only forwards its arguments to RemObjects.SDK.Proxy; the message and
    /// channel, remote service, or address decide how calls travel, and the overloads taking
    /// interfaceName pass an explicit interface name on to the base class.
    /// </summary>
    public KioskService_Proxy(RemObjects.SDK.IMessage message, RemObjects.SDK.IClientChannel clientChannel) : base(message, clientChannel) {}
    
    public KioskService_Proxy(RemObjects.SDK.IMessage message, RemObjects.SDK.IClientChannel clientChannel, string interfaceName) : base(message, clientChannel, interfaceName) {}
    
    public KioskService_Proxy(RemObjects.SDK.IRemoteService remoteService) : base(remoteService) {}
    
    public KioskService_Proxy(RemObjects.SDK.IRemoteService remoteService, string interfaceName) : base(remoteService, interfaceName) {}
    
    public KioskService_Proxy(System.Uri uri) : base(uri) {}
    
    public KioskService_Proxy(string url) : base(url) {}
    
    /// <summary>
    /// This is always the literal "KioskService", whichever constructor was used; a name given to
    /// the interfaceName constructors goes to the base class and does not change this property.
    /// </summary>
    public override string InterfaceName {
      get {
        return "KioskService";
      }
    }
    
    public virtual void CompleteStep(string Entry) {
      // A message is fetched for each call and handed to ___ClearMessage in the finally block, so
      // that step runs whether Dispatch succeeds or throws; an exception from the channel still
      // reaches the caller.
      RemObjects.SDK.IMessage ___localMessage = ___GetMessage( );
      try {
        // The operation is picked by the string "CompleteStep", not by the C# method name, so
        // renaming the method leaves the call unchanged, but editing the string targets a
        // different operation.
        ___localMessage.InitializeRequestMessage(ClientChannel, "Kiosk", ActiveInterfaceName, "CompleteStep");
        ___localMessage.WriteAnsiString("Entry", Entry);
        // Parameters are all written between InitializeRequestMessage and FinalizeMessage; the
        // parameterless calls such as Confirmed and Ping finalize straight after initialization.
        ___localMessage.FinalizeMessage();
        ClientChannel.Dispatch(___localMessage);
      }
      finally {
        ___ClearMessage(___localMessage);
      }
    }
    
    public virtual void Confirmed() {
      RemObjects.SDK.IMessage ___localMessage = ___GetMessage( );
      try {
        ___localMessage.InitializeRequestMessage(ClientChannel, "Kiosk", ActiveInterfaceName, "Confirmed");
        ___localMessage.FinalizeMessage();
        ClientChannel.Dispatch(___localMessage);
      }
      finally {
        ___ClearMessage(___localMessage);
      }
    }
    
    public virtual string[] GetStationList() {
      RemObjects.SDK.IMessage ___localMessage = ___GetMessage( );
      try {
        ___localMessage.InitializeRequestMessage(ClientChannel, "Kiosk", ActiveInterfaceName, "GetStationList");
        ___localMessage.FinalizeMessage();
        ClientChannel.Dispatch(___localMessage);
        // The reply is read only after Dispatch returns. "Result" is deserialized as a string
        // array whose elements use the Ansi string format, and the cast assumes the reply holds
        // exactly that type.
        return (string[])___localMessage.Read("Result", typeof(string[]), StreamingFormat.AnsiString);
      }
      finally {
        ___ClearMessage(___localMessage);
      }
    }
    
    public virtual bool Login(string Station) {
      RemObjects.SDK.IMessage ___localMessage = ___GetMessage( );
      try {
        ___localMessage.InitializeRequestMessage(ClientChannel, "Kiosk", ActiveInterfaceName, "Login");
        ___localMessage.WriteAnsiString("Station", Station);
        ___localMessage.FinalizeMessage();
        ClientChannel.Dispatch(___localMessage);
        // The boolean is read from the same message object that carried the request, so the reply
        // must be in it by the time Dispatch returns.
        return ___localMessage.ReadBoolean("Result");
      }
      finally {
        ___ClearMessage(___localMessage);
      }
    }
    
    public virtual void LogOut() {
      RemObjects.SDK.IMessage ___localMessage = ___GetMessage( );
      try {
        ___localMessage.InitializeRequestMessage(ClientChannel, "Kiosk", ActiveInterfaceName, "LogOut");
        ___localMessage.FinalizeMessage();
        ClientChannel.Dispatch(___localMessage);
      }
      finally {
        ___ClearMessage(___localMessage);
      }
    }
    
    public virtual bool Ping() {
      RemObjects.SDK.IMessage ___localMessage = ___GetMessage( );
      try {
        ___localMessage.InitializeRequestMessage(ClientChannel, "Kiosk", ActiveInterfaceName, "Ping");
        ___localMessage.FinalizeMessage();
        ClientChannel.Dispatch(___localMessage);
        return ___localMessage.ReadBoolean("Result");
      }
      finally {
        ___ClearMessage(___localMessage);
      }
    }
    
    public virtual void ProcessCreditCard(string Track1, string Track2, string Track3) {
      RemObjects.SDK.IMessage ___localMessage = ___GetMessage( );
      try {
        ___localMessage.InitializeRequestMessage(ClientChannel, "Kiosk", ActiveInterfaceName, "ProcessCreditCard");
        // Each track goes out as an Ansi string in the order Track1, Track2, Track3; null or empty
        // tracks are passed on as given, with no check here.
        ___localMessage.WriteAnsiString("Track1", Track1);
        ___localMessage.WriteAnsiString("Track2", Track2);
        ___localMessage.WriteAnsiString("Track3", Track3);
        ___localMessage.FinalizeMessage();
        ClientChannel.Dispatch(___localMessage);
      }
      finally {
        ___ClearMessage(___localMessage);
      }
    }
    
    public virtual void Reset() {
      RemObjects.SDK.IMessage ___localMessage = ___GetMessage( );
      try {
        ___localMessage.InitializeRequestMessage(ClientChannel, "Kiosk", ActiveInterfaceName, "Reset");
        ___localMessage.FinalizeMessage();
        ClientChannel.Dispatch(___localMessage);
      }
      finally {
        ___ClearMessage(___localMessage);
      }
    }
    
    public virtual void SaveSignature(RemObjects.SDK.Types.Binary Signature) {
      RemObjects.SDK.IMessage ___localMessage = ___GetMessage( );
      try {
        ___localMessage.InitializeRequestMessage(ClientChannel, "Kiosk", ActiveInterfaceName, "SaveSignature");
        // The signature bytes use the general Write call with StreamingFormat.Default, not the
        // Ansi string path used for the text parameters.
        ___localMessage.Write("Signature", Signature, typeof(RemObjects.SDK.Types.Binary), StreamingFormat.Default);
        ___localMessage.FinalizeMessage();
        ClientChannel.Dispatch(___localMessage);
      }
      finally {
        ___ClearMessage(___localMessage);
      }
    }
    
    public virtual void SendKeys(string Keys) {
      RemObjects.SDK.IMessage ___localMessage = ___GetMessage( );
      try {
        ___localMessage.InitializeRequestMessage(ClientChannel, "Kiosk", ActiveInterfaceName, "SendKeys");
        ___localMessage.WriteAnsiString("Keys", Keys);
        ___localMessage.FinalizeMessage();
        ClientChannel.Dispatch(___localMessage);
      }
      finally {
        ___ClearMessage(___localMessage);
      }
    }
  }

  public class CoKioskService {
    /// <summary>
    /// Each factory wraps the matching proxy constructor; none of them takes an interfaceName, so
    /// callers that need one must construct KioskService_Proxy directly.
    /// </summary>
    public static IKioskService Create(RemObjects.SDK.IMessage message, RemObjects.SDK.IClientChannel clientChannel) {
      return new KioskService_Proxy(message, clientChannel);
    }
    
    public static IKioskService Create(RemObjects.SDK.IRemoteService remoteService) {
      return new KioskService_Proxy(remoteService);
    }
    
    public static IKioskService Create(System.Uri uri) {
      return new KioskService_Proxy(uri);
    }
    
    public static IKioskService Create(string url) {
      return new KioskService_Proxy(url);
    }
  }
}
