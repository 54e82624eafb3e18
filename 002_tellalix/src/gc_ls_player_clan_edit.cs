/*
 * Defines seven message classes that implement IObjectBase, so PelteRa.NET.Wave can create, copy,
 * size and stream them. Each class keeps one static type descriptor and can build blank or cloned
 * instances. It writes its fields to a Stream, and reads them back, in one fixed order through
 * PelteRa.NET.Wave.Internal, so Serialize and Deserialize of a class must match field for field.
 * Two classes also hold a dictionary from short keys to strings, written as a count followed by
 * key and value pairs. CopyFrom clears and then merges, while MergeFrom and Deserialize only
 * overwrite, so a reused instance needs Clear first to drop old table entries.
 */
using System;
using System.IO;
using System.Collections.Generic;

using PelteRa.NET.Wave;

namespace tellalix
{
    namespace protocol 
    {
        // Begin message gc_ls_player_clan_rank_list_ans
        public class gc_ls_player_clan_rank_list_ans : IObjectBase 
        {
            /// <summary>
            /// Answer message holding a short result code, an answer-info object and a list-info
            /// object. A new instance has result 0, and both objects come fresh from the field
            /// initializers.
            /// </summary>
            public gc_ls_player_clan_rank_list_ans ()
            {
            }
            
            /// <summary>
            /// Field initializers run before this body, so MergeFrom fills an instance that starts
            /// empty, which gives the same result as CopyFrom without its Clear. A null argument
            /// passes the self check and then throws NullReferenceException at from.GetResult().
            /// </summary>
            public gc_ls_player_clan_rank_list_ans(gc_ls_player_clan_rank_list_ans from)
            {
                this.MergeFrom(from);
            }
            
            /// <summary>
            /// One descriptor is shared by every instance and built once by the static initializer.
            /// It holds the numbers and the qualified message name passed here, and none of them
            /// depend on field values.
            /// </summary>
            private static PelteRa.NET.Wave.TypeInfo gc_ls_player_clan_rank_list_ansTypeInfo_ = new PelteRa.NET.Wave.TypeInfo(22899107, 1, "revol.protocol.gc_ls_player_clan_rank_list_ans");
            public static PelteRa.NET.Wave.TypeInfo StaticTypeInfo()
            {
                return gc_ls_player_clan_rank_list_ansTypeInfo_;
            }
            
            /// <summary>
            /// Returns the same descriptor as StaticTypeInfo, so code that holds only an
            /// IObjectBase can still learn the concrete message type.
            /// </summary>
            public PelteRa.NET.Wave.TypeInfo RuntimeTypeInfo()
            {
                return StaticTypeInfo();
            }
            
            /// <summary>
            /// Returns a blank instance of this class, not a copy; Clone is the method that carries
            /// field values over.
            /// </summary>
            public PelteRa.NET.Wave.IObjectBase NewInstance()
            {
                return new gc_ls_player_clan_rank_list_ans();
            }
            
            /// <summary>
            /// Goes through the copy constructor, so the clone receives this message's field values
            /// by way of MergeFrom.
            /// </summary>
            public PelteRa.NET.Wave.IObjectBase Clone()
            {
                return new gc_ls_player_clan_rank_list_ans(this);
            }
            
            /// <summary>
            /// Standard methods of revol.protocol.gc_ls_player_clan_rank_list_ans
            /// </summary>
            public void Clear()
            {
                // Brings the instance back to the state of a new one: result becomes 0, and each
                // nested object is cleared in place rather than replaced.
                result_ = 0;
                answerInfo_.Clear();
                listInfo_.Clear();
            }
            
            public bool Initialized()
            {
                // No field is checked, so every instance counts as ready, including a cleared one.
                return true;
            }
            
            public int Size()
            {
                // Adds up the sizes Internal reports for the same three fields that Serialize
                // writes.
                int ret = 0;
        
                ret += PelteRa.NET.Wave.Internal.Size(result_);
                ret += PelteRa.NET.Wave.Internal.Size(answerInfo_);
                ret += PelteRa.NET.Wave.Internal.Size(listInfo_);
                return ret;
            }
            
            public void CopyFrom(PelteRa.NET.Wave.IObjectBase from)
            {
                // The cast throws InvalidCastException when from is another message type. A null
                // from gets through the cast and then fails inside the typed overload, after Clear
                // has already emptied this instance.
                this.CopyFrom((gc_ls_player_clan_rank_list_ans)from);
            }
            
            public void CopyFrom(gc_ls_player_clan_rank_list_ans from)
            {
                // Without this check, copying an instance onto itself would Clear it first and
                // then merge from the now empty state, so all its values would be lost.
                if (System.Object.ReferenceEquals(from, this)) {
                    return;
                }
        
                // Clear before merge is what makes this a copy and not a merge. Here every field
                // is overwritten anyway; in the classes with a text table the order decides
                // whether old keys survive.
                this.Clear();
                this.MergeFrom(from);
            }
            
            public void MergeFrom(PelteRa.NET.Wave.IObjectBase from)
            {
                this.MergeFrom((gc_ls_player_clan_rank_list_ans)from);
            }
            
            public void MergeFrom(gc_ls_player_clan_rank_list_ans from)
            {
                // Merging an instance into itself would only reassign each field to its own value,
                // so the method returns early.
                if (System.Object.ReferenceEquals(from, this)) {
                    return;
                }
                
                // Each value is read through the source's getter and passed to this instance's
                // setter; the getters used here do not change the source.
                SetResult(from.GetResult());
                SetAnswerInfo(from.GetAnswerInfo());
                SetListInfo(from.GetListInfo());
            }
            
