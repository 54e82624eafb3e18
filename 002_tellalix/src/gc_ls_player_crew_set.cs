/*
 * Seven message classes, each implementing IObjectBase in the same pattern: fields are private,
 * copying goes through MergeFrom, and Serialize and Deserialize move the fields through the
 * Internal helpers in a fixed order. The three request types (_req) each carry a
 * player_request_info followed by a player_money_info. The four answer types (_ans) start with a
 * short result and a player_answer_info, then add zero to four further nested objects. The copy
 * constructor, Clone and CopyFrom all end in MergeFrom, and CopyFrom clears first. StaticTypeInfo
 * and RuntimeTypeInfo both return one static TypeInfo per class.
 */
#pragma warning disable 0168             // variable declared but not used.
#pragma warning disable 0219             // variable assigned but not used.
#pragma warning disable 0414             // private field assigned but not used.

using System.IO;
using PelteRa.NET;
using PelteRa.NET.Wave;

namespace tellalix
{
    namespace protocol
    {
        /// <summary>
        /// Answer message with the largest payload here. After result_ and answerInfo_ it carries a
        /// money object, two crew tables of the same type and a crew-set object, in that wire
        /// order.
        /// </summary>
        public class gc_ls_player_scout_run_ans : IObjectBase
        {
            /// <summary>
            /// Plain value that is 0 both after construction and after Clear. This class gives no
            /// meaning to particular values.
            /// </summary>
            private short result_ = 0;
            /// <summary>
            /// Each nested field starts as a fresh non-null object, so Clear, Size and Serialize
            /// call into it without a null check. The setters accept any value, so keeping these
            /// fields non-null is up to callers.
            /// </summary>
            private player_answer_info answerInfo_ = new player_answer_info(); 
            private player_money_info moneyInfo_ = new player_money_info(); 
            /// <summary>
            /// crewTableInfo_ and absorbCrewTableInfo_ have the same type. Only their position in
            /// the field order tells them apart on the wire, so swapping them in Serialize or
            /// Deserialize would silently exchange their contents.
            /// </summary>
            private player_crew_table_info crewTableInfo_ = new player_crew_table_info(); 
            private player_crew_table_info absorbCrewTableInfo_ = new player_crew_table_info(); 
            private player_crew_set_info crewSetInfo_ = new player_crew_set_info(); 

            /// <summary>
            /// Leaves every field at its initializer: result 0 and new empty nested objects.
            /// </summary>
            public gc_ls_player_scout_run_ans ()
            {
            }

            /// <summary>
            /// Starts from the initializer defaults, then MergeFrom overwrites every field with the
            /// source's value. Clone builds its copy this way.
            /// </summary>
            public gc_ls_player_scout_run_ans (gc_ls_player_scout_run_ans from)
            {
                MergeFrom(from);
            }

            /// <summary>
            /// Created once for the class and shared by all instances. The numeric id, the 1 and
            /// the full type name are passed to TypeInfo unchanged.
            /// </summary>
            private static TypeInfo gc_ls_player_scout_run_ansTypeInfo_ = new TypeInfo(25429139U, 1, "tellalix.protocol.gc_ls_player_scout_run_ans");

            public static TypeInfo StaticTypeInfo()
            {
                return gc_ls_player_scout_run_ansTypeInfo_;
            }

            public TypeInfo RuntimeTypeInfo()
            {
                // Returns the same static object, so an instance and its class report the
                // identical TypeInfo reference.
                return StaticTypeInfo();
            }

            public IObjectBase NewInstance()
            {
                // Produces an empty instance, unlike Clone, which carries the field values over.
                return new gc_ls_player_scout_run_ans();
            }

            public IObjectBase Clone()
            {
                return new gc_ls_player_scout_run_ans(this);
            }

            public void Clear()
            {
                // Nested objects are cleared in place rather than replaced, so references already
                // handed out by the getters stay attached to this message.
                result_ = 0;
                answerInfo_.Clear();  
                moneyInfo_.Clear();  
                crewTableInfo_.Clear();  
                absorbCrewTableInfo_.Clear();  
                crewSetInfo_.Clear();
            }

            public bool Initialized()
            {
                // There is no required-field check; every state counts as initialized.
                return true;
            }

