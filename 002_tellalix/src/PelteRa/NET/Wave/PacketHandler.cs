/*
 * Drains a link's receive buffer one packet at a time. ProtocolParser cuts each packet from the
 * locked stream. For a link holding a crypto key, the body's two checksums are tested around an
 * in-place decrypt. The body is then wrapped in a MemStream and handed to the private Dispatcher
 * by message id. The loop runs until the buffer holds only a partial packet or an error stops it.
 * The Add and Remove methods only forward to that Dispatcher.
 */
using PelteRa.NET.Network;

namespace PelteRa.NET.Wave
{
    /// <summary>
    /// Dispatcherを統括するパケットハンドラ
    /// </summary>
    public class PacketHandler
    {
        //-------------------------------------------------------------
        /// <summary>
        /// [PelteRa.NET.Wave.PacketHandler] デスパッチオブジェクト
        /// </summary>
        Dispatcher dispatcher_ = new Dispatcher();

        //-------------------------------------------------------------
        /// <summary>
        /// [コンストラクタ] 
        /// </summary>
        public PacketHandler()
        {
        }

        //-------------------------------------------------------------
        /// <summary>
        /// [Publicメソッド] 指定されたリンクから一つのパケットを抽出し、適切なハンドラに処理を割り当てる。
        /// 指定されたリンクの受信バッファのロック処理も行う。
        /// </summary>
        /// <param name="link"></param>
        public void ProcessReceiveStream(Link link)
        {
            // The buffer stays locked for the whole loop, including every handler call, and is
            // released only after the loop ends.
            MemStream stream = link.LockReadStream();

            bool process_continue = true;

            do
            {
                byte flag;
                uint crc1, crc2, id;
                byte[] body;

                // On SUCCESS the stream is left at the next packet's first byte, so the next pass
                // parses the following packet.
                var ret = ProtocolParser.ExtractMessage(stream,
                    out flag,
                    out crc1,
                    out crc2,
                    out id,
                    out body);

                switch (ret)
                {
                    // In both of these cases the parser has already read past the 18-byte header
                    // and does not rewind.
                    case ProtocolParser.ParseRet.MISMATCH_PROTOCOL_VERSION: //プロトコルバージョンが不正です
                    case ProtocolParser.ParseRet.TOO_LARGE_PACKET:          //巨大なパケットのため格納できません
                        //受信バッファ中のデータを信用できないため、接続を強制的に閉じる
                        link.Close();
                        process_continue = false;
                        break;
                    // The parser either read nothing or rewound to the packet start, so the
                    // partial packet stays in the buffer for a later call.
                    case ProtocolParser.ParseRet.NEED_MORE_PACKET:          //バッファが不足しています
                        //ここでの処理はありません。
                        process_continue = false;
                        break;
                    case ProtocolParser.ParseRet.SUCCESS:                   //パケットの切り分けに成功しました
                        {
                            //暗号鍵を持っている場合には復号化
                            if (link.GetCryptoKey() != null)
                            {
                                // crc2 is checked against the still-encrypted body. A link without
                                // a key skips both checksum tests and dispatches the body as
                                // received.
                                var body_crc1 = link.Checksum(body);

                                //復号？して比較したほうが安全
                                if (crc2 != body_crc1)
                                {
                                    Logging.Log.Error(
                                        "[Wave.PacketHandler] checksum error message id: {0:X} header crc2 {1:X} computed crc2 {2:X}",
                                        id, crc2, body_crc1);
                                        
                                    // A failed check ends the loop without closing the link, and
                                    // the bad packet's bytes are already consumed from the stream.
                                    // The break leaves the switch, and the false flag then ends
                                    // the do-while.
                                    process_continue = false;
                                    break;                                        
                                }
                                
                                // Decrypts in place, with the array as both source and
                                // destination, so crc1 is computed over the plaintext.
                                link.Decrypt(body, body);

                                var body_crc2 = link.Checksum(body);

                                if (crc1 != body_crc2)
                                {
                                    Logging.Log.Error(
                                        "[Wave.PacketHandler] checksum error message id: {0:X} header crc1 {1:X} computed crc1 {2:X}",
                                        id, crc1, body_crc2);
                                        
                                    process_continue = false;
                                    break;                                        
                                }
                            }

                            // A header-only packet has a null body, so a handler can receive a
                            // null stream.
                            MemStream mem_body = null;
                            if (body != null)
                            {
                                mem_body = new MemStream(body);    
                            }
                            
                            // The handler runs synchronously on this thread. An unknown id is only
                            // logged, and the loop goes on to the next packet.
                            if (!dispatcher_.Dispatch(id,link, mem_body))
                            {
                                Logging.Log.Error("[Wave.PacketHandler] Unknown message id: {0:X}", id);
                            }
                            process_continue = true;
                        }
                        break;
                }

            } while (process_continue);

            // Pairs with LockReadStream above; the buffer stays locked until this call.
            link.UnlockReadStream();
        }

        //-------------------------------------------------------------
        /// <summary>
        /// [Public] プロトコルに対応するメッセージの処理をデスパッチャに登録
        /// </summary>
        /// <param name="key"></param>
        /// <param name="func"></param>
        /// <returns></returns>
        public bool AddDispatcher(uint key, DispatchFunction func)
        {
           // Always true, because Dispatcher.Add always returns true.
           return dispatcher_.Add(key, func);
        }

        //-------------------------------------------------------------
        /// <summary>
        /// [Public] プロトコルに対応するメッセージの処理をデスパッチャから削除
        /// </summary>
        /// <param name="key"></param>
        public void RemoveDispatcher(uint key)
        {
            dispatcher_.Remove(key);
        }

        //-------------------------------------------------------------
        /// <summary>
        /// [Public] 全てのメッセージハンドラを削除します。
        /// </summary>
        public void RemoveDispatcherAll()
        {
            dispatcher_.RemoveAll();
        }
    }
}
