/*
 * Client-side proxy that turns each IUnattendedService call into a RemObjects SDK remote request.
 * Every method follows one sequence: take a message from ___GetMessage, initialize it for the
 * channel, the "UnattendedLibrary" library, the active interface name and the method name, write
 * named parameters, finalize, dispatch over ClientChannel, and for methods with a return value
 * read "Result" back from that same message. A finally block passes the message to ___ClearMessage
 * whether the call returns or throws. CoUnattendedService only wraps the constructors, so callers
 * get the proxy typed as the interface.
 */
using System;
using System.Runtime.CompilerServices;
using RemObjects.SDK;
using RemObjects.SDK.Types;
using SolleNia;

namespace SolleNia
{
  /// <summary>
  /// Derives from RemObjects.SDK.Proxy, which supplies ClientChannel, ActiveInterfaceName and the
  /// ___GetMessage and ___ClearMessage helpers used by every method below.
  /// </summary>
  public class UnattendedService_Proxy : RemObjects.SDK.Proxy, IUnattendedService, RemObjects.SDK.IROService 
  {
	#region constructors
	/// <summary>
	/// Uses an existing message and channel; the interface name comes from the InterfaceName
	/// override unless the overload below passes one explicitly.
	/// </summary>
	public UnattendedService_Proxy(RemObjects.SDK.IMessage message, RemObjects.SDK.IClientChannel clientChannel) : base(message, clientChannel)
	{
	}

	/// <summary>
	/// The explicit interfaceName goes to the base class and can differ from "UnattendedService",
	/// which is why requests use ActiveInterfaceName rather than InterfaceName.
	/// </summary>
	public UnattendedService_Proxy(RemObjects.SDK.IMessage message, RemObjects.SDK.IClientChannel clientChannel, string interfaceName) : base(message, clientChannel, interfaceName)
	{
	}
    
	public UnattendedService_Proxy(RemObjects.SDK.IRemoteService remoteService) : base(remoteService)
	{
	}

	public UnattendedService_Proxy(RemObjects.SDK.IRemoteService remoteService, string interfaceName) : base(remoteService, interfaceName)
	{
	}

	/// <summary>
	/// The Uri and string overloads leave it to the base class to set up the message and channel
	/// from the address.
	/// </summary>
	public UnattendedService_Proxy(System.Uri uri) : base(uri)
	{
	}

	public UnattendedService_Proxy(string url) : base(url)
	{
	}
	#endregion

	#region Public methods
	public virtual void AddItem(string Caption, string Entry, RemObjects.SDK.Types.Binary Icon)
	{
		// Obtained outside the try block, so ___ClearMessage only runs for a message that was
		// actually obtained.
		IMessage requestMessage = ___GetMessage();
		try
		{
			// Must come before any Write call: it fixes the target library, interface and method
			// name "AddItem" that the message carries.
			requestMessage.InitializeRequestMessage(this.ClientChannel, "UnattendedLibrary", ActiveInterfaceName, "AddItem");
			// Parameters are written under string keys in a fixed order; a renamed key or a
			// changed order here must match what the receiving side reads.
			requestMessage.WriteAnsiString("Caption", Caption);
			requestMessage.WriteAnsiString("Entry", Entry);
			// Binary has no typed writer like WriteAnsiString, so it goes through the general
			// Write with its type and the default streaming format.
			requestMessage.Write("Icon", Icon, typeof(RemObjects.SDK.Types.Binary), RemObjects.SDK.StreamingFormat.Default);
			// Closes the request after the last parameter; writing after this point or dispatching
			// before it would send an incomplete message.
			requestMessage.FinalizeMessage();
			ClientChannel.Dispatch(requestMessage);
		}
		finally
		{
			// Runs even when Dispatch throws, so a failed call still releases the message.
			___ClearMessage(requestMessage);
		}
	}

	public virtual void AddItems(string DisplayMember, string ValueMember, RemObjects.SDK.Types.Binary Data)
	{
		IMessage requestMessage = ___GetMessage();
		try
		{
			// Same sequence as AddItem, but this call carries member names and one Binary payload
			// rather than a single caption, entry and icon.
			requestMessage.InitializeRequestMessage(this.ClientChannel, "UnattendedLibrary", ActiveInterfaceName, "AddItems");
			requestMessage.WriteAnsiString("DisplayMember", DisplayMember);
			requestMessage.WriteAnsiString("ValueMember", ValueMember);
			requestMessage.Write("Data", Data, typeof(RemObjects.SDK.Types.Binary), RemObjects.SDK.StreamingFormat.Default);
			requestMessage.FinalizeMessage();
			ClientChannel.Dispatch(requestMessage);
		}
		finally
		{
			___ClearMessage(requestMessage);
		}
	}

