/*
 * Synchronous client proxy for the remote "SettingsService" interface, plus a small factory that
 * creates it. Each call takes a message from the base Proxy and initializes it for library
 * "CommonLibrary", the active interface name and the operation name. It then writes the arguments,
 * finalizes the message and blocks in the client channel's Dispatch. After Dispatch, methods that
 * return a value read the "Result" field from that same message object, and every method clears
 * the message before returning. Read methods send a DefaultValue alongside Node and Key, while
 * Write methods read nothing back.
 */
using System;

namespace SELTATRO
{
    //
    // Settings
    //
    
    
    public class SettingsService_Proxy : RemObjects.SDK.Proxy, ISettingsService, RemObjects.SDK.IROService {
        
        /// <summary>
        /// All four constructors forward to the Proxy base, which supplies __GetMessage and
        /// __ClientChannel for every call below. The overloads with aOverrideInterfaceName pass
        /// that name on as well.
        /// </summary>
        public SettingsService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : 
                base(aMessage, aClientChannel) {
        }
        
        public SettingsService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : 
                base(aMessage, aClientChannel, aOverrideInterfaceName) {
        }
        
        public SettingsService_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : 
                base(aRemoteService) {
        }
        
        public SettingsService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : 
                base(aRemoteService, aOverrideInterfaceName) {
        }
        
        /// <summary>
        /// Overrides the base hook naming this proxy's interface; the requests themselves are
        /// stamped through __GetActiveInterfaceName.
        /// </summary>
        protected override string __GetInterfaceName() {
            return "SettingsService";
        }
        
        /// <summary>
        /// Sends Node, Key and DefaultValue and returns the Boolean found in the reply's "Result"
        /// field. The proxy only transmits DefaultValue and never falls back to it on this side.
        /// </summary>
        public virtual bool ReadBool(string Node, string Key, bool DefaultValue) {
            RemObjects.SDK.IMessage __Message = this.__GetMessage();
            __Message.InitializeRequestMessage(this.__ClientChannel, "CommonLibrary", this.__GetActiveInterfaceName(), "ReadBool");
            __Message.WriteAnsiString("Node", Node);
            __Message.WriteAnsiString("Key", Key);
            __Message.WriteBoolean("DefaultValue", DefaultValue);
            __Message.FinalizeMessage();
            // Dispatch blocks, and afterwards the result is read from the same __Message variable
            // that carried the request.
            this.__ClientChannel.Dispatch(__Message);
            // The read happens before Clear, so the value is taken while the message still
            // contains it.
            bool __Result = __Message.ReadBoolean("Result");
            __Message.Clear();
            return __Result;
        }
        
        /// <summary>
        /// A DateTime travels both ways, sent with WriteDateTime and returned with ReadDateTime.
        /// </summary>
        public virtual System.DateTime ReadDateTime(string Node, string Key, System.DateTime DefaultValue) {
            RemObjects.SDK.IMessage __Message = this.__GetMessage();
            __Message.InitializeRequestMessage(this.__ClientChannel, "CommonLibrary", this.__GetActiveInterfaceName(), "ReadDateTime");
            __Message.WriteAnsiString("Node", Node);
            __Message.WriteAnsiString("Key", Key);
            __Message.WriteDateTime("DefaultValue", DefaultValue);
            __Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(__Message);
            System.DateTime __Result = __Message.ReadDateTime("Result");
            __Message.Clear();
            return __Result;
        }
        
        public virtual double ReadDouble(string Node, string Key, double DefaultValue) {
            RemObjects.SDK.IMessage __Message = this.__GetMessage();
            __Message.InitializeRequestMessage(this.__ClientChannel, "CommonLibrary", this.__GetActiveInterfaceName(), "ReadDouble");
            __Message.WriteAnsiString("Node", Node);
            __Message.WriteAnsiString("Key", Key);
            __Message.WriteDouble("DefaultValue", DefaultValue);
            __Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(__Message);
            double __Result = __Message.ReadDouble("Result");
            __Message.Clear();
            return __Result;
        }
        
