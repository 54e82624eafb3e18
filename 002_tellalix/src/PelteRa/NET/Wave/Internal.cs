using System.IO;
using System.Text;

namespace PelteRa.NET.Wave
{
    /// <summary>
    /// The wire primitives of the protocol classes, little-endian as BinaryWriter writes them. Each
    /// method is both a static call (Internal.Serialize(writer, x)) and an extension method
    /// (writer.Serialize(x), as CommonDef.cs calls it). A nested IObjectBase goes inline with no
    /// prefix; byte[] and both string families go as a u32 byte count and the bytes (the layout is
    /// written at the top of Link). Size gives the bytes Serialize writes. Deserialize returns false
    /// when the stream holds fewer bytes than the value needs.
    /// </summary>
    public static class Internal
    {
        public static int Size(short value) { return 2; }
        public static int Size(int value) { return 4; }
        public static int Size(long value) { return 8; }
        public static int Size(byte[] value) { return 4 + value.Length; }
        public static int Size(IObjectBase value) { return value.Size(); }

        /// <summary>
        /// A null string goes as an empty one.
        /// </summary>
        public static int SizeUnicodeString(string value) { return 4 + Encoding.Unicode.GetByteCount(value ?? string.Empty); }
        public static int SizeUTF8String(string value) { return 4 + Encoding.UTF8.GetByteCount(value ?? string.Empty); }

        public static bool Serialize(this BinaryWriter writer, short value) { writer.Write(value); return true; }
        public static bool Serialize(this BinaryWriter writer, int value) { writer.Write(value); return true; }
        public static bool Serialize(this BinaryWriter writer, uint value) { writer.Write(value); return true; }
        public static bool Serialize(this BinaryWriter writer, long value) { writer.Write(value); return true; }

        public static bool Serialize(this BinaryWriter writer, byte[] value)
        {
            writer.Write((uint)value.Length);
            writer.Write(value);
            return true;
        }

        public static bool Serialize(this BinaryWriter writer, IObjectBase value) { return value.Serialize(writer.BaseStream); }

        public static bool SerializeUnicodeString(this BinaryWriter writer, string value) { return Serialize(writer, Encoding.Unicode.GetBytes(value ?? string.Empty)); }
        public static bool SerializeUTF8String(this BinaryWriter writer, string value) { return Serialize(writer, Encoding.UTF8.GetBytes(value ?? string.Empty)); }

        public static bool Deserialize(this BinaryReader reader, out short value)
        {
            value = 0;
            if (Remaining(reader) < 2) { return false; }
            value = reader.ReadInt16();
            return true;
        }

        public static bool Deserialize(this BinaryReader reader, out int value)
        {
            value = 0;
            if (Remaining(reader) < 4) { return false; }
            value = reader.ReadInt32();
            return true;
        }

        public static bool Deserialize(this BinaryReader reader, out uint value)
        {
            value = 0;
            if (Remaining(reader) < 4) { return false; }
            value = reader.ReadUInt32();
            return true;
        }

        public static bool Deserialize(this BinaryReader reader, out long value)
        {
            value = 0;
            if (Remaining(reader) < 8) { return false; }
            value = reader.ReadInt64();
            return true;
        }

        public static bool Deserialize(this BinaryReader reader, out byte[] value)
        {
            value = null;
            uint count;
            if (!Deserialize(reader, out count) || count > Remaining(reader)) { return false; }
            value = reader.ReadBytes((int)count);
            return true;
        }

        public static bool Deserialize(this BinaryReader reader, IObjectBase value) { return value.Deserialize(reader.BaseStream); }

        public static bool DeserializeUnicodeString(this BinaryReader reader, out string value)
        {
            byte[] bytes;
            value = null;
            if (!Deserialize(reader, out bytes)) { return false; }
            value = Encoding.Unicode.GetString(bytes);
            return true;
        }

        public static bool DeserializeUTF8String(this BinaryReader reader, out string value)
        {
            byte[] bytes;
            value = null;
            if (!Deserialize(reader, out bytes)) { return false; }
            value = Encoding.UTF8.GetString(bytes);
            return true;
        }

        private static long Remaining(BinaryReader reader)
        {
            return reader.BaseStream.Length - reader.BaseStream.Position;
        }
    }
}
