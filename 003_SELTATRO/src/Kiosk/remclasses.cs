/*
 * Defines the records exchanged with the kiosk service and dispatches server events to client
 * handlers. GalleryItem, ListItem and MenuItem hold text fields, and the gallery and menu items
 * also hold an image. Each record serializes itself field by field through ReadComplex and
 * WriteComplex, and its RemotableAttribute names an activator class that creates empty instances.
 * KioskEventSink_EventSinkInvoker has one static method per event: it reads that event's
 * parameters from the incoming message once, then calls the matching IKioskEventSink method on
 * each registered handler in turn.
 */
using System;
using System.ComponentModel;
using RemObjects.SDK;
using RemObjects.SDK.Types;

namespace Kiosk {
  [System.Serializable]
  [RemotableAttribute(ActivatorClass = typeof(GalleryItem_Activator))]
  [System.Reflection.Obfuscation(Exclude = true)]
  public class GalleryItem : RemObjects.SDK.Types.ComplexType {
    /// <summary>
    /// Caption and Value are streamed as Ansi strings, as both their StreamAs attributes and the
    /// ReadAnsiString/WriteAnsiString calls below show, while Image uses the Binary type with the
    /// default format; the attribute and the serializer calls are kept in step, so changing one
    /// means changing the other.
    /// </summary>
    private  string ___Caption;
    private  string ___Value;
    private  RemObjects.SDK.Types.Binary ___Image;
    
    [StreamAsAttribute(StreamingFormat.AnsiString)]
    public  virtual string Caption {
      get {
        return ___Caption;
      }
      set {
        // The setter stores the value and raises a change notification every time, without
        // comparing it to the old value, so assigning the same caption again still notifies
        // listeners.
        ___Caption = value;
        TriggerPropertyChanged("Caption");
      }
    }
    
    [StreamAsAttribute(StreamingFormat.AnsiString)]
    public  virtual string Value {
      get {
        return ___Value;
      }
      set {
        ___Value = value;
        TriggerPropertyChanged("Value");
      }
    }
    
    public  virtual RemObjects.SDK.Types.Binary Image {
      get {
        return ___Image;
      }
      set {
        ___Image = value;
        TriggerPropertyChanged("Image");
      }
    }
    
    /// <summary>
    /// Fields are assigned through the properties, so reading one item raises three property-change
    /// notifications. With a strict-order serializer the fields are read as Caption, Value, Image,
    /// and otherwise as Caption, Image, Value. Each branch mirrors the matching branch of
    /// WriteComplex; reordering one side without the other would take fields out of sequence.
    /// </summary>
    public override void ReadComplex(RemObjects.SDK.Serializer serializer) {
      if (serializer.RecordStrictOrder) {
        Caption = serializer.ReadAnsiString("Caption");
        Value = serializer.ReadAnsiString("Value");
        Image = (RemObjects.SDK.Types.Binary)serializer.Read("Image", typeof(RemObjects.SDK.Types.Binary), StreamingFormat.Default);
      } else {
        Caption = serializer.ReadAnsiString("Caption");
        Image = (RemObjects.SDK.Types.Binary)serializer.Read("Image", typeof(RemObjects.SDK.Types.Binary), StreamingFormat.Default);
        Value = serializer.ReadAnsiString("Value");
      }
    }
    
    /// <summary>
    /// Writes the same three fields in the same branch-dependent order as ReadComplex: Caption,
    /// Value, Image when RecordStrictOrder is true, and Caption, Image, Value when it is false. A
    /// null string or Image is handed to the serializer as it is.
    /// </summary>
    public override void WriteComplex(RemObjects.SDK.Serializer serializer) {
      if (serializer.RecordStrictOrder) {
        serializer.WriteAnsiString("Caption", Caption);
        serializer.WriteAnsiString("Value", Value);
        serializer.Write("Image", Image, typeof(RemObjects.SDK.Types.Binary), StreamingFormat.Default);
      } else {
        serializer.WriteAnsiString("Caption", Caption);
        serializer.Write("Image", Image, typeof(RemObjects.SDK.Types.Binary), StreamingFormat.Default);
        serializer.WriteAnsiString("Value", Value);
      }
    }
  }
  
