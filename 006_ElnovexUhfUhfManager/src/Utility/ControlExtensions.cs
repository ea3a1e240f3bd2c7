/*
 * Runs an action on a control's UI thread through Control.Invoke, and skips it entirely while the
 * control has no window handle.
 */
using System;
using System.Windows.Forms;

namespace Elnovex.Uhf.UhfManager.Utility
{
    static class ControlExtensions
    {
        public static void Invoke(this Control control, Action action)
        {
            if (control.IsHandleCreated)
            {
                control.Invoke((Delegate)action);
            }
        }
    }
}