	public virtual void ClearItems()
	{
		IMessage requestMessage = ___GetMessage();
		try
		{
			// No parameters: the request carries only the method name.
			requestMessage.InitializeRequestMessage(this.ClientChannel, "UnattendedLibrary", ActiveInterfaceName, "ClearItems");
			requestMessage.FinalizeMessage();
			ClientChannel.Dispatch(requestMessage);
		}
		finally
		{
			___ClearMessage(requestMessage);
		}
	}

	public virtual void ConfigureClient(string Host, int Port, string StationName)
	{
		IMessage requestMessage = ___GetMessage();
		try
		{
			requestMessage.InitializeRequestMessage(this.ClientChannel, "UnattendedLibrary", ActiveInterfaceName, "ConfigureClient");
			requestMessage.WriteAnsiString("Host", Host);
			// Port is sent as a 32-bit integer between the two ANSI strings, so its position and
			// type must stay in step with the receiver.
			requestMessage.WriteInt32("Port", Port);
			requestMessage.WriteAnsiString("StationName", StationName);
			requestMessage.FinalizeMessage();
			ClientChannel.Dispatch(requestMessage);
		}
		finally
		{
			___ClearMessage(requestMessage);
		}
	}

	public virtual void ConfirmEntries(RemObjects.SDK.Types.Binary Entries)
	{
		IMessage requestMessage = ___GetMessage();
		try
		{
			requestMessage.InitializeRequestMessage(this.ClientChannel, "UnattendedLibrary", ActiveInterfaceName, "ConfirmEntries");
			requestMessage.Write("Entries", Entries, typeof(RemObjects.SDK.Types.Binary), RemObjects.SDK.StreamingFormat.Default);
			requestMessage.FinalizeMessage();
			ClientChannel.Dispatch(requestMessage);
		}
		finally
		{
			___ClearMessage(requestMessage);
		}
	}

	public virtual string GetEntry()
	{
		IMessage requestMessage = ___GetMessage();
		try
		{
			requestMessage.InitializeRequestMessage(this.ClientChannel, "UnattendedLibrary", ActiveInterfaceName, "GetEntry");
			requestMessage.FinalizeMessage();
			ClientChannel.Dispatch(requestMessage);
			// The reply is read from the same message object after Dispatch returns; the finally
			// block runs only after this read, so the message is still valid here.
			return requestMessage.ReadAnsiString("Result");
		}
		finally
		{
			___ClearMessage(requestMessage);
		}
	}

	public virtual int GetMode()
	{
		IMessage requestMessage = ___GetMessage();
		try
		{
			requestMessage.InitializeRequestMessage(this.ClientChannel, "UnattendedLibrary", ActiveInterfaceName, "GetMode");
			requestMessage.FinalizeMessage();
			ClientChannel.Dispatch(requestMessage);
			// Same reply pattern as GetEntry, but "Result" is read as a 32-bit integer.
			return requestMessage.ReadInt32("Result");
		}
		finally
		{
			___ClearMessage(requestMessage);
		}
	}

	public virtual void LoadCustomKeyboard(string Filename)
	{
		IMessage requestMessage = ___GetMessage();
		try
		{
			requestMessage.InitializeRequestMessage(this.ClientChannel, "UnattendedLibrary", ActiveInterfaceName, "LoadCustomKeyboard");
			requestMessage.WriteAnsiString("Filename", Filename);
			requestMessage.FinalizeMessage();
			ClientChannel.Dispatch(requestMessage);
		}
		finally
		{
			___ClearMessage(requestMessage);
		}
	}

