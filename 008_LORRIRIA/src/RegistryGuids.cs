/*
 * Fixed device setup class GUIDs for ports and modems, parsed once at type initialization.
 */
using System;

namespace LORRIRIA
{
	public static class RegistryGuids
	{
		public static readonly Guid PortsClass			= new Guid( "4D36E978-E325-11CE-BFC1-08002BE10318" );

		public static readonly Guid ModemClass			= new Guid( "4D36E96D-E325-11CE-BFC1-08002BE10318" );
	}
}
