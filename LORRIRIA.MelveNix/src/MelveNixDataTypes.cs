using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace LORRIRIA.MelveNix
{
  /// <summary>
  /// Thrown by MelveNixDbTypeTool when a type has no mapping in one direction or the other.
  /// </summary>
  public class MelveNixDbTypeException: ApplicationException
  {
       public                     MelveNixDbTypeException        (string        message)
                                    : base (message)
    {
    }
  }

  /// <summary>
  /// Placed on MelveNixDbType members to name the CLR type they map to. A member without it maps to
  /// Object.
  /// </summary>
  public class SystemTypeAttribute: Attribute
  {
    private             Type                  m_type                = null;

         public                              SystemTypeAttribute   (Type          systemType)
    {
      m_type                      = systemType;
    }

    public              Type                  Type                  {get {return m_type;}}
  }

  /// <summary>
  /// Placed on MelveNixDbType members. ToSqlDbType throws for a member that does not have it.
  /// </summary>
  public class SqlDbTypeAttribute: Attribute
  {
    private             SqlDbType             m_type;

         public                              SqlDbTypeAttribute    (SqlDbType     type)
    {
      m_type                      = type;
    }

    public              SqlDbType             Type                  {get {return m_type;}}
  }

  /// <summary>
  /// Placed on MelveNixDbType members. ToOleDbType throws for a member that does not have it.
  /// </summary>
  public class OleDbTypeAttribute: Attribute
  {
    private             OleDbType             m_type;

         public                              OleDbTypeAttribute    (OleDbType     type)
    {
      m_type                      = type;
    }

    public              OleDbType             Type                    {get {return m_type;}}
  }

  /// <summary>
  /// Placed on MelveNixDbType members. A member without it counts as not numeric.
  /// </summary>
  public class IsNumericAttribute: Attribute
  {
    private             bool                  m_numeric;

         public                              IsNumericAttribute    (bool  numeric)
    {
      m_numeric                   = numeric;
    }

    public              bool                  Numeric               {get {return m_numeric;}}
  }

  public static class MelveNixDbTypeTool
  {
    /// <summary>
    /// Built once by the static constructor and only read afterwards.
    /// </summary>
    private static    Dictionary <MelveNixDbType, Type>    m_toSystemTypeMap;
    private static    Dictionary <Type, MelveNixDbType>    m_fromSystemTypeMap;

    static  MelveNixDbTypeTool     ()
    {
      // Both maps are sized to the number of enum values, which is the most entries either can
      // hold.
      int                                         count         = Enum.GetValues (typeof (MelveNixDbType)).Length;

      m_toSystemTypeMap           = new Dictionary <MelveNixDbType, Type> (count);
      m_fromSystemTypeMap         = new Dictionary <Type, MelveNixDbType> (count);
      LoadSystemTypeMaps ();
    }

    /// <summary>
    /// Every enum value gets a forward entry. In the reverse map, the first value in enum order
    /// wins for each CLR type, so later values that share a type can never be the result of
    /// ToMelveNixDbType.
    /// </summary>
    private     static  void  LoadSystemTypeMaps      ()
    {
      // get the runtime type of this enum
      Type                                        lorririaDataType       = typeof (MelveNixDbType);

      // get the type object for the System.Object
      Type                                        objectType        = typeof (Object);

      // get the values for each LORRIRIA data type
      Array                                       values            = Enum.GetValues (lorririaDataType);

      // iterate through the values of the LORRIRIA data types
      MelveNixDbType                               lorririaDataTypeValue;
      // The field is found by the value's name. If two enum names share one numeric value,
      // ToString returns only one of those names, and Add would then throw on the duplicate key
      // inside the static constructor.
      System.Reflection.FieldInfo                 fieldInfo;
      SystemTypeAttribute[]                       attributes;
      Type                                        objectSystemType;
      // Enum.GetValues returns values in ascending order of their numbers, so that order decides
      // which value wins in the reverse map.
      foreach  (Object i in values)
      {
        // get the current value of the LORRIRIA data type
        lorririaDataTypeValue          = (MelveNixDbType) i;

        // get the name of the value and find the corresponding variable
        fieldInfo                 = lorririaDataType.GetField (lorririaDataTypeValue.ToString ());

        // get the attributes associated with the value
        attributes                = (SystemTypeAttribute[]) fieldInfo.GetCustomAttributes (
                                      typeof (SystemTypeAttribute), false);

        // if the current LORRIRIA data type doesn't have a SystemTypeAttribute then assign the objectType variable
        objectSystemType          = attributes.Length == 0 ? objectType : attributes[0].Type;

        // add the system type value to the map
        m_toSystemTypeMap.Add (lorririaDataTypeValue, objectSystemType);

        // add a reverse entry to the type map if an entry doesn't already exist
        if  (!m_fromSystemTypeMap.ContainsKey (objectSystemType))
        {
          // Every member without a SystemTypeAttribute maps to Object, so Object maps back only to
          // the first such member.
          m_fromSystemTypeMap.Add (objectSystemType, lorririaDataTypeValue);
        }
      }
    }

    /// <summary>
    /// Reads the attribute through reflection on every call, nothing is cached. GetField returns
    /// null for a value that has no named member, so such a value throws a NullReferenceException.
    /// </summary>
    public        static  bool  IsNumeric               (this MelveNixDbType   dataType)
    {
      // get the runtime type of the LORRIRIA data type enum
      Type                                        typeOfLORRIRIAType     = typeof (MelveNixDbType);

      // get the variable info object that corresponds to the given data type value
      System.Reflection.FieldInfo	                fieldInfo         = typeOfLORRIRIAType.GetField (dataType.ToString ());

      // get the attributes associated with the given data type value
      IsNumericAttribute[]                        attributes        = (IsNumericAttribute[]) fieldInfo.GetCustomAttributes (
                                                                        typeof (IsNumericAttribute), false);

      // return the first attribute or false if none were found
      return attributes.Length == 0 ? false : attributes[0].Numeric;
    }

    /// <summary>
    /// The same lookup as TryToMelveNixDbType, but this one throws instead of returning false.
    /// </summary>
    public        static  MelveNixDbType           ToMelveNixDbType       (Type          systemType)
    {
      if  (m_fromSystemTypeMap.ContainsKey (systemType))
      {
        return m_fromSystemTypeMap[systemType];
      }
      else
      {
        string                                    message       = string.Format (
                                                                        "An LORRIRIADataType has not been defined for {0}.",
                                                                        systemType.ToString ());
        throw new MelveNixDbTypeException (message);
      }
    }

    /// <summary>
    /// dataType is left unchanged when this returns false, so the caller's starting value stands as
    /// the default.
    /// </summary>
    public        static  bool          TryToMelveNixDbType    (Type          systemType,
                                                               ref MelveNixDbType  dataType)
    {
      if  (!m_fromSystemTypeMap.ContainsKey (systemType))                     return false;

      dataType                    = m_fromSystemTypeMap[systemType];
      return true;
    }

    /// <summary>
    /// A value that is not a named member gives a null FieldInfo and fails with a
    /// NullReferenceException, not a MelveNixDbTypeException.
    /// </summary>
    public        static  OleDbType               ToOleDbType           (this MelveNixDbType   dataType)
    {
      // get the runtime type of the LORRIRIA data type enum
      Type                                        typeOfLORRIRIAType     = typeof (MelveNixDbType);

      // get the variable info object that corresponds to the given data type value
      System.Reflection.FieldInfo	                fieldInfo         = typeOfLORRIRIAType.GetField (dataType.ToString ());

      // get the attributes associated with the given data type value
      OleDbTypeAttribute[]                        attributes        = (OleDbTypeAttribute[]) fieldInfo.GetCustomAttributes (
                                                                        typeof (OleDbTypeAttribute), false);

      // if no valid attribute was found then throw an exception
      if  (attributes.Length == 0)
      {
        string                                    message           = string.Format (
                                                                          "An OleDbType has not been defined for {0}.",
                                                                          dataType.ToString ());
        throw new MelveNixDbTypeException (message);
      }

      // return the type of the first attribute
      return attributes[0].Type;
    }

    /// <summary>
    /// A value that is not a named member gives a null FieldInfo and fails with a
    /// NullReferenceException, not a MelveNixDbTypeException.
    /// </summary>
    public        static  SqlDbType               ToSqlDbType           (this MelveNixDbType   dataType)
    {
      // get the runtime type of the LORRIRIA data type enum
      Type                                        typeOfLORRIRIAType     = typeof (MelveNixDbType);

      // get the variable info object that corresponds to the given data type value
      System.Reflection.FieldInfo	                fieldInfo         = typeOfLORRIRIAType.GetField (dataType.ToString ());

      // get the attributes associated with the given data type value
      SqlDbTypeAttribute[]                        attributes        = (SqlDbTypeAttribute[]) fieldInfo.GetCustomAttributes (
                                                                        typeof (SqlDbTypeAttribute), false);

      // if no valid attribute was found then throw an exception
      if  (attributes.Length == 0)
      {
        string                                    message           = string.Format (
                                                                          "An SqlDbType has not been defined for {0}.",
                                                                          dataType.ToString ());
        throw new MelveNixDbTypeException (message);
      }

      // return the type of the first attribute
      return attributes[0].Type;
    }

    /// <summary>
    /// Every named enum value is in the map, so this throws only for a numeric value that has no
    /// name.
    /// </summary>
    public        static  Type          ToSystemType          (this MelveNixDbType    lorririaDataType)
    {
      if  (m_toSystemTypeMap.ContainsKey (lorririaDataType))
      {
        return m_toSystemTypeMap[lorririaDataType];
      }
      else
      {
        string                                    message         = string.Format (
                                                                          "An SystemType has not been defined for {0}.",
                                                                          lorririaDataType.ToString ());
        throw new MelveNixDbTypeException (message);
      }
    }

    /// <summary>
    /// This is a fixed table, not driven by the attributes. Several Modbus types share one result,
    /// for example Int16 and Float32 both give Real, so the mapping cannot be reversed. Anything
    /// not listed gives None.
    /// </summary>
    public                static  MelveNixDbType  FromModbusDataType        (LORRIRIA.Modbus.ModbusDataType modbusDataType)
    {
      switch  (modbusDataType)
      {
        case  LORRIRIA.Modbus.ModbusDataType.Bit:              return  MelveNixDbType.Bit;
        case  LORRIRIA.Modbus.ModbusDataType.UInt16:           return  MelveNixDbType.Integer;
        case  LORRIRIA.Modbus.ModbusDataType.UInt32:           return  MelveNixDbType.BigInt;
        case  LORRIRIA.Modbus.ModbusDataType.Int16:            return  MelveNixDbType.Real;
        case  LORRIRIA.Modbus.ModbusDataType.Float32:          return  MelveNixDbType.Real;
        case  LORRIRIA.Modbus.ModbusDataType.Int32:            return  MelveNixDbType.Float;
        default:                                          return  MelveNixDbType.None;
      }
    }
  }
}
