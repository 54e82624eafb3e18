/*
 * Holds a request made of a player_request_info followed by a player_money_info, and moves it to
 * and from a binary stream through the Internal helpers. Size, Serialize and Deserialize all take
 * the request part first and the money part second, and must keep that order. The copy
 * constructor, Clone and CopyFrom all end in MergeFrom, which takes both nested objects by
 * reference, so a copy shares them with its source.
 */
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix.protocol
{
        public class gc_ls_player_clan_attack_match_req : IObjectBase
        {
                /// <summary>
                /// Both parts are created at construction, so a new instance can be sized, cleared
                /// or serialized right away.
                /// </summary>
                private player_request_info requestInfo_ = new player_request_info();
                private player_money_info moneyInfo_ = new player_money_info();

                public gc_ls_player_clan_attack_match_req()
                {
                }

                public gc_ls_player_clan_attack_match_req(gc_ls_player_clan_attack_match_req from)
                {
                        // The new instance ends up holding the same requestInfo_ and moneyInfo_
                        // objects as from, not copies of them.
                        MergeFrom(from);
                }

                /// <summary>
                /// A single TypeInfo is built once for the class and returned by both
                /// StaticTypeInfo and RuntimeTypeInfo; its arguments are passed as written.
                /// </summary>
                static TypeInfo gc_ls_player_clan_attack_match_reqTypeInfo_ = new TypeInfo(266222049u, 1, "revol.protocol.gc_ls_player_clan_attack_match_req");

                public static TypeInfo StaticTypeInfo()
                {
                        return gc_ls_player_clan_attack_match_reqTypeInfo_;
                }

                // override
                public TypeInfo RuntimeTypeInfo()
                {
                        return StaticTypeInfo();
                }

                // override
                public IObjectBase NewInstance()
                {
                        return new gc_ls_player_clan_attack_match_req();
                }

                // override
                public IObjectBase Clone()
                {
                        return new gc_ls_player_clan_attack_match_req(this);
                }

                // override
                public void Clear()
                {
                        // Empties both nested objects in place. An instance that shares them
                        // through an earlier merge or clone is emptied as well.
                        requestInfo_.Clear();
                        moneyInfo_.Clear();
                }

                // override
                public bool Initialized()
                {
                        // Nothing is checked, so this returns true for every instance.
                        return true;
                }

                // override
                public int Size()
                {
                        int size =0;

                        // The total is the request part's size plus the money part's size, which
                        // matches the two writes in Serialize.
                        size += Internal.Size(requestInfo_);
                        size += Internal.Size(moneyInfo_);

                        return size;
                }

                // override
                public void CopyFrom(IObjectBase from)
                {
                        // The cast throws InvalidCastException for any other IObjectBase type.
                        CopyFrom((gc_ls_player_clan_attack_match_req) from);
                }

                public void CopyFrom(gc_ls_player_clan_attack_match_req from)
                {
                        // Without this check, the Clear below would empty the source before
                        // MergeFrom reads from it.
                        if (from == this) {
                                return;
                        }

                        Clear();

                        MergeFrom(from);
                }

                // override
                public void MergeFrom(IObjectBase from)
                {
                        MergeFrom((gc_ls_player_clan_attack_match_req) from);
                }

                public void MergeFrom(gc_ls_player_clan_attack_match_req from)
                {
                        if (from == this) {
                                return;
                        }

                        // Both fields are replaced by the source's references; nothing is combined
                        // field by field.
                        SetRequestInfo(from.GetRequestInfo());
                        SetMoneyInfo(from.GetMoneyInfo());
                }

                public bool Serialize(Stream stream)
                {
                        BinaryWriter os = new BinaryWriter(stream);
                        // The request part is written first and the money part second. A failed
                        // write returns false, with any earlier part already on the stream.
                        if (!Internal.Serialize(os, requestInfo_)) {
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

                        // Reads the parts back in Serialize order into the existing nested
                        // objects. If the money part fails, the request part has already been
                        // overwritten.
                        if (!Internal.Deserialize(ins, requestInfo_)) {
                                return false;
                        }

                        if (!Internal.Deserialize(ins, moneyInfo_)) {
                                return false;
                        }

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
}
