/*
 * Defines the request and answer messages for registering a player, each implementing IObjectBase
 * so the Wave framework can size, clear, copy and stream it. Each class writes its fields to a
 * binary stream in a fixed order and reads them back in that same order, so Size, Serialize and
 * Deserialize must be changed together. Both messages end with a short-keyed text table, encoded
 * as a 4-byte count followed by key/value pairs. The request encodes those values with the UTF-8
 * helpers and the answer with the Unicode helpers. CopyFrom clears and then merges, while
 * MergeFrom alone overlays the source onto the existing state.
 */
using System.IO;
using System.Collections.Generic;

using PelteRa.NET.Wave;
using PelteRa.NET.Wave.Http;
using PelteRa.NET.Wave.Rpc;

namespace tellalix
{
    namespace protocol
    {
        /// <summary>
        /// Request side: a player number, a request-info object and a text table, written in that
        /// order.
        /// </summary>
        public class gc_as_player_register_req : IObjectBase
        {

            public gc_as_player_register_req() {}
            /// <summary>
            /// The copy constructor starts from the field initializers and merges the source in, so
            /// the new object holds the source's values and exactly its text entries.
            /// </summary>
            public gc_as_player_register_req(gc_as_player_register_req from) {
                MergeFrom(from);
            }

            /***** override begin *****/
            long playerNo_ = new long();
            player_request_info requestInfo_ = new player_request_info();
            /// <summary>
            /// Keys are shorts and take 2 bytes each on the wire; values are sized and written with
            /// the UTF-8 string helpers.
            /// </summary>
            Dictionary<short, string> textTable_ = new Dictionary<short, string>();

            /***** override end *****/

            static PelteRa.NET.Wave.TypeInfo gc_as_player_register_reqTypeInfo_ = new PelteRa.NET.Wave.TypeInfo(6189505, 1, "revol.protocol.gc_as_player_register_req");
            public static PelteRa.NET.Wave.TypeInfo StaticTypeInfo() { return gc_as_player_register_reqTypeInfo_; }
            public PelteRa.NET.Wave.TypeInfo RuntimeTypeInfo() { return StaticTypeInfo(); }
            /// <summary>
            /// NewInstance gives an empty message of this type, while Clone gives a filled one
            /// built through the copy constructor.
            /// </summary>
            public PelteRa.NET.Wave.IObjectBase NewInstance() { return new gc_as_player_register_req(); }
            public PelteRa.NET.Wave.IObjectBase Clone() { return new gc_as_player_register_req(this); }
            /// <summary>
            /// Resets every field; requestInfo_ and textTable_ are cleared in place rather than
            /// replaced with new objects.
            /// </summary>
            public void Clear() {
                /***** override begin *****/
                playerNo_ = 0;
                requestInfo_.Clear();
                textTable_.Clear();

                /***** override end *****/
            }
            /// <summary>
            /// No field is required, so any state counts as initialized.
            /// </summary>
            public bool Initialized() {
                return true;
            }

            /// <summary>
            /// Must add up exactly what Serialize writes. Example: with 3 text entries, the table
            /// adds 4 bytes of count plus 2 * 3 = 6 bytes of keys, 10 bytes in all, before the
            /// sizes of the three UTF-8 values.
            /// </summary>
            public int Size() {
                int __szie__field__ = 0;
                /***** override begin *****/
                __szie__field__ += PelteRa.NET.Wave.Internal.Size(playerNo_);
                __szie__field__ += PelteRa.NET.Wave.Internal.Size(requestInfo_);
                __szie__field__ += 4; // textTable_ table length, 4bytes
                __szie__field__ += 2 * textTable_.Count; // textTable_'s key
                foreach (var q in textTable_){
                	__szie__field__ += PelteRa.NET.Wave.Internal.SizeUTF8String(q.Value);
                }

                /***** override end *****/
                return __szie__field__;
            }

            /// <summary>
            /// The cast throws InvalidCastException if from is any other IObjectBase type.
            /// </summary>
            public void CopyFrom(IObjectBase from) {
                CopyFrom((gc_as_player_register_req)from);
            }
            /// <summary>
            /// The self-copy check matters, because Clear would otherwise empty the source before
            /// MergeFrom reads it.
            /// </summary>
            public void CopyFrom(gc_as_player_register_req from) {
                if (ReferenceEquals(from, this))
                    return;

                Clear();
                MergeFrom(from);
            }

