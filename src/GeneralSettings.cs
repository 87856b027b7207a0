/*
 * Declares two plain data structs with no methods. One keeps the general settings as public text,
 * flag and integer fields. The other mirrors the Win32 system time record for native calls.
 */
using System.Runtime.InteropServices;

namespace TalnoVan
{
    /// <summary>
    /// The general settings read from and written to sys.xml by TLocal.ReadSettings and
    /// TLocal.saveConfig.
    /// </summary>
    public struct stu_GeneralSettings
    {
        public string ServiceAddress;
        public string DeviceID;
        public string Language;
        public bool LoginState;
        public string Version;
        public bool IsUsePosTip;
        public string PosRegex;
        public string PalletRegex;
        public string BoxRegex;
        public bool IsManuMount;
        public int OutMode;
        public int OutCheck;
        public string UpdateServerIp;
        public string UpdateWebName;
        public bool IsAutoCheckVersion;
        public string AutoCheckInterval;
        public string SocketIP;
        public string SocketPort;
        public string FirstInFirstOut;
    }

    /// <summary>
    /// The Win32 SYSTEMTIME layout that SetLocalTime takes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SYSTEMTIME
    {
        /// <summary>
        /// Sequential layout with eight 16-bit fields in exactly this order gives the 16-byte block
        /// that native code expects. Moving, dropping or widening a field shifts every later value.
        /// </summary>
        public ushort wYear;
        public ushort wMonth;
        public ushort wDayOfWeek;
        public ushort wDay;
        public ushort wHour;
        public ushort wMinute;
        public ushort wSecond;
        public ushort wMilliseconds;
    }
}
