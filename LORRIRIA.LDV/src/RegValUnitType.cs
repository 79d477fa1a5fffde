/*
 * Units of measure are numbered by position from RVU_NONE at 0 with no gaps, so RVU_V counts to
 * 17; only RVU_NUL is set apart, at 255.
 */
namespace LORRIRIA.LDV
{
    /// <summary>
    /// Contains values which identify units of measure to be associated with a SNVT_reg_val value.
    /// </summary>
    public enum RegValUnitType : byte
    {
        RVU_NONE = 0,
        RVU_W,
        RVU_KW,
        RVU_MW,
        RVU_GW,
        RVU_VAR,
        RVU_KVAR,
        RVU_MVAR,
        RVU_GVAR,
        RVU_WH,
        RVU_KWH,
        RVU_MWH,
        RVU_GWH,
        RVU_VARH,
        RVU_KVARH,
        RVU_MVARH,
        RVU_GVARH,
        RVU_V,
        RVU_A,
        RVU_COSF,
        RVU_M3,
        RVU_L,
        RVU_ML,
        RVU_USGAL,
        RVU_GJ,
        RVU_MJ,
        RVU_MCAL,
        RVU_KCAL,
        RVU_MBTU,
        RVU_KBTU,
        RVU_MJH,
        RVU_MLS,
        RVU_LS,
        RVU_M3S,
        RVU_C,
        RVU_LH,
        RVU_VA,
        RVU_KVA,
        RVU_MVA,
        RVU_GVA,
        RVU_VAH,
        RVU_KVAH,
        RVU_MVAH,
        RVU_GVAH,
        /// <summary>
        /// Inserting a unit above this line renumbers every unit after it, but RVU_NUL keeps 255
        /// because it is assigned explicitly.
        /// </summary>
        RVU_NUL = 255
    };
}
