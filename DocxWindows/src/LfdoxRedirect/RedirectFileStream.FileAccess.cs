using System.IO;

namespace LfdoxRedirect
{
    /// <summary>
    /// A stream over the kernel's redirected file I/O, so a document is read through whatever
    /// redirection the host has set up.
    /// </summary>
    partial class RedirectFileStream
    {
        /// <summary>
        /// Opens the file for reading, or for reading and writing when canWrite is set.
        /// </summary>
        public unsafe RedirectFileStream(string fileName, bool canWrite)
        {
            const int O_RDONLY = 0, O_RDWR = 2, SH_DENYNO = 0x40;
            fixed (char* name = fileName)
            {
                m_hFile = Module1.L_RedirectedOpen(name, canWrite ? O_RDWR : O_RDONLY, SH_DENYNO);
            }
            if (m_hFile == null)
            {
                throw new FileNotFoundException("The file can't be opened.", fileName);
            }
            m_bCanWrite = canWrite;
        }

        public override unsafe bool CanRead => m_hFile != null;

        public override unsafe bool CanSeek => m_hFile != null;

        public override unsafe bool CanWrite => m_hFile != null && m_bCanWrite;

        public override long Length
        {
            get
            {
                long position = Position;
                long length = Seek(0, SeekOrigin.End);
                Seek(position, SeekOrigin.Begin);
                return length;
            }
        }

        public override long Position
        {
            get => Seek(0, SeekOrigin.Current);
            set => Seek(value, SeekOrigin.Begin);
        }

        public override unsafe int Read(byte[] buffer, int offset, int count)
        {
            fixed (byte* bytes = buffer)
            {
                return (int)Module1.L_RedirectedRead(m_hFile, bytes + offset, (uint)count);
            }
        }

        public override unsafe void Write(byte[] buffer, int offset, int count)
        {
            if (!CanWrite)
            {
                throw new System.NotSupportedException();
            }
            fixed (byte* bytes = buffer)
            {
                Module1.L_RedirectedWrite(m_hFile, bytes + offset, (uint)count);
            }
        }

        /// <summary>
        /// Moves in steps below LARGE_OFFSET_THRESHOLD, so a large offset from the start becomes a
        /// first step and then moves from the current place.
        /// </summary>
        public override unsafe long Seek(long offset, SeekOrigin origin)
        {
            long result;
            while (offset >= LARGE_OFFSET_THRESHOLD)
            {
                result = Module1.L_RedirectedSeek(m_hFile, LARGE_OFFSET_THRESHOLD - 1, (int)origin);
                offset -= LARGE_OFFSET_THRESHOLD - 1;
                origin = SeekOrigin.Current;
            }
            return Module1.L_RedirectedSeek(m_hFile, offset, (int)origin);
        }

        public override void SetLength(long value)
        {
            throw new System.NotSupportedException();
        }

        public unsafe void CloseFile()
        {
            if (m_hFile != null)
            {
                Module1.L_RedirectedClose(m_hFile);
                m_hFile = null;
            }
        }
    }
}