            public bool Serialize(System.IO.Stream stream)
            {
                // The writer is never disposed, because disposing a BinaryWriter would also close
                // the caller's stream. The stream position moves forward by whatever gets written.
                BinaryWriter bw = new BinaryWriter(stream);
                // The fields are written as result, answer info, then list info, and Deserialize
                // reads them in that same order, so reordering one side breaks the other. On a
                // false return, the fields written before the failure stay in the stream.
                if ( !PelteRa.NET.Wave.Internal.Serialize(bw, result_) ) {
                    return false;
                }
                if ( !PelteRa.NET.Wave.Internal.Serialize(bw, answerInfo_) ) {
                    return false;
                }
                if ( !PelteRa.NET.Wave.Internal.Serialize(bw, listInfo_) ) {
                    return false;
                }
                return true;
            }
            
            public bool Deserialize(System.IO.Stream stream)
            {
                // Like the writer, the reader is left undisposed, so the caller's stream stays
                // open.
                BinaryReader br = new BinaryReader(stream);
                // The result is read through out straight into its field, and the nested objects
                // are filled in place. The instance is not cleared first. On a false return, the
                // fields already read keep their new values and the rest keep their old ones.
                if ( !PelteRa.NET.Wave.Internal.Deserialize(br, out result_) ) {
        			return false;
        		}
                if ( !PelteRa.NET.Wave.Internal.Deserialize(br, answerInfo_) ) {
        			return false;
        		}
                if ( !PelteRa.NET.Wave.Internal.Deserialize(br, listInfo_) ) {
        			return false;
        		}
                return true;
            }
            
            /// <summary>
            /// revol.protocol.gc_ls_player_clan_rank_list_ans
            /// </summary>
            public short GetResult()
            {
                // The accessors do no validation; any short value is accepted as a result.
                return result_;
            }
            
            public void SetResult(short value)
            {
                result_ = value;
            }
            
            public player_answer_info GetAnswerInfo()
            {
                return answerInfo_;
            }
            
            public void SetAnswerInfo(player_answer_info value)
            {
                answerInfo_ = value;
            }
            
            public clan_list_info GetListInfo()
            {
                return listInfo_;
            }
            
            public void SetListInfo(clan_list_info value)
            {
                listInfo_ = value;
            }
            
            /// <summary>
            /// Holds 0 after construction or Clear.
            /// </summary>
            private short result_;
            /// <summary>
            /// The nested objects start as fresh instances, so Clear, Size, Serialize and
            /// Deserialize can work on them in place from the start.
            /// </summary>
            private player_answer_info answerInfo_ = new player_answer_info();
            private clan_list_info listInfo_ = new clan_list_info();
        }
        // End message gc_ls_player_clan_rank_list_ans
        
        // Begin message gc_ls_player_edit_clan_req
        public class gc_ls_player_edit_clan_req : IObjectBase 
        {
            /// <summary>
            /// Request message holding a request-info object, a money-info object and a table from
            /// short keys to strings. A new instance has an empty table.
            /// </summary>
            public gc_ls_player_edit_clan_req ()
            {
            }
            
            /// <summary>
            /// The new instance starts with its own empty dictionary, and MergeFrom adds every
            /// entry from the source. Afterwards, adding or removing keys in one table does not
            /// affect the other; the shared strings cannot change, because strings are immutable.
            /// </summary>
            public gc_ls_player_edit_clan_req(gc_ls_player_edit_clan_req from)
            {
                this.MergeFrom(from);
            }
            
            /// <summary>
            /// Same pattern as the other descriptors, with this message's own numbers and name.
            /// </summary>
            private static PelteRa.NET.Wave.TypeInfo gc_ls_player_edit_clan_reqTypeInfo_ = new PelteRa.NET.Wave.TypeInfo(150370257, 1, "revol.protocol.gc_ls_player_edit_clan_req");
            public static PelteRa.NET.Wave.TypeInfo StaticTypeInfo()
            {
                return gc_ls_player_edit_clan_reqTypeInfo_;
            }
            
            public PelteRa.NET.Wave.TypeInfo RuntimeTypeInfo()
            {
                return StaticTypeInfo();
            }
            
            public PelteRa.NET.Wave.IObjectBase NewInstance()
            {
                // Blank instance with an empty table, not a copy of this one.
                return new gc_ls_player_edit_clan_req();
            }
            
            public PelteRa.NET.Wave.IObjectBase Clone()
            {
                return new gc_ls_player_edit_clan_req(this);
            }
            
            /// <summary>
            /// Standard methods of revol.protocol.gc_ls_player_edit_clan_req
            /// </summary>
            public void Clear()
            {
                // Emptying the table matters for CopyFrom, because MergeFrom only adds or
                // overwrites entries and never removes them.
                requestInfo_.Clear();
                moneyInfo_.Clear();
                textTable_.Clear();
            }
            
            public bool Initialized()
            {
                return true;
            }
            
            public int Size()
            {
                int ret = 0;
        
                ret += PelteRa.NET.Wave.Internal.Size(requestInfo_);
                ret += PelteRa.NET.Wave.Internal.Size(moneyInfo_);
                // 4 bytes for the entry count, which Serialize writes as a uint.
                ret += 4;
        		// 2 bytes for each short key. With two entries this comes to 4 + 2 × 2 = 8 bytes
        		// before the string sizes are added.
        		ret += textTable_.Count * 2;
        		foreach(KeyValuePair<short, string> item in textTable_) 
        		{
        			// Each string's size comes from SizeUnicodeString, which pairs with the
        			// SerializeUnicodeString call Serialize uses for the values.
        			ret += PelteRa.NET.Wave.Internal.SizeUnicodeString(item.Value);
        		}
                return ret;
            }
            
            public void CopyFrom(PelteRa.NET.Wave.IObjectBase from)
            {
                this.CopyFrom((gc_ls_player_edit_clan_req)from);
            }
            