            public int Size()
            {
                // Adds Internal.Size for the same six fields, in the same order, that Serialize
                // writes. A field added to or removed from one method must be changed in the other
                // too.
                int t = 0;
                t += Internal.Size(result_);
                t += Internal.Size(answerInfo_);
                t += Internal.Size(moneyInfo_);
                t += Internal.Size(crewTableInfo_);
                t += Internal.Size(absorbCrewTableInfo_);
                t += Internal.Size(crewSetInfo_);
                return t;
            }

            public void CopyFrom(IObjectBase from)
            {
                // The explicit cast throws InvalidCastException for another message type before
                // anything is cleared. A null argument passes the cast and fails later at the
                // first getter call.
                CopyFrom((gc_ls_player_scout_run_ans)from);
            }

            public void CopyFrom(gc_ls_player_scout_run_ans from)
            {
                // This guard is required: without it, copying from itself would Clear this message
                // and then merge the emptied values back, losing all data.
                if (object.ReferenceEquals(from, this))
                    return;

                // Clearing first empties the nested objects this message held until now. MergeFrom
                // then replaces every field.
                Clear();
                MergeFrom(from);
            }

            public void MergeFrom(IObjectBase from)
            {
                MergeFrom((gc_ls_player_scout_run_ans)from);
            }

            /// <summary>
            /// Overwrites all six fields; nothing is combined or appended. A null source throws
            /// NullReferenceException at the first getter call.
            /// </summary>
            public void MergeFrom(gc_ls_player_scout_run_ans from)
            {
                if (object.ReferenceEquals(from, this))
                    return;

                // for simple type, copy from directly.
                SetResult(from.GetResult());
                // message must use set method.
                SetAnswerInfo((tellalix.protocol.player_answer_info)from.GetAnswerInfo());
                // Each cast names the type the getter already returns. Each setter stores the
                // object it is given, so no field-by-field copy of a nested message happens here.
                SetMoneyInfo((tellalix.protocol.player_money_info)from.GetMoneyInfo());
                SetCrewTableInfo((tellalix.protocol.player_crew_table_info)from.GetCrewTableInfo());
                SetAbsorbCrewTableInfo((tellalix.protocol.player_crew_table_info)from.GetAbsorbCrewTableInfo());
                SetCrewSetInfo((tellalix.protocol.player_crew_set_info)from.GetCrewSetInfo());
            }
            
            /// <summary>
            /// Writes the fields in declaration order, which is the layout Deserialize expects. It
            /// returns false at the first failing field, and any bytes already written stay in the
            /// stream.
            /// </summary>
            public bool Serialize(Stream stream)
            {
                // The writer is not disposed. Disposing a BinaryWriter closes its stream by
                // default, so leaving it undisposed keeps the caller's stream usable after the
                // call.
                var w = new BinaryWriter(stream);
                if (!Internal.Serialize(w, result_))
                    return false;
                if (!Internal.Serialize(w, answerInfo_))
                    return false;
                if (!Internal.Serialize(w, moneyInfo_))
                    return false;
                if (!Internal.Serialize(w, crewTableInfo_))
                    return false;
                if (!Internal.Serialize(w, absorbCrewTableInfo_))
                    return false;
                if (!Internal.Serialize(w, crewSetInfo_))
                    return false;

                return true;
            }
            
            /// <summary>
            /// Reads in the same order Serialize writes and stops at the first failure. For
            /// example, if the crew table read fails, result_, answerInfo_ and moneyInfo_ already
            /// hold new data, crewTableInfo_ may be partly filled, and absorbCrewTableInfo_ and
            /// crewSetInfo_ keep their previous contents.
            /// </summary>
            public bool Deserialize(Stream stream)
            {
                // The reader is left undisposed for the same reason as the writer in Serialize:
                // the caller's stream stays open.
                var r = new BinaryReader(stream);
                // The short comes back through out. The nested objects below are filled in place,
                // so the existing instances are reused rather than replaced.
                if (!Internal.Deserialize(r, out result_))
                    return false;
                if (!Internal.Deserialize(r, answerInfo_))
                    return false;
                if (!Internal.Deserialize(r, moneyInfo_))
                    return false;
                if (!Internal.Deserialize(r, crewTableInfo_))
                    return false;
                if (!Internal.Deserialize(r, absorbCrewTableInfo_))
                    return false;
                if (!Internal.Deserialize(r, crewSetInfo_))
                    return false;

                return true;
            }


