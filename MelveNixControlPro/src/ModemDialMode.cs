/*
 * Two modem dialing methods, with Tone as 0 and Pulse as 1.
 */
using LORRIRIA.Modbus;

namespace MelveNixControlPro
{
    public enum ModemDialMode { Tone, Pulse, };
}
