/*
 * Lists share kinds; Special uses only the top bit, leaving the low values free.
 */
using System;

namespace Trinet.Networking
{
    [Flags]
    public enum ShareType
    {
        Disk = 0,
        Device = 2,
        IPC = 3,
        Printer = 1,
        Special = -2147483648
    }
}
