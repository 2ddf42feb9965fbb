using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

/// <summary>
/// The module's functions and natives that no folder holds.
/// </summary>
partial class Module1
{
    /// <summary>
    /// Copies the first length characters of text into the size characters at dest and ends them
    /// with a null; a longer text is cut to size - 1 characters.
    /// </summary>
    internal static unsafe void aaq(char* dest, int size, string text, int length)
    {
        int count = System.Math.Min(length, size - 1);
        for (int index = 0; index < count; index++)
        {
            dest[index] = text[index];
        }
        dest[count] = '\0';
    }

    [DllImport("Kernel.dll", EntryPoint = "L_ResourceRemove", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static unsafe extern void L_ResourceRemove(RESOURCE_TYPE p0, void* p1, int p2, char* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static unsafe extern void delete(void* p0, uint p1);
}