  [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = false)]
  public class GalleryItem_Activator : RemObjects.SDK.ITypeActivator {

    /// <summary>
    /// Returns a new GalleryItem whose three fields are all null, ready to be filled through
    /// ReadComplex.
    /// </summary>
    public object CreateInstance() {
      return new GalleryItem();
    }
  }

  [System.Serializable]
  [RemotableAttribute(ActivatorClass = typeof(ListItem_Activator))]
  [System.Reflection.Obfuscation(Exclude = true)]
  public class ListItem : RemObjects.SDK.Types.ComplexType {
    private  string ___Caption;
    private  string ___Value;
    
    [StreamAsAttribute(StreamingFormat.AnsiString)]
    public  virtual string Caption {
      get {
        return ___Caption;
      }
      set {
        ___Caption = value;
        TriggerPropertyChanged("Caption");
      }
    }
    
    [StreamAsAttribute(StreamingFormat.AnsiString)]
    public  virtual string Value {
      get {
        return ___Value;
      }
      set {
        ___Value = value;
        TriggerPropertyChanged("Value");
      }
    }
    
    /// <summary>
    /// Both branches read Caption then Value, so with only these two fields the strict-order
    /// setting does not change the sequence.
    /// </summary>
    public override void ReadComplex(RemObjects.SDK.Serializer serializer) {
      if (serializer.RecordStrictOrder) {
        Caption = serializer.ReadAnsiString("Caption");
        Value = serializer.ReadAnsiString("Value");
      } else {
        Caption = serializer.ReadAnsiString("Caption");
        Value = serializer.ReadAnsiString("Value");
      }
    }
    
    /// <summary>
    /// The write order matches ReadComplex in both branches; a new field would have to be added in
    /// all four places, keeping read and write orders paired per branch.
    /// </summary>
    public override void WriteComplex(RemObjects.SDK.Serializer serializer) {
      if (serializer.RecordStrictOrder) {
        serializer.WriteAnsiString("Caption", Caption);
        serializer.WriteAnsiString("Value", Value);
      } else {
        serializer.WriteAnsiString("Caption", Caption);
        serializer.WriteAnsiString("Value", Value);
      }
    }
  }
  
  [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = false)]
  public class ListItem_Activator : RemObjects.SDK.ITypeActivator {

    public object CreateInstance() {
      return new ListItem();
    }
  }

  [System.Serializable]
  [RemotableAttribute(ActivatorClass = typeof(MenuItem_Activator))]
  [System.Reflection.Obfuscation(Exclude = true)]
  public class MenuItem : RemObjects.SDK.Types.ComplexType {
    private  string ___Caption;
    private  string ___Value;
    private  RemObjects.SDK.Types.Binary ___Image;
    
    [StreamAsAttribute(StreamingFormat.AnsiString)]
    public  virtual string Caption {
      get {
        return ___Caption;
      }
      set {
        ___Caption = value;
        TriggerPropertyChanged("Caption");
      }
    }
    
    [StreamAsAttribute(StreamingFormat.AnsiString)]
    public  virtual string Value {
      get {
        return ___Value;
      }
      set {
        ___Value = value;
        TriggerPropertyChanged("Value");
      }
    }
    
    public  virtual RemObjects.SDK.Types.Binary Image {
      get {
        return ___Image;
      }
      set {
        ___Image = value;
        TriggerPropertyChanged("Image");
      }
    }
    
    /// <summary>
    /// As in GalleryItem, the order is Caption, Value, Image under strict order and Caption, Image,
    /// Value otherwise, mirrored by WriteComplex.
    /// </summary>
    public override void ReadComplex(RemObjects.SDK.Serializer serializer) {
      if (serializer.RecordStrictOrder) {
        Caption = serializer.ReadAnsiString("Caption");
        Value = serializer.ReadAnsiString("Value");
        Image = (RemObjects.SDK.Types.Binary)serializer.Read("Image", typeof(RemObjects.SDK.Types.Binary), StreamingFormat.Default);
      } else {
        Caption = serializer.ReadAnsiString("Caption");
        Image = (RemObjects.SDK.Types.Binary)serializer.Read("Image", typeof(RemObjects.SDK.Types.Binary), StreamingFormat.Default);
        Value = serializer.ReadAnsiString("Value");
      }
    }
    
    public override void WriteComplex(RemObjects.SDK.Serializer serializer) {
      if (serializer.RecordStrictOrder) {
        serializer.WriteAnsiString("Caption", Caption);
        serializer.WriteAnsiString("Value", Value);
        serializer.Write("Image", Image, typeof(RemObjects.SDK.Types.Binary), StreamingFormat.Default);
      } else {
        serializer.WriteAnsiString("Caption", Caption);
        serializer.Write("Image", Image, typeof(RemObjects.SDK.Types.Binary), StreamingFormat.Default);
        serializer.WriteAnsiString("Value", Value);
      }
    }
  }
  
  [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = false)]
  public class MenuItem_Activator : RemObjects.SDK.ITypeActivator {

    public object CreateInstance() {
      return new MenuItem();
    }
  }

  [System.Reflection.Obfuscation(Exclude = true)]
  public class KioskEventSink_EventSinkInvoker : RemObjects.SDK.EventSinkInvoker {
    
    #region Invokers
    [System.Reflection.Obfuscation(Exclude = true)]
    public static  void Invoke_OnStationReset(RemObjects.SDK.IROEventSinkHandlers ___handlers, RemObjects.SDK.IMessage ___message) {
      // OnStationReset carries no parameters, so nothing is read before the handler loop.
      for (int i = 0; i < ___handlers.Count; i++) {
      ((Kiosk.IKioskEventSink)___handlers[i]).OnStationReset();
      }
    }
    
    [System.Reflection.Obfuscation(Exclude = true)]
    public static  void Invoke_OnStringPrompt(RemObjects.SDK.IROEventSinkHandlers ___handlers, RemObjects.SDK.IMessage ___message) {
      // Parameters are read once, Caption then DefaultValue, before any handler runs; every
      // handler receives the same two strings.
      string Caption = ___message.ReadAnsiString("Caption");
      string DefaultValue = ___message.ReadAnsiString("DefaultValue");
      for (int i = 0; i < ___handlers.Count; i++) {
      ((Kiosk.IKioskEventSink)___handlers[i]).OnStringPrompt(Caption, DefaultValue);
      }
    }
    
    [System.Reflection.Obfuscation(Exclude = true)]
    public static  void Invoke_OnNumberPrompt(RemObjects.SDK.IROEventSinkHandlers ___handlers, RemObjects.SDK.IMessage ___message) {
      string Caption = ___message.ReadAnsiString("Caption");
      string DefaultValue = ___message.ReadAnsiString("DefaultValue");
      for (int i = 0; i < ___handlers.Count; i++) {
      ((Kiosk.IKioskEventSink)___handlers[i]).OnNumberPrompt(Caption, DefaultValue);
      }
    }
    
    [System.Reflection.Obfuscation(Exclude = true)]
    public static  void Invoke_OnGallery(RemObjects.SDK.IROEventSinkHandlers ___handlers, RemObjects.SDK.IMessage ___message) {
      // The disposer is sized for one object, the Items array read below. It is disposed in
      // finally after the handler loop, so disposal happens only after every handler has been
      // called or one has thrown.
      ObjectDisposer ___localDisposer = new ObjectDisposer(1);
      try {
        string Caption = ___message.ReadAnsiString("Caption");
        // A single array instance is shared by all handlers, so a handler that changes an element
        // changes what later handlers see.
        Kiosk.GalleryItem[] Items = (Kiosk.GalleryItem[])___message.Read("Items", typeof(Kiosk.GalleryItem[]), StreamingFormat.Default);
        ___localDisposer.Add(Items);
        for (int i = 0; i < ___handlers.Count; i++) {
        ((Kiosk.IKioskEventSink)___handlers[i]).OnGallery(Caption, Items);
        }
      }
      finally {
        ___localDisposer.Dispose();
      }
    }
    
    [System.Reflection.Obfuscation(Exclude = true)]
    public static  void Invoke_OnMessageDialog(RemObjects.SDK.IROEventSinkHandlers ___handlers, RemObjects.SDK.IMessage ___message) {
      ObjectDisposer ___localDisposer = new ObjectDisposer(1);
      try {
        string Caption = ___message.ReadAnsiString("Caption");
        string Text = ___message.ReadAnsiString("Text");
        // Buttons is an array of MenuItem rather than ListItem, so each button can carry an image
        // along with its caption and value.
        Kiosk.MenuItem[] Buttons = (Kiosk.MenuItem[])___message.Read("Buttons", typeof(Kiosk.MenuItem[]), StreamingFormat.Default);
        ___localDisposer.Add(Buttons);
        for (int i = 0; i < ___handlers.Count; i++) {
        ((Kiosk.IKioskEventSink)___handlers[i]).OnMessageDialog(Caption, Text, Buttons);
        }
      }
      finally {
        ___localDisposer.Dispose();
      }
    }
    
    [System.Reflection.Obfuscation(Exclude = true)]
    public static  void Invoke_OnIdle(RemObjects.SDK.IROEventSinkHandlers ___handlers, RemObjects.SDK.IMessage ___message) {
      string Caption = ___message.ReadAnsiString("Caption");
      for (int i = 0; i < ___handlers.Count; i++) {
      ((Kiosk.IKioskEventSink)___handlers[i]).OnIdle(Caption);
      }
    }
    
    [System.Reflection.Obfuscation(Exclude = true)]
    public static  void Invoke_OnConfirm(RemObjects.SDK.IROEventSinkHandlers ___handlers, RemObjects.SDK.IMessage ___message) {
      ObjectDisposer ___localDisposer = new ObjectDisposer(1);
      try {
        string Caption = ___message.ReadAnsiString("Caption");
        // OnConfirm and OnList read the same pair of fields, a caption and a ListItem array, and
        // differ only in which handler method they call.
        Kiosk.ListItem[] Items = (Kiosk.ListItem[])___message.Read("Items", typeof(Kiosk.ListItem[]), StreamingFormat.Default);
        ___localDisposer.Add(Items);
        for (int i = 0; i < ___handlers.Count; i++) {
        ((Kiosk.IKioskEventSink)___handlers[i]).OnConfirm(Caption, Items);
        }
      }
      finally {
        ___localDisposer.Dispose();
      }
    }
    
    [System.Reflection.Obfuscation(Exclude = true)]
    public static  void Invoke_OnSignature(RemObjects.SDK.IROEventSinkHandlers ___handlers, RemObjects.SDK.IMessage ___message) {
      string Caption = ___message.ReadAnsiString("Caption");
      for (int i = 0; i < ___handlers.Count; i++) {
      ((Kiosk.IKioskEventSink)___handlers[i]).OnSignature(Caption);
      }
    }
    
    [System.Reflection.Obfuscation(Exclude = true)]
    public static  void Invoke_OnWeightChange(RemObjects.SDK.IROEventSinkHandlers ___handlers, RemObjects.SDK.IMessage ___message) {
      // The weight arrives as an Ansi string and is passed to handlers unparsed; any conversion to
      // a number is left to the handler.
      string Weight = ___message.ReadAnsiString("Weight");
      for (int i = 0; i < ___handlers.Count; i++) {
      ((Kiosk.IKioskEventSink)___handlers[i]).OnWeightChange(Weight);
      }
    }
    
    [System.Reflection.Obfuscation(Exclude = true)]
    public static  void Invoke_OnMenu(RemObjects.SDK.IROEventSinkHandlers ___handlers, RemObjects.SDK.IMessage ___message) {
      ObjectDisposer ___localDisposer = new ObjectDisposer(1);
      try {
        // The OnMenu message holds no caption, only the Items array.
        Kiosk.MenuItem[] Items = (Kiosk.MenuItem[])___message.Read("Items", typeof(Kiosk.MenuItem[]), StreamingFormat.Default);
        ___localDisposer.Add(Items);
        for (int i = 0; i < ___handlers.Count; i++) {
        ((Kiosk.IKioskEventSink)___handlers[i]).OnMenu(Items);
        }
      }
      finally {
        ___localDisposer.Dispose();
      }
    }
    
    [System.Reflection.Obfuscation(Exclude = true)]
    public static  void Invoke_OnList(RemObjects.SDK.IROEventSinkHandlers ___handlers, RemObjects.SDK.IMessage ___message) {
      ObjectDisposer ___localDisposer = new ObjectDisposer(1);
      try {
        string Caption = ___message.ReadAnsiString("Caption");
        Kiosk.ListItem[] Items = (Kiosk.ListItem[])___message.Read("Items", typeof(Kiosk.ListItem[]), StreamingFormat.Default);
        ___localDisposer.Add(Items);
        for (int i = 0; i < ___handlers.Count; i++) {
        ((Kiosk.IKioskEventSink)___handlers[i]).OnList(Caption, Items);
        }
      }
      finally {
        ___localDisposer.Dispose();
      }
    }
    
    [System.Reflection.Obfuscation(Exclude = true)]
    public static  void Invoke_OnKeys(RemObjects.SDK.IROEventSinkHandlers ___handlers, RemObjects.SDK.IMessage ___message) {
      // The key text is read once and passed unchanged to every handler.
      string Keys = ___message.ReadAnsiString("Keys");
      for (int i = 0; i < ___handlers.Count; i++) {
      ((Kiosk.IKioskEventSink)___handlers[i]).OnKeys(Keys);
      }
    }
    #endregion
  }
}
