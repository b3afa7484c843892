/*
 * Defines four data types that a RemObjects SDK service exchanges, each paired with an activator
 * that the SDK uses to create an empty instance before filling it from a stream. Every property
 * setter stores its value and then raises a change notification carrying the property name.
 * ReadComplex and WriteComplex stream the fields in one of two orders, chosen by the serializer's
 * RecordStrictOrder flag. When the flag is set they use declaration order; otherwise they sort by
 * field name. A reader and a writer must take the same branch, so that a serializer reading by
 * position puts each value back into the property it came from.
 */
using System;
using RemObjects.SDK;
using RemObjects.SDK.Server;
using RemObjects.SDK.Types;
using SELTATRO;

namespace SELTATRO
{
  /// <summary>
  /// Summary for Parameter
  /// </summary>
  [RemObjects.SDK.Remotable(ActivatorClass=typeof(SELTATRO.Parameter_Activator))]
  [System.Reflection.Obfuscation(Exclude = true)]
  public class Parameter : RemObjects.SDK.Types.ComplexType
  {
    // summary for property Name
    private System.String __Name;

    // summary for property Value
    private System.String __Value;

    // summary for property DataType
    private System.String __DataType;

    /// <summary>
    /// The attribute marks this string for the ANSI string format, matching the ReadAnsiString and
    /// WriteAnsiString calls below.
    /// </summary>
    [StreamAs(StreamingFormat.AnsiString)]
    public virtual System.String Name
    {
      get{ return __Name;}

      // The notification passes the property name as a literal string, so renaming the property
      // means changing this string too.
      set { __Name = value; TriggerPropertyChanged("Name");}
    }

    [StreamAs(StreamingFormat.AnsiString)]
    public virtual System.String Value
    {
      get{ return __Value;}

      set { __Value = value; TriggerPropertyChanged("Value");}
    }

    [StreamAs(StreamingFormat.AnsiString)]
    public virtual System.String DataType
    {
      get{ return __DataType;}

      set { __DataType = value; TriggerPropertyChanged("DataType");}
    }

    public override void ReadComplex(RemObjects.SDK.Serializer aSerializer)
    {
      // The strict branch follows declaration order; the other sorts by name, which moves DataType
      // to the front.
      if (aSerializer.RecordStrictOrder)
      {
        Name = aSerializer.ReadAnsiString(("Name"));
        Value = aSerializer.ReadAnsiString(("Value"));
        DataType = aSerializer.ReadAnsiString(("DataType"));
      }
      else
      {
        DataType = aSerializer.ReadAnsiString(("DataType"));
        Name = aSerializer.ReadAnsiString(("Name"));
        Value = aSerializer.ReadAnsiString(("Value"));
      }
    }

    /// <summary>
    /// Must mirror ReadComplex in both branches; a new field has to appear at matching positions in
    /// all four sequences.
    /// </summary>
    public override void WriteComplex(RemObjects.SDK.Serializer aSerializer)
    {
      if (aSerializer.RecordStrictOrder)
      {
        aSerializer.WriteAnsiString(("Name"), Name);
        aSerializer.WriteAnsiString(("Value"), Value);
        aSerializer.WriteAnsiString(("DataType"), DataType);
      }
      else
      {
        aSerializer.WriteAnsiString(("DataType"), DataType);
        aSerializer.WriteAnsiString(("Name"), Name);
        aSerializer.WriteAnsiString(("Value"), Value);
      }
    }
  }

