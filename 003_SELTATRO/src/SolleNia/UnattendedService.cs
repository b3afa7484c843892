using System;
using System.CodeDom.Compiler;
using RemObjects.SDK;
using RemObjects.SDK.Types;

namespace SolleNia {
  [GeneratedCode("RemObjects SDK", "10.3 - Avocado Release (.NET) Build 1102")]
  [InterfaceGuid("{2c1355b9-f1ea-fbe7-5eff-9bf01e2404de}")]
  public interface IUnattendedService : IROService {
    void AddItem(string Caption, string Entry, Binary Icon);
    void AddItems(string DisplayMember, string ValueMember, Binary Data);
    void ClearItems();
    void ConfigureClient(string Host, int Port, string StationName);
    void ConfirmEntries(Binary Entries);
    string GetEntry();
    int GetMode();
    void LoadCustomKeyboard(string Filename);
    bool Ping();
    void SelectKeyboard(int Keyboard);
    void SetCaption(string Caption);
    void SetEntry(string Entry);
    void SetMode(int Mode);
    void ShowMessage(string Caption, string Msg);
  }

  public class UnattendedService_Proxy : Proxy, IUnattendedService
  {
    public UnattendedService_Proxy(RemObjects.SDK.IMessage message, RemObjects.SDK.IClientChannel clientChannel) : base(message, clientChannel)
    {
    }
    
    public UnattendedService_Proxy(RemObjects.SDK.IMessage message, RemObjects.SDK.IClientChannel clientChannel, string interfaceName) : base(message, clientChannel, interfaceName)
    {
    }
    
    public UnattendedService_Proxy(IRemoteService remoteService) : base(remoteService)
    {
    }
    
    public UnattendedService_Proxy(IRemoteService remoteService, string interfaceName) : base(remoteService, interfaceName)
    {
    }
    
    public UnattendedService_Proxy(Uri uri) : base(uri)
    {
    }
    
    public UnattendedService_Proxy(string url) : base(url)
    {
    }
    
    public override string InterfaceName
    {
      get
      {
        return "UnattendedService";
      }
    }
    
    public virtual void AddItem(string Caption, string Entry, Binary Icon)
    {
      IMessage __localMessage = ___GetMessage();
      try
      {
        __localMessage.InitializeRequestMessage(this.ClientChannel, @"UnattendedLibrary", this.ActiveInterfaceName, @"AddItem");
        __localMessage.WriteAnsiString("Caption", Caption);
        __localMessage.WriteAnsiString("Entry", Entry);
        __localMessage.Write("Icon", Icon, typeof(Binary), StreamingFormat.Default);
        __localMessage.FinalizeMessage();
        this.ClientChannel.Dispatch(__localMessage);
      }
      finally
      {
        ___ClearMessage(__localMessage);
      }
    }
    
    public virtual void AddItems(string DisplayMember, string ValueMember, Binary Data)
    {
      IMessage __localMessage = ___GetMessage();
      try
      {
        __localMessage.InitializeRequestMessage(this.ClientChannel, @"UnattendedLibrary", this.ActiveInterfaceName, @"AddItems");
        __localMessage.WriteAnsiString("DisplayMember", DisplayMember);
        __localMessage.WriteAnsiString("ValueMember", ValueMember);
        __localMessage.Write("Data", Data, typeof(Binary), StreamingFormat.Default);
        __localMessage.FinalizeMessage();
        this.ClientChannel.Dispatch(__localMessage);
      }
      finally
      {
        ___ClearMessage(__localMessage);
      }
    }
    
    public virtual void ClearItems()
    {
      IMessage __localMessage = ___GetMessage();
      try
      {
        __localMessage.InitializeRequestMessage(this.ClientChannel, @"UnattendedLibrary", this.ActiveInterfaceName, @"ClearItems");
        __localMessage.FinalizeMessage();
        this.ClientChannel.Dispatch(__localMessage);
      }
      finally
      {
        ___ClearMessage(__localMessage);
      }
    }
    
    public virtual void ConfigureClient(string Host, int Port, string StationName)
    {
      IMessage __localMessage = ___GetMessage();
      try
      {
        __localMessage.InitializeRequestMessage(this.ClientChannel, @"UnattendedLibrary", this.ActiveInterfaceName, @"ConfigureClient");
        __localMessage.WriteAnsiString("Host", Host);
        __localMessage.WriteInt32("Port", Port);
        __localMessage.WriteAnsiString("StationName", StationName);
        __localMessage.FinalizeMessage();
        this.ClientChannel.Dispatch(__localMessage);
      }
      finally
      {
        ___ClearMessage(__localMessage);
      }
    }
    
    public virtual void ConfirmEntries(Binary Entries)
    {
      IMessage __localMessage = ___GetMessage();
      try
      {
        __localMessage.InitializeRequestMessage(this.ClientChannel, @"UnattendedLibrary", this.ActiveInterfaceName, @"ConfirmEntries");
        __localMessage.Write("Entries", Entries, typeof(Binary), StreamingFormat.Default);
        __localMessage.FinalizeMessage();
        this.ClientChannel.Dispatch(__localMessage);
      }
      finally
      {
        ___ClearMessage(__localMessage);
      }
    }
    