        /// <summary>
        /// For example, ReadInt("A", "B", 5) writes 5 as DefaultValue with WriteInt32. It then
        /// returns whatever Int32 the reply carries in "Result", which need not be 5.
        /// </summary>
        public virtual int ReadInt(string Node, string Key, int DefaultValue) {
            RemObjects.SDK.IMessage __Message = this.__GetMessage();
            __Message.InitializeRequestMessage(this.__ClientChannel, "CommonLibrary", this.__GetActiveInterfaceName(), "ReadInt");
            __Message.WriteAnsiString("Node", Node);
            __Message.WriteAnsiString("Key", Key);
            __Message.WriteInt32("DefaultValue", DefaultValue);
            __Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(__Message);
            int __Result = __Message.ReadInt32("Result");
            __Message.Clear();
            return __Result;
        }
        
        public virtual string ReadString(string Node, string Key, string DefaultValue) {
            RemObjects.SDK.IMessage __Message = this.__GetMessage();
            __Message.InitializeRequestMessage(this.__ClientChannel, "CommonLibrary", this.__GetActiveInterfaceName(), "ReadString");
            __Message.WriteAnsiString("Node", Node);
            __Message.WriteAnsiString("Key", Key);
            __Message.WriteAnsiString("DefaultValue", DefaultValue);
            __Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(__Message);
            string __Result = __Message.ReadAnsiString("Result");
            __Message.Clear();
            return __Result;
        }
        
        /// <summary>
        /// String arrays are streamed with the general Write and Read calls using
        /// StreamingFormat.AnsiString, matching the ANSI string form the single-string methods use.
        /// </summary>
        public virtual string[] ReadStrings(string Node, string Key, string[] DefaultValues) {
            RemObjects.SDK.IMessage __Message = this.__GetMessage();
            __Message.InitializeRequestMessage(this.__ClientChannel, "CommonLibrary", this.__GetActiveInterfaceName(), "ReadStrings");
            __Message.WriteAnsiString("Node", Node);
            __Message.WriteAnsiString("Key", Key);
            __Message.Write("DefaultValues", DefaultValues, typeof(string[]), RemObjects.SDK.StreamingFormat.AnsiString);
            __Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(__Message);
            // The reply is read back and cast to string[]; nothing on this side merges it with
            // DefaultValues.
            string[] __Result = ((string[])(__Message.Read("Result", typeof(string[]), RemObjects.SDK.StreamingFormat.AnsiString)));
            __Message.Clear();
            return __Result;
        }
        
        /// <summary>
        /// Write methods send Node, Key and Value and ignore the reply, clearing the message right
        /// after Dispatch without reading any field.
        /// </summary>
        public virtual void WriteBool(string Node, string Key, bool Value) {
            RemObjects.SDK.IMessage __Message = this.__GetMessage();
            __Message.InitializeRequestMessage(this.__ClientChannel, "CommonLibrary", this.__GetActiveInterfaceName(), "WriteBool");
            __Message.WriteAnsiString("Node", Node);
            __Message.WriteAnsiString("Key", Key);
            __Message.WriteBoolean("Value", Value);
            __Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(__Message);
            __Message.Clear();
        }
        
        public virtual void WriteDateTime(string Node, string Key, System.DateTime Value) {
            RemObjects.SDK.IMessage __Message = this.__GetMessage();
            __Message.InitializeRequestMessage(this.__ClientChannel, "CommonLibrary", this.__GetActiveInterfaceName(), "WriteDateTime");
            __Message.WriteAnsiString("Node", Node);
            __Message.WriteAnsiString("Key", Key);
            __Message.WriteDateTime("Value", Value);
            __Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(__Message);
            __Message.Clear();
        }
        