            public void CopyFrom(gc_ls_player_edit_clan_req from)
            {
                // Skipping a self copy stops Clear from emptying the very table that MergeFrom
                // would then read from.
                if (System.Object.ReferenceEquals(from, this)) {
                    return;
                }
        
                // Worked case: if this holds {1:"a", 2:"b"} and from holds {2:"c"}, Clear then
                // MergeFrom leaves {2:"c"}. MergeFrom alone would leave {1:"a", 2:"c"}.
                this.Clear();
                this.MergeFrom(from);
            }
            
            public void MergeFrom(PelteRa.NET.Wave.IObjectBase from)
            {
                // The cast throws InvalidCastException for any other message type.
                this.MergeFrom((gc_ls_player_edit_clan_req)from);
            }
            
            public void MergeFrom(gc_ls_player_edit_clan_req from)
            {
                if (System.Object.ReferenceEquals(from, this)) {
                    return;
                }
                
                // The nested objects are set through their setters. Table entries are copied one
                // by one into this instance's own dictionary, and the dictionary itself is never
                // replaced.
                SetRequestInfo(from.GetRequestInfo());
                SetMoneyInfo(from.GetMoneyInfo());
        		foreach(KeyValuePair<short, string> item in from.GetTextTable()) 
        		{
        			// SetTextTable uses the indexer, which adds a new key or overwrites an
        			// existing one, so on a clash the source's value wins.
        			SetTextTable(item.Key, item.Value);
        		}
            }
            
            public bool Serialize(System.IO.Stream stream)
            {
                BinaryWriter bw = new BinaryWriter(stream);
                // Layout on the stream: request info, money info, the uint entry count, then each
                // key as a short followed by its string.
                if ( !PelteRa.NET.Wave.Internal.Serialize(bw, requestInfo_) ) {
                    return false;
                }
                if ( !PelteRa.NET.Wave.Internal.Serialize(bw, moneyInfo_) ) {
                    return false;
                }
        		// The count goes out before the pairs so Deserialize knows how many to read. An
        		// empty table writes a count of 0 and no pairs.
        		uint textTable_Count = (uint)textTable_.Count;
                if ( !PelteRa.NET.Wave.Internal.Serialize(bw, textTable_Count) ) {
        			return false;
        		}
        		// Dictionary enumeration order is not guaranteed. Deserialize rebuilds the table
        		// by key, so the order of pairs on the stream does not change the result.
        		foreach(KeyValuePair<short, string> item in textTable_) 
        		{
        			if ( !PelteRa.NET.Wave.Internal.Serialize(bw, item.Key) ) {
        				return false;
        			}
        			if ( !PelteRa.NET.Wave.Internal.SerializeUnicodeString(bw, item.Value) ) {
        				return false;
        			}
        		}
                return true;
            }
            
            public bool Deserialize(System.IO.Stream stream)
            {
                BinaryReader br = new BinaryReader(stream);
                // Reads in the same order Serialize writes: the nested objects, then the count,
                // then the pairs.
                if ( !PelteRa.NET.Wave.Internal.Deserialize(br, requestInfo_) ) {
        			return false;
        		}
                if ( !PelteRa.NET.Wave.Internal.Deserialize(br, moneyInfo_) ) {
        			return false;
        		}
                // The count comes straight from the stream. The loop runs that many times, and
                // returns false as soon as a key or string cannot be read, leaving the pairs read
                // so far in the table.
                uint __textTable_size = 0;
        		if ( !PelteRa.NET.Wave.Internal.Deserialize(br, out __textTable_size) ) {
        			return false;
        		}
                // A count of 0 skips the loop and leaves the table exactly as it was.
                for(uint i=0; i<__textTable_size; ++i) 
        		{
        			short key;
        			if ( !PelteRa.NET.Wave.Internal.Deserialize(br, out key) ) {
        				return false;
        			}
        			string value;
        			if ( !PelteRa.NET.Wave.Internal.DeserializeUnicodeString(br, out value) ) {
        				return false;
        			}
        			// Entries are added to whatever the table already holds. A key repeated in the
        			// stream keeps its last value, and a key present before the call is
        			// overwritten. Call Clear first to end up with only the entries from the
        			// stream.
        			SetTextTable(key, value);
        		}
                return true;
            }
            
            /// <summary>
            /// revol.protocol.gc_ls_player_edit_clan_req
            /// </summary>
            public player_request_info GetRequestInfo()
            {
                // Accessors with no validation. The nested objects are replaced by assignment, and
                // the setters do no copying.
                return requestInfo_;
            }
            
            public void SetRequestInfo(player_request_info value)
            {
                requestInfo_ = value;
            }
            
            public player_money_info GetMoneyInfo()
            {
                return moneyInfo_;
            }
            
            public void SetMoneyInfo(player_money_info value)
            {
                moneyInfo_ = value;
            }
            
            public Dictionary<short, string> GetTextTable()
            {
                // Returns the live dictionary, not a copy, so adding or removing entries through
                // it changes what this message sizes, copies and serializes.
                return textTable_;
            }
            
            public bool GetTextTable(short key, out string value)
            {
                // Returns true and the string when the key exists; otherwise returns false, and
                // value is null.
                return textTable_.TryGetValue(key, out value);
            }
            
            /// <summary>
            /// A missing key returns an empty string.
            /// </summary>
            public string GetTextTable(short key)
            {
                // On a miss, TryGetValue overwrites the initial empty string with null, so the
                // empty string is assigned again. A key that was stored with a null value still
                // returns null.
                string value = string.Empty;
                if (!textTable_.TryGetValue(key, out value)) { value = string.Empty; }
                return value;
            }
            
            public void SetTextTable(short key, string value)
            {
                // Adds or replaces an entry. This class has no removal method, so entries go away
                // only through Clear or through the dictionary returned by GetTextTable.
                textTable_[key] = value;
            }
            