    public virtual string GetEntry()
    {
      IMessage __localMessage = ___GetMessage();
      try
      {
        __localMessage.InitializeRequestMessage(this.ClientChannel, @"UnattendedLibrary", this.ActiveInterfaceName, @"GetEntry");
        __localMessage.FinalizeMessage();
        this.ClientChannel.Dispatch(__localMessage);
        return __localMessage.ReadAnsiString("Result");
      }
      finally
      {
        ___ClearMessage(__localMessage);
      }
    }
    
    public virtual int GetMode()
    {
      IMessage __localMessage = ___GetMessage();
      try
      {
        __localMessage.InitializeRequestMessage(this.ClientChannel, @"UnattendedLibrary", this.ActiveInterfaceName, @"GetMode");
        __localMessage.FinalizeMessage();
        this.ClientChannel.Dispatch(__localMessage);
        return __localMessage.ReadInt32("Result");
      }
      finally
      {
        ___ClearMessage(__localMessage);
      }
    }
    
    public virtual void LoadCustomKeyboard(string Filename)
    {
      IMessage __localMessage = ___GetMessage();
      try
      {
        __localMessage.InitializeRequestMessage(this.ClientChannel, @"UnattendedLibrary", this.ActiveInterfaceName, @"LoadCustomKeyboard");
        __localMessage.WriteAnsiString("Filename", Filename);
        __localMessage.FinalizeMessage();
        this.ClientChannel.Dispatch(__localMessage);
      }
      finally
      {
        ___ClearMessage(__localMessage);
      }
    }
    
    public virtual bool Ping()
    {
      IMessage __localMessage = ___GetMessage();
      try
      {
        __localMessage.InitializeRequestMessage(this.ClientChannel, @"UnattendedLibrary", this.ActiveInterfaceName, @"Ping");
        __localMessage.FinalizeMessage();
        this.ClientChannel.Dispatch(__localMessage);
        return __localMessage.ReadBoolean("Result");
      }
      finally
      {
        ___ClearMessage(__localMessage);
      }
    }
    
    public virtual void SelectKeyboard(int Keyboard)
    {
      IMessage __localMessage = ___GetMessage();
      try
      {
        __localMessage.InitializeRequestMessage(this.ClientChannel, @"UnattendedLibrary", this.ActiveInterfaceName, @"SelectKeyboard");
        __localMessage.WriteInt32("Keyboard", Keyboard);
        __localMessage.FinalizeMessage();
        this.ClientChannel.Dispatch(__localMessage);
      }
      finally
      {
        ___ClearMessage(__localMessage);
      }
    }
    
    public virtual void SetCaption(string Caption)
    {
      IMessage __localMessage = ___GetMessage();
      try
      {
        __localMessage.InitializeRequestMessage(this.ClientChannel, @"UnattendedLibrary", this.ActiveInterfaceName, @"SetCaption");
        __localMessage.WriteAnsiString("Caption", Caption);
        __localMessage.FinalizeMessage();
        this.ClientChannel.Dispatch(__localMessage);
      }
      finally
      {
        ___ClearMessage(__localMessage);
      }
    }
    
    public virtual void SetEntry(string Entry)
    {
      IMessage __localMessage = ___GetMessage();
      try
      {
        __localMessage.InitializeRequestMessage(this.ClientChannel, @"UnattendedLibrary", this.ActiveInterfaceName, @"SetEntry");
        __localMessage.WriteAnsiString("Entry", Entry);
        __localMessage.FinalizeMessage();
        this.ClientChannel.Dispatch(__localMessage);
      }
      finally
      {
        ___ClearMessage(__localMessage);
      }
    }
    
    public virtual void SetMode(int Mode)
    {
      IMessage __localMessage = ___GetMessage();
      try
      {
        __localMessage.InitializeRequestMessage(this.ClientChannel, @"UnattendedLibrary", this.ActiveInterfaceName, @"SetMode");
        __localMessage.WriteInt32("Mode", Mode);
        __localMessage.FinalizeMessage();
        this.ClientChannel.Dispatch(__localMessage);
      }
      finally
      {
        ___ClearMessage(__localMessage);
      }
    }
    
    public virtual void ShowMessage(string Caption, string Msg)
    {
      IMessage __localMessage = ___GetMessage();
      try
      {
        __localMessage.InitializeRequestMessage(this.ClientChannel, @"UnattendedLibrary", this.ActiveInterfaceName, @"ShowMessage");
        __localMessage.WriteAnsiString("Caption", Caption);
        __localMessage.WriteAnsiString("Msg", Msg);
        __localMessage.FinalizeMessage();
        this.ClientChannel.Dispatch(__localMessage);
      }
      finally
      {
        ___ClearMessage(__localMessage);
      }
    }
  }

  public class CoUnattendedService {
    public static IUnattendedService Create(RemObjects.SDK.IMessage message, RemObjects.SDK.IClientChannel clientChannel) {
      return new UnattendedService_Proxy(message, clientChannel);
    }
    
    public static IUnattendedService Create(IRemoteService remoteService) {
      return new UnattendedService_Proxy(remoteService);
    }
    
    public static IUnattendedService Create(Uri uri) {
      return new UnattendedService_Proxy(uri);
    }
    
    public static IUnattendedService Create(string url) {
      return new UnattendedService_Proxy(url);
    }
  }
}
