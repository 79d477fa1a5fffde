/*
 * Converts numeric values between units of one kind by passing through that kind's base unit.
 * Convert calls ToBaseUnits and then FromBaseUnits. Each subclass handles its own units and sends
 * any other unit to the base class, which throws. Attribute classes carry metadata for units
 * values: system, category, SI prefix, display texts, and a converter type that is instantiated
 * when the attribute is built.
 */
using System;
using System.Reflection;
using System.Resources;

namespace LORRIRIA
{
	public class UnitsException : Exception
	{
		public UnitsException() : base() { }
		public UnitsException(string message) : base(message) { }
		public UnitsException(string message, Exception innerException) : base(message, innerException) { }
	}

	public class UnitsConverter
	{
		#region Properties

		/// <summary>
		/// Subclasses override this to name the unit that all of their conversions pass through.
		/// </summary>
		public virtual Units BaseUnits { get { return Units.None; } }

		#endregion
		#region Public Members

		public double Convert(double value, Units fromUnits, Units toUnits)
		{
			// Example with TemperatureUnitsConverter: 212 DegreesFahrenheit to Kelvin gives 100
			// after the base step, then 373.15.
			double baseValue = ToBaseUnits(value, fromUnits);
			return FromBaseUnits(baseValue, toUnits);
		}
		
		public virtual double FromBaseUnits(double baseValue, Units toUnits)
		{
			// Both directions throw a plain Exception naming the converter type and the two units
			// involved.
			throw new Exception(string.Format("{0}: Cannot convert from {1} to {2}.", GetType().Name, BaseUnits, toUnits));
		}
		
		public virtual double ToBaseUnits(double fromValue, Units fromUnits)
		{
			throw new Exception(string.Format("{0}: Cannot convert from {1} to {2}.", GetType().Name, fromUnits, BaseUnits));
		}

		#endregion
	}

	public class NoUnitsConverter : UnitsConverter
	{
		/// <summary>
		/// Identity converter: the unit arguments are ignored and values pass through unchanged, so
		/// it never throws.
		/// </summary>
		public override Units BaseUnits { get { return Units.None; } }
		public override double FromBaseUnits(double baseValue, Units toUnits)
		{
			return baseValue;
		}
		public override double ToBaseUnits(double fromValue, Units fromUnits)
		{
			return fromValue;
		}
	}

	public class TemperatureUnitsConverter : UnitsConverter
	{
		public override Units BaseUnits { get { return Units.DegreesCelcious; } }

		public override double FromBaseUnits(double baseValue, Units toUnits)
		{
			switch (toUnits)
			{
				case Units.DegreesCelcious: return baseValue;
				// From the Celsius base, 100 gives 212 Fahrenheit and 373.15 Kelvin.
				case Units.DegreesFahrenheit: return 1.8 * baseValue + 32.0;
				case Units.Kelvin: return baseValue + 273.15;
				default: return base.FromBaseUnits(baseValue, toUnits);
			}
		}
		public override double ToBaseUnits(double fromValue, Units fromUnits)
		{
			switch (fromUnits)
			{
				case Units.DegreesCelcious: return fromValue;
				// Inverse of the Fahrenheit formula in FromBaseUnits: 212 gives (5/9)×180 = 100.
				case Units.DegreesFahrenheit: return (5.0 / 9.0) * (fromValue - 32.0);
				case Units.Kelvin: return (fromValue - 273.15);
				default: return base.ToBaseUnits(fromValue, fromUnits);
			}
		}
	}

	public class LengthUnitsConverter : UnitsConverter
	{
		/// <summary>
		/// Factors to and from metres for the non-metric units: FromBaseUnits multiplies by the
		/// METERS_TO_ form and ToBaseUnits by the _TO_METERS form.
		/// </summary>
		const double YARDS_TO_METERS = 0.9144;
		const double METERS_TO_YARDS = 1.0936132983377078;
		const double METERS_TO_MILS = 39370.07874015748;
		const double METERS_TO_INCHES = 39.37007874015748;
		const double METERS_TO_FEET = 3.2808398950131235;
		const double METERS_TO_MILES = 0.0006213702974628171;
		const double MILS_TO_METERS = 2.54e-05;
		const double INCHES_TO_METERS = 0.0254;
		const double FEET_TO_METERS = 0.3048;
		const double MILES_TO_METERS = 1609.3463174586973;

		public override Units BaseUnits { get { return Units.Meters; } }

		public override double FromBaseUnits(double meters, Units toUnits)
		{
			switch (toUnits)
			{
				case Units.Meters: return meters;
				// Metric units scale by powers of ten; for example, 2500 millimetres enter as 2.5
				// metres and leave as 0.0025 kilometres.
				case Units.Millimeters: return meters * 1000.0;
				case Units.Centimeters: return meters * 100.0;
				case Units.Kilometers: return meters / 1000.0;
				case Units.Mils: return meters * METERS_TO_MILS;
				case Units.Inches: return meters * METERS_TO_INCHES;
				case Units.Feet: return meters * METERS_TO_FEET;
				case Units.Yards: return meters * METERS_TO_YARDS;
				case Units.Miles: return meters * METERS_TO_MILES;
			}
			// Units not listed in the switch fall through to the base class, which throws.
			return base.FromBaseUnits(meters, toUnits);
		}
		public override double ToBaseUnits(double fromValue, Units fromUnits)
		{
			switch (fromUnits)
			{
				case Units.Meters: return fromValue;
				case Units.Millimeters: return fromValue / 1000.0;
				case Units.Centimeters: return fromValue / 100.0;
				case Units.Kilometers: return fromValue * 1000.0;
				case Units.Mils: return fromValue * MILS_TO_METERS;
				case Units.Inches: return fromValue * INCHES_TO_METERS;
				// Example: 3 feet gives 0.9144 metres here, which FromBaseUnits turns into about
				// 1.0 yard.
				case Units.Feet: return fromValue * FEET_TO_METERS;
				case Units.Yards: return fromValue * YARDS_TO_METERS;
				case Units.Miles: return fromValue * MILES_TO_METERS;
			}
			return base.ToBaseUnits(fromValue, fromUnits);
		}
	}