            public void MergeFrom(IObjectBase from) {
                MergeFrom((gc_as_player_register_req)from);
            }
            /// <summary>
            /// Overlays the source: the player number and request info are replaced, and text
            /// entries are added or overwrite equal keys, but keys that exist only here are kept.
            /// </summary>
            public void MergeFrom(gc_as_player_register_req from) {
                if (ReferenceEquals(from, this))
                    return;

                /***** override begin *****/
                SetPlayerNo(from.GetPlayerNo());
                SetRequestInfo(from.GetRequestInfo());
                foreach(var q in from.GetTextTable()){
                    SetTextTable(q.Key, q.Value);
                }
                /***** override end *****/
            }

            /// <summary>
            /// Returns false at the first failed write, and any bytes written before that stay in
            /// the stream.
            /// </summary>
            public bool Serialize(Stream stream) {
                BinaryWriter tmpStream = new BinaryWriter(stream);
                /***** override begin *****/
                
                if(!PelteRa.NET.Wave.Internal.Serialize(tmpStream, playerNo_)) 
                    return false;
                
                if(!PelteRa.NET.Wave.Internal.Serialize(tmpStream, requestInfo_)) 
                    return false;
                
                // The count goes out before the pairs, so Deserialize knows how many key/value
                // reads to make.
                uint __size__textTable_ = (uint)textTable_.Count;
                if(!PelteRa.NET.Wave.Internal.Serialize(tmpStream, __size__textTable_)) 
                    return false;
                foreach(var q in textTable_){
                if(!PelteRa.NET.Wave.Internal.Serialize(tmpStream, q.Key)) 
                    return false;
                if(!PelteRa.NET.Wave.Internal.SerializeUTF8String(tmpStream, q.Value)) 
                    return false;
                 };
                /***** override end *****/
                return true;
            }

            /// <summary>
            /// Reads in the same order that Serialize writes. Entries are stored through
            /// SetTextTable, so they are added to whatever textTable_ already holds and a repeated
            /// key keeps its last value; call Clear first for an exact copy of the stream.
            /// </summary>
            public bool Deserialize(Stream stream) {
                BinaryReader tmpStream = new BinaryReader(stream);
                /***** override begin *****/
                
                if(!PelteRa.NET.Wave.Internal.Deserialize(tmpStream, out playerNo_)) 
                    return false;
                
                if(!PelteRa.NET.Wave.Internal.Deserialize(tmpStream, requestInfo_)) 
                    return false;
                
                uint __size__textTable_ = 0;
                if(!PelteRa.NET.Wave.Internal.Deserialize(tmpStream, out __size__textTable_)) 
                    return false;
                // The loop is bounded only by the count read from the stream, and a failed key or
                // value read returns false with the earlier pairs already stored.
                for(uint tmp_i = 0; tmp_i < __size__textTable_; tmp_i++){
                short __key__textTable_;
                if(!PelteRa.NET.Wave.Internal.Deserialize(tmpStream, out __key__textTable_)) 
                    return false;
                string __value__textTable_;
                if(!PelteRa.NET.Wave.Internal.DeserializeUTF8String(tmpStream, out __value__textTable_)) 
                    return false;
                SetTextTable(__key__textTable_, __value__textTable_);
                 };

                /***** override end *****/
                return true;
            }



            /***** userdef ost1 begin *****/
            public long GetPlayerNo() {
            	return playerNo_ ;
            }
            public void SetPlayerNo(long value) {
            	playerNo_ = value ;
            }

            public player_request_info GetRequestInfo() {
            	return requestInfo_ ;
            }
            public void SetRequestInfo(player_request_info value) {
            	requestInfo_ = value ;
            }

            /// <summary>
            /// Returns the live dictionary, so changes made through it change this message.
            /// </summary>
            public Dictionary<short, string> GetTextTable() {
            	return textTable_;
            }
            public bool GetTextTable(short key, out string value) {
            	return textTable_.TryGetValue(key, out value);
            }
            /// <summary>
            /// A missing key returns an empty string.
            /// </summary>
            public string GetTextTable(short key) {
            	// TryGetValue sets value to null on a miss, so the reassignment below is what
            	// turns a missing key into string.Empty.
            	string value = string.Empty;
            	if (!textTable_.TryGetValue(key, out value)) { value = string.Empty; }
            	return value;
            }
            /// <summary>
            /// Indexer assignment adds a new key or replaces the value of an existing one.
            /// </summary>
            public void SetTextTable(short key, string value) {
            	textTable_[key] = value;
            }