            public short GetResult()
            {
                return result_;
            }

            public void SetResult(short value)
            {
                result_ = value;
            }

            /// <summary>
            /// Returns the stored object itself. Changes made through it show up in this message
            /// and in its next Serialize.
            /// </summary>
            public player_answer_info GetAnswerInfo()
            {
                return answerInfo_;
            }

            /// <summary>
            /// Replaces the reference without copying, so the caller's object becomes this
            /// message's field.
            /// </summary>
            public void SetAnswerInfo(player_answer_info value)
            {
                answerInfo_ = value;
            }

            public player_money_info GetMoneyInfo()
            {
                return moneyInfo_;
            }

            public void SetMoneyInfo(player_money_info value)
            {
                moneyInfo_ = value;
            }

            public player_crew_table_info GetCrewTableInfo()
            {
                return crewTableInfo_;
            }

            public void SetCrewTableInfo(player_crew_table_info value)
            {
                crewTableInfo_ = value;
            }

            public player_crew_table_info GetAbsorbCrewTableInfo()
            {
                return absorbCrewTableInfo_;
            }

            public void SetAbsorbCrewTableInfo(player_crew_table_info value)
            {
                absorbCrewTableInfo_ = value;
            }

            public player_crew_set_info GetCrewSetInfo()
            {
                return crewSetInfo_;
            }

            public void SetCrewSetInfo(player_crew_set_info value)
            {
                crewSetInfo_ = value;
            }
        }
        
        /// <summary>
        /// Request message with two nested objects and no result field. The other two _req classes
        /// in this file use the same requestInfo_-then-moneyInfo_ layout.
        /// </summary>
        public class gc_ls_player_badge_gacha_run_req : IObjectBase
        {
            private player_request_info requestInfo_ = new player_request_info(); 
            private player_money_info moneyInfo_ = new player_money_info(); 

            public gc_ls_player_badge_gacha_run_req ()
            {
            }

            /// <summary>
            /// The new instance's defaults are overwritten by MergeFrom, so the result holds the
            /// source's two field values.
            /// </summary>
            public gc_ls_player_badge_gacha_run_req (gc_ls_player_badge_gacha_run_req from)
            {
                MergeFrom(from);
            }

            /// <summary>
            /// One static TypeInfo for this class; its numeric id and name are passed through
            /// unchanged.
            /// </summary>
            private static TypeInfo gc_ls_player_badge_gacha_run_reqTypeInfo_ = new TypeInfo(229097569U, 1, "tellalix.protocol.gc_ls_player_badge_gacha_run_req");

            public static TypeInfo StaticTypeInfo()
            {
                return gc_ls_player_badge_gacha_run_reqTypeInfo_;
            }

            public TypeInfo RuntimeTypeInfo()
            {
                return StaticTypeInfo();
            }

            public IObjectBase NewInstance()
            {
                return new gc_ls_player_badge_gacha_run_req();
            }

            public IObjectBase Clone()
            {
                return new gc_ls_player_badge_gacha_run_req(this);
            }

            /// <summary>
            /// No literal value needs resetting; both nested objects are cleared in place.
            /// </summary>
            public void Clear()
            {
                requestInfo_.Clear();  
                moneyInfo_.Clear();
            }

            public bool Initialized()
            {
                return true;
            }

            /// <summary>
            /// Sums the same two fields that Serialize writes, in the same order.
            /// </summary>
            public int Size()
            {
                int t = 0;
                t += Internal.Size(requestInfo_);
                t += Internal.Size(moneyInfo_);
                return t;
            }

            public void CopyFrom(IObjectBase from)
            {
                CopyFrom((gc_ls_player_badge_gacha_run_req)from);
            }

            /// <summary>
            /// Without the self-check, copying onto itself would clear both fields before reading
            /// them back.
            /// </summary>
            public void CopyFrom(gc_ls_player_badge_gacha_run_req from)
            {
                if (object.ReferenceEquals(from, this))
                    return;

                Clear();
                MergeFrom(from);
            }

            public void MergeFrom(IObjectBase from)
            {
                MergeFrom((gc_ls_player_badge_gacha_run_req)from);
            }