            private player_request_info requestInfo_ = new player_request_info();
            private player_money_info moneyInfo_ = new player_money_info();
            /// <summary>
            /// Every instance owns its own dictionary, created with the instance; it is emptied and
            /// refilled but never replaced.
            /// </summary>
            private Dictionary<short, string> textTable_ = new Dictionary<short, string>();
        }
        // End message gc_ls_player_edit_clan_req
        
        // Begin message gc_ls_player_edit_clan_ans
        public class gc_ls_player_edit_clan_ans : IObjectBase 
        {
            /// <summary>
            /// Answer message holding a short result, an answer-info object and a short-to-string
            /// table. The table uses the same layout as the edit request, placed after the result
            /// and answer info.
            /// </summary>
            public gc_ls_player_edit_clan_ans ()
            {
            }
            
            /// <summary>
            /// As with the request, the entries are copied into this instance's own new dictionary,
            /// so the two tables stay independent.
            /// </summary>
            public gc_ls_player_edit_clan_ans(gc_ls_player_edit_clan_ans from)
            {
                this.MergeFrom(from);
            }
            
            /// <summary>
            /// This message's own descriptor, shared by all its instances.
            /// </summary>
            private static PelteRa.NET.Wave.TypeInfo gc_ls_player_edit_clan_ansTypeInfo_ = new PelteRa.NET.Wave.TypeInfo(150358339, 1, "revol.protocol.gc_ls_player_edit_clan_ans");
            public static PelteRa.NET.Wave.TypeInfo StaticTypeInfo()
            {
                return gc_ls_player_edit_clan_ansTypeInfo_;
            }
            
            public PelteRa.NET.Wave.TypeInfo RuntimeTypeInfo()
            {
                return StaticTypeInfo();
            }
            
            public PelteRa.NET.Wave.IObjectBase NewInstance()
            {
                return new gc_ls_player_edit_clan_ans();
            }
            
            public PelteRa.NET.Wave.IObjectBase Clone()
            {
                return new gc_ls_player_edit_clan_ans(this);
            }
            
            /// <summary>
            /// Standard methods of revol.protocol.gc_ls_player_edit_clan_ans
            /// </summary>
            public void Clear()
            {
                // Resets the result, clears the answer info in place and empties the table, which
                // matches a new instance.
                result_ = 0;
                answerInfo_.Clear();
                textTable_.Clear();
            }
            
            public bool Initialized()
            {
                return true;
            }
            
            public int Size()
            {
                int ret = 0;
        
                ret += PelteRa.NET.Wave.Internal.Size(result_);
                ret += PelteRa.NET.Wave.Internal.Size(answerInfo_);
                // Same table sizing as the request: 4 bytes for the count plus 2 per key, so an
                // empty table adds only 4 bytes.
                ret += 4;
        		ret += textTable_.Count * 2;
        		foreach(KeyValuePair<short, string> item in textTable_) 
        		{
        			ret += PelteRa.NET.Wave.Internal.SizeUnicodeString(item.Value);
        		}
                return ret;
            }
            
            public void CopyFrom(PelteRa.NET.Wave.IObjectBase from)
            {
                this.CopyFrom((gc_ls_player_edit_clan_ans)from);
            }
            
            public void CopyFrom(gc_ls_player_edit_clan_ans from)
            {
                // Self check, so Clear cannot wipe the table before MergeFrom reads it.
                if (System.Object.ReferenceEquals(from, this)) {
                    return;
                }
        
                // Clearing first drops keys the source lacks. Without it, those keys would
                // survive, because the merge only adds and overwrites.
                this.Clear();
                this.MergeFrom(from);
            }
            
            public void MergeFrom(PelteRa.NET.Wave.IObjectBase from)
            {
                // The cast throws InvalidCastException for any other message type.
                this.MergeFrom((gc_ls_player_edit_clan_ans)from);
            }
            
            public void MergeFrom(gc_ls_player_edit_clan_ans from)
            {
                if (System.Object.ReferenceEquals(from, this)) {
                    return;
                }
                
                SetResult(from.GetResult());
                SetAnswerInfo(from.GetAnswerInfo());
        		// Entries are merged key by key. On a clash the source's value replaces the
        		// current one, and keys missing from the source are kept.
        		foreach(KeyValuePair<short, string> item in from.GetTextTable()) 
        		{
        			SetTextTable(item.Key, item.Value);
        		}
            }
            
            public bool Serialize(System.IO.Stream stream)
            {
                BinaryWriter bw = new BinaryWriter(stream);
                // Written order: result, answer info, uint count, then key and string pairs.
                // Deserialize has to follow the same order.
                if ( !PelteRa.NET.Wave.Internal.Serialize(bw, result_) ) {
                    return false;
                }
                if ( !PelteRa.NET.Wave.Internal.Serialize(bw, answerInfo_) ) {
                    return false;
                }
        		// A count of 0 for an empty table, followed by no pairs.
        		uint textTable_Count = (uint)textTable_.Count;
                if ( !PelteRa.NET.Wave.Internal.Serialize(bw, textTable_Count) ) {
        			return false;
        		}
        		foreach(KeyValuePair<short, string> item in textTable_) 
        		{
        			if ( !PelteRa.NET.Wave.Internal.Serialize(bw, item.Key) ) {
        				return false;
        			}
        			if ( !PelteRa.NET.Wave.Internal.SerializeUnicodeString(bw, item.Value) ) {
        				return false;
        			}
        		}
                return true;
            }
            
