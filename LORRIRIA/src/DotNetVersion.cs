using System;

namespace LORRIRIA
{
	/// <summary>
	/// Lists versions of the Microsoft .Net Framework.
	/// </summary>
	public enum DotNetVersion
	{
		/// <remarks>
		/// 1.0.2914.0
		/// </remarks>
		[Version( "1.0.2914.0" )]
		Ver10_Beta2 = 0,
		/// <remarks>
		/// 1.0.3705.0
		/// </remarks>
		[Version( "1.0.3705.0" )]
		Ver10_RTM,
		/// <remarks>
		/// 1.0.3705.209
		/// </remarks>
		[Version( "1.0.3705.209" )]
		Ver10_SP1,
		/// <remarks>
		/// 1.0.3705.288
		/// </remarks>
		[Version( "1.0.3705.288" )]
		Ver10_SP2,
		/// <remarks>
		/// 1.0.3705.6018
		/// </remarks>
		[Version( "1.0.3705.6018" )]
		Ver10_SP3,
		/// <remarks>
		/// 1.1.4322.573
		/// </remarks>
		[Version( "1.1.4322.573" )]
		Ver11_RTM,
		/// <remarks>
		/// 1.1.4322.2032
		/// </remarks>
		[Version( "1.1.4322.2032" )]
		Ver11_SP1,
		/// <remarks>
		/// 1.1.4322.2300
		/// </remarks>
		[Version( "1.1.4322.2300" )]
		Ver11_SP1_Server2003,
		/// <remarks>
		/// 1.1.4322.2310
		/// </remarks>
		[Version( "1.1.4322.2310" )]
		Ver11_KB893251,
		/// <remarks>
		/// 1.1.4322.2407
		/// </remarks>
		[Version( "1.1.4322.2407" )]
		Ver11_KB927495,
		/// <remarks>
		/// 2.0.40607.16
		/// </remarks>
		[Version( "2.0.40607.16" )]
		Ver20_Beta1,
		/// <remarks>
		/// 2.0.50215.44
		/// </remarks>
		[Version( "2.0.50215.44" )]
		Ver20_Beta2,
		/// <remarks>
		/// 2.0.50727.42
		/// </remarks>
		[Version( "2.0.50727.42" )]
		Ver20_RTM,
		/// <remarks>
		/// 2.0.50727.312
		/// </remarks>
		[Version( "2.0.50727.312" )]
		Ver20_RTM_Vista,
		/// <remarks>
		/// 2.0.50727.832
		/// </remarks>
		[Version( "2.0.50727.832" )]
		Ver20_KB928365,
		/// <remarks>
		/// 2.0.50727.1433
		/// </remarks>
		[Version( "2.0.50727.1433" )]
		Ver20_SP1,
		/// <remarks>
		/// 2.0.50727.1434
		/// </remarks>
		[Version( "2.0.50727.1434" )]
		Ver20_SP1_Server2008AndVistaSP1,
		/// <remarks>
		/// 3.0.4506.30
		/// </remarks>
		[Version( "3.0.4506.30" )]
		Ver30_RTM,
		/// <remarks>
		/// 3.0.4506.26
		/// </remarks>
		[Version( "3.0.4506.26" )]
		Ver30_RTM_Vista,
		/// <remarks>
		/// 3.0.4506.590
		/// </remarks>
		[Version( "3.0.4506.590" )]
		Ver30_SP1_Beta,
		/// <remarks>
		/// 3.0.4506.648
		/// </remarks>
		[Version( "3.0.4506.648" )]
		Ver30_SP1,
		/// <remarks>
		/// 3.5.20404.0
		/// </remarks>
		[Version( "3.5.20404.0" )]
		Ver35_Beta1,
		/// <remarks>
		/// 3.5.20706.1
		/// </remarks>
		[Version( "3.5.20706.1" )]
		Ver35_Beta2,
		/// <remarks>
		/// 3.5.21022.8
		/// </remarks>
		[Version( "3.5.21022.8" )]
		Ver35_RTM,
		/// <remarks>
		/// 3.5.30428.1
		/// </remarks>
		[Version( "3.5.30428.1" )]
		Ver35_SP1_Beta,
	}
}
