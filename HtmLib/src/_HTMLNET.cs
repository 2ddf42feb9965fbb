/*
 * Declares an internal 120-byte struct whose contents stay private.
 */
using System.Runtime.InteropServices;

namespace HtmLib.HtmAlvatorNet
{
    [StructLayout(LayoutKind.Sequential, Size = 120)]
    internal struct _HTMLNET
    {
        /// <summary>
        /// Sequential layout with Size 120 pads this 8-byte field to 120 bytes.
        /// </summary>
        private long storage;
    };
}
