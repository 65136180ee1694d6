// Stand-in for Windows Forms' SystemInformation.PowerStatus, which Mono's X11 Windows Forms
// leaves unimplemented. Compiled into the agent only off Windows. There is a battery when the
// WMI stand-in lists a Win32_Battery instance.
using System.Management;
using System.Windows.Forms;

namespace AlbeRel
{
    static class SystemInformation
    {
        public static PowerStatus PowerStatus { get { return new PowerStatus(); } }
    }

    class PowerStatus
    {
        public BatteryChargeStatus BatteryChargeStatus
        {
            get
            {
                using (var searcher = new ManagementObjectSearcher("SELECT * FROM Win32_Battery"))
                using (ManagementObjectCollection batteries = searcher.Get())
                {
                    foreach (ManagementBaseObject battery in batteries)
                        return BatteryChargeStatus.High;
                    return BatteryChargeStatus.NoSystemBattery;
                }
            }
        }
    }
}
