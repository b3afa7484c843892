using System;
using System.Runtime.InteropServices;

namespace Unattended
{
    /// <summary>
    /// Keeps the computer from sleeping while a station's watchdog runs. Windows only; elsewhere
    /// the calls do nothing.
    /// </summary>
    public static class Sleeper
    {
        const uint ES_CONTINUOUS = 0x80000000;
        const uint ES_SYSTEM_REQUIRED = 0x00000001;
        const uint ES_DISPLAY_REQUIRED = 0x00000002;

        [DllImport("kernel32.dll")]
        static extern uint SetThreadExecutionState(uint esFlags);

        public static void PreventSleep()
        {
            SetState(ES_CONTINUOUS | ES_SYSTEM_REQUIRED | ES_DISPLAY_REQUIRED);
        }

        public static void AllowSleep()
        {
            SetState(ES_CONTINUOUS);
        }

        static void SetState(uint flags)
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                SetThreadExecutionState(flags);
        }
    }
}
