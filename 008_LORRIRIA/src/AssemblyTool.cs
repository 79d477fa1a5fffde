/*
 * Reads assembly-level metadata attributes from a given assembly, with one getter per attribute
 * type, and returns the value of the first match. Each getter asks reflection for exactly that
 * attribute type, ignoring inheritance. When no attribute is declared, it returns String.Empty, or
 * Guid.Empty for the GUID, instead of indexing an empty array. MessageBoxes uses GetTitle on the
 * entry assembly to caption its dialogs.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace LORRIRIA
{
	public static class AssemblyTool
	{
		public static String GetCompany( Assembly assembly )
		{
			// Reflection returns an array whose element type is the requested attribute type,
			// which is why the cast to the typed array succeeds; false excludes inherited
			// attributes.
			AssemblyCompanyAttribute[] attributes = (AssemblyCompanyAttribute[])assembly.GetCustomAttributes( typeof(AssemblyCompanyAttribute), false );

			// If several attributes were present, only the first would be read.
			if ( attributes.Length > 0 )
				return attributes[0].Company;

			return String.Empty;
		}

		public static String GetCopyright( Assembly assembly )
		{
			AssemblyCopyrightAttribute[] attributes = (AssemblyCopyrightAttribute[])assembly.GetCustomAttributes( typeof(AssemblyCopyrightAttribute), false );

			if ( attributes.Length > 0 )
				return attributes[0].Copyright;

			return String.Empty;
		}

		public static String GetDescription( Assembly assembly )
		{
			AssemblyDescriptionAttribute[] attributes = (AssemblyDescriptionAttribute[])assembly.GetCustomAttributes( typeof(AssemblyDescriptionAttribute), false );

			if ( attributes.Length > 0 )
				return attributes[0].Description;

			return String.Empty;
		}

		public static String GetFileVersion( Assembly assembly )
		{
			AssemblyFileVersionAttribute[] attributes = (AssemblyFileVersionAttribute[])assembly.GetCustomAttributes( typeof(AssemblyFileVersionAttribute), false );

			if ( attributes.Length > 0 )
				return attributes[0].Version;

			return String.Empty;
		}

		public static Guid GetGuid( Assembly assembly )
		{
			GuidAttribute[] attributes = (GuidAttribute[])assembly.GetCustomAttributes( typeof(GuidAttribute), false );

			// GuidAttribute holds its value as text, so it is parsed here; a string the Guid
			// constructor cannot parse throws instead of falling back to Guid.Empty.
			if ( attributes.Length > 0 )
				return new Guid( attributes[0].Value );

			return Guid.Empty;
		}

		public static String GetProduct( Assembly assembly )
		{
			AssemblyProductAttribute[] attributes = (AssemblyProductAttribute[])assembly.GetCustomAttributes( typeof(AssemblyProductAttribute), false );

			if ( attributes.Length > 0 )
				return attributes[0].Product;

			return String.Empty;
		}

		public static String GetTitle( Assembly assembly )
		{
			AssemblyTitleAttribute[] attributes = (AssemblyTitleAttribute[])assembly.GetCustomAttributes( typeof(AssemblyTitleAttribute), false );

			if ( attributes.Length > 0 )
				return attributes[0].Title;

			return String.Empty;
		}

		public static String GetVersion( Assembly assembly )
		{
			AssemblyVersionAttribute[] attributes = (AssemblyVersionAttribute[])assembly.GetCustomAttributes( typeof(AssemblyVersionAttribute), false );

			if ( attributes.Length > 0 )
				return attributes[0].Version;

			return String.Empty;
		}
	}
}
