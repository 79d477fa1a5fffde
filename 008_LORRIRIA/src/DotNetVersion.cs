/*
 * Names .NET Framework builds, tagging each member with a VersionAttribute that parses its build
 * string into a System.Version when the attribute is read through reflection.
 */
namespace LORRIRIA
{
	/// <summary>
	/// Lists version information for Microsoft's .NET Framework.
	/// </summary>
	public enum DotNetVersion
	{
		/// <summary>
		/// Members take implicit values 0, 1, 2 and so on in declaration order, so inserting a
		/// member shifts the number of every later one; the build lives only in the attribute.
		/// </summary>
		[ VersionAttribute( "1.0.2914.0"  ) ] Ver10_Beta2						,
		[ VersionAttribute( "1.0.3705.0"  ) ] Ver10_RTM							,
		[ VersionAttribute( "1.0.3705.209") ] Ver10_SP1							,
		[ VersionAttribute( "1.0.3705.288") ] Ver10_SP2							,
		[ VersionAttribute( "1.0.3705.6018") ] Ver10_SP3						,
		[ VersionAttribute( "1.1.4322.573") ] Ver11_RTM							,
		[ VersionAttribute( "1.1.4322.2032") ] Ver11_SP1						,
		[ VersionAttribute( "1.1.4322.2300") ] Ver11_SP1_Server2003				,
		[ VersionAttribute( "1.1.4322.2310") ] Ver11_KB893251					,
		[ VersionAttribute( "1.1.4322.2407") ] Ver11_KB927495					,
		[ VersionAttribute( "2.0.40607.16" ) ] Ver20_Beta1						,
		[ VersionAttribute( "2.0.50215.44")  ] Ver20_Beta2						,
		[ VersionAttribute( "2.0.50727.42") ] Ver20_RTM							,
		[ VersionAttribute( "2.0.50727.312") ] Ver20_RTM_Vista					,
		[ VersionAttribute( "2.0.50727.832") ] Ver20_KB928365					,
		[ VersionAttribute( "2.0.50727.1433") ] Ver20_SP1						,
		[ VersionAttribute( "2.0.50727.1434") ] Ver20_SP1_Server2008AndVistaSP1	,
		[ VersionAttribute( "3.0.4506.30") ] Ver30_RTM							,
		/// <summary>
		/// Declared after Ver30_RTM yet with a lower revision (26 against 30), so declaration order
		/// does not sort by version.
		/// </summary>
		[ VersionAttribute( "3.0.4506.26") ] Ver30_RTM_Vista					,
		[ VersionAttribute( "3.0.4506.590") ] Ver30_SP1_Beta					,
		[ VersionAttribute( "3.0.4506.648") ] Ver30_SP1							,
		[ VersionAttribute( "3.5.20404.0") ] Ver35_Beta1							,
		[ VersionAttribute( "3.5.20706.1") ] Ver35_Beta2							,
		[ VersionAttribute( "3.5.21022.8") ] Ver35_RTM							,
		[ VersionAttribute( "3.5.30428.1") ] Ver35_SP1_Beta							,
	}
}