            /***** userdef ost1 end *****/
        } // class gc_as_player_register_req
        /// <summary>
        /// Answer side: a result code, an answer-info object, a lobby address string and a text
        /// table, written in that order.
        /// </summary>
        public class gc_as_player_register_ans : IObjectBase
        {

            public gc_as_player_register_ans() {}
            public gc_as_player_register_ans(gc_as_player_register_ans from) {
                MergeFrom(from);
            }

            /***** override begin *****/
            short result_ = new short();
            player_answer_info answerInfo_ = new player_answer_info();
            /// <summary>
            /// Sized and written with the UTF-8 helpers, while the table values use the Unicode
            /// helpers.
            /// </summary>
            string lobbyIp_ = string.Empty;
            Dictionary<short, string> textTable_ = new Dictionary<short, string>();

            /***** override end *****/

            static PelteRa.NET.Wave.TypeInfo gc_as_player_register_ansTypeInfo_ = new PelteRa.NET.Wave.TypeInfo(6180691, 1, "revol.protocol.gc_as_player_register_ans");
            public static PelteRa.NET.Wave.TypeInfo StaticTypeInfo() { return gc_as_player_register_ansTypeInfo_; }
            public PelteRa.NET.Wave.TypeInfo RuntimeTypeInfo() { return StaticTypeInfo(); }
            public PelteRa.NET.Wave.IObjectBase NewInstance() { return new gc_as_player_register_ans(); }
            public PelteRa.NET.Wave.IObjectBase Clone() { return new gc_as_player_register_ans(this); }
            /// <summary>
            /// lobbyIp_ goes back to string.Empty rather than null, to match its initializer.
            /// </summary>
            public void Clear() {
                /***** override begin *****/
                result_ = 0;
                answerInfo_.Clear();
                lobbyIp_ = string.Empty;
                textTable_.Clear();

                /***** override end *****/
            }
            public bool Initialized() {
                return true;
            }

            /// <summary>
            /// Mirrors Serialize: result_, answerInfo_, the UTF-8 lobbyIp_, a 4-byte count, 2 bytes
            /// per key, and each value's Unicode size. Example: 2 entries add 4 + 4 = 8 bytes
            /// before the values.
            /// </summary>
            public int Size() {
                int __szie__field__ = 0;
                /***** override begin *****/
                __szie__field__ += PelteRa.NET.Wave.Internal.Size(result_);
                __szie__field__ += PelteRa.NET.Wave.Internal.Size(answerInfo_);
                __szie__field__ += PelteRa.NET.Wave.Internal.SizeUTF8String(lobbyIp_);
                __szie__field__ += 4; // textTable_ table length, 4bytes
                __szie__field__ += 2 * textTable_.Count; // textTable_'s key
                foreach (var q in textTable_){
                	__szie__field__ += PelteRa.NET.Wave.Internal.SizeUnicodeString(q.Value);
                }

                /***** override end *****/
                return __szie__field__;
            }

            public void CopyFrom(IObjectBase from) {
                CopyFrom((gc_as_player_register_ans)from);
            }
            /// <summary>
            /// Returns early on a self-copy, so that Clear cannot wipe the source before it is
            /// read.
            /// </summary>
            public void CopyFrom(gc_as_player_register_ans from) {
                if (ReferenceEquals(from, this))
                    return;

                Clear();
                MergeFrom(from);
            }

            public void MergeFrom(IObjectBase from) {
                MergeFrom((gc_as_player_register_ans)from);
            }
            /// <summary>
            /// Replaces result_, answerInfo_ and lobbyIp_, and adds or overwrites the text entries
            /// while keeping keys found only here.
            /// </summary>
            public void MergeFrom(gc_as_player_register_ans from) {
                if (ReferenceEquals(from, this))
                    return;

                /***** override begin *****/
                SetResult(from.GetResult());
                SetAnswerInfo(from.GetAnswerInfo());
                SetLobbyIp(from.GetLobbyIp());
                foreach(var q in from.GetTextTable()){
                    SetTextTable(q.Key, q.Value);
                }
                /***** override end *****/
            }

