/*
 * Flags: Ping 1, TraceRoute 2 and TcpConnect 4 combine, so all three give 7.
 */
using System;

namespace Components.NetworkDiagnosis
{
    [Flags]
    public enum DiagnoseType
    {
        Invalid = 0,
        Ping = 0b0_001,
        TraceRoute = 0b0_010,
        TcpConnect = 0b0_100,
    }
}
