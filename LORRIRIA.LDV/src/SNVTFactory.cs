/*
 * Maps an SNVTType to its concrete SNVT class, either wrapping an existing Buffer or building a
 * default instance. The two switches list the same 15 types and must be extended together when a
 * type is added.
 */
using System;

namespace LORRIRIA.LDV
{
	public static class SNVTFactory
	{
		public static SNVT Create (SNVTType snvtType, Buffer data)
		{
			// A null buffer is rejected before any type lookup, so even an unknown type with null
			// data throws rather than yielding SNVTInvalid.
			if (data == null)
				throw new ArgumentNullException ();
			
			switch (snvtType) {
			case SNVTType.SNVT_btu_f:
				return new SNVTBtuF (data);
			case SNVTType.SNVT_count:
				return new SNVTCount (data);
			case SNVTType.SNVT_date_day:
				return new SNVTDateDay (data);
			case SNVTType.SNVT_dev_c_mode:
				return new SNVTDevCMode (data);
			case SNVTType.SNVT_enthalpy:
				return new SNVTEnthalpy (data);
			case SNVTType.SNVT_flow_f:
				return new SNVTFlowF (data);
			case SNVTType.SNVT_lev_cont_f:
				return new SNVTLevContF (data);
			case SNVTType.SNVT_press_f:
				return new SNVTPressF (data);
			case SNVTType.SNVT_press_p:
				return new SNVTPressP (data);
			case SNVTType.SNVT_state:
				return new SNVTState (data);
			case SNVTType.SNVT_switch:
				return new SNVTSwitch (data);
			case SNVTType.SNVT_temp_f:
				return new SNVTTempF (data);
			case SNVTType.SNVT_temp_p:
				return new SNVTTempP (data);
			case SNVTType.SNVT_time_stamp:
				return new SNVTTimeStamp (data);
			case SNVTType.SNVT_reg_val:
				return new SNVTRegVal (data);
			// Any type not listed, including enum values that have no class here, falls back to
			// SNVTInvalid over the given data instead of throwing.
			default:
				return new SNVTInvalid (data);
			}
		}

		public static SNVT Create (SNVTType snvtType)
		{
			switch (snvtType) {
			case SNVTType.SNVT_btu_f:
				return new SNVTBtuF ();
			case SNVTType.SNVT_count:
				return new SNVTCount ();
			case SNVTType.SNVT_date_day:
				return new SNVTDateDay ();
			case SNVTType.SNVT_dev_c_mode:
				return new SNVTDevCMode ();
			case SNVTType.SNVT_enthalpy:
				return new SNVTEnthalpy ();
			case SNVTType.SNVT_flow_f:
				return new SNVTFlowF ();
			case SNVTType.SNVT_lev_cont_f:
				return new SNVTLevContF ();
			case SNVTType.SNVT_press_f:
				return new SNVTPressF ();
			case SNVTType.SNVT_press_p:
				return new SNVTPressP ();
			case SNVTType.SNVT_state:
				return new SNVTState ();
			case SNVTType.SNVT_switch:
				return new SNVTSwitch ();
			case SNVTType.SNVT_temp_f:
				return new SNVTTempF ();
			case SNVTType.SNVT_temp_p:
				return new SNVTTempP ();
			case SNVTType.SNVT_time_stamp:
				return new SNVTTimeStamp ();
			case SNVTType.SNVT_reg_val:
				return new SNVTRegVal ();
			default:
				// The fallback gets a new zero-length Buffer, so every case of both overloads
				// returns a non-null SNVT.
				return new SNVTInvalid (new Buffer (0));
			}
		}
	}
}
