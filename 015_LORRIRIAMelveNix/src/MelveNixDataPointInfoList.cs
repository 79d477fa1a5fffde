/*
 * Builds a tag-keyed catalogue of data point descriptions by reflecting over the public string
 * fields of the runtime type, so subclasses declare data points as string fields tagged with info
 * attributes. Each field's string value becomes a key in a sorted list, a firmware-version
 * attribute decides whether the field applies to this list's firmware, and a bits attribute adds
 * one extra entry per enum member that shares the parent's address. Nested attribute classes carry
 * the register layout, and static helpers compose member-specific tag names such as
 * Member3.SupplyTemp.
 */
using System;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

using LORRIRIA.Modbus;

namespace LORRIRIA.MelveNix
{
	public class MelveNixDataPointInfoList : IEnumerable<MelveNixDataPointInfo>
	{
		#region Private Fields

		private MelveNixProductID m_productID;
		private MelveNixFirmwareVersion m_firmwareVersion;
		private DataPointInfoList m_datapoints;

		#endregion

		#region Construction

		/// <summary>
		/// Fills the list during construction by reflecting over GetType(), the most derived type,
		/// so a subclass's fields are included; m_firmwareVersion is set first because
		/// CreateDataPoints compares each field against FirmwareVersion.
		/// </summary>
		public MelveNixDataPointInfoList(MelveNixProductID productID, string firmwareVersion)
		{
			m_productID = productID;
			m_firmwareVersion = new MelveNixFirmwareVersion(firmwareVersion);
			m_datapoints = new DataPointInfoList();

			CreateDataPoints(this.GetType());
		}

		/// <summary>
		/// The version is turned into its string form and parsed again by the other constructor.
		/// </summary>
		public MelveNixDataPointInfoList(MelveNixProductID productID, MelveNixFirmwareVersion firmwareVersion)
			: this(productID, firmwareVersion.ToString())
		{
		}

		#endregion

		#region Protected Methods

		/// <summary>
		/// Lets subclasses read or extend the list; keys are data point tags.
		/// </summary>
		protected DataPointInfoList DataPoints
		{
			get { return m_datapoints; }
		}