            /// <summary>
            /// A value written here with SerializeUnicodeString must be read with
            /// DeserializeUnicodeString; mixing in the UTF-8 helpers would misread the table.
            /// </summary>
            public bool Serialize(Stream stream) {
                BinaryWriter tmpStream = new BinaryWriter(stream);
                /***** override begin *****/
                
                if(!PelteRa.NET.Wave.Internal.Serialize(tmpStream, result_)) 
                    return false;
                
                if(!PelteRa.NET.Wave.Internal.Serialize(tmpStream, answerInfo_)) 
                    return false;
                
                if(!PelteRa.NET.Wave.Internal.SerializeUTF8String(tmpStream, lobbyIp_)) 
                    return false;
                
                uint __size__textTable_ = (uint)textTable_.Count;
                if(!PelteRa.NET.Wave.Internal.Serialize(tmpStream, __size__textTable_)) 
                    return false;
                foreach(var q in textTable_){
                if(!PelteRa.NET.Wave.Internal.Serialize(tmpStream, q.Key)) 
                    return false;
                if(!PelteRa.NET.Wave.Internal.SerializeUnicodeString(tmpStream, q.Value)) 
                    return false;
                 };
                /***** override end *****/
                return true;
            }

            /// <summary>
            /// A false return can leave the earlier fields already overwritten. Table entries are
            /// added to the existing ones rather than replacing the table.
            /// </summary>
            public bool Deserialize(Stream stream) {
                BinaryReader tmpStream = new BinaryReader(stream);
                /***** override begin *****/
                
                if(!PelteRa.NET.Wave.Internal.Deserialize(tmpStream, out result_)) 
                    return false;
                
                if(!PelteRa.NET.Wave.Internal.Deserialize(tmpStream, answerInfo_)) 
                    return false;
                
                if(!PelteRa.NET.Wave.Internal.DeserializeUTF8String(tmpStream, out lobbyIp_)) 
                    return false;
                
                uint __size__textTable_ = 0;
                if(!PelteRa.NET.Wave.Internal.Deserialize(tmpStream, out __size__textTable_)) 
                    return false;
                for(uint tmp_i = 0; tmp_i < __size__textTable_; tmp_i++){
                short __key__textTable_;
                if(!PelteRa.NET.Wave.Internal.Deserialize(tmpStream, out __key__textTable_)) 
                    return false;
                string __value__textTable_;
                if(!PelteRa.NET.Wave.Internal.DeserializeUnicodeString(tmpStream, out __value__textTable_)) 
                    return false;
                SetTextTable(__key__textTable_, __value__textTable_);
                 };
                /***** override end *****/
                return true;
            }



            /***** userdef ost1 begin *****/
            public short GetResult() {
            	return result_ ;
            }
            public void SetResult(short value) {
            	result_ = value ;
            }

            public player_answer_info GetAnswerInfo() {
            	return answerInfo_ ;
            }
            public void SetAnswerInfo(player_answer_info value) {
            	answerInfo_ = value ;
            }

            public string GetLobbyIp() {
            	return lobbyIp_ ;
            }
            public void SetLobbyIp(string value) {
            	lobbyIp_ = value ;
            }

            /// <summary>
            /// Returns the live dictionary, not a separate copy.
            /// </summary>
            public Dictionary<short, string> GetTextTable() {
            	return textTable_;
            }
            public bool GetTextTable(short key, out string value) {
            	return textTable_.TryGetValue(key, out value);
            }
            /// <summary>
            /// A missing key returns an empty string.
            /// </summary>
            public string GetTextTable(short key) {
            	// On a miss TryGetValue leaves value null, and the fallback below restores
            	// string.Empty.
            	string value = string.Empty;
            	if (!textTable_.TryGetValue(key, out value)) { value = string.Empty; }
            	return value;
            }
            public void SetTextTable(short key, string value) {
            	textTable_[key] = value;
            }


            /***** userdef ost1 end *****/
        } // class gc_as_player_register_ans

    } // namespace protocol

} // namespace revol
