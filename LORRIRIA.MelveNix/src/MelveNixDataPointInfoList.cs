/*
 * Builds, once at construction, a catalogue of data-point descriptions by reflecting over the
 * public string fields of the object's runtime type, so a subclass declares its points as string
 * fields tagged with one of the nested Info attributes. Each tagged field's value becomes the
 * point's key, and its attribute supplies the Modbus type, register addresses, multiplier, units
 * and publish flag. An optional InfoBits attribute adds one extra point per enum value, addressed
 * by bit within the parent's register. A firmware-version tag on a field filters it against the
 * list's version.
 */
using System;

using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;

using LORRIRIA.Modbus;


///////////////////////////////////////////////////////////////////////////////////////////////////
namespace LORRIRIA.MelveNix
{


	public class MelveNixDataPointInfoList: System.Collections.Generic.IEnumerable<MelveNixDataPointInfo>
	{


		#region Protected Classes


		/// <summary>
		/// Defaults are UInt16, address 0, multiplier 1.0, bit 0, no units, published, and the full
		/// double range as the valid range; the derived constructors never set Bit, MinValid or
		/// MaxValid, so attributes built through them always report those defaults.
		/// </summary>
		public abstract class InfoAttribute: Attribute
		{

			protected string m_group = string.Empty;
			protected string m_description = string.Empty;
			protected ModbusDataType m_modbusDataType = ModbusDataType.UInt16;
			protected ushort m_lowAddress = (ushort)0;
			protected ushort m_highAddress = (ushort)0;
			protected double m_multiplier = 1.0;
			protected byte m_bit = (byte)0;
			protected Units m_units = Units.None;
			protected bool m_published = true;
			protected double m_minValid = double.MinValue;
			protected double m_maxValid = double.MaxValue;


			protected InfoAttribute() { }


			// Properties
			public byte Bit { get { return m_bit; } }
			public string Description { get { return m_description; } }
			public string Group { get { return m_group; } }
			public ushort HighAddress { get { return m_highAddress; } }
			public ushort LowAddress { get { return m_lowAddress; } }
			public ModbusDataType ModbusDataType { get { return m_modbusDataType; } }
			public double MaxValid { get { return m_maxValid; } }
			public double MinValid { get { return m_minValid; } }
			public double Multiplier { get { return m_multiplier; } }
			public bool Published { get { return m_published; } }
			public Units Units { get { return m_units; } }


		}


		public class UInt16InfoAttribute: InfoAttribute
		{

			/// <summary>
			/// A 16-bit value sits in one register, so low and high address get the same value; the
			/// shorter overloads fill in Units.None and published = true.
			/// </summary>
			public UInt16InfoAttribute(string group, string description, ushort address, Units units, bool published)
			{
				this.m_modbusDataType = ModbusDataType.UInt16;
				m_group = group;
				m_description = description;
				m_lowAddress = address;
				m_highAddress = address;
				m_units = units;
				m_published = published;
			}

			public UInt16InfoAttribute(string group, string description, ushort address, Units units): this(group, description, address, units, true) { }

			public UInt16InfoAttribute(string group, string description, ushort address, bool published): this(group, description, address, Units.None, published) { }

			public UInt16InfoAttribute(string group, string description, ushort address): this(group, description, address, Units.None, true) { }


		}


		public class UInt32InfoAttribute: InfoAttribute
		{

			/// <summary>
			/// Low and high register addresses are stored as given, with no check that they differ
			/// or are adjacent.
			/// </summary>
			public UInt32InfoAttribute(string group, string description, ushort lowAddress, ushort highAddress, Units units, bool published)
			{
				this.m_modbusDataType = ModbusDataType.UInt32;
				m_group = group;
				m_description = description;
				m_lowAddress = lowAddress;
				m_highAddress = highAddress;
				m_units = units;
				m_published = published;
			}

			public UInt32InfoAttribute(string group, string description, ushort lowAddress, ushort highAddress, Units units): this(group, description, lowAddress, highAddress, units, true) { }

