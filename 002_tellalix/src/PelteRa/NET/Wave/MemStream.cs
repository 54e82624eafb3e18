using System;
using System.IO;

namespace PelteRa.NET.Wave
{
    /// <summary>
    /// A MemoryStream that also serves as a link's receive buffer: bytes are appended at the end
    /// while Position stays at the first unread byte, and Compact drops what was read.
    /// </summary>
    public class MemStream : MemoryStream
    {
        public MemStream()
        {
        }

        public MemStream(byte[] buffer) : base(buffer)
        {
        }

        public void Append(byte[] buffer, int count)
        {
            long position = Position;
            Position = Length;
            Write(buffer, 0, count);
            Position = position;
        }

        /// <summary>
        /// Moves the unread bytes to the front; Position is 0 afterwards. Only for a stream built
        /// with the empty constructor.
        /// </summary>
        public void Compact()
        {
            int unread = (int)(Length - Position);
            byte[] buffer = GetBuffer();
            Buffer.BlockCopy(buffer, (int)Position, buffer, 0, unread);
            SetLength(unread);
            Position = 0;
        }
    }
}