            public bool Deserialize(System.IO.Stream stream)
            {
                BinaryReader br = new BinaryReader(stream);
                // The result is read directly into its field through out, before any other field.
                if ( !PelteRa.NET.Wave.Internal.Deserialize(br, out result_) ) {
        			return false;
        		}
                if ( !PelteRa.NET.Wave.Internal.Deserialize(br, answerInfo_) ) {
        			return false;
        		}
                // The count is taken from the stream as it stands. A failed key or string read
                // returns false, and the pairs read before it remain in the table.
                uint __textTable_size = 0;
        		if ( !PelteRa.NET.Wave.Internal.Deserialize(br, out __textTable_size) ) {
        			return false;
        		}
                for(uint i=0; i<__textTable_size; ++i) 
        		{
        			short key;
        			if ( !PelteRa.NET.Wave.Internal.Deserialize(br, out key) ) {
        				return false;
        			}
        			string value;
        			if ( !PelteRa.NET.Wave.Internal.DeserializeUnicodeString(br, out value) ) {
        				return false;
        			}
        			// The table is not cleared before reading, so existing keys stay unless the
        			// stream overwrites them, and duplicate keys keep their last value.
        			SetTextTable(key, value);
        		}
                return true;
            }
            
            /// <summary>
            /// revol.protocol.gc_ls_player_edit_clan_ans
            /// </summary>
            public short GetResult()
            {
                return result_;
            }
            
            public void SetResult(short value)
            {
                result_ = value;
            }
            
            public player_answer_info GetAnswerInfo()
            {
                return answerInfo_;
            }
            
            public void SetAnswerInfo(player_answer_info value)
            {
                answerInfo_ = value;
            }
            
            /// <summary>
            /// Live dictionary; changes made through it are part of the message.
            /// </summary>
            public Dictionary<short, string> GetTextTable()
            {
                return textTable_;
            }
            
            public bool GetTextTable(short key, out string value)
            {
                return textTable_.TryGetValue(key, out value);
            }
            
            public string GetTextTable(short key)
            {
                // A missing key gives an empty string, because the null that TryGetValue leaves
                // behind is replaced.
                string value = string.Empty;
                if (!textTable_.TryGetValue(key, out value)) { value = string.Empty; }
                return value;
            }
            
            public void SetTextTable(short key, string value)
            {
                // Adds a new key or overwrites an existing one.
                textTable_[key] = value;
            }
            
            private short result_;
            private player_answer_info answerInfo_ = new player_answer_info();
            /// <summary>
            /// Owned by this instance and never replaced, only cleared and refilled.
            /// </summary>
            private Dictionary<short, string> textTable_ = new Dictionary<short, string>();
        }
        // End message gc_ls_player_edit_clan_ans
        
        // Begin message gc_ls_player_clan_member_list_req
        public class gc_ls_player_clan_member_list_req : IObjectBase 
        {
            /// <summary>
            /// Request message with only a request-info object and a money-info object and no
            /// table, so its size is just the sum of those two.
            /// </summary>
            public gc_ls_player_clan_member_list_req ()
            {
            }
            
            public gc_ls_player_clan_member_list_req(gc_ls_player_clan_member_list_req from)
            {
                // The copied fields land on an instance that starts from fresh nested objects.
                this.MergeFrom(from);
            }
            
            private static PelteRa.NET.Wave.TypeInfo gc_ls_player_clan_member_list_reqTypeInfo_ = new PelteRa.NET.Wave.TypeInfo(51050721, 1, "revol.protocol.gc_ls_player_clan_member_list_req");
            public static PelteRa.NET.Wave.TypeInfo StaticTypeInfo()
            {
                return gc_ls_player_clan_member_list_reqTypeInfo_;
            }
            
            public PelteRa.NET.Wave.TypeInfo RuntimeTypeInfo()
            {
                return StaticTypeInfo();
            }
            
            public PelteRa.NET.Wave.IObjectBase NewInstance()
            {
                return new gc_ls_player_clan_member_list_req();
            }
            
            public PelteRa.NET.Wave.IObjectBase Clone()
            {
                return new gc_ls_player_clan_member_list_req(this);
            }
            
            /// <summary>
            /// Standard methods of revol.protocol.gc_ls_player_clan_member_list_req
            /// </summary>
            public void Clear()
            {
                // Both nested objects are cleared in place; this class has no scalar fields to
                // reset.
                requestInfo_.Clear();
                moneyInfo_.Clear();
            }
            
            public bool Initialized()
            {
                return true;
            }
            
            public int Size()
            {
                int ret = 0;
        
                // Two terms that match the two writes in Serialize.
                ret += PelteRa.NET.Wave.Internal.Size(requestInfo_);
                ret += PelteRa.NET.Wave.Internal.Size(moneyInfo_);
                return ret;
            }
            
            public void CopyFrom(PelteRa.NET.Wave.IObjectBase from)
            {
                this.CopyFrom((gc_ls_player_clan_member_list_req)from);
            }
            
            public void CopyFrom(gc_ls_player_clan_member_list_req from)
            {
                if (System.Object.ReferenceEquals(from, this)) {
                    return;
                }
        
                // Both fields are overwritten by MergeFrom, so Clear mainly gives CopyFrom the
                // same shape as in the other classes.
                this.Clear();
                this.MergeFrom(from);
            }
            
            public void MergeFrom(PelteRa.NET.Wave.IObjectBase from)
            {
                this.MergeFrom((gc_ls_player_clan_member_list_req)from);
            }
            
            public void MergeFrom(gc_ls_player_clan_member_list_req from)
            {
                if (System.Object.ReferenceEquals(from, this)) {
                    return;
                }
                
                // Values pass from the source's getters to this instance's setters, and the source
                // is not changed.
                SetRequestInfo(from.GetRequestInfo());
                SetMoneyInfo(from.GetMoneyInfo());
            }
            
