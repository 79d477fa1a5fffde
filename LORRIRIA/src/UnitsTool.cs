using System;
using System.Reflection;

namespace LORRIRIA
{
	/// <summary>
	/// Reads the UnitsText and UnitsInfo attributes of a Units member and converts values through
	/// the UnitsConverter that its UnitsCategory names.
	/// </summary>
	public static class UnitsTool
	{
		#region Private Members

		private static T GetAttribute<T>(Enum value) where T : Attribute
		{
			FieldInfo field = value.GetType().GetField(value.ToString());
			if (field == null) return null;
			return (T)Attribute.GetCustomAttribute(field, typeof(T));
		}

		#endregion
		#region Public Members

		/// <summary>
		/// Units without a UnitsInfo attribute (None, Count, Percent) have no category.
		/// </summary>
		public static UnitsCategory GetCategory(Units units)
		{
			UnitsInfoAttribute info = GetAttribute<UnitsInfoAttribute>(units);
			return (info == null) ? UnitsCategory.None : info.Category;
		}

		public static string GetDescription(Units units)
		{
			UnitsTextAttribute text = GetAttribute<UnitsTextAttribute>(units);
			return (text == null) ? units.ToString() : text.Description;
		}

		/// <summary>
		/// For example "°F" for DegreesFahrenheit; empty when the units have none.
		/// </summary>
		public static string GetAbbreviation(this Units units)
		{
			UnitsTextAttribute text = GetAttribute<UnitsTextAttribute>(units);
			return (text == null) ? string.Empty : text.Abbreviation;
		}

		/// <summary>
		/// A column title: "Name (abbreviation)", or the name alone when the units have no
		/// abbreviation.
		/// </summary>
		public static string ShortNameFormat(string name, Units units)
		{
			string abbreviation = GetAbbreviation(units);
			if (string.IsNullOrEmpty(abbreviation)) return name;
			return string.Format("{0} ({1})", name, abbreviation);
		}

		/// <summary>
		/// Accepts a member name (as Units.ToString writes it), a description or an abbreviation,
		/// ignoring case; any other text gives defaultUnits.
		/// </summary>
		public static Units ParseUnits(this string text, Units defaultUnits)
		{
			if (string.IsNullOrEmpty(text)) return defaultUnits;
			text = text.Trim();

			foreach (Units units in Enum.GetValues(typeof(Units)))
			{
				if (string.Compare(text, units.ToString(), true) == 0
					|| string.Compare(text, GetDescription(units), true) == 0
					|| (GetAbbreviation(units).Length > 0 && text == GetAbbreviation(units)))
					return units;
			}
			return defaultUnits;
		}

		/// <summary>
		/// Converts through the converter of the units' category. For example 212 °F gives 100 °C.
		/// Units of different categories, or a category without a converter, throw UnitsException.
		/// </summary>
		public static double Convert(double value, Units fromUnits, Units toUnits)
		{
			if (fromUnits == toUnits) return value;

			UnitsCategory category = GetCategory(fromUnits);
			if (category != GetCategory(toUnits))
				throw new UnitsException(string.Format("Cannot convert from {0} to {1}.", fromUnits, toUnits));

			UnitsConverterAttribute converter = GetAttribute<UnitsConverterAttribute>(category);
			if (converter == null)
				throw new UnitsException(string.Format("No converter for {0}.", category));

			return converter.Converter.Convert(value, fromUnits, toUnits);
		}

		#endregion
	}
}