        public virtual void WriteDouble(string Node, string Key, double Value) {
            RemObjects.SDK.IMessage __Message = this.__GetMessage();
            __Message.InitializeRequestMessage(this.__ClientChannel, "CommonLibrary", this.__GetActiveInterfaceName(), "WriteDouble");
            __Message.WriteAnsiString("Node", Node);
            __Message.WriteAnsiString("Key", Key);
            __Message.WriteDouble("Value", Value);
            __Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(__Message);
            __Message.Clear();
        }
        
        public virtual void WriteInt(string Node, string Key, int Value) {
            RemObjects.SDK.IMessage __Message = this.__GetMessage();
            __Message.InitializeRequestMessage(this.__ClientChannel, "CommonLibrary", this.__GetActiveInterfaceName(), "WriteInt");
            __Message.WriteAnsiString("Node", Node);
            __Message.WriteAnsiString("Key", Key);
            __Message.WriteInt32("Value", Value);
            __Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(__Message);
            __Message.Clear();
        }

        /// <summary>
        /// ReadSettings sends no arguments and returns the whole reply as one string, unlike the
        /// per-key Read methods.
        /// </summary>
        public virtual string ReadSettings() {
            RemObjects.SDK.IMessage __Message = this.__GetMessage();
            __Message.InitializeRequestMessage(this.__ClientChannel, "CommonLibrary", this.__GetActiveInterfaceName(), "ReadSettings");
            __Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(__Message);
            string __Result = __Message.ReadAnsiString("Result");
            __Message.Clear();
            return __Result;
        }

        /// <summary>
        /// WriteSettings sends a single string named Settings, with no Node or Key.
        /// </summary>
        public virtual void WriteSettings(string Settings) {
            RemObjects.SDK.IMessage __Message = this.__GetMessage();
            __Message.InitializeRequestMessage(this.__ClientChannel, "CommonLibrary", this.__GetActiveInterfaceName(), "WriteSettings");
            __Message.WriteAnsiString("Settings", Settings);
            __Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(__Message);
            __Message.Clear();
        }

        public virtual void WriteString(string Node, string Key, string Value) {
            RemObjects.SDK.IMessage __Message = this.__GetMessage();
            __Message.InitializeRequestMessage(this.__ClientChannel, "CommonLibrary", this.__GetActiveInterfaceName(), "WriteString");
            __Message.WriteAnsiString("Node", Node);
            __Message.WriteAnsiString("Key", Key);
            __Message.WriteAnsiString("Value", Value);
            __Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(__Message);
            __Message.Clear();
        }
        
        /// <summary>
        /// Values go out in the same AnsiString array format that ReadStrings uses for its reply.
        /// </summary>
        public virtual void WriteStrings(string Node, string Key, string[] Values) {
            RemObjects.SDK.IMessage __Message = this.__GetMessage();
            __Message.InitializeRequestMessage(this.__ClientChannel, "CommonLibrary", this.__GetActiveInterfaceName(), "WriteStrings");
            __Message.WriteAnsiString("Node", Node);
            __Message.WriteAnsiString("Key", Key);
            __Message.Write("Values", Values, typeof(string[]), RemObjects.SDK.StreamingFormat.AnsiString);
            __Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(__Message);
            __Message.Clear();
        }
    }
    
    /// <summary>
    /// A Factory class for creating instances of the SettingsService remoting proxy.
    /// </summary>
    public class CoSettingsService {
        
        /// <summary>
        /// The factory overloads mirror the two constructors without an override name and return
        /// the proxy typed as ISettingsService, so callers depend on the interface rather than on
        /// SettingsService_Proxy.
        /// </summary>
        public static ISettingsService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) {
            return new SettingsService_Proxy(aMessage, aClientChannel);
        }

        /// <summary>
        /// Creates the proxy from an IRemoteService. Neither factory overload accepts an override
        /// interface name.
        /// </summary>
        public static ISettingsService Create(RemObjects.SDK.IRemoteService aRemoteService) {
            return new SettingsService_Proxy(aRemoteService);
        }
    }
}