            public bool Serialize(System.IO.Stream stream)
            {
                BinaryWriter bw = new BinaryWriter(stream);
                // Request info first, then money info; Deserialize reads in the same order.
                if ( !PelteRa.NET.Wave.Internal.Serialize(bw, requestInfo_) ) {
                    return false;
                }
                if ( !PelteRa.NET.Wave.Internal.Serialize(bw, moneyInfo_) ) {
                    return false;
                }
                return true;
            }
            
            public bool Deserialize(System.IO.Stream stream)
            {
                BinaryReader br = new BinaryReader(stream);
                // The fields are filled in place. A failure on money info leaves the request info
                // already read.
                if ( !PelteRa.NET.Wave.Internal.Deserialize(br, requestInfo_) ) {
        			return false;
        		}
                if ( !PelteRa.NET.Wave.Internal.Deserialize(br, moneyInfo_) ) {
        			return false;
        		}
                return true;
            }
            
            /// <summary>
            /// revol.protocol.gc_ls_player_clan_member_list_req
            /// </summary>
            public player_request_info GetRequestInfo()
            {
                // Accessors with no validation.
                return requestInfo_;
            }
            
            public void SetRequestInfo(player_request_info value)
            {
                requestInfo_ = value;
            }
            
            public player_money_info GetMoneyInfo()
            {
                return moneyInfo_;
            }
            
            public void SetMoneyInfo(player_money_info value)
            {
                moneyInfo_ = value;
            }
            
            /// <summary>
            /// Both fields start as fresh objects so they can be cleared and deserialized in place.
            /// </summary>
            private player_request_info requestInfo_ = new player_request_info();
            private player_money_info moneyInfo_ = new player_money_info();
        }
        // End message gc_ls_player_clan_member_list_req
        
        // Begin message gc_ls_player_clan_member_list_ans
        public class gc_ls_player_clan_member_list_ans : IObjectBase 
        {
            /// <summary>
            /// Answer message laid out like the clan rank list answer, except that its list field
            /// holds a clan_member_list_info object.
            /// </summary>
            public gc_ls_player_clan_member_list_ans ()
            {
            }
            
            public gc_ls_player_clan_member_list_ans(gc_ls_player_clan_member_list_ans from)
            {
                // Copying works the same way as in the other classes, through MergeFrom on a fresh
                // instance.
                this.MergeFrom(from);
            }
            
            private static PelteRa.NET.Wave.TypeInfo gc_ls_player_clan_member_list_ansTypeInfo_ = new PelteRa.NET.Wave.TypeInfo(51038323, 1, "revol.protocol.gc_ls_player_clan_member_list_ans");
            public static PelteRa.NET.Wave.TypeInfo StaticTypeInfo()
            {
                return gc_ls_player_clan_member_list_ansTypeInfo_;
            }
            
            public PelteRa.NET.Wave.TypeInfo RuntimeTypeInfo()
            {
                return StaticTypeInfo();
            }
            
            public PelteRa.NET.Wave.IObjectBase NewInstance()
            {
                return new gc_ls_player_clan_member_list_ans();
            }
            
            public PelteRa.NET.Wave.IObjectBase Clone()
            {
                return new gc_ls_player_clan_member_list_ans(this);
            }
            
            /// <summary>
            /// Standard methods of revol.protocol.gc_ls_player_clan_member_list_ans
            /// </summary>
            public void Clear()
            {
                // Result goes back to 0 and both nested objects are cleared in place.
                result_ = 0;
                answerInfo_.Clear();
                listInfo_.Clear();
            }
            
            public bool Initialized()
            {
                return true;
            }
            
            public int Size()
            {
                int ret = 0;
        
                // The three terms follow the same order as Serialize: result, answer info, list
                // info.
                ret += PelteRa.NET.Wave.Internal.Size(result_);
                ret += PelteRa.NET.Wave.Internal.Size(answerInfo_);
                ret += PelteRa.NET.Wave.Internal.Size(listInfo_);
                return ret;
            }
            
            public void CopyFrom(PelteRa.NET.Wave.IObjectBase from)
            {
                this.CopyFrom((gc_ls_player_clan_member_list_ans)from);
            }
            
            public void CopyFrom(gc_ls_player_clan_member_list_ans from)
            {
                if (System.Object.ReferenceEquals(from, this)) {
                    return;
                }
        
                // The copy is complete here because MergeFrom overwrites every field.
                this.Clear();
                this.MergeFrom(from);
            }
            
            public void MergeFrom(PelteRa.NET.Wave.IObjectBase from)
            {
                this.MergeFrom((gc_ls_player_clan_member_list_ans)from);
            }
            
            public void MergeFrom(gc_ls_player_clan_member_list_ans from)
            {
                if (System.Object.ReferenceEquals(from, this)) {
                    return;
                }
                
                // Result, answer info and the member list are all taken from the source.
                SetResult(from.GetResult());
                SetAnswerInfo(from.GetAnswerInfo());
                SetListInfo(from.GetListInfo());
            }
            
            public bool Serialize(System.IO.Stream stream)
            {
                BinaryWriter bw = new BinaryWriter(stream);
                // Written in the fixed order result, answer info, list info, which Deserialize
                // mirrors.
                if ( !PelteRa.NET.Wave.Internal.Serialize(bw, result_) ) {
                    return false;
                }
                if ( !PelteRa.NET.Wave.Internal.Serialize(bw, answerInfo_) ) {
                    return false;
                }
                if ( !PelteRa.NET.Wave.Internal.Serialize(bw, listInfo_) ) {
                    return false;
                }
                return true;
            }
            
            public bool Deserialize(System.IO.Stream stream)
            {
                BinaryReader br = new BinaryReader(stream);
                // Reading stops at the first failure, leaving the earlier fields already changed.
                if ( !PelteRa.NET.Wave.Internal.Deserialize(br, out result_) ) {
        			return false;
        		}
                if ( !PelteRa.NET.Wave.Internal.Deserialize(br, answerInfo_) ) {
        			return false;
        		}
                if ( !PelteRa.NET.Wave.Internal.Deserialize(br, listInfo_) ) {
        			return false;
        		}
                return true;
            }
            
