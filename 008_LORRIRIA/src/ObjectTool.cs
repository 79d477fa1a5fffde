/*
 * Reports whether an object's runtime type exposes a public property with the given name.
 */
using System;
using System.Reflection;

namespace LORRIRIA
{
	public static class ObjectTool
	{
		public static bool HasProperty( object o, string propertyName )
		{
			Type t = o.GetType();
			PropertyInfo p = t.GetProperty( propertyName );
			return ( p != null );
		}
	}
}