            /// <summary>
            /// Replaces both fields with the objects the source's getters return.
            /// </summary>
            public void MergeFrom(gc_ls_player_badge_gacha_run_req from)
            {
                if (object.ReferenceEquals(from, this))
                    return;

                // message must use set method.
                SetRequestInfo((tellalix.protocol.player_request_info)from.GetRequestInfo());
                SetMoneyInfo((tellalix.protocol.player_money_info)from.GetMoneyInfo());
            }
            
            /// <summary>
            /// requestInfo_ goes first and moneyInfo_ second. Deserialize reads in this order, so
            /// the two must change together.
            /// </summary>
            public bool Serialize(Stream stream)
            {
                var w = new BinaryWriter(stream);
                if (!Internal.Serialize(w, requestInfo_))
                    return false;
                if (!Internal.Serialize(w, moneyInfo_))
                    return false;

                return true;
            }
            
            /// <summary>
            /// If requestInfo_ fails to read, the method returns false before touching moneyInfo_,
            /// which keeps its earlier contents.
            /// </summary>
            public bool Deserialize(Stream stream)
            {
                var r = new BinaryReader(stream);
                if (!Internal.Deserialize(r, requestInfo_))
                    return false;
                if (!Internal.Deserialize(r, moneyInfo_))
                    return false;

                return true;
            }


            /// <summary>
            /// Returns the live object rather than a copy.
            /// </summary>
            public player_request_info GetRequestInfo()
            {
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
        }
        
        /// <summary>
        /// Answer carrying result_, answerInfo_, moneyInfo_ and a player_card_table_info,
        /// serialized in that order.
        /// </summary>
        public class gc_ls_player_badge_gacha_run_ans : IObjectBase
        {
            private short result_ = 0;
            private player_answer_info answerInfo_ = new player_answer_info(); 
            private player_money_info moneyInfo_ = new player_money_info(); 
            /// <summary>
            /// The only field of this type in the file. It is kept non-null by its initializer and
            /// by Clear, which empties it in place.
            /// </summary>
            private player_card_table_info cardTableInfo_ = new player_card_table_info(); 

            public gc_ls_player_badge_gacha_run_ans ()
            {
            }

            public gc_ls_player_badge_gacha_run_ans (gc_ls_player_badge_gacha_run_ans from)
            {
                MergeFrom(from);
            }

            private static TypeInfo gc_ls_player_badge_gacha_run_ansTypeInfo_ = new TypeInfo(229114099U, 1, "tellalix.protocol.gc_ls_player_badge_gacha_run_ans");

            public static TypeInfo StaticTypeInfo()
            {
                return gc_ls_player_badge_gacha_run_ansTypeInfo_;
            }

            public TypeInfo RuntimeTypeInfo()
            {
                return StaticTypeInfo();
            }

            public IObjectBase NewInstance()
            {
                return new gc_ls_player_badge_gacha_run_ans();
            }

            public IObjectBase Clone()
            {
                return new gc_ls_player_badge_gacha_run_ans(this);
            }

            public void Clear()
            {
                // Resets result_ to its initializer value of 0 and empties the three nested
                // objects without replacing them.
                result_ = 0;
                answerInfo_.Clear();  
                moneyInfo_.Clear();  
                cardTableInfo_.Clear();
            }

            public bool Initialized()
            {
                return true;
            }

            /// <summary>
            /// Covers the four fields Serialize writes, and nothing else.
            /// </summary>
            public int Size()
            {
                int t = 0;
                t += Internal.Size(result_);
                t += Internal.Size(answerInfo_);
                t += Internal.Size(moneyInfo_);
                t += Internal.Size(cardTableInfo_);
                return t;
            }

            public void CopyFrom(IObjectBase from)
            {
                CopyFrom((gc_ls_player_badge_gacha_run_ans)from);
            }

            /// <summary>
            /// Clear empties the current nested objects before MergeFrom swaps in the source's, so
            /// any outside reference to the old objects sees them emptied.
            /// </summary>
            public void CopyFrom(gc_ls_player_badge_gacha_run_ans from)
            {
                if (object.ReferenceEquals(from, this))
                    return;

                Clear();
                MergeFrom(from);
            }

            public void MergeFrom(IObjectBase from)
            {
                MergeFrom((gc_ls_player_badge_gacha_run_ans)from);
            }

