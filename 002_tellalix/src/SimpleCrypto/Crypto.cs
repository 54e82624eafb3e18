namespace SimpleCrypto
{
    /// <summary>
    /// The Wave link's checksum and cipher; PelteRa.NET.Wave.Link describes both at its top.
    /// </summary>
    public static class Crypto
    {
        /// <summary>
        /// CRC-32 (IEEE, reflected polynomial 0xEDB88320); null counts as no bytes and gives 0.
        /// </summary>
        public static uint Checksum(byte[] data)
        {
            uint crc = 0xFFFFFFFF;
            if (data != null)
            {
                foreach (byte b in data)
                {
                    crc ^= b;
                    for (int bit = 0; bit < 8; ++bit)
                    {
                        crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
                    }
                }
            }
            return ~crc;
        }

        /// <summary>
        /// XORs src into dst (which may be src) with a key stream: a 64-bit LCG seeded with the 8
        /// key bytes read big-endian, one step per byte, its top byte used. The stream starts afresh
        /// for every call, so the same call encrypts and decrypts. null src does nothing.
        /// </summary>
        public static void Transform(byte[] key, byte[] src, byte[] dst)
        {
            if (src == null)
            {
                return;
            }
            ulong state = 0;
            for (int i = 0; i < 8; ++i)
            {
                state = (state << 8) | key[i];
            }
            for (int i = 0; i < src.Length; ++i)
            {
                state = state * 6364136223846793005UL + 1442695040888963407UL;
                dst[i] = (byte)(src[i] ^ (byte)(state >> 56));
            }
        }
    }
}