			public UInt32InfoAttribute(string group, string description, ushort lowAddress, ushort highAddress): this(group, description, lowAddress, highAddress, Units.None, true) { }


		}


		public class Float16InfoAttribute: InfoAttribute
		{

			/// <summary>
			/// Only this kind sets a multiplier; the UInt16 and UInt32 attributes keep the default
			/// 1.0.
			/// </summary>
			public Float16InfoAttribute(string group, string description, ushort address, double multiplier, Units units, bool published)
			{
				this.m_modbusDataType = ModbusDataType.Float16;
				m_group = group;
				m_description = description;
				m_lowAddress = address;
				m_highAddress = address;
				m_multiplier = multiplier;
				m_units = units;
				m_published = published;
			}

			public Float16InfoAttribute(string group, string description, ushort address, double multiplier, Units units): this(group, description, address, multiplier, units, true) { }


		}


		/// <summary>
		/// Names an enum whose values become bit numbers inside the tagged point's register;
		/// CreateDataPointEnumBits reads only EnumType.
		/// </summary>
		public class InfoBitsAttribute: Attribute
		{


			private Type m_enumType;
			private bool m_published;


			public InfoBitsAttribute(Type enumType, bool published)
			{
				this.m_enumType = enumType;
				this.m_published = published;
			}

			public InfoBitsAttribute(Type enumType): this(enumType, true) { }


			public Type EnumType { get { return m_enumType; } }

		}


		/// <summary>
		/// Keyed by point name and sorted by the default string comparer, so Values, the int
		/// indexer and enumeration all follow key order; 100 is only the starting capacity.
		/// </summary>
		protected class DataPointInfoList: System.Collections.Generic.SortedList<string, MelveNixDataPointInfo>
		{


			public DataPointInfoList(): base(100) { }


		}


		#endregion
		// protected classes



		#region constructors


		public MelveNixDataPointInfoList(MelveNixProductID productID, string firmwareVersion)
		{

			m_productID = productID;
			m_firmwareVersion = new MelveNixFirmwareVersion(firmwareVersion);

			m_datapoints = new DataPointInfoList();

			// Runs after m_firmwareVersion and m_datapoints are set, because the scan reads both.
			// GetType() returns the runtime type, so a subclass's fields are scanned; its field
			// initialisers have already run, but its constructor body has not.
			CreateDataPoints(GetType());

		} // constructor(productID, firmwareVersion)


		public MelveNixDataPointInfoList(MelveNixProductID productID, MelveNixFirmwareVersion firmwareVersion): this(productID, firmwareVersion.ToString()) { }


		#endregion
		// constructors



		#region protected properties


		protected DataPointInfoList DataPoints { get { return m_datapoints; } }


		#endregion
		// protected properties


		
		#region virtual methods

		protected virtual void CreateCustomDataPoints()
		{
		} // CreateCustomDataPoints()


		#endregion
		// virtual methods


		#region private methods


		private MelveNixFirmwareVersion GetFieldFirmwareVersion(FieldInfo field)
		{

			// Reads only attributes declared on the field itself (inherit = false); with no tag,
			// or one not of the expected type, MaxValue is returned, so the field always passes
			// the filter in CreateDataPoints.
			object[] objecttypes = field.GetCustomAttributes(typeof(MelveNixFirmwareVersionAttribute), false);

			Debug.Assert(objecttypes.Length <= 1, string.Format("{0}: More than one MelveNixFirmwareVersion Attribute", field.Name));

			if (objecttypes.Length == 1)
			{

				MelveNixFirmwareVersionAttribute attribute = objecttypes[0] as MelveNixFirmwareVersionAttribute;

				if (attribute != null)
					return attribute.Version;

			} // if return list of specified object types


			// no specified types - assume all
			return MelveNixFirmwareVersion.MaxValue;

		} // GetFieldFirmwareVersion(field)