            /// <summary>
            /// result_ is copied by value; the three nested objects are taken over through their
            /// setters.
            /// </summary>
            public void MergeFrom(gc_ls_player_badge_gacha_run_ans from)
            {
                if (object.ReferenceEquals(from, this))
                    return;

                // for simple type, copy from directly.
                SetResult(from.GetResult());
                // message must use set method.
                SetAnswerInfo((tellalix.protocol.player_answer_info)from.GetAnswerInfo());
                SetMoneyInfo((tellalix.protocol.player_money_info)from.GetMoneyInfo());
                SetCardTableInfo((tellalix.protocol.player_card_table_info)from.GetCardTableInfo());
            }
            
            /// <summary>
            /// Four writes in fixed order. Returning false after, say, the money write leaves the
            /// result and answer bytes already in the stream.
            /// </summary>
            public bool Serialize(Stream stream)
            {
                var w = new BinaryWriter(stream);
                if (!Internal.Serialize(w, result_))
                    return false;
                if (!Internal.Serialize(w, answerInfo_))
                    return false;
                if (!Internal.Serialize(w, moneyInfo_))
                    return false;
                if (!Internal.Serialize(w, cardTableInfo_))
                    return false;

                return true;
            }
            
            /// <summary>
            /// Mirrors Serialize field for field. A failure part way leaves a mix of new and old
            /// field values.
            /// </summary>
            public bool Deserialize(Stream stream)
            {
                var r = new BinaryReader(stream);
                // The short is read through out, the nested objects through in-place fills.
                if (!Internal.Deserialize(r, out result_))
                    return false;
                if (!Internal.Deserialize(r, answerInfo_))
                    return false;
                if (!Internal.Deserialize(r, moneyInfo_))
                    return false;
                if (!Internal.Deserialize(r, cardTableInfo_))
                    return false;

                return true;
            }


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

            public player_money_info GetMoneyInfo()
            {
                return moneyInfo_;
            }

            public void SetMoneyInfo(player_money_info value)
            {
                moneyInfo_ = value;
            }

            /// <summary>
            /// Returns the stored card table itself, so callers can change it without going through
            /// the setter.
            /// </summary>
            public player_card_table_info GetCardTableInfo()
            {
                return cardTableInfo_;
            }

            public void SetCardTableInfo(player_card_table_info value)
            {
                cardTableInfo_ = value;
            }
        }
        
        /// <summary>
        /// Same two-field request layout as gc_ls_player_badge_gacha_run_req; the two classes
        /// differ only in name and TypeInfo values.
        /// </summary>
        public class gc_ls_player_title_car_set_req : IObjectBase
        {
            private player_request_info requestInfo_ = new player_request_info(); 
            private player_money_info moneyInfo_ = new player_money_info(); 

            public gc_ls_player_title_car_set_req ()
            {
            }

            public gc_ls_player_title_car_set_req (gc_ls_player_title_car_set_req from)
            {
                MergeFrom(from);
            }

            /// <summary>
            /// Static per-class TypeInfo, shared by StaticTypeInfo and RuntimeTypeInfo.
            /// </summary>
            private static TypeInfo gc_ls_player_title_car_set_reqTypeInfo_ = new TypeInfo(138265361U, 1, "tellalix.protocol.gc_ls_player_title_car_set_req");

            public static TypeInfo StaticTypeInfo()
            {
                return gc_ls_player_title_car_set_reqTypeInfo_;
            }

            public TypeInfo RuntimeTypeInfo()
            {
                return StaticTypeInfo();
            }

            public IObjectBase NewInstance()
            {
                return new gc_ls_player_title_car_set_req();
            }

            public IObjectBase Clone()
            {
                return new gc_ls_player_title_car_set_req(this);
            }

            public void Clear()
            {
                // Both nested objects are emptied in place, so references held elsewhere see the
                // cleared state.
                requestInfo_.Clear();  
                moneyInfo_.Clear();
            }

            public bool Initialized()
            {
                return true;
            }

            public int Size()
            {
                // Includes exactly the fields that Serialize writes.
                int t = 0;
                t += Internal.Size(requestInfo_);
                t += Internal.Size(moneyInfo_);
                return t;
            }

            public void CopyFrom(IObjectBase from)
            {
                CopyFrom((gc_ls_player_title_car_set_req)from);
            }

            /// <summary>
            /// The self-reference check prevents Clear from wiping the data that MergeFrom would
            /// then read.
            /// </summary>
            public void CopyFrom(gc_ls_player_title_car_set_req from)
            {
                if (object.ReferenceEquals(from, this))
                    return;

                Clear();
                MergeFrom(from);
            }

