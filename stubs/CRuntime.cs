// Stand-in for the C runtime functions that the modules' natives call: number formatting and the
// string search functions, over null-terminated narrow (sbyte) and wide (char) strings.
namespace CRuntime
{
    public static unsafe class Functions
    {
        public const int EINVAL = 22;
        public const int ERANGE = 34;

        /// <summary>
        /// Writes value in radix (2 to 36) into buffer, which holds size bytes. Only radix 10 writes a
        /// sign; any other radix writes the value's unsigned bits. Returns 0, EINVAL for a bad buffer
        /// or radix, or ERANGE (with an empty buffer) when the text and its terminator don't fit.
        /// </summary>
        public static int _itoa_s(int value, sbyte* buffer, ulong size, int radix)
        {
            if (buffer == null || size == 0)
                return EINVAL;
            buffer[0] = 0;
            if (radix < 2 || radix > 36)
                return EINVAL;
            bool negative = radix == 10 && value < 0;
            ulong rest = negative ? (ulong)(-(long)value) : (uint)value;
            var digits = new System.Text.StringBuilder();
            do
            {
                int digit = (int)(rest % (ulong)radix);
                digits.Insert(0, (char)(digit < 10 ? '0' + digit : 'a' + digit - 10));
                rest /= (ulong)radix;
            } while (rest != 0);
            if (negative)
                digits.Insert(0, '-');
            if ((ulong)digits.Length + 1 > size)
                return ERANGE;
            for (int i = 0; i < digits.Length; i++)
                buffer[i] = (sbyte)digits[i];
            buffer[digits.Length] = 0;
            return 0;
        }

        public static sbyte* strchr(sbyte* s, int c)
        {
            for (; ; s++)
            {
                if (*s == (sbyte)c)
                    return s;
                if (*s == 0)
                    return null;
            }
        }

        public static sbyte* strrchr(sbyte* s, int c)
        {
            sbyte* found = null;
            for (; ; s++)
            {
                if (*s == (sbyte)c)
                    found = s;
                if (*s == 0)
                    return found;
            }
        }

        public static char* wcschr(char* s, char c)
        {
            for (; ; s++)
            {
                if (*s == c)
                    return s;
                if (*s == 0)
                    return null;
            }
        }

        public static char* wcsrchr(char* s, char c)
        {
            char* found = null;
            for (; ; s++)
            {
                if (*s == c)
                    found = s;
                if (*s == 0)
                    return found;
            }
        }

        public static sbyte* strstr(sbyte* s, sbyte* sub)
        {
            for (; ; s++)
            {
                int i = 0;
                while (sub[i] != 0 && s[i] == sub[i])
                    i++;
                if (sub[i] == 0)
                    return s;
                if (*s == 0)
                    return null;
            }
        }

        /// <summary>The C runtime's exit cleanup; this stand-in holds no C runtime state to clean up.</summary>
        public static void _cexit() { }
    }
}

/// <summary>
/// Where an image's native C runtime start-up stands.
/// </summary>
public enum __scrt_native_startup_state
{
    uninitialized,
    initializing,
    initialized
}