  /// <summary>
  /// Summary for Parameter_Activator
  /// </summary>
  [RemObjects.SDK.Activator]
  [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = false)]
  public class Parameter_Activator : RemObjects.SDK.TypeActivator
  {
    public override Object CreateInstance()
    {
      // Returns an instance with every field unset; the serializer fills it afterwards through
      // ReadComplex.
      return new SELTATRO.Parameter();
    }
  }

  /// <summary>
  /// Summary for ServerResponse
  /// </summary>
  [RemObjects.SDK.Remotable(ActivatorClass=typeof(SELTATRO.ServerResponse_Activator))]
  [System.Reflection.Obfuscation(Exclude = true)]
  public class ServerResponse : RemObjects.SDK.Types.ComplexType
  {
    // summary for property Error
    private System.String __Error;

    // summary for property Data
    private RemObjects.SDK.Types.Binary __Data;

    // summary for property Result
    private int __Result;

    [StreamAs(StreamingFormat.AnsiString)]
    public virtual System.String Error
    {
      get{ return __Error;}

      set { __Error = value; TriggerPropertyChanged("Error");}
    }

    /// <summary>
    /// Has no StreamAs attribute, because the binary payload goes through the generic Read and
    /// Write with the default streaming format.
    /// </summary>
    public virtual RemObjects.SDK.Types.Binary Data
    {
      get{ return __Data;}

      set { __Data = value; TriggerPropertyChanged("Data");}
    }

    /// <summary>
    /// Streamed as a 32-bit integer through ReadInt32 and WriteInt32.
    /// </summary>
    public virtual int Result
    {
      get{ return __Result;}

      set { __Result = value; TriggerPropertyChanged("Result");}
    }

    public override void ReadComplex(RemObjects.SDK.Serializer aSerializer)
    {
      if (aSerializer.RecordStrictOrder)
      {
        Error = aSerializer.ReadAnsiString(("Error"));
        // The generic Read returns object, so the result is cast to Binary; the same generic call
        // reads both enums in PrinterSettings.
        Data = (RemObjects.SDK.Types.Binary)aSerializer.Read(("Data"), typeof(RemObjects.SDK.Types.Binary), StreamingFormat.Default);
        Result = aSerializer.ReadInt32(("Result"));
      }
      else
      {
        // Sorted by name, Data comes before Error, so these two swap places between the branches
        // while Result stays last.
        Data = (RemObjects.SDK.Types.Binary)aSerializer.Read(("Data"), typeof(RemObjects.SDK.Types.Binary), StreamingFormat.Default);
        Error = aSerializer.ReadAnsiString(("Error"));
        Result = aSerializer.ReadInt32(("Result"));
      }
    }

    public override void WriteComplex(RemObjects.SDK.Serializer aSerializer)
    {
      if (aSerializer.RecordStrictOrder)
      {
        aSerializer.WriteAnsiString(("Error"), Error);
        aSerializer.Write(("Data"), Data, typeof(RemObjects.SDK.Types.Binary), StreamingFormat.Default);
        aSerializer.WriteInt32(("Result"), Result);
      }
      else
      {
        // Same name-sorted sequence as the non-strict branch of ReadComplex, so the two sides stay
        // aligned.
        aSerializer.Write(("Data"), Data, typeof(RemObjects.SDK.Types.Binary), StreamingFormat.Default);
        aSerializer.WriteAnsiString(("Error"), Error);
        aSerializer.WriteInt32(("Result"), Result);
      }
    }
  }

  /// <summary>
  /// Summary for ServerResponse_Activator
  /// </summary>
  [RemObjects.SDK.Activator]
  [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = false)]
  public class ServerResponse_Activator : RemObjects.SDK.TypeActivator
  {
    public override Object CreateInstance()
    {
      // Lets the SDK create a response object when one arrives in a stream.
      return new SELTATRO.ServerResponse();
    }
  }

  /// <summary>
  /// Summary for TFileInfo
  /// </summary>
  [RemObjects.SDK.Remotable(ActivatorClass=typeof(SELTATRO.TFileInfo_Activator))]
  [System.Reflection.Obfuscation(Exclude = true)]
  public class TFileInfo : RemObjects.SDK.Types.ComplexType
  {
    // summary for property Filename
    private System.String __Filename;

    // summary for property FileTypeName
    private System.String __FileTypeName;

    // summary for property FileSize
    private long __FileSize;

    [StreamAs(StreamingFormat.AnsiString)]
    public virtual System.String Filename
    {
      get{ return __Filename;}

      set { __Filename = value; TriggerPropertyChanged("Filename");}
    }

    [StreamAs(StreamingFormat.AnsiString)]
    public virtual System.String FileTypeName
    {
      get{ return __FileTypeName;}

      set { __FileTypeName = value; TriggerPropertyChanged("FileTypeName");}
    }

    /// <summary>
    /// Carried as a 64-bit value through ReadInt64 and WriteInt64, so sizes beyond the 32-bit range
    /// survive the round trip.
    /// </summary>
    public virtual long FileSize
    {
      get{ return __FileSize;}

      set { __FileSize = value; TriggerPropertyChanged("FileSize");}
    }

    public override void ReadComplex(RemObjects.SDK.Serializer aSerializer)
    {
      if (aSerializer.RecordStrictOrder)
      {
        Filename = aSerializer.ReadAnsiString(("Filename"));
        FileTypeName = aSerializer.ReadAnsiString(("FileTypeName"));
        FileSize = aSerializer.ReadInt64(("FileSize"));
      }
      else
      {
        // The name order here ignores case: "Filename", "FileSize" and "FileTypeName" first differ
        // at n, s and t, so FileSize falls in the middle.
        Filename = aSerializer.ReadAnsiString(("Filename"));
        FileSize = aSerializer.ReadInt64(("FileSize"));
        FileTypeName = aSerializer.ReadAnsiString(("FileTypeName"));
      }
    }

    public override void WriteComplex(RemObjects.SDK.Serializer aSerializer)
    {
      if (aSerializer.RecordStrictOrder)
      {
        aSerializer.WriteAnsiString(("Filename"), Filename);
        aSerializer.WriteAnsiString(("FileTypeName"), FileTypeName);
        aSerializer.WriteInt64(("FileSize"), FileSize);
      }
      else
      {
        // Writes in the same order that the matching ReadComplex branch reads, so FileSize stays
        // second in both.
        aSerializer.WriteAnsiString(("Filename"), Filename);
        aSerializer.WriteInt64(("FileSize"), FileSize);
        aSerializer.WriteAnsiString(("FileTypeName"), FileTypeName);
      }
    }
  }

  /// <summary>
  /// Summary for TFileInfo_Activator
  /// </summary>
  [RemObjects.SDK.Activator]
  [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = false)]
  public class TFileInfo_Activator : RemObjects.SDK.TypeActivator
  {
    public override Object CreateInstance()
    {
      // Creates the empty TFileInfo that ReadComplex then fills.
      return new SELTATRO.TFileInfo();
    }
  }
  /// <summary>
  /// Summary for PrinterSettings
  /// </summary>
  [RemObjects.SDK.Remotable(ActivatorClass=typeof(SELTATRO.PrinterSettings_Activator))]
  [System.Reflection.Obfuscation(Exclude = true)]
  public class PrinterSettings : RemObjects.SDK.Types.ComplexType
  {
    // summary for property Mode
    private SELTATRO.PortMode __Mode;

    // summary for property Parity
    private SELTATRO.DataParity __Parity;

    // summary for property DataBits
    private int __DataBits;

    // summary for property Port
    private int __Port;

    // summary for property Host
    private System.String __Host;

    // summary for property BaudRate
    private int __BaudRate;

    /// <summary>
    /// Enum properties are streamed through the generic Read and Write with their enum type, since
    /// the serializer has no dedicated call for them.
    /// </summary>
    public virtual SELTATRO.PortMode Mode
    {
      get{ return __Mode;}

      set { __Mode = value; TriggerPropertyChanged("Mode");}
    }

    public virtual SELTATRO.DataParity Parity
    {
      get{ return __Parity;}

      set { __Parity = value; TriggerPropertyChanged("Parity");}
    }

    public virtual int DataBits
    {
      get{ return __DataBits;}

      set { __DataBits = value; TriggerPropertyChanged("DataBits");}
    }

    public virtual int Port
    {
      get{ return __Port;}

      set { __Port = value; TriggerPropertyChanged("Port");}
    }

    [StreamAs(StreamingFormat.AnsiString)]
    public virtual System.String Host
    {
      get{ return __Host;}

      set { __Host = value; TriggerPropertyChanged("Host");}
    }

    public virtual int BaudRate
    {
      get{ return __BaudRate;}

      set { __BaudRate = value; TriggerPropertyChanged("BaudRate");}
    }

    public override void ReadComplex(RemObjects.SDK.Serializer aSerializer)
    {
      if (aSerializer.RecordStrictOrder)
      {
        // Strict order follows the field declarations, starting with the two enums and ending with
        // BaudRate.
        Mode = (SELTATRO.PortMode)aSerializer.Read(("Mode"), typeof(SELTATRO.PortMode), StreamingFormat.Default);
        Parity = (SELTATRO.DataParity)aSerializer.Read(("Parity"), typeof(SELTATRO.DataParity), StreamingFormat.Default);
        DataBits = aSerializer.ReadInt32(("DataBits"));
        Port = aSerializer.ReadInt32(("Port"));
        Host = aSerializer.ReadAnsiString(("Host"));
        BaudRate = aSerializer.ReadInt32(("BaudRate"));
      }
      else
      {
        // Sorted by name, BaudRate comes first and Port last, so every field changes place between
        // the two branches.
        BaudRate = aSerializer.ReadInt32(("BaudRate"));
        DataBits = aSerializer.ReadInt32(("DataBits"));
        Host = aSerializer.ReadAnsiString(("Host"));
        Mode = (SELTATRO.PortMode)aSerializer.Read(("Mode"), typeof(SELTATRO.PortMode), StreamingFormat.Default);
        Parity = (SELTATRO.DataParity)aSerializer.Read(("Parity"), typeof(SELTATRO.DataParity), StreamingFormat.Default);
        Port = aSerializer.ReadInt32(("Port"));
      }
    }

    public override void WriteComplex(RemObjects.SDK.Serializer aSerializer)
    {
      if (aSerializer.RecordStrictOrder)
      {
        // Passing the enum type with the value tells the serializer how to encode it; the reading
        // side passes the same type to decode it.
        aSerializer.Write(("Mode"), Mode, typeof(SELTATRO.PortMode), StreamingFormat.Default);
        aSerializer.Write(("Parity"), Parity, typeof(SELTATRO.DataParity), StreamingFormat.Default);
        aSerializer.WriteInt32(("DataBits"), DataBits);
        aSerializer.WriteInt32(("Port"), Port);
        aSerializer.WriteAnsiString(("Host"), Host);
        aSerializer.WriteInt32(("BaudRate"), BaudRate);
      }
      else
      {
        // Keeps the name-sorted sequence of the non-strict read branch: BaudRate, DataBits, Host,
        // Mode, Parity, Port.
        aSerializer.WriteInt32(("BaudRate"), BaudRate);
        aSerializer.WriteInt32(("DataBits"), DataBits);
        aSerializer.WriteAnsiString(("Host"), Host);
        aSerializer.Write(("Mode"), Mode, typeof(SELTATRO.PortMode), StreamingFormat.Default);
        aSerializer.Write(("Parity"), Parity, typeof(SELTATRO.DataParity), StreamingFormat.Default);
        aSerializer.WriteInt32(("Port"), Port);
      }
    }
  }

  /// <summary>
  /// Summary for PrinterSettings_Activator
  /// </summary>
  [RemObjects.SDK.Activator]
  [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = false)]
  public class PrinterSettings_Activator : RemObjects.SDK.TypeActivator
  {
    public override Object CreateInstance()
    {
      // Creates an empty settings object; ReadComplex then fills its six fields.
      return new SELTATRO.PrinterSettings();
    }
  }

}
