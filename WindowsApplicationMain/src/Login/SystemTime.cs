/*
 * Holds a date and time as eight 16-bit fields whose order and sizes match the Win32 SYSTEMTIME
 * structure.
 */
using System.Runtime.InteropServices;

namespace WindowsApplicationMain.Login
{
    /// <summary>
    /// Sequential layout keeps the fields in declaration order in memory, so reordering or retyping
    /// them would break that match.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SystemTime
    {
        public ushort wYear;
        public ushort wMonth;
        public ushort wDayOfWeek;
        public ushort wDay;
        public ushort wHour;
        public ushort wMinute;
        public ushort wSecond;
        public ushort wMiliseconds;
    }
}