            /// <summary>
            /// revol.protocol.gc_ls_player_clan_member_list_ans
            /// </summary>
            public short GetResult()
            {
                return result_;
            }
            
            public void SetResult(short value)
            {
                result_ = value;
            }
            
            public player_answer_info GetAnswerInfo()
            {
                return answerInfo_;
            }
            
            public void SetAnswerInfo(player_answer_info value)
            {
                answerInfo_ = value;
            }
            
            /// <summary>
            /// The list accessors are typed to clan_member_list_info, so this field takes a
            /// different type from the rank list answer's list field.
            /// </summary>
            public clan_member_list_info GetListInfo()
            {
                return listInfo_;
            }
            
            public void SetListInfo(clan_member_list_info value)
            {
                listInfo_ = value;
            }
            
            /// <summary>
            /// Holds 0 after construction or Clear.
            /// </summary>
            private short result_;
            private player_answer_info answerInfo_ = new player_answer_info();
            private clan_member_list_info listInfo_ = new clan_member_list_info();
        }
        // End message gc_ls_player_clan_member_list_ans
        
        // Begin message gc_ls_player_edit_clan_member_req
        public class gc_ls_player_edit_clan_member_req : IObjectBase 
        {
            /// <summary>
            /// Request message holding a request-info object, a long player number and a money-info
            /// object, in that order.
            /// </summary>
            public gc_ls_player_edit_clan_member_req ()
            {
            }
            
            public gc_ls_player_edit_clan_member_req(gc_ls_player_edit_clan_member_req from)
            {
                // Player number and both nested objects are copied through MergeFrom.
                this.MergeFrom(from);
            }
            
            private static PelteRa.NET.Wave.TypeInfo gc_ls_player_edit_clan_member_reqTypeInfo_ = new PelteRa.NET.Wave.TypeInfo(128164721, 1, "revol.protocol.gc_ls_player_edit_clan_member_req");
            public static PelteRa.NET.Wave.TypeInfo StaticTypeInfo()
            {
                return gc_ls_player_edit_clan_member_reqTypeInfo_;
            }
            
            public PelteRa.NET.Wave.TypeInfo RuntimeTypeInfo()
            {
                return StaticTypeInfo();
            }
            
            public PelteRa.NET.Wave.IObjectBase NewInstance()
            {
                return new gc_ls_player_edit_clan_member_req();
            }
            
            public PelteRa.NET.Wave.IObjectBase Clone()
            {
                return new gc_ls_player_edit_clan_member_req(this);
            }
            
            /// <summary>
            /// Standard methods of revol.protocol.gc_ls_player_edit_clan_member_req
            /// </summary>
            public void Clear()
            {
                requestInfo_.Clear();
                // Player number returns to 0, the same as a new instance.
                playerNo_ = 0;
                moneyInfo_.Clear();
            }
            
            public bool Initialized()
            {
                return true;
            }
            
            public int Size()
            {
                int ret = 0;
        
                ret += PelteRa.NET.Wave.Internal.Size(requestInfo_);
                // Adds the size Internal reports for a long, placed between the two nested objects
                // as on the stream.
                ret += PelteRa.NET.Wave.Internal.Size(playerNo_);
                ret += PelteRa.NET.Wave.Internal.Size(moneyInfo_);
                return ret;
            }
            
            public void CopyFrom(PelteRa.NET.Wave.IObjectBase from)
            {
                this.CopyFrom((gc_ls_player_edit_clan_member_req)from);
            }
            
            public void CopyFrom(gc_ls_player_edit_clan_member_req from)
            {
                if (System.Object.ReferenceEquals(from, this)) {
                    return;
                }
        
                // Clear, then MergeFrom, sets all three fields from the source.
                this.Clear();
                this.MergeFrom(from);
            }
            
            public void MergeFrom(PelteRa.NET.Wave.IObjectBase from)
            {
                this.MergeFrom((gc_ls_player_edit_clan_member_req)from);
            }
            
            public void MergeFrom(gc_ls_player_edit_clan_member_req from)
            {
                if (System.Object.ReferenceEquals(from, this)) {
                    return;
                }
                
                SetRequestInfo(from.GetRequestInfo());
                // The player number is a plain long, so setting it simply copies the value.
                SetPlayerNo(from.GetPlayerNo());
                SetMoneyInfo(from.GetMoneyInfo());
            }
            
            public bool Serialize(System.IO.Stream stream)
            {
                BinaryWriter bw = new BinaryWriter(stream);
                if ( !PelteRa.NET.Wave.Internal.Serialize(bw, requestInfo_) ) {
                    return false;
                }
                // The player number sits between the two nested objects on the stream, so
                // Serialize and Deserialize must both keep it in the middle.
                if ( !PelteRa.NET.Wave.Internal.Serialize(bw, playerNo_) ) {
                    return false;
                }
                if ( !PelteRa.NET.Wave.Internal.Serialize(bw, moneyInfo_) ) {
                    return false;
                }
                return true;
            }
            
            public bool Deserialize(System.IO.Stream stream)
            {
                BinaryReader br = new BinaryReader(stream);
                if ( !PelteRa.NET.Wave.Internal.Deserialize(br, requestInfo_) ) {
        			return false;
        		}
                // The long is read straight into its field through out; a failure here leaves the
                // request info already updated.
                if ( !PelteRa.NET.Wave.Internal.Deserialize(br, out playerNo_) ) {
        			return false;
        		}
                if ( !PelteRa.NET.Wave.Internal.Deserialize(br, moneyInfo_) ) {
        			return false;
        		}
                return true;
            }
            
