// Stand-in for the ADOX (Microsoft ADO Ext. for DDL and Security) and ADODB (Microsoft ActiveX Data Objects)
// COM interop assemblies, which are not on this machine. Only the members LORRIRIA.MelveNix calls are here.
// Creating a Jet (.mdb) database needs the Microsoft.Jet.OLEDB provider, which cannot run here, so Create
// fails the way ADOX does when the provider is not registered.
using System;
using System.Runtime.InteropServices;

namespace ADODB
{
	/// <summary>The connection a catalog holds once Create has made the database.</summary>
	public class Connection
	{
		public void Close() { }
	}
}

namespace ADOX
{
	/// <summary>The ADOX catalog: Create makes a new database from an OLE DB connection string.</summary>
	public class CatalogClass
	{
		private const int E_PROVIDER_NOT_FOUND = unchecked((int)0x800A0E7A);

		public object ActiveConnection { get; set; }

		public object Create(string connectString)
		{
			// ADOX hands the string to the OLE DB provider it names; no OLE DB provider is registered here.
			string provider = "";
			foreach (string part in (connectString ?? "").Split(';'))
			{
				if (part.Trim().StartsWith("Provider=", StringComparison.OrdinalIgnoreCase))
					provider = part.Trim().Substring("Provider=".Length);
			}
			throw new COMException(string.Format("Provider cannot be found. It may not be properly installed. ({0})", provider), E_PROVIDER_NOT_FOUND);
		}
	}
}