		private void CreateDataPoints(Type classType)
		{


			// A null or non-class type adds nothing and leaves the list empty.
			if (classType == null)
				return;


			if (!classType.IsClass)
				return;


			// With no flags, GetFields returns public instance and static fields; public static
			// fields declared on base classes are not returned, and the order of the result is not
			// guaranteed.
			FieldInfo[] fields = classType.GetFields();


			foreach(FieldInfo field in fields)
			{


				// get only string fields
				if (field.FieldType.IsInstanceOfType(string.Empty)== false)
					continue;


				// check firmware version
				MelveNixFirmwareVersion firmware = GetFieldFirmwareVersion(field);
				// A field is kept when its tag is at or above the list's version and skipped when
				// lower; untagged fields carry MaxValue and are always kept.
				if (firmware < this.FirmwareVersion)
					continue;


				// get point name.
				string dpName = field.Name;

				// get info attributes
				object[] infoAttributes = field.GetCustomAttributes(typeof(InfoAttribute), false);
				// Debug.Assert is removed from release builds; there a field with two Info
				// attributes fails the Length == 1 test below and yields no point.
				Debug.Assert(infoAttributes.Length <= 1, string.Format("{0}: More than one MelveNixDataPointAttribute", field.Name));


				//  if dp has an info attribute get it
				if (infoAttributes.Length == 1)
				{


					// get name from value of field
					string dpNameFromField = field.GetValue(field) as string;


					// get attribute
					InfoAttribute attribute = infoAttributes[0] as InfoAttribute;


					// create dp info
					MelveNixDataPointInfo datapoint = new MelveNixDataPointInfo(dpNameFromField, attribute);


					// add to collection
					if (m_datapoints.ContainsKey(dpNameFromField) == false)
					{
						// The key is the field's value, not its name; on a duplicate key the first
						// field in GetFields order wins, but bit points are still attempted for
						// the later field and added only under names not yet used.
						m_datapoints.Add(dpNameFromField, datapoint);
					}


					// create all data points for each enum value
					CreateDataPointEnumBits(field, datapoint);


				} // if datapoint has an info attribute

			} // foreach field

		} // CreateDataPoints(classType)


		/// <summary>
		/// For each enum value, adds a point named '&lt;parent key&gt;.&lt;enum name&gt;' with the
		/// parent's low address and group, the enum's numeric value as bit number and its
		/// Description text; e.g. parent 'Master.Status1' and enum member Fault = 3 give
		/// 'Master.Status1.Fault' at bit 3.
		/// </summary>
		void CreateDataPointEnumBits(FieldInfo field, MelveNixDataPointInfo dp)
		{


			object[] objects = field.GetCustomAttributes(typeof(InfoBitsAttribute), false);


			Debug.Assert(objects.Length <= 1, string.Format("{0}: More than one DataPointEnumBitsAttribute", field.Name));


			if (objects.Length == 1)
			{


				InfoBitsAttribute bitsAttribute = objects[0] as InfoBitsAttribute;


				Debug.Assert(bitsAttribute.EnumType != null, string.Format("{0}: DataPointEnumBitsAttribute EnumType is null", field.Name));
				// These asserts vanish in release builds; there, a null EnumType makes
				// Enum.GetValues throw ArgumentNullException, and a non-enum type makes it throw
				// ArgumentException, failing the constructor.
				Debug.Assert(bitsAttribute.EnumType.IsEnum, string.Format("{0}: DataPointEnumBitsAttribute EnumType is not an Enum", field.Name));


				foreach(object enumvalue in Enum.GetValues(bitsAttribute.EnumType))
				{


					Enum enm = enumvalue as Enum;
					// The value is used as a bit number, not a mask, so a member valued 8 means
					// bit 8; Convert.ToByte throws OverflowException for values below 0 or above
					// 255.
					byte bit = Convert.ToByte(enm);
					string dpName = string.Format("{0}.{1}", dp.Name, enm.ToString());
					string desc = EnumTool.GetDescription(enm);
					uint address = dp.LowAddress;


					if (m_datapoints.ContainsKey(dpName) == false)
					{
						m_datapoints.Add(dpName, new MelveNixDataPointInfo(dpName, dp.Group, desc, (ushort)address, bit, Units.None, true));
					}


				} // foreach enum


			} // if enum


		} // CreateDataPointEnumBits(field, dp)


