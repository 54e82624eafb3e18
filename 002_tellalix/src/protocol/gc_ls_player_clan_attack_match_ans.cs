/*
 * Holds a reply message made of a short result code, a player_answer_info, two clan_simple_info
 * values and a clan_match_attack_list_info, and converts it to and from a binary stream through
 * the Internal helpers. Serialize and Deserialize walk the five fields in one fixed order, and
 * Size adds up the field sizes in that same order, so all three must change together. The copy
 * constructor, Clone and CopyFrom all end in MergeFrom. MergeFrom copies the result code by value
 * but takes the nested objects by reference through the setters, so a copy shares them with its
 * source. One static TypeInfo, shared by every instance, gives the type its identity.
 */
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix.protocol
{
        public class gc_ls_player_clan_attack_match_ans : IObjectBase
        {
                /// <summary>
                /// result_ is the only field held by value; it starts at 0 and Clear sets it back
                /// to 0.
                /// </summary>
                private short result_;
                /// <summary>
                /// The nested fields are built up front, so Clear, Size, Serialize and Deserialize
                /// can use them on a freshly constructed instance without first assigning anything.
                /// </summary>
                private player_answer_info answerInfo_ = new player_answer_info();
                private clan_simple_info clan1Info_ = new clan_simple_info();
                private clan_simple_info clan2Info_ = new clan_simple_info();
                private clan_match_attack_list_info infoList_ = new clan_match_attack_list_info();

                public gc_ls_player_clan_attack_match_ans()
                {
                }

                public gc_ls_player_clan_attack_match_ans(gc_ls_player_clan_attack_match_ans from)
                {
                        // After this runs, the new instance and from hold the same answerInfo_,
                        // clan1Info_, clan2Info_ and infoList_ objects, not separate copies of
                        // them.
                        MergeFrom(from);
                }

                /// <summary>
                /// The static initializer builds this once for the class, and both StaticTypeInfo
                /// and RuntimeTypeInfo return it. Its arguments are passed as written.
                /// </summary>
                static TypeInfo gc_ls_player_clan_attack_match_ansTypeInfo_ = new TypeInfo(266209139u, 1, "revol.protocol.gc_ls_player_clan_attack_match_ans");

                public static TypeInfo StaticTypeInfo()
                {
                        return gc_ls_player_clan_attack_match_ansTypeInfo_;
                }

                // override
                public TypeInfo RuntimeTypeInfo()
                {
                        return StaticTypeInfo();
                }

                // override
                public IObjectBase NewInstance()
                {
                        // Returns an empty message with result 0 and fresh nested objects, unlike
                        // Clone, which carries over the current values.
                        return new gc_ls_player_clan_attack_match_ans();
                }

                // override
                public IObjectBase Clone()
                {
                        return new gc_ls_player_clan_attack_match_ans(this);
                }

                // override
                public void Clear()
                {
                        result_ = 0;
                        // The nested objects are emptied in place rather than replaced, so any
                        // instance that shares them through an earlier merge or clone also sees
                        // them emptied.
                        answerInfo_.Clear();
                        clan1Info_.Clear();
                        clan2Info_.Clear();
                        infoList_.Clear();
                }

                // override
                public bool Initialized()
                {
                        // No field is checked, so every instance reports itself initialized,
                        // including a freshly constructed one.
                        return true;
                }

                // override
                public int Size()
                {
                        int size =0;

                        // Sums the encoded size of each field in the order Serialize writes them;
                        // the total is exact only as far as each Internal.Size overload is.
                        size += Internal.Size(result_);
                        size += Internal.Size(answerInfo_);
                        size += Internal.Size(clan1Info_);
                        size += Internal.Size(clan2Info_);
                        size += Internal.Size(infoList_);

                        return size;
                }

                // override
                public void CopyFrom(IObjectBase from)
                {
                        // The explicit cast throws InvalidCastException when given any other
                        // IObjectBase type.
                        CopyFrom((gc_ls_player_clan_attack_match_ans) from);
                }

                public void CopyFrom(gc_ls_player_clan_attack_match_ans from)
                {
                        // Copying from itself has to stop here, because the Clear below would
                        // otherwise empty the very source it is about to read.
                        if (from == this) {
                                return;
                        }

                        // Clearing first makes CopyFrom leave exactly the source's values rather
                        // than a mix with what was here before.
                        Clear();

                        MergeFrom(from);
                }

                // override
                public void MergeFrom(IObjectBase from)
                {
                        MergeFrom((gc_ls_player_clan_attack_match_ans) from);
                }

                public void MergeFrom(gc_ls_player_clan_attack_match_ans from)
                {
                        // A self-merge is skipped; here it would only assign each field to itself.
                        if (from == this) {
                                return;
                        }

                        // Each of the five fields is overwritten rather than combined: the result
                        // code is copied by value and the nested objects by reference.
                        SetResult(from.GetResult());
                        SetAnswerInfo(from.GetAnswerInfo());
                        SetClan1Info(from.GetClan1Info());
                        SetClan2Info(from.GetClan2Info());
                        SetInfoList(from.GetInfoList());
                }

                public bool Serialize(Stream stream)
                {
                        // The writer wraps the caller's stream, so output starts at the stream's
                        // current position.
                        BinaryWriter os = new BinaryWriter(stream);
                        // Fields are written in a fixed order that Deserialize reads back in the
                        // same order. The first failed write returns false, and the fields before
                        // it are already on the stream.
                        if (!Internal.Serialize(os, result_)) {
                                return false;
                        }

                        if (!Internal.Serialize(os, answerInfo_)) {
                                return false;
                        }

                        if (!Internal.Serialize(os, clan1Info_)) {
                                return false;
                        }

                        if (!Internal.Serialize(os, clan2Info_)) {
                                return false;
                        }

                        if (!Internal.Serialize(os, infoList_)) {
                                return false;
                        }

                        return true;
                }

                public bool Deserialize(Stream stream)
                {
                        BinaryReader ins = new BinaryReader(stream);

                        // Reads back in Serialize order: result_ is filled through out and the
                        // nested objects are filled in place. A false return leaves every field
                        // read before the failure already overwritten.
                        if (!Internal.Deserialize(ins, out result_)) {
                                return false;
                        }

                        if (!Internal.Deserialize(ins, answerInfo_)) {
                                return false;
                        }

                        if (!Internal.Deserialize(ins, clan1Info_)) {
                                return false;
                        }

                        if (!Internal.Deserialize(ins, clan2Info_)) {
                                return false;
                        }

                        if (!Internal.Deserialize(ins, infoList_)) {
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

                public clan_simple_info GetClan1Info()
                {
                        return clan1Info_;
                }

                public void SetClan1Info(clan_simple_info value)
                {
                        clan1Info_ = value;
                }

                public clan_simple_info GetClan2Info()
                {
                        return clan2Info_;
                }

                public void SetClan2Info(clan_simple_info value)
                {
                        clan2Info_ = value;
                }

                public clan_match_attack_list_info GetInfoList()
                {
                        return infoList_;
                }

                public void SetInfoList(clan_match_attack_list_info value)
                {
                        infoList_ = value;
                }
        }
}
