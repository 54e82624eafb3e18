using System.IO;
using System.Threading;
using PelteRa.NET.Logging;
using SimpleCrypto;

namespace PelteRa.NET.Wave
{
    /// <summary>
    /// One end of a Wave connection: Send frames a message, the receive side keeps the bytes that
    /// arrived for PacketHandler, which checks and decrypts them with this link's key. TCPLink moves
    /// the bytes over a socket; both ends of a connection use the same class.
    ///
    /// The choices the protocol leaves open, made here once for both ends:
    /// - Header (what ProtocolParser reads), little-endian, 18 bytes: u8 version =
    ///   Network.Consts.PROTOCOL_VERSION, u8 flag = 0 (SEND_FLAG; nobody reads it), u32 crc1,
    ///   u32 type id (RuntimeTypeInfo().Id), u32 packet length counting the header, u32 crc2;
    ///   then the body, msg.Serialize's bytes.
    /// - Strings: a u32 byte count, then the bytes: UTF-16LE for the Unicode family, UTF-8 for the
    ///   UTF8 family; a null string goes as an empty one. byte[] likewise: u32 count, then bytes.
    /// - Checksum: CRC-32 (IEEE, reflected polynomial 0xEDB88320, init and final XOR 0xFFFFFFFF);
    ///   an empty body gives 0. crc1 = Checksum(plain body), crc2 = Checksum(body as sent).
    /// - Cipher, once SetCryptoKey has a key: every body byte is XORed with a key stream from a
    ///   64-bit LCG (x * 6364136223846793005 + 1442695040888963407) seeded with the 8 key bytes
    ///   read big-endian, one step per byte, top byte used; it starts afresh for each packet, so it
    ///   keeps the length and Encrypt and Decrypt are the same. Without a key the body goes plain
    ///   (crc1 = crc2) and the receiver checks neither.
    /// </summary>
    public abstract class Link
    {
        private const int HEADER_SIZE = 18;
        private const byte SEND_FLAG = 0;

        private byte[] cryptoKey_ = null;
        private MemStream readStream_ = new MemStream();
        private object readLock_ = new object();

        /// <summary>
        /// Frames msg and writes it; false when msg cannot be serialized or the write fails.
        /// </summary>
        public bool Send(IObjectBase msg)
        {
            MemoryStream body = new MemoryStream();
            if (!msg.Serialize(body))
            {
                return false;
            }
            byte[] data = body.ToArray();

            uint crc1 = Checksum(data);
            if (cryptoKey_ != null)
            {
                Encrypt(data, data);
            }
            uint crc2 = Checksum(data);

            TypeInfo type = msg.RuntimeTypeInfo();
            MemoryStream packet = new MemoryStream(HEADER_SIZE + data.Length);
            BinaryWriter writer = new BinaryWriter(packet);
            writer.Write(Network.Consts.PROTOCOL_VERSION);
            writer.Write(SEND_FLAG);
            writer.Write(crc1);
            writer.Write(type.Id);
            writer.Write((uint)(HEADER_SIZE + data.Length));
            writer.Write(crc2);
            writer.Write(data);

            Log.Debug("[Wave.Link] send {0:X8} {1}", type.Id, type.Name);
            return Write(packet.ToArray());
        }

        /// <summary>
        /// The 8 key bytes; from then on bodies are encrypted and checked both ways.
        /// </summary>
        public void SetCryptoKey(byte[] key)
        {
            cryptoKey_ = key;
        }

        /// <summary>
        /// null while no key is set.
        /// </summary>
        public byte[] GetCryptoKey()
        {
            return cryptoKey_;
        }

        public uint Checksum(byte[] data)
        {
            return Crypto.Checksum(data);
        }

        public void Encrypt(byte[] src, byte[] dst)
        {
            Crypto.Transform(cryptoKey_, src, dst);
        }

        /// <summary>
        /// src and dst may be the same array; null (an empty body) does nothing.
        /// </summary>
        public void Decrypt(byte[] src, byte[] dst)
        {
            Crypto.Transform(cryptoKey_, src, dst);
        }

        /// <summary>
        /// The received bytes, positioned at the first unread one, held until UnlockReadStream.
        /// </summary>
        public MemStream LockReadStream()
        {
            Monitor.Enter(readLock_);
            return readStream_;
        }

        /// <summary>
        /// Drops the bytes read since LockReadStream and releases the buffer.
        /// </summary>
        public void UnlockReadStream()
        {
            readStream_.Compact();
            Monitor.Exit(readLock_);
        }

        /// <summary>
        /// Adds bytes that arrived to the end of the receive buffer.
        /// </summary>
        protected void Received(byte[] buffer, int count)
        {
            lock (readLock_)
            {
                readStream_.Append(buffer, count);
            }
        }

        /// <summary>
        /// Writes a whole packet to the peer; false when the link cannot.
        /// </summary>
        protected abstract bool Write(byte[] packet);

        public abstract void Close();
    }
}
