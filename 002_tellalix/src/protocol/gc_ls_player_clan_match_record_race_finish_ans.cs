/*
 * Holds a reply made of a short result code, a player_answer_info and a player_money_info, and
 * serializes it to and from a binary stream through the Internal helpers. Size, Serialize and
 * Deserialize all go through the result code, then the answer part, then the money part, and that
 * sequence is the wire layout. The copy constructor, Clone and CopyFrom all end in MergeFrom.
 * MergeFrom copies the result code by value and takes the two nested objects by reference, so
 * copies share them with their source.
 */
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix.protocol
{
        public class gc_ls_player_clan_match_record_race_finish_ans : IObjectBase
        {
                /// <summary>
                /// The result code is the only value field; it starts at 0 and Clear sets it back
                /// to 0.
                /// </summary>
                private short result_;
                /// <summary>
                /// Created at construction so Clear, Size and the stream methods can use the nested
                /// parts at once.
                /// </summary>
                private player_answer_info answerInfo_ = new player_answer_info();
                private player_money_info moneyInfo_ = new player_money_info();

                public gc_ls_player_clan_match_record_race_finish_ans()
                {
                }

                public gc_ls_player_clan_match_record_race_finish_ans(gc_ls_player_clan_match_record_race_finish_ans from)
                {
                        // The new instance ends up sharing answerInfo_ and moneyInfo_ with from,
                        // while result_ is copied.
                        MergeFrom(from);
                }

                /// <summary>
                /// Built once for the class and returned by both StaticTypeInfo and
                /// RuntimeTypeInfo; its arguments are passed as written.
                /// </summary>
                static TypeInfo gc_ls_player_clan_match_record_race_finish_ansTypeInfo_ = new TypeInfo(79289043u, 1, "revol.protocol.gc_ls_player_clan_match_record_race_finish_ans");

                public static TypeInfo StaticTypeInfo()
                {
                        return gc_ls_player_clan_match_record_race_finish_ansTypeInfo_;
                }

                // override
                public TypeInfo RuntimeTypeInfo()
                {
                        return StaticTypeInfo();
                }

                // override
                public IObjectBase NewInstance()
                {
                        // Returns an empty reply with result 0, unlike Clone, which keeps the
                        // current contents.
                        return new gc_ls_player_clan_match_record_race_finish_ans();
                }

                // override
                public IObjectBase Clone()
                {
                        return new gc_ls_player_clan_match_record_race_finish_ans(this);
                }

                // override
                public void Clear()
                {
                        result_ = 0;
                        // The nested parts are cleared in place, so an instance sharing them after
                        // a merge or clone loses their contents too.
                        answerInfo_.Clear();
                        moneyInfo_.Clear();
                }

                // override
                public bool Initialized()
                {
                        // No field is checked, so every instance reports true.
                        return true;
                }

                // override
                public int Size()
                {
                        int size =0;

                        // Sums the result code, answer and money sizes in the order Serialize
                        // writes them.
                        size += Internal.Size(result_);
                        size += Internal.Size(answerInfo_);
                        size += Internal.Size(moneyInfo_);

                        return size;
                }

                // override
                public void CopyFrom(IObjectBase from)
                {
                        // The cast throws InvalidCastException for any other IObjectBase type.
                        CopyFrom((gc_ls_player_clan_match_record_race_finish_ans) from);
                }

                public void CopyFrom(gc_ls_player_clan_match_record_race_finish_ans from)
                {
                        // Stops a self-copy here, because the Clear below would otherwise empty
                        // the source before it is read.
                        if (from == this) {
                                return;
                        }

                        // Clearing first means the target ends up with exactly the source's
                        // values.
                        Clear();

                        MergeFrom(from);
                }

                // override
                public void MergeFrom(IObjectBase from)
                {
                        MergeFrom((gc_ls_player_clan_match_record_race_finish_ans) from);
                }

                public void MergeFrom(gc_ls_player_clan_match_record_race_finish_ans from)
                {
                        if (from == this) {
                                return;
                        }

                        // Each field takes the source's value outright; the nested parts are taken
                        // by reference.
                        SetResult(from.GetResult());
                        SetAnswerInfo(from.GetAnswerInfo());
                        SetMoneyInfo(from.GetMoneyInfo());
                }

                public bool Serialize(Stream stream)
                {
                        BinaryWriter os = new BinaryWriter(stream);
                        // The result code goes first, then the answer part, then the money part.
                        // Any failed write returns false, with the earlier fields already on the
                        // stream.
                        if (!Internal.Serialize(os, result_)) {
                                return false;
                        }

                        if (!Internal.Serialize(os, answerInfo_)) {
                                return false;
                        }

                        if (!Internal.Serialize(os, moneyInfo_)) {
                                return false;
                        }

                        return true;
                }

                public bool Deserialize(Stream stream)
                {
                        BinaryReader ins = new BinaryReader(stream);

                        // Reads in Serialize order: result_ through out, and the nested parts in
                        // place. A failure partway leaves the fields read before it already
                        // changed.
                        if (!Internal.Deserialize(ins, out result_)) {
                                return false;
                        }

                        if (!Internal.Deserialize(ins, answerInfo_)) {
                                return false;
                        }

                        if (!Internal.Deserialize(ins, moneyInfo_)) {
                                return false;
                        }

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
        }
}