	/// <summary>
	/// Attaches a UnitsSystem value to whatever it decorates, read back through System.
	/// </summary>
	public class UnitsSystemAttribute : Attribute
	{
		#region Fields

		private UnitsSystem m_system;

		#endregion
		#region Constructors

		public UnitsSystemAttribute(UnitsSystem system)
		{
			m_system = system;
		}

		#endregion
		#region Properties
		#region UnitsSystem System

		public UnitsSystem System
		{
			get { return m_system; }
		}

		#endregion
		#endregion
	}

	/// <summary>
	/// Describes an SI prefix by its name, abbreviation and multiplier, all fixed at construction.
	/// </summary>
	public class SIUnitsPrefixInfoAttribute : Attribute
	{
		#region Fields

		private string m_prefix;
		private string m_abbreviation;
		private double m_multiplier;

		#endregion
		#region Constructors

		public SIUnitsPrefixInfoAttribute(string prefix, string abbreviation, double multiplier)
		{
			m_prefix = prefix;
			m_abbreviation = abbreviation;
			m_multiplier = multiplier;
		}

		#endregion
		#region Properties
		#region string Abbreviation

		public string Abbreviation
		{
			get { return m_abbreviation; }
		}

		#endregion
		#region double Multiplier

		public double Multiplier
		{
			get { return m_multiplier; }
		}

		#endregion
		#region string Prefix

		public string Prefix
		{
			get { return m_prefix; }
		}

		#endregion
		#endregion
	}

	public class UnitsInfoAttribute : Attribute
	{
		#region Fields

		private UnitsSystem m_system;
		private UnitsCategory m_category;
		private SIUnitsPrefix m_prefix;

		#endregion
		#region Constructors

		/// <summary>
		/// Each constructor sets the fields it is not given to their None members, and Prefix is
		/// None in all three.
		/// </summary>
		public UnitsInfoAttribute(UnitsCategory category)
		{
			m_system = UnitsSystem.None;
			m_category = category;
			m_prefix = SIUnitsPrefix.None;
		}
		public UnitsInfoAttribute(UnitsSystem system)
		{
			m_system = system;
			m_category = UnitsCategory.None;
			m_prefix = SIUnitsPrefix.None;
		}
		public UnitsInfoAttribute(UnitsSystem system, UnitsCategory category)
		{
			m_system = system;
			m_category = category;
			m_prefix = SIUnitsPrefix.None;
		}

		#endregion
		#region Properties
		#region UnitsCategory Category

		public UnitsCategory Category
		{
			get { return m_category; }
		}

		#endregion
		#region SIUnitsPrefix Prefix

		public SIUnitsPrefix Prefix
		{
			get { return m_prefix; }
		}

		#endregion
		#region UnitsSystem System

		public UnitsSystem System
		{
			get { return m_system; }
		}

		#endregion
		#endregion
	}

	public class UnitsTextAttribute : Attribute
	{
		#region Fields

		private string m_description;
		private string m_singular;
		private string m_plural;
		private string m_abbreviation;

		#endregion
		#region Constructors

		public UnitsTextAttribute(string description, string singularText, string pluralText, string abbreviation)
		{
			// Only description is required. A null singular becomes empty, a null plural takes the
			// singular text as passed, and a null abbreviation becomes empty. So with the
			// one-argument constructor, singular and abbreviation are empty while plural stays
			// null.
			if (description == null)
				throw new ArgumentNullException("UnitsTextAttribute.name");

			m_description = description;
			m_singular = (singularText == null) ? string.Empty : singularText;
			m_plural = (pluralText == null) ? singularText : pluralText;
			m_abbreviation = (abbreviation == null) ? string.Empty : abbreviation;
		}
		public UnitsTextAttribute(string name)
			: this(name, null, null, null)
		{
		}

		#endregion
		#region Properties
		#region string Description

		public string Description
		{
			get { return m_description; }
		}

		#endregion
		#region string SingularText

		public string SingularText
		{
			get { return m_singular; }
		}

		#endregion
		#region string PluralText

		public string PluralText
		{
			get { return m_plural; }
		}

		#endregion
		#region string Abbreviation

		public string Abbreviation
		{
			get { return m_abbreviation; }
		}

		#endregion
		#endregion
	}

	public class UnitsConverterAttribute : Attribute
	{
		#region Fields

		private UnitsConverter m_converter;

		#endregion
		#region Constructors

		public UnitsConverterAttribute(Type converterType)
		{
			// The converter is built once, when the attribute object is constructed, which for a
			// custom attribute happens as reflection reads it. A type without a public
			// parameterless constructor throws ArgumentException, and one that is not a
			// UnitsConverter fails the cast.
			ConstructorInfo ctor = converterType.GetConstructor(new Type[] { });

			if (ctor == null)
				throw new ArgumentException(string.Format("{0} ConverterType requires a parameterless constructor", converterType.Name));

			m_converter = (UnitsConverter)ctor.Invoke(null);
		}

		#endregion
		#region Properties
		#region UnitsConverter Converter

		public UnitsConverter Converter
		{
			get { return m_converter; }
		}

		#endregion
		#endregion
	}
}
