// Stand-in for the Win32 user functions that the modules call: the system colours of the default
// Windows scheme, as COLORREF values (0x00BBGGRR).
namespace Win32
{
    public static class User32
    {
        static readonly uint[] SystemColours =
        {
            0xC8C8C8, 0x000000, 0xD1B499, 0xDBCDBF, 0xF0F0F0, 0xFFFFFF, 0x646464, 0x000000,
            0x000000, 0x000000, 0xB4B4B4, 0xFCF7F4, 0xABABAB, 0xD77800, 0xFFFFFF, 0xF0F0F0,
            0xA0A0A0, 0x6D6D6D, 0x000000, 0x000000, 0xFFFFFF, 0x696969, 0xE3E3E3, 0x000000,
            0xE1FFFF, 0x000000, 0xCC6600, 0xEAD1B9, 0xF2E4D7, 0xD77800, 0xF0F0F0,
        };

        /// <summary>The colour of system element index, or 0 for an index the scheme doesn't have.</summary>
        public static uint GetSysColor(int index) => index >= 0 && index < SystemColours.Length ? SystemColours[index] : 0;
    }
}
