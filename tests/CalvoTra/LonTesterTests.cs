using System;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using Lon.Tester;
using LORRIRIA.LDV;
using Xunit;

namespace Tests.CalvoTra
{
	public class LonTesterTests
	{
		/// <summary>
		/// The LDV licence check stays in force: the running program shares neither Company nor
		/// signing key with LORRIRIA.LDV, so the tester's LDVPort refuses to be made. The check
		/// compares the entry assembly, which a test's application domain lacks, so the tester is
		/// made by a small program (its Main calls HostMain) run in an application domain of its own.
		/// </summary>
		[Fact]
		public void ConstructionIsRefusedByTheLicenceCheck()
		{
			string folder = Path.GetTempPath();
			AssemblyBuilder assembly = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("LonHost"), AssemblyBuilderAccess.Save, folder);
			TypeBuilder type = assembly.DefineDynamicModule("LonHost", "LonHost.exe").DefineType("Program", TypeAttributes.Public);
			MethodBuilder main = type.DefineMethod("Main", MethodAttributes.Public | MethodAttributes.Static, typeof(void), Type.EmptyTypes);
			ILGenerator il = main.GetILGenerator();
			il.Emit(OpCodes.Call, typeof(LonTesterTests).GetMethod("HostMain"));
			il.Emit(OpCodes.Ret);
			type.CreateType();
			assembly.SetEntryPoint(main, PEFileKinds.ConsoleApplication);
			assembly.Save("LonHost.exe");

			AppDomain domain = AppDomain.CreateDomain("LonHost", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
			try
			{
				domain.ExecuteAssembly(Path.Combine(folder, "LonHost.exe"));
				Assert.Equal("LDVException: LORRIRIA.LDV is not licensed for use with this application", domain.GetData("result"));
			}
			finally
			{
				AppDomain.Unload(domain);
			}
		}

		public static void HostMain()
		{
			string result = "constructed";
			try
			{
				new LonTester();
			}
			catch (Exception e)
			{
				result = e.GetType().Name + ": " + e.Message;
			}
			AppDomain.CurrentDomain.SetData("result", result);
		}
	}
}