            public void MergeFrom(IObjectBase from)
            {
                MergeFrom((gc_ls_player_title_car_set_req)from);
            }

            /// <summary>
            /// Both fields are replaced, so values from this message's earlier state do not survive
            /// the merge.
            /// </summary>
            public void MergeFrom(gc_ls_player_title_car_set_req from)
            {
                if (object.ReferenceEquals(from, this))
                    return;

                // message must use set method.
                SetRequestInfo((tellalix.protocol.player_request_info)from.GetRequestInfo());
                SetMoneyInfo((tellalix.protocol.player_money_info)from.GetMoneyInfo());
            }
            
            /// <summary>
            /// Field order here is the wire format: requestInfo_, then moneyInfo_.
            /// </summary>
            public bool Serialize(Stream stream)
            {
                var w = new BinaryWriter(stream);
                if (!Internal.Serialize(w, requestInfo_))
                    return false;
                if (!Internal.Serialize(w, moneyInfo_))
                    return false;

                return true;
            }
            
            /// <summary>
            /// A failed first read returns false with moneyInfo_ unchanged.
            /// </summary>
            public bool Deserialize(Stream stream)
            {
                var r = new BinaryReader(stream);
                if (!Internal.Deserialize(r, requestInfo_))
                    return false;
                if (!Internal.Deserialize(r, moneyInfo_))
                    return false;

                return true;
            }


            public player_request_info GetRequestInfo()
            {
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
        }
        
        /// <summary>
        /// Smallest answer in the file, carrying only result_ and answerInfo_.
        /// </summary>
        public class gc_ls_player_title_car_set_ans : IObjectBase
        {
            private short result_ = 0;
            private player_answer_info answerInfo_ = new player_answer_info(); 

            public gc_ls_player_title_car_set_ans ()
            {
            }

            public gc_ls_player_title_car_set_ans (gc_ls_player_title_car_set_ans from)
            {
                MergeFrom(from);
            }

            private static TypeInfo gc_ls_player_title_car_set_ansTypeInfo_ = new TypeInfo(138280323U, 1, "tellalix.protocol.gc_ls_player_title_car_set_ans");

            public static TypeInfo StaticTypeInfo()
            {
                return gc_ls_player_title_car_set_ansTypeInfo_;
            }

            public TypeInfo RuntimeTypeInfo()
            {
                return StaticTypeInfo();
            }

            public IObjectBase NewInstance()
            {
                return new gc_ls_player_title_car_set_ans();
            }

            public IObjectBase Clone()
            {
                return new gc_ls_player_title_car_set_ans(this);
            }

            public void Clear()
            {
                // Restores result_ to 0, the same value as its initializer, and empties
                // answerInfo_ in place.
                result_ = 0;
                answerInfo_.Clear();
            }

            public bool Initialized()
            {
                return true;
            }

            public int Size()
            {
                int t = 0;
                // Two terms, one per serialized field.
                t += Internal.Size(result_);
                t += Internal.Size(answerInfo_);
                return t;
            }

            public void CopyFrom(IObjectBase from)
            {
                CopyFrom((gc_ls_player_title_car_set_ans)from);
            }

            /// <summary>
            /// Guarded against copying onto itself, where Clear would erase the source before the
            /// merge.
            /// </summary>
            public void CopyFrom(gc_ls_player_title_car_set_ans from)
            {
                if (object.ReferenceEquals(from, this))
                    return;

                Clear();
                MergeFrom(from);
            }

            public void MergeFrom(IObjectBase from)
            {
                MergeFrom((gc_ls_player_title_car_set_ans)from);
            }

            /// <summary>
            /// result_ is assigned directly; answerInfo_ takes the source's object through the
            /// setter.
            /// </summary>
            public void MergeFrom(gc_ls_player_title_car_set_ans from)
            {
                if (object.ReferenceEquals(from, this))
                    return;

                // for simple type, copy from directly.
                SetResult(from.GetResult());
                // message must use set method.
                SetAnswerInfo((tellalix.protocol.player_answer_info)from.GetAnswerInfo());
            }
            
            /// <summary>
            /// Writes result_ first, then answerInfo_; returns false as soon as either write fails.
            /// </summary>
            public bool Serialize(Stream stream)
            {
                var w = new BinaryWriter(stream);
                if (!Internal.Serialize(w, result_))
                    return false;
                if (!Internal.Serialize(w, answerInfo_))
                    return false;

                return true;
            }
            
