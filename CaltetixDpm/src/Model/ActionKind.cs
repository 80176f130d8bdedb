/*
 * Serializable action codes 1 to 6 for power, scenario and status-clear actions; None is 0.
 */
using System;

namespace Caltetix.Dpm.Model
{
    [Serializable]
    public enum ActionKind
    {
        None = 0,
        PowerOn = 1,
        PowerOff = 2,
        Reboot = 3,
        StartScenario = 4,
        StopScenario = 5,
        ClearStatus = 6
    }
}
