/*
 * Wraps RegistryKey reads with typed lookups and presence checks. The Contains methods scan the
 * key's value or subkey names, optionally also matching the stored value kind. GetValue turns an
 * absent value into KeyNotFoundException, and each typed getter casts its result, so a value of
 * another kind fails with InvalidCastException. Each overload that takes a default catches any
 * exception and returns that default.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Microsoft.Win32;

namespace LORRIRIA
{
	public static class RegistryTool
	{
		public static bool ContainsValue( RegistryKey key, string name )
		{
			String[] names = key.GetValueNames();

			// Array.IndexOf matches names exactly and case-sensitively.
			return ( Array.IndexOf<String>( names, name ) >= 0 );
		}

		public static bool ContainsValue( RegistryKey key, string name, RegistryValueKind kind )
		{
			String[] names = key.GetValueNames();

			bool bRet = ( Array.IndexOf<String>( names, name ) >= 0 );

			// The kind is queried only once the name is known to exist, because GetValueKind
			// throws for a missing value.
			if ( bRet )
				bRet &= ( key.GetValueKind(name) == kind );

			return bRet;
		}

		public static bool ContainsBinaryValue( RegistryKey key, string name )
		{
			return ContainsValue( key, name, RegistryValueKind.Binary );
		}

		public static bool ContainsDWordValue( RegistryKey key, string name )
		{
			return ContainsValue( key, name, RegistryValueKind.DWord );
		}

		public static bool ContainsExpandStringValue( RegistryKey key, string name )
		{
			return ContainsValue( key, name, RegistryValueKind.ExpandString );
		}

		public static bool ContainsMultiStringValue( RegistryKey key, string name )
		{
			return ContainsValue( key, name, RegistryValueKind.MultiString );
		}

		public static bool ContainsQWordValue( RegistryKey key, string name )
		{
			return ContainsValue( key, name, RegistryValueKind.QWord );
		}

		public static bool ContainsStringValue( RegistryKey key, string name )
		{
			return ContainsValue( key, name, RegistryValueKind.String );
		}

		public static bool ContainsSubKey( RegistryKey key, string name )
		{
			String[] names = key.GetSubKeyNames();

			int idx = Array.IndexOf( names, name );
			return ( idx >= 0 );
		}

		public static object GetValue( RegistryKey key, string name )
		{
			object value = key.GetValue( name );
			// RegistryKey.GetValue returns null for an absent value, so null is turned into an
			// exception that the default-taking overloads catch.
			if ( value == null ) throw new KeyNotFoundException();

			return value;
		}

		public static UInt32 GetDWordValue( RegistryKey key, string name )
		{
			// A DWORD comes back boxed as Int32, so it is unboxed to Int32 and then reinterpreted
			// as unsigned, for example -1 becomes 4294967295; unboxing straight to UInt32 would
			// throw.
			return unchecked( (UInt32)(Int32)GetValue( key, name ) );
		}

		public static UInt32 GetDWordValue( RegistryKey key, string name, UInt32 defaultValue )
		{
			try { return GetDWordValue( key, name ); }
			catch { return defaultValue; }
		}

		public static string[] GetMultiStringValue( RegistryKey key, string name )
		{
			return (String[])GetValue( key, name );
		}

		public static string[] GetMultiStringValue( RegistryKey key, string name, string[] defaultValue )
		{
			try{ return GetMultiStringValue( key, name ); }
			catch { return defaultValue; }
		}

		public static String GetStringValue( RegistryKey key, string name )
		{
			RegistryValueKind kind = key.GetValueKind( name );

			if ( kind == RegistryValueKind.MultiString )
			{
				// A failed read yields one empty string, which produces a single line break below.
				String[] values = GetMultiStringValue( key, name, new String[] { "" } );

				StringBuilder sb = new StringBuilder( 100 );
				// AppendLine adds a newline after every element, so {"a","b"} yields "a", newline,
				// "b", newline, with a trailing break.
				for ( int idx = 0; idx < values.Length; idx++ )
					sb.AppendLine( values[idx] );

				return sb.ToString();
			}

			return (String)GetValue( key, name );
		}

		public static String GetStringValue( RegistryKey key, string name, string defaultValue )
		{
			try { return GetStringValue( key, name ); }
			catch { return defaultValue; }
		}

		public static UInt64 GetQWordValue( RegistryKey key, string name )
		{
			// A QWORD is boxed as Int64 and reinterpreted as unsigned, the same way as the DWORD
			// getter.
			return unchecked( (UInt64)(Int64)GetValue( key, name ) );
		}

		public static UInt64 GetQWordValue( RegistryKey key, string name, UInt64 defaultValue )
		{
			try { return GetQWordValue( key, name ); }
			catch { return defaultValue; }
		}
	}
}
