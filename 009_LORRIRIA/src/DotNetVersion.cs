namespace LORRIRIA
{
	/// <summary>
	/// This enum lists the versions of the .NET Framework.  The version numbers were
	/// found via a random Google search, and don't always match the release versions
	/// available from the Microsoft website!
	/// </summary>
	public enum DotNetVersion
	{
		/// <summary>
		/// Members take implicit values from 0 in declaration order, so inserting or reordering
		/// members renumbers the later ones. Declaration order is not build order either:
		/// Ver30_RTM_Vista follows Ver30_RTM but carries a lower revision. Compare the attribute
		/// strings when ordering versions.
		/// </summary>
		[VersionAttribute("1.0.2914.0")]
		Ver10_Beta2,

		[VersionAttribute("1.0.3705.0")]
		Ver10_RTM,

		[VersionAttribute("1.0.3705.209")]
		Ver10_SP1,

		[VersionAttribute("1.0.3705.288")]
		Ver10_SP2,

		[VersionAttribute("1.0.3705.6018")]
		Ver10_SP3,

		[VersionAttribute("1.1.4322.573")]
		Ver11_RTM,

		[VersionAttribute("1.1.4322.2032")]
		Ver11_SP1,

		[VersionAttribute("1.1.4322.2300")]
		Ver11_SP1_Server2003,

		[VersionAttribute("1.1.4322.2310")]
		Ver11_KB893251,

		[VersionAttribute("1.1.4322.2407")]
		Ver11_KB927495,

		[VersionAttribute("2.0.40607.16")]
		Ver20_Beta1,

		[VersionAttribute("2.0.50215.44")]
		Ver20_Beta2,

		[VersionAttribute("2.0.50727.42")]
		Ver20_RTM,

		[VersionAttribute("2.0.50727.312")]
		Ver20_RTM_Vista,

		[VersionAttribute("2.0.50727.832")]
		Ver20_KB928365,

		[VersionAttribute("2.0.50727.1433")]
		Ver20_SP1,

		[VersionAttribute("2.0.50727.1434")]
		Ver20_SP1_Server2008AndVistaSP1,

		[VersionAttribute("3.0.4506.30")]
		Ver30_RTM,

		[VersionAttribute("3.0.4506.26")]
		Ver30_RTM_Vista,

		[VersionAttribute("3.0.4506.590")]
		Ver30_SP1_Beta,

		[VersionAttribute("3.0.4506.648")]
		Ver30_SP1,

		[VersionAttribute("3.5.20404.0")]
		Ver35_Beta1,

		[VersionAttribute("3.5.20706.1")]
		Ver35_Beta2,

		[VersionAttribute("3.5.21022.8")]
		Ver35_RTM,

		[VersionAttribute("3.5.30428.1")]
		Ver35_SP1_Beta
	}
}
