using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;


namespace LORRIRIA.MelveNix
{
#if MELVENIX_PRODUCTINFO_ENUMS // 003 MelveNix.cs holds the newer copies of these enums; only MelveNixDbType is built from this file.
	/// <summary>
	/// Stored as a ushort; Multiple and Invalid sit at the top of the range so they never collide
	/// with real maker codes.
	/// </summary>
	public enum MelveNixCompany: ushort
	{
		[Description("")]
		None = 0,
		Daldavan = 1,
		Cybenor = 2,
		VELDALIX = 3,
		Smith = 4,
		[Description("Multiple Manufacturers")]
		Multiple = 0xFFFE,
		Invalid = 0xFFFF
	}



#endif
	/// <summary>
	/// Each value carries its OLE DB, SQL Server and CLR types as attributes so one column
	/// definition can be turned into either provider.
	/// </summary>
	public enum MelveNixDbType: int
	{
		None = -1,
		[OleDbType(OleDbType.Boolean)]
		[SqlDbType(SqlDbType.Bit)]
		[SystemType(typeof(bool))]
		[IsNumeric(true)]
		Bit = 0,
		[OleDbType(OleDbType.UnsignedTinyInt)]
		[SqlDbType(SqlDbType.TinyInt)]
		[SystemType(typeof(byte))]
		[IsNumeric(true)]
		TinyInt = 1,
		[OleDbType(OleDbType.Date)]
		[SqlDbType(SqlDbType.DateTime)]
		[SystemType(typeof(DateTime))]
		[IsNumeric(true)]
		DateTime = 2,
		[OleDbType(OleDbType.Single)]
		[SqlDbType(SqlDbType.Real)]
		[SystemType(typeof(float))]
		[IsNumeric(true)]
		Real = 3,
		[OleDbType(OleDbType.Double)]
		[SqlDbType(SqlDbType.Float)]
		[SystemType(typeof(double))]
		[IsNumeric(true)]
		Float = 4,
		[OleDbType(OleDbType.SmallInt)]
		[SqlDbType(SqlDbType.SmallInt)]
		[SystemType(typeof(short))]
		[IsNumeric(true)]
		SmallInt = 5,
		[OleDbType(OleDbType.Integer)]
		[SqlDbType(SqlDbType.Int)]
		[SystemType(typeof(int))]
		[IsNumeric(true)]
		Integer = 6,
		/// <summary>
		/// BigInt is stored as Decimal in both providers but read back as long.
		/// </summary>
		[OleDbType(OleDbType.Decimal)]
		[SqlDbType(SqlDbType.Decimal)]
		[SystemType(typeof(long))]
		[IsNumeric(true)]
		BigInt = 7,
		[OleDbType(OleDbType.LongVarWChar)]
		[SqlDbType(SqlDbType.Text)]
		[SystemType(typeof(string))]
		[IsNumeric(false)]
		Text = 8,
	}



#if MELVENIX_PRODUCTINFO_ENUMS
	public enum MelveNixProductFamily: ushort
	{
		None = 0x0000,
		KNSX = 0x0001,
		PELTARIA = 0x0002,
		FIII = 0x0003,
		S28 = 0x0004,
		Invalid = 0xFFFF,
	}



	/// <summary>
	/// Numeric values are the product codes held as ushort, so they must not be renumbered; Invalid
	/// is 0xFFFF.
	/// </summary>
	public enum MelveNixProductID: ushort
	{


		[Description("")]
		[MelveNixProductInfo("", MelveNixProductFamily.None, MelveNixCompany.None, null)]
		None = 0x0000,


		[Description("KN Series Boiler")]
		[MelveNixProductInfo("KNSX", MelveNixProductFamily.KNSX, MelveNixCompany.Cybenor, @"http://www.boilersite-one.example")]
		[Obsolete]
		KNSX = 0x0001,


		[MelveNixProductInfo("PELTARIA", MelveNixProductFamily.PELTARIA, MelveNixCompany.None, null)]
		[Obsolete]
		PELTARIA = 0x0002,


		[Description("Futera III Series Boiler")]
		[MelveNixProductInfo("FIII", MelveNixProductFamily.FIII, MelveNixCompany.VELDALIX, @"http://www.boilersite-two.example")]
		[Obsolete]
		FIII = 0x0003,


		[Description("Series 28 Boiler")]
		[MelveNixProductInfo("S28", MelveNixProductFamily.S28, MelveNixCompany.Smith, @"http://www.boilersite-three.example")]
		[Obsolete]
		S28 = 0x0004,


		/// <summary>
		/// KN4 and rAy/KN2 reuse the PELTARIA family, so code branching on family treats them alike.
		/// </summary>
		[Description("KN4 Boiler")]
		[MelveNixProductInfo("KN4", MelveNixProductFamily.PELTARIA, MelveNixCompany.Cybenor, null)]
		KN4 = 0x0005,


		[Description("rAy/KN2 Boiler")]
		[MelveNixProductInfo("rAy/KN2", MelveNixProductFamily.PELTARIA, MelveNixCompany.Multiple, null)]
		KN2_RAY = 0x0006,


		[MelveNixProductInfo("", MelveNixProductFamily.Invalid, MelveNixCompany.None, null)]
		Invalid = 0xFFFF,


	}


#endif
} // LORRIRIA.MelveNix namespace
