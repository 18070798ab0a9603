using System;
using System.Windows.Forms;

namespace Hybrid_Power
{
    /// <summary>
    /// Reads the system's power status at each call and gives the raw values of the
    /// SYSTEM_POWER_STATUS fields that MainWindow tests.
    /// </summary>
    public class PowerInfo
    {
        // 0 offline, 1 online, 255 unknown.
        public int getACLineStatus()
        {
            return (int)SystemInformation.PowerStatus.PowerLineStatus;
        }
        // 0..100 percent, 255 unknown; PowerStatus gives it as a fraction, so it is scaled back.
        public int getBatteryLifePercent()
        {
            return (int)Math.Round(SystemInformation.PowerStatus.BatteryLifePercent * 100);
        }
        // 1 high, 2 low, 4 critical, 8 charging, 128 no system battery, 255 unknown.
        public int getBatteryFlag()
        {
            return (int)SystemInformation.PowerStatus.BatteryChargeStatus;
        }
    }
}
