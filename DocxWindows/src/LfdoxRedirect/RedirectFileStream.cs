/*
 * A Stream over a native file handle; both disposal paths call CloseFile, and Flush does nothing.
 */
using System.Runtime.ExceptionServices;
using System.IO;
using System.Windows.Threading;

namespace LfdoxRedirect
{
    partial class RedirectFileStream : Stream
    {
        /// <summary>
        /// Lets corrupted-state exceptions from native calls reach this method; in both branches
        /// base.Dispose runs from finally, so the base stream is disposed even when closing the
        /// handle throws.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing == true)
            {
                try
                {
                    DoCleanup();
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
            {
                try
                {
                    CloseFile();
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
        }
        unsafe private L_HFILE__* m_hFile = null;
        private bool m_bCanWrite;
        private void DoCleanup()
        {
            CloseFile();
        }

        // Stream overrides
        public override void Flush()
        {
        }
        private static long LARGE_OFFSET_THRESHOLD = 0x70000000;

    }
}