            /// <summary>
            /// If answerInfo_ fails to read, result_ already holds the newly read value.
            /// </summary>
            public bool Deserialize(Stream stream)
            {
                var r = new BinaryReader(stream);
                if (!Internal.Deserialize(r, out result_))
                    return false;
                if (!Internal.Deserialize(r, answerInfo_))
                    return false;

                return true;
            }


            public short GetResult()
            {
                return result_;
            }

            /// <summary>
            /// Any short is accepted; there is no range check.
            /// </summary>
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
        }
        
        /// <summary>
        /// Another request with the shared requestInfo_-then-moneyInfo_ layout. Its answer type
        /// below carries a crew-set object.
        /// </summary>
        public class gc_ls_player_crew_set_req : IObjectBase
        {
            private player_request_info requestInfo_ = new player_request_info(); 
            private player_money_info moneyInfo_ = new player_money_info(); 

            public gc_ls_player_crew_set_req ()
            {
            }

            public gc_ls_player_crew_set_req (gc_ls_player_crew_set_req from)
            {
                MergeFrom(from);
            }

            /// <summary>
            /// The TypeInfo numbers are used as given; nothing in this class derives or checks
            /// them.
            /// </summary>
            private static TypeInfo gc_ls_player_crew_set_reqTypeInfo_ = new TypeInfo(7654913U, 1, "tellalix.protocol.gc_ls_player_crew_set_req");

            public static TypeInfo StaticTypeInfo()
            {
                return gc_ls_player_crew_set_reqTypeInfo_;
            }

            public TypeInfo RuntimeTypeInfo()
            {
                return StaticTypeInfo();
            }

            public IObjectBase NewInstance()
            {
                return new gc_ls_player_crew_set_req();
            }

            public IObjectBase Clone()
            {
                return new gc_ls_player_crew_set_req(this);
            }

            public void Clear()
            {
                // Clears the two nested objects in place, leaving the references unchanged.
                requestInfo_.Clear();  
                moneyInfo_.Clear();
            }

            public bool Initialized()
            {
                return true;
            }

            public int Size()
            {
                int t = 0;
                // Same two fields and order as Serialize.
                t += Internal.Size(requestInfo_);
                t += Internal.Size(moneyInfo_);
                return t;
            }

            public void CopyFrom(IObjectBase from)
            {
                CopyFrom((gc_ls_player_crew_set_req)from);
            }

            /// <summary>
            /// Clear followed by MergeFrom gives copy semantics; MergeFrom alone would not empty
            /// the old nested objects first.
            /// </summary>
            public void CopyFrom(gc_ls_player_crew_set_req from)
            {
                if (object.ReferenceEquals(from, this))
                    return;

                Clear();
                MergeFrom(from);
            }

            public void MergeFrom(IObjectBase from)
            {
                MergeFrom((gc_ls_player_crew_set_req)from);
            }

            /// <summary>
            /// Overwrites both fields. A null source throws at the first getter call.
            /// </summary>
            public void MergeFrom(gc_ls_player_crew_set_req from)
            {
                if (object.ReferenceEquals(from, this))
                    return;

                // message must use set method.
                SetRequestInfo((tellalix.protocol.player_request_info)from.GetRequestInfo());
                SetMoneyInfo((tellalix.protocol.player_money_info)from.GetMoneyInfo());
            }
            
            public bool Serialize(Stream stream)
            {
                var w = new BinaryWriter(stream);
                // The write order must stay in step with the read order in Deserialize.
                if (!Internal.Serialize(w, requestInfo_))
                    return false;
                if (!Internal.Serialize(w, moneyInfo_))
                    return false;

                return true;
            }
            
            public bool Deserialize(Stream stream)
            {
                var r = new BinaryReader(stream);
                // Returns false on the first failed read, leaving later fields as they were.
                if (!Internal.Deserialize(r, requestInfo_))
                    return false;
                if (!Internal.Deserialize(r, moneyInfo_))
                    return false;

                return true;
            }


            public player_request_info GetRequestInfo()
            {
                return requestInfo_;
            }

            /// <summary>
            /// Stores the given object directly; no defensive copy is made.
            /// </summary>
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
        }
        