	public virtual bool Ping()
	{
		IMessage requestMessage = ___GetMessage();
		try
		{
			requestMessage.InitializeRequestMessage(this.ClientChannel, "UnattendedLibrary", ActiveInterfaceName, "Ping");
			requestMessage.FinalizeMessage();
			ClientChannel.Dispatch(requestMessage);
			// Returns the Boolean "Result" from the reply; if Dispatch throws, no value is
			// returned and the exception reaches the caller.
			return requestMessage.ReadBoolean("Result");
		}
		finally
		{
			___ClearMessage(requestMessage);
		}
	}

	public virtual void SelectKeyboard(int Keyboard)
	{
		IMessage requestMessage = ___GetMessage();
		try
		{
			requestMessage.InitializeRequestMessage(this.ClientChannel, "UnattendedLibrary", ActiveInterfaceName, "SelectKeyboard");
			// Keyboard is sent as a plain Int32; this proxy does no range check on it.
			requestMessage.WriteInt32("Keyboard", Keyboard);
			requestMessage.FinalizeMessage();
			ClientChannel.Dispatch(requestMessage);
		}
		finally
		{
			___ClearMessage(requestMessage);
		}
	}

	public virtual void SetCaption(string Caption)
	{
		IMessage requestMessage = ___GetMessage();
		try
		{
			requestMessage.InitializeRequestMessage(this.ClientChannel, "UnattendedLibrary", ActiveInterfaceName, "SetCaption");
			requestMessage.WriteAnsiString("Caption", Caption);
			requestMessage.FinalizeMessage();
			ClientChannel.Dispatch(requestMessage);
		}
		finally
		{
			___ClearMessage(requestMessage);
		}
	}

	public virtual void SetEntry(string Entry)
	{
		IMessage requestMessage = ___GetMessage();
		try
		{
			requestMessage.InitializeRequestMessage(this.ClientChannel, "UnattendedLibrary", ActiveInterfaceName, "SetEntry");
			requestMessage.WriteAnsiString("Entry", Entry);
			requestMessage.FinalizeMessage();
			ClientChannel.Dispatch(requestMessage);
		}
		finally
		{
			___ClearMessage(requestMessage);
		}
	}

	public virtual void SetMode(int Mode)
	{
		IMessage requestMessage = ___GetMessage();
		try
		{
			requestMessage.InitializeRequestMessage(this.ClientChannel, "UnattendedLibrary", ActiveInterfaceName, "SetMode");
			// Mode is passed through unchecked as an Int32, just like SelectKeyboard.
			requestMessage.WriteInt32("Mode", Mode);
			requestMessage.FinalizeMessage();
			ClientChannel.Dispatch(requestMessage);
		}
		finally
		{
			___ClearMessage(requestMessage);
		}
	}

	public virtual void ShowMessage(string Caption, string Msg)
	{
		IMessage requestMessage = ___GetMessage();
		try
		{
			requestMessage.InitializeRequestMessage(this.ClientChannel, "UnattendedLibrary", ActiveInterfaceName, "ShowMessage");
			requestMessage.WriteAnsiString("Caption", Caption);
			// Caption is written before Msg, so the two strings reach the receiver in that order
			// under their own keys.
			requestMessage.WriteAnsiString("Msg", Msg);
			requestMessage.FinalizeMessage();
			ClientChannel.Dispatch(requestMessage);
		}
		finally
		{
			___ClearMessage(requestMessage);
		}
	}
	#endregion

	#region Public Properties
	public override string InterfaceName
	{
		// Default interface name used by the constructors that take no interfaceName argument.
		get { return "UnattendedService"; }
	}
	#endregion
}

	/// <summary>
	/// Factory whose Create overloads each return a new UnattendedService_Proxy typed as
	/// IUnattendedService.
	/// </summary>
	public class CoUnattendedService
	{
		/// <summary>
		/// There is no Create overload that takes an interfaceName, so proxies built here always
		/// use "UnattendedService".
		/// </summary>
		public static IUnattendedService Create(RemObjects.SDK.IMessage message, RemObjects.SDK.IClientChannel clientChannel)
		{
			return new UnattendedService_Proxy(message, clientChannel);
		}

		public static IUnattendedService Create(RemObjects.SDK.IRemoteService remoteService)
		{
			return new UnattendedService_Proxy(remoteService); 
		}

		public static IUnattendedService Create(System.Uri uri)
		{
			return new UnattendedService_Proxy(uri);
		}

		public static IUnattendedService Create(string url)
		{
			return new UnattendedService_Proxy(url);
		}

	}
}
