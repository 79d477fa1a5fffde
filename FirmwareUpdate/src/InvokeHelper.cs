/*
 * Extension that runs a delegate on a control's UI thread through Invoke and returns false instead
 * of throwing when the call fails.
 */
using System;
using System.Windows.Forms;

namespace FirmwareUpdate
{
    static class InvokeHelper
    {
        public static bool TryInvoke(this Control control, Delegate f, params object[] args)
        {
            try
            {
                control.Invoke(f, args);
                return true;
            }
            catch
            {
                return false;

            }
        }
    }
}
