using System;
using System.Windows.Forms;

namespace EmuPSS
{
    public static class ControlExtensions
    {
        // Runs the action on the control's UI thread (events of the config come from the DOMS server's threads)
        public static void PerformSafely(this Control target, Action action)
        {
            if (target.InvokeRequired)
            {
                target.Invoke(action);
            }
            else
            {
                action();
            }
        }
    }
}
