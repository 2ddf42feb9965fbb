// Stand-in for the Win32 font memory resources: a font added from memory is kept here, under the
// family name its TrueType name table gives, until it is removed; a font is available when one
// with its family name is kept.
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace Win32
{
    public static unsafe class Gdi32
    {
        /// <summary>The fonts added and not removed, by handle.</summary>
        public static readonly Dictionary<int, string> Fonts = new Dictionary<int, string>();

        static int lastHandle;

        /// <summary>Adds the font in the size bytes at data; returns its handle, or null for data with no family name.</summary>
        public static void* AddFontMemResourceEx(void* data, uint size, void* reserved, uint* count)
        {
            var bytes = new byte[size];
            Marshal.Copy((nint)data, bytes, 0, (int)size);
            string family = FamilyName(bytes);
            if (family == null)
            {
                *count = 0;
                return null;
            }
            lock (Fonts)
                Fonts[++lastHandle] = family;
            *count = 1;
            return (void*)lastHandle;
        }

        public static int RemoveFontMemResourceEx(void* handle)
        {
            lock (Fonts)
                return Fonts.Remove((int)handle) ? 1 : 0;
        }

        public static bool HasFont(string family)
        {
            lock (Fonts)
                return family != null && Fonts.ContainsValue(family);
        }

        static int BigEndian(byte[] data, int offset, int size)
        {
            int value = 0;
            for (int i = 0; i < size; i++)
                value = value << 8 | data[offset + i];
            return value;
        }

        /// <summary>The family name (name id 1) of a TrueType or OpenType font, or null.</summary>
        static string FamilyName(byte[] data)
        {
            if (data.Length < 12)
                return null;
            int tables = BigEndian(data, 4, 2);
            for (int t = 0; t < tables && 12 + t * 16 + 16 <= data.Length; t++)
            {
                int entry = 12 + t * 16;
                if (Encoding.ASCII.GetString(data, entry, 4) != "name")
                    continue;
                int table = BigEndian(data, entry + 8, 4);
                int records = BigEndian(data, table + 2, 2);
                int strings = table + BigEndian(data, table + 4, 2);
                for (int r = 0; r < records; r++)
                {
                    int record = table + 6 + r * 12;
                    int platform = BigEndian(data, record, 2);
                    if (BigEndian(data, record + 6, 2) != 1)
                        continue;
                    int length = BigEndian(data, record + 8, 2), offset = strings + BigEndian(data, record + 10, 2);
                    return platform == 3 || platform == 0 ? Encoding.BigEndianUnicode.GetString(data, offset, length) : Encoding.ASCII.GetString(data, offset, length);
                }
            }
            return null;
        }
    }
}