        /// <summary>
        /// Answer carrying result_, answerInfo_ and a player_crew_set_info. The same crew-set type
        /// is also the last field of gc_ls_player_scout_run_ans.
        /// </summary>
        public class gc_ls_player_crew_set_ans : IObjectBase
        {
            private short result_ = 0;
            private player_answer_info answerInfo_ = new player_answer_info(); 
            /// <summary>
            /// Starts as an empty object so every method can call into it without a null check.
            /// </summary>
            private player_crew_set_info crewSetInfo_ = new player_crew_set_info(); 

            public gc_ls_player_crew_set_ans ()
            {
            }

            public gc_ls_player_crew_set_ans (gc_ls_player_crew_set_ans from)
            {
                MergeFrom(from);
            }

            private static TypeInfo gc_ls_player_crew_set_ansTypeInfo_ = new TypeInfo(7664275U, 1, "tellalix.protocol.gc_ls_player_crew_set_ans");

            public static TypeInfo StaticTypeInfo()
            {
                return gc_ls_player_crew_set_ansTypeInfo_;
            }

            public TypeInfo RuntimeTypeInfo()
            {
                return StaticTypeInfo();
            }

            public IObjectBase NewInstance()
            {
                return new gc_ls_player_crew_set_ans();
            }

            public IObjectBase Clone()
            {
                return new gc_ls_player_crew_set_ans(this);
            }

            public void Clear()
            {
                // result_ returns to 0, and the two nested objects are emptied without being
                // replaced.
                result_ = 0;
                answerInfo_.Clear();  
                crewSetInfo_.Clear();
            }

            public bool Initialized()
            {
                return true;
            }

            public int Size()
            {
                int t = 0;
                // Three terms matching the three fields that Serialize writes.
                t += Internal.Size(result_);
                t += Internal.Size(answerInfo_);
                t += Internal.Size(crewSetInfo_);
                return t;
            }

            public void CopyFrom(IObjectBase from)
            {
                CopyFrom((gc_ls_player_crew_set_ans)from);
            }

            public void CopyFrom(gc_ls_player_crew_set_ans from)
            {
                // The self-check keeps Clear from erasing the data that MergeFrom is about to
                // read.
                if (object.ReferenceEquals(from, this))
                    return;

                Clear();
                MergeFrom(from);
            }

            public void MergeFrom(IObjectBase from)
            {
                MergeFrom((gc_ls_player_crew_set_ans)from);
            }

            public void MergeFrom(gc_ls_player_crew_set_ans from)
            {
                // All three fields are replaced; nothing from the previous state is kept.
                if (object.ReferenceEquals(from, this))
                    return;

                // for simple type, copy from directly.
                SetResult(from.GetResult());
                // message must use set method.
                SetAnswerInfo((tellalix.protocol.player_answer_info)from.GetAnswerInfo());
                // The crew-set object is taken over through the setter rather than copied field by
                // field.
                SetCrewSetInfo((tellalix.protocol.player_crew_set_info)from.GetCrewSetInfo());
            }
            
            public bool Serialize(Stream stream)
            {
                var w = new BinaryWriter(stream);
                // Order on the wire is result_, answerInfo_, crewSetInfo_.
                if (!Internal.Serialize(w, result_))
                    return false;
                if (!Internal.Serialize(w, answerInfo_))
                    return false;
                if (!Internal.Serialize(w, crewSetInfo_))
                    return false;

                return true;
            }
            
            public bool Deserialize(Stream stream)
            {
                var r = new BinaryReader(stream);
                // If reading crewSetInfo_ later fails, result_ and answerInfo_ still hold the
                // newly read values.
                if (!Internal.Deserialize(r, out result_))
                    return false;
                if (!Internal.Deserialize(r, answerInfo_))
                    return false;
                // The last read; only after it succeeds does the method report success.
                if (!Internal.Deserialize(r, crewSetInfo_))
                    return false;

                return true;
            }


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
            /// Returns the live crew-set object, so edits through it change what Serialize writes.
            /// </summary>
            public player_crew_set_info GetCrewSetInfo()
            {
                return crewSetInfo_;
            }

            /// <summary>
            /// Replaces the reference; the previous crew-set object is no longer held by this
            /// message.
            /// </summary>
            public void SetCrewSetInfo(player_crew_set_info value)
            {
                crewSetInfo_ = value;
            }
        }
        
    }
}
