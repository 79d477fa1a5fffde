/*
 * Status codes as 16-bit values. LDV_OK is zero, and every other member is a distinct code
 * numbered without gaps from 1 to 34, so a raw short can be cast straight to this type and matched
 * against a member.
 */
namespace LORRIRIA.LDV
{
    /// <summary>
    /// Specifies all LDV status codes.
    /// </summary>
    public enum LDVCode : short  // Must correspond with Ldv.h
    {
        LDV_OK = 0,
        LDV_NOT_FOUND = 1,
        LDV_ALREADY_OPEN = 2,
        LDV_NOT_OPEN = 3,
        LDV_DEVICE_ERR = 4,
        LDV_INVALID_DEVICE_ID = 5,
        LDV_NO_MSG_AVAIL = 6,
        LDV_NO_BUFF_AVAIL = 7,
        LDV_NO_RESOURCES = 8,
        LDV_INVALID_BUF_LEN = 9,
        LDV_NOT_ENABLED = 10,
        /// <summary>
        /// The LDVX_ members take 11 through 19 within the same sequence rather than a separate
        /// range.
        /// </summary>
        LDVX_INITIALIZATION_FAILED = 11,
        LDVX_OPEN_FAILED = 12,
        LDVX_CLOSE_FAILED = 13,
        LDVX_READ_FAILED = 14,
        LDVX_WRITE_FAILED = 15,
        LDVX_REGISTER_FAILED = 16,
        LDVX_INVALID_XDRIVER = 17,
        LDVX_DEBUG_FAILED = 18,
        LDVX_ACCESS_DENIED = 19,
        LDV_CAPABLE_DEVICE_NOT_FOUND = 20,
        LDV_NO_MORE_CAPABLE_DEVICES = 21,
        LDV_CAPABILITY_NOT_SUPPORTED = 22,
        LDV_INVALID_DRIVER_INFO = 23,
        LDV_INVALID_DEVICE_INFO = 24,
        LDV_DEVICE_IN_USE = 25,
        LDV_NOT_IMPLEMENTED = 26,
        LDV_INVALID_PARAMETER = 27,
        LDV_INVALID_DRIVER_ID = 28,
        LDV_INVALID_DATA_FORMAT = 29,
        LDV_INTERNAL_ERROR = 30,
        LDV_EXCEPTION = 31,
        LDV_DRIVER_UPDATE_FAILED = 32,
        LDV_DEVICE_UPDATE_FAILED = 33,
        /// <summary>
        /// A value outside 0 to 34 still casts without error but matches no member.
        /// </summary>
        LDV_STD_DRIVER_TYPE_READ_ONLY = 34
    }
}