		#endregion
		// private methods



		#region public static methods


		public static string BoilerNStatus1(byte boiler)
		{
			// The Boiler helpers append a fixed suffix through MemberNDataPoint and share its
			// zero-based member numbering.
			return MemberNDataPoint(boiler, "Status1");
		}

		public static string BoilerNStatus2(byte boiler)
		{
			return MemberNDataPoint(boiler, "Status2");
		}

		public static string BoilerNStatus3(byte boiler)
		{
			return MemberNDataPoint(boiler, "Status3");
		}

		public static string BoilerNStatus4(byte boiler)
		{
			return MemberNDataPoint(boiler, "Status4");
		}

		public static string BoilerNRuntime(byte boiler)
		{
			return MemberNDataPoint(boiler, "Runtime");
		}

		public static string BoilerNSupplyTemp(byte boiler)
		{
			return MemberNDataPoint(boiler, "SupplyTemp");
		}

		public static string BoilerNReturnTemp(byte boiler)
		{
			return MemberNDataPoint(boiler, "ReturnTemp");
		}

		public static string BoilerNCycles(byte boiler)
		{
			return MemberNDataPoint(boiler, "Cycles");
		}

		public static string BoilerNProductID(byte boiler)
		{
			return MemberNProductID(boiler);
		}

		public static string BoilerNFirmwareVersion(byte boiler)
		{
			return MemberNFirmwareVersion(boiler);
		}

		public static string MemberNDataPoint(byte member, string datapoint)
		{
			// Members are shown one-based: member 0 gives 'Member1.Runtime' and member 2 gives
			// 'Member3.Runtime', unless MelveNixMember.IsMaster(member) is true, which gives
			// 'Master.Runtime'; member + 1 is an int, so 255 yields 'Member256'.
			return string.Format(MelveNixMember.IsMaster(member) ? "Master.{1}" : "Member{0}.{1}", member + 1, datapoint);
		}

		public static string MemberNProductID(byte member)
		{
			return MemberNDataPoint(member, "ProductID");
		}

		public static string MemberNFirmwareVersion(byte member)
		{
			return MemberNDataPoint(member, "FirmwareVersion");
		}


		#endregion
		// public static methods



		#region public properties


		public bool Contains(string name)
		{
			return m_datapoints.ContainsKey(name);
		} // Contains(name)


		public int Count { get { return m_datapoints.Count; } }

		public MelveNixFirmwareVersion FirmwareVersion { get { return m_firmwareVersion; } }

		public MelveNixProductID ProductID { get { return m_productID; } }

		public MelveNixDataPointInfo this[string name]
		{
			get
			{
				// An unknown name throws KeyNotFoundException; Contains checks without throwing.
				return m_datapoints[name];
			} // get
		} // this[name]


		public MelveNixDataPointInfo this[int index]
		{
			get
			{
				// The index counts in key order, not the order the fields were declared; outside 0
				// to Count - 1 it throws ArgumentOutOfRangeException.
				return m_datapoints.Values[index];
			} // get
		} // this[index]


		#endregion
		// public properties



		#region public IEnumerable methods


		System.Collections.Generic.IEnumerator<MelveNixDataPointInfo> System.Collections.Generic.IEnumerable<MelveNixDataPointInfo>.GetEnumerator()
		{
			return m_datapoints.Values.GetEnumerator();
		}


		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return m_datapoints.Values.GetEnumerator();
		}



		#endregion
		// public IEnumerable methods



#pragma warning disable 0414


		private MelveNixProductID m_productID;

		private MelveNixFirmwareVersion m_firmwareVersion;

		/// <summary>
		/// Filled only by the constructor's scan; no public member adds or removes entries, though
		/// subclasses can reach it through DataPoints.
		/// </summary>
		private DataPointInfoList m_datapoints;


#pragma warning restore 0414

	} // class MelveNixDataPointInfoList


}
// LORRIRIA.MelveNix namespace
