/*
 * Frames a TCP byte stream: each packet is an 18-byte header followed by a body. ExtractMessage
 * reads one packet's header fields, checks the version and the length, and returns either the body
 * or the reason it could not. A packet that has not fully arrived leaves the stream position where
 * it was.
 */
using System.IO;

namespace PelteRa.NET.Wave
{
    /// <summary>
    /// TCP用プロトコルパーサ
    /// </summary>
    public static class ProtocolParser
    {
        public enum ParseRet
        {
            SUCCESS = 0,                        //Success to extract a message.
            MISMATCH_PROTOCOL_VERSION = 1,      //Protocol version number is not match.
            NEED_MORE_PACKET = 2,               //Not enough packet buffer available
            TOO_LARGE_PACKET = 3,               //Specified too large packet. We can not handle these packets.
        }
   
        /// <summary>
        /// 1 version + 1 flag + 4 crc1 + 4 id + 4 length + 4 crc2 = 18 bytes.
        /// </summary>
        const int HEADER_SIZE = 18;
        /// <summary>
        /// 1024 &lt;&lt; 10 = 1,048,576 bytes, header included.
        /// </summary>
        const int MAX_PACKET_SIZE = 1024 << 10;

        /// <summary>
        /// [PelteRa.NET.Wave.ProtocolParser] バイトストリームからパケットを復元します。
        /// </summary>
        /// <param name="stream">記録しているデータ入力用のストリーム</param>
        /// <param name="flag">パケット送信フラグ</param>
        /// <param name="crc1">データをチェックサム計算した値(マッチング用)</param>
        /// <param name="crc2">暗号化したデータをチェックサム計算した値(比較用)</param>
        /// <param name="id">データのIDを格納する変数</param>
        /// <param name="messageBlock">データの本体(ボディー)</param>
        /// <returns>パース処理の結果</returns>
        public static ParseRet ExtractMessage(Stream stream, out byte flag, out uint crc1, out uint crc2, out uint id, out byte[] messageBlock)
        {
            flag = 0;
            crc1 = 0;
            crc2 = 0;
            id = 0;
            messageBlock = null;

            // Saved so that an incomplete packet can be put back.
            var pos = stream.Position;

            if (stream.Length - stream.Position < HEADER_SIZE)
            {
                return ParseRet.NEED_MORE_PACKET;
            }

            // BinaryReader reads each uint little-endian. It is not disposed, because disposing a
            // BinaryReader also closes the stream it wraps.
            var br = new BinaryReader(stream);

            byte version = br.ReadByte();
            flag = br.ReadByte();
            crc1 = br.ReadUInt32();
            id = br.ReadUInt32();
            uint packet_length = br.ReadUInt32();
            crc2 = br.ReadUInt32();

            if (version != Network.Consts.PROTOCOL_VERSION)
            {
                return ParseRet.MISMATCH_PROTOCOL_VERSION;
            }

            //ヘッダより短い、または格納できない長さのパケットは扱えない
            if (packet_length < HEADER_SIZE || packet_length > MAX_PACKET_SIZE)
            {
                // packet_length counts the header, so 18 means an empty body. Any value below 18
                // is also reported as TOO_LARGE_PACKET.
                return ParseRet.TOO_LARGE_PACKET;
            }

            //パケット本体が足りなければ処理を終える、ペイロードが0でもおｋ
            if (stream.Length - pos < packet_length)
            {
                // Measured from pos because the length includes the header just read. For example,
                // a 30-byte packet with 25 bytes buffered seeks back to pos.
                stream.Seek(pos, SeekOrigin.Begin);
                return ParseRet.NEED_MORE_PACKET;
            }

            if (packet_length > HEADER_SIZE)
            {
                // The cast cannot overflow, since the length is at most 1 MiB. A 30-byte packet
                // yields a 12-byte body; an 18-byte packet leaves messageBlock null.
                messageBlock = br.ReadBytes((int) packet_length - HEADER_SIZE);               
            }

            return ParseRet.SUCCESS;
        }
    }
}
