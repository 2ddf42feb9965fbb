// Stand-in for the kernel's resource directories: each call is recorded like every export, and the
// directory is the one the setting KERNEL_RESOURCE_DIRECTORY (an environment variable) names; null
// when it is not set.
using System;
using System.Runtime.InteropServices;

namespace Leadtools.Internal
{
    public static unsafe partial class LtKrnExports
    {
        static string resourceDirectory;
        static char* resourceDirectoryText;

        /// <summary>The resource directory, as text the kernel keeps until the setting changes.</summary>
        public static char* L_IntGetResourceDirectory(L_LEADResourceDirectory a0)
        {
            KernelCalls.Record("L_IntGetResourceDirectory", a0);
            string directory = Environment.GetEnvironmentVariable("KERNEL_RESOURCE_DIRECTORY");
            if (directory != resourceDirectory)
            {
                Marshal.FreeHGlobal((nint)resourceDirectoryText);
                resourceDirectoryText = directory == null ? null : (char*)Marshal.StringToHGlobalUni(directory);
                resourceDirectory = directory;
            }
            return resourceDirectoryText;
        }
    }
}