            /// <summary>
            /// revol.protocol.gc_ls_player_edit_clan_member_req
            /// </summary>
            public player_request_info GetRequestInfo()
            {
                return requestInfo_;
            }
            
            public void SetRequestInfo(player_request_info value)
            {
                requestInfo_ = value;
            }
            
            public long GetPlayerNo()
            {
                return playerNo_;
            }
            
            /// <summary>
            /// Any long is accepted; there is no range check.
            /// </summary>
            public void SetPlayerNo(long value)
            {
                playerNo_ = value;
            }
            
            public player_money_info GetMoneyInfo()
            {
                return moneyInfo_;
            }
            
            public void SetMoneyInfo(player_money_info value)
            {
                moneyInfo_ = value;
            }
            
            private player_request_info requestInfo_ = new player_request_info();
            /// <summary>
            /// Holds 0 after construction or Clear.
            /// </summary>
            private long playerNo_;
            private player_money_info moneyInfo_ = new player_money_info();
        }
        // End message gc_ls_player_edit_clan_member_req
        
        // Begin message gc_ls_player_edit_clan_member_ans
        public class gc_ls_player_edit_clan_member_ans : IObjectBase 
        {
            /// <summary>
            /// The smallest answer here: a result and an answer-info object, with no list or table.
            /// </summary>
            public gc_ls_player_edit_clan_member_ans ()
            {
            }
            
            public gc_ls_player_edit_clan_member_ans(gc_ls_player_edit_clan_member_ans from)
            {
                this.MergeFrom(from);
            }
            
            /// <summary>
            /// This message's own descriptor, shared by all its instances.
            /// </summary>
            private static PelteRa.NET.Wave.TypeInfo gc_ls_player_edit_clan_member_ansTypeInfo_ = new PelteRa.NET.Wave.TypeInfo(128163299, 1, "revol.protocol.gc_ls_player_edit_clan_member_ans");
            public static PelteRa.NET.Wave.TypeInfo StaticTypeInfo()
            {
                return gc_ls_player_edit_clan_member_ansTypeInfo_;
            }
            
            public PelteRa.NET.Wave.TypeInfo RuntimeTypeInfo()
            {
                return StaticTypeInfo();
            }
            
            public PelteRa.NET.Wave.IObjectBase NewInstance()
            {
                return new gc_ls_player_edit_clan_member_ans();
            }
            
            public PelteRa.NET.Wave.IObjectBase Clone()
            {
                return new gc_ls_player_edit_clan_member_ans(this);
            }
            
            /// <summary>
            /// Standard methods of revol.protocol.gc_ls_player_edit_clan_member_ans
            /// </summary>
            public void Clear()
            {
                // Result goes back to 0 and the answer info is cleared in place.
                result_ = 0;
                answerInfo_.Clear();
            }
            
            public bool Initialized()
            {
                return true;
            }
            
            public int Size()
            {
                int ret = 0;
        
                // Two terms that match the two fields Serialize writes.
                ret += PelteRa.NET.Wave.Internal.Size(result_);
                ret += PelteRa.NET.Wave.Internal.Size(answerInfo_);
                return ret;
            }
            
            public void CopyFrom(PelteRa.NET.Wave.IObjectBase from)
            {
                this.CopyFrom((gc_ls_player_edit_clan_member_ans)from);
            }
            
            public void CopyFrom(gc_ls_player_edit_clan_member_ans from)
            {
                if (System.Object.ReferenceEquals(from, this)) {
                    return;
                }
        
                // MergeFrom overwrites both fields, so this yields an exact copy of the source's
                // values.
                this.Clear();
                this.MergeFrom(from);
            }
            
            public void MergeFrom(PelteRa.NET.Wave.IObjectBase from)
            {
                this.MergeFrom((gc_ls_player_edit_clan_member_ans)from);
            }
            
            public void MergeFrom(gc_ls_player_edit_clan_member_ans from)
            {
                if (System.Object.ReferenceEquals(from, this)) {
                    return;
                }
                
                // Result first, then answer info, taken from the source through its getters.
                SetResult(from.GetResult());
                SetAnswerInfo(from.GetAnswerInfo());
            }
            
            public bool Serialize(System.IO.Stream stream)
            {
                BinaryWriter bw = new BinaryWriter(stream);
                // Result goes out before the answer info, and Deserialize reads them in that
                // order.
                if ( !PelteRa.NET.Wave.Internal.Serialize(bw, result_) ) {
                    return false;
                }
                if ( !PelteRa.NET.Wave.Internal.Serialize(bw, answerInfo_) ) {
                    return false;
                }
                return true;
            }
            
            public bool Deserialize(System.IO.Stream stream)
            {
                BinaryReader br = new BinaryReader(stream);
                // A failure on the answer info leaves the result already replaced.
                if ( !PelteRa.NET.Wave.Internal.Deserialize(br, out result_) ) {
        			return false;
        		}
                if ( !PelteRa.NET.Wave.Internal.Deserialize(br, answerInfo_) ) {
        			return false;
        		}
                return true;
            }
            
            /// <summary>
            /// revol.protocol.gc_ls_player_edit_clan_member_ans
            /// </summary>
            public short GetResult()
            {
                return result_;
            }
            
            public void SetResult(short value)
            {
                // Any short is accepted as the result.
                result_ = value;
            }
            
            public player_answer_info GetAnswerInfo()
            {
                return answerInfo_;
            }
            
            public void SetAnswerInfo(player_answer_info value)
            {
                answerInfo_ = value;
            }
            
            /// <summary>
            /// Holds 0 after construction or Clear.
            /// </summary>
            private short result_;
            private player_answer_info answerInfo_ = new player_answer_info();
        }
        // End message gc_ls_player_edit_clan_member_ans
    };
};