		// Override this to create a custom list
		protected virtual void CreateCustomDataPoints()
		{
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Returns the version from the field's single MelveNixFirmwareVersionAttribute, or
		/// MaxValue when there is none, so an untagged field is treated as valid up to the highest
		/// version.
		/// </summary>
		private MelveNixFirmwareVersion GetFieldFirmwareVersion(FieldInfo field)
		{
			object[] a = field.GetCustomAttributes(typeof(MelveNixFirmwareVersionAttribute), false);

			// The assertion only fires in debug builds; in release builds a field with two
			// attributes falls through to MaxValue because Length is not 1.
			Debug.Assert(a.Length <= 1, string.Format("{0}: More than one MelveNixFirmwareVersion Attribute", field.Name));

			if (a.Length == 1)
			{
				MelveNixFirmwareVersionAttribute attribute = a[0] as MelveNixFirmwareVersionAttribute;

				if (attribute != null)
					return attribute.Version;
			}

			return MelveNixFirmwareVersion.MaxValue;
		}

		//| Create datapoints by reflection.
		//| This method gets the known datapoints automatically.
		private void CreateDataPoints(Type classType)
		{
			// Validate Parameters
			if (classType == null) return;
			if (!classType.IsClass) return;

			// Get all the DataPoint Fields
			FieldInfo[] fields = classType.GetFields();

			foreach (FieldInfo field in fields)
			{
				// Check for correct FirmwareVersion
				MelveNixFirmwareVersion firmwareVersion = GetFieldFirmwareVersion(field);

				// IsInstanceOfType(string.Empty) keeps fields whose declared type can hold a
				// string, such as string itself.
				if (!field.FieldType.IsInstanceOfType(string.Empty)) continue; // If not a string but some other field type, skip this field cause we don't know what to do with it
				// A field whose tagged version compares below this list's FirmwareVersion is
				// skipped, e.g. a field tagged 2.0 is left out of a list for firmware 3.0 but
				// included for 1.5.
				if (firmwareVersion < this.FirmwareVersion) continue; // If FirmwareVersion is lower then this one, skip this field

				string name = field.Name;
				object[] a = field.GetCustomAttributes(typeof(InfoAttribute), false);

				Debug.Assert(a.Length <= 1, string.Format("{0}: More than one MelveNixDataPointAttribute", field.Name));

				// Only fields carrying exactly one InfoAttribute subclass become data points,
				// keyed by the field's string value rather than its name.
				if (a.Length == 1)
				{
					// GetValue ignores its argument for static fields, including const ones, so
					// the tag is the value the field was declared with.
					string tag = field.GetValue(field) as string;
					InfoAttribute attribute = a[0] as InfoAttribute;
					MelveNixDataPointInfo datapointInfo = new MelveNixDataPointInfo(tag, attribute);

					// On a duplicate tag the first entry stays, yet bit entries are still
					// generated below from this later field's attributes.
					if (!m_datapoints.ContainsKey(tag))
					{
						m_datapoints.Add(tag, datapointInfo);
					}

					CreateDataPointEnumBits(field, datapointInfo);
				}
			}
		}

		/// <summary>
		/// For a field with an InfoBitsAttribute, adds one entry per enum member named
		/// parent.member, at the parent's LowAddress, with the member's numeric value, a
		/// description from EnumTool and no units; e.g. parent Status1 at address 40 with member
		/// Flame = 3 yields Status1.Flame at address 40 with value 3.
		/// </summary>
		private void CreateDataPointEnumBits(FieldInfo field, MelveNixDataPointInfo dp)
		{
			object[] attributes = field.GetCustomAttributes(typeof(InfoBitsAttribute), false);

			Debug.Assert(attributes.Length <= 1, string.Format("{0}: More than one DataPointEnumBitsAttribute", field.Name));

			if (attributes.Length == 1)
			{
				InfoBitsAttribute attribute = attributes[0] as InfoBitsAttribute;

				Debug.Assert(attribute.EnumType != null, string.Format("{0}: DataPointEnumBitsAttribute EnumType is null", field.Name));
				Debug.Assert(attribute.EnumType.IsEnum, string.Format("{0}: DataPointEnumBitsAttribute EnumType is not an Enum", field.Name));

				foreach (object o in Enum.GetValues(attribute.EnumType))
				{
					Enum em = o as Enum;
					// Convert.ToByte throws OverflowException for member values outside 0 to 255.
					byte value = Convert.ToByte(em);
					string tag = String.Format("{0}.{1}", dp.Name, em.ToString());
					string description = EnumTool.GetDescription(em);
					uint mask = dp.LowAddress;

					// A tag already in the list is left untouched.
					if (!m_datapoints.ContainsKey(tag))
					{
						m_datapoints.Add(
							tag,
							new MelveNixDataPointInfo(
								tag,
								dp.Group,
								description,
								(ushort)mask,
								value,
								(Units)Units.None,
								true
							)
						);
					}
				}
			}
		}

		#endregion

		#region Statics

		/// <summary>
		/// Base for the register-layout attributes; the defaults describe one Word at address 0
		/// with multiplier 1, no units, published, and a valid range spanning all doubles.
		/// Subclasses assign these fields only in their constructors and there are no setters, so
		/// values are fixed per declaration.
		/// </summary>
		public abstract class InfoAttribute : Attribute
		{
			protected string m_group = string.Empty;
			protected string m_description = string.Empty;
			protected ModbusDataType m_modbusDataType = ModbusDataType.Word;
			protected ushort m_lowAddress = 0;
			protected ushort m_highAddress = 0;
			protected double m_multiplier = 1.0;
			protected byte m_bit = 0;
			protected Units m_units = Units.None;
			protected bool m_published = true;
			protected double m_minValid = double.MinValue;
			protected double m_maxValid = double.MaxValue;

			protected InfoAttribute()
			{
			}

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

		/// <summary>
		/// Single-register Word: low and high address are the same, and the shorter overloads
		/// default units to None and published to true.
		/// </summary>
		public class UInt16InfoAttribute : InfoAttribute
		{
			public UInt16InfoAttribute(string group, string description, ushort address, Units units, bool published)
			{
				m_modbusDataType = ModbusDataType.Word;
				m_group = group;
				m_description = description;
				m_lowAddress = address;
				m_highAddress = address;
				m_units = units;
				m_published = published;
			}

			public UInt16InfoAttribute(string group, string description, ushort address, Units units)
				: this(group, description, address, units, true)
			{
			}

			public UInt16InfoAttribute(string group, string description, ushort address, bool published)
				: this(group, description, address, Units.None, published)
			{
			}

			public UInt16InfoAttribute(string group, string description, ushort address)
				: this(group, description, address, Units.None, true)
			{
			}
		}

		/// <summary>
		/// Two-register value marked Unsigned, with the low and high addresses both supplied by the
		/// caller.
		/// </summary>
		public class UInt32InfoAttribute : InfoAttribute
		{
			public UInt32InfoAttribute(string group, string description, ushort lowAddress, ushort highAddress, Units units, bool published)
			{
				m_modbusDataType = ModbusDataType.Unsigned;
				m_group = group;
				m_description = description;
				m_lowAddress = lowAddress;
				m_highAddress = highAddress;
				m_units = units;
				m_published = published;
			}

			public UInt32InfoAttribute(string group, string description, ushort lowAddress, ushort highAddress, Units units)
				: this(group, description, lowAddress, highAddress, units, true)
			{
			}

			public UInt32InfoAttribute(string group, string description, ushort lowAddress, ushort highAddress )
				: this(group, description, lowAddress, highAddress, Units.None, true)
			{
			}
		}

		/// <summary>
		/// Single register marked Float; the only shown subclass that sets a multiplier, while the
		/// others keep 1.0.
		/// </summary>
		public class Float16InfoAttribute : InfoAttribute
		{
			public Float16InfoAttribute(string group, string description, ushort address, double multiplier, Units units, bool published)
			{
				m_modbusDataType = ModbusDataType.Float;
				m_group = group;
				m_description = description;
				m_lowAddress = address;
				m_highAddress = address;
				m_multiplier = multiplier;
				m_units = units;
				m_published = published;
			}

			public Float16InfoAttribute(string group, string description, ushort address, double multiplier, Units units)
				: this(group, description, address, multiplier, units, true)
			{
			}
		}

		//| Declare enum value's bit contents.
		[AttributeUsage(AttributeTargets.Field)]
		public class InfoBitsAttribute : Attribute
		{
			private Type m_enumType;
			private bool m_published;

			public InfoBitsAttribute(Type enumType, bool published)
			{
				m_enumType = enumType;
				m_published = published;
			}

			public InfoBitsAttribute(Type enumType)
				: this(enumType, true)
			{
			}

			public Type EnumType { get { return m_enumType; } }
		}

		//| Normal datapoints.
		protected class DataPointInfoList : SortedList<string, MelveNixDataPointInfo>
		{
			/// <summary>
			/// Sorted by tag with the default string comparer, so positional indexing and
			/// enumeration follow key order; 100 is only the initial capacity.
			/// </summary>
			public DataPointInfoList()
				: base(100)
			{
			}
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Each Boiler helper forwards a fixed suffix to MemberNDataPoint.
		/// </summary>
		public static string BoilerNStatus1(byte boiler) { return MemberNDataPoint(boiler, "Status1"); }
		public static string BoilerNStatus2(byte boiler) { return MemberNDataPoint(boiler, "Status2"); }
		public static string BoilerNStatus3(byte boiler) { return MemberNDataPoint(boiler, "Status3"); }
		public static string BoilerNStatus4(byte boiler) { return MemberNDataPoint(boiler, "Status4"); }
		public static string BoilerNRuntime(byte boiler) { return MemberNDataPoint(boiler, "Runtime"); }
		public static string BoilerNSupplyTemp(byte boiler) { return MemberNDataPoint(boiler, "SupplyTemp"); }
		public static string BoilerNReturnTemp(byte boiler) { return MemberNDataPoint(boiler, "ReturnTemp"); }
		public static string BoilerNCycles(byte boiler) { return MemberNDataPoint(boiler, "Cycles"); }
		public static string BoilerNProductID(byte boiler) { return MemberNProductID(boiler); }
		public static string BoilerNFirmwareVersion(byte boiler) { return MemberNFirmwareVersion(boiler); }

		/// <summary>
		/// Master members get Master.point and the number is ignored; others get Member with a
		/// one-based number, e.g. member 2 with SupplyTemp gives Member3.SupplyTemp when
		/// IsMaster(2) is false. member + 1 is computed as int, so 255 gives Member256.
		/// </summary>
		public static string MemberNDataPoint(byte member, string datapoint)
		{
			string format = MelveNixMember.IsMaster(member) ? "Master.{1}" : "Member{0}.{1}";

			return string.Format(format, member + 1, datapoint);
		}

		public static string MemberNProductID(byte member)
		{
			return MemberNDataPoint(member, "ProductID");
		}

		public static string MemberNFirmwareVersion(byte member)
		{
			return MemberNDataPoint(member, "FirmwareVersion" );
		}

		public bool Contains(string name)
		{
			return m_datapoints.ContainsKey(name);
		}

		#endregion

		#region Public Properties

		public int Count { get { return m_datapoints.Count; } }
		public MelveNixFirmwareVersion FirmwareVersion { get { return m_firmwareVersion; } }
		public MelveNixProductID ProductID { get { return m_productID; } }

		/// <summary>
		/// The SortedList indexer throws KeyNotFoundException for an unknown name, so check with
		/// Contains first.
		/// </summary>
		public MelveNixDataPointInfo this[string name]
		{
			get { return m_datapoints[name]; }
		}

		/// <summary>
		/// Position follows sorted tag order, not the order fields were declared in.
		/// </summary>
		public MelveNixDataPointInfo this[int index]
		{
			get { return m_datapoints.Values[index]; }
		}

		#endregion

		#region IEnumerable<MelveNixDataPointInfo> Members

		/// <summary>
		/// Both enumerators yield values in sorted tag order.
		/// </summary>
		IEnumerator<MelveNixDataPointInfo> IEnumerable<MelveNixDataPointInfo>.GetEnumerator()
		{
			return m_datapoints.Values.GetEnumerator();
		}

		#endregion

		#region IEnumerable Members

		IEnumerator IEnumerable.GetEnumerator()
		{
			return m_datapoints.Values.GetEnumerator();
		}

		#endregion
	}
}
