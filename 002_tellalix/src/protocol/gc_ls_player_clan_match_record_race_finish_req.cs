/*
 * Holds a request made of a player_request_info, a player_money_info and a
 * player_ghost_play_table_info, and turns it into bytes and back through the Internal helpers. The
 * three parts appear in the same sequence in Size, Serialize and Deserialize, and that sequence
 * defines the wire layout. Copy construction, Clone and CopyFrom all reach MergeFrom, which takes
 * the source's three nested objects by reference, so copies share them. A static TypeInfo shared
 * by all instances identifies the message.
 */
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix.protocol
{
        public class gc_ls_player_clan_match_record_race_finish_req : IObjectBase
        {
                /// <summary>
                /// All three nested parts are created at construction, so a fresh instance can be
                /// cleared, sized or serialized without setup.
                /// </summary>
                private player_request_info requestInfo_ = new player_request_info();
                private player_money_info moneyInfo_ = new player_money_info();
                private player_ghost_play_table_info ghostTableInfo_ = new player_ghost_play_table_info();

                public gc_ls_player_clan_match_record_race_finish_req()
                {
                }

                public gc_ls_player_clan_match_record_race_finish_req(gc_ls_player_clan_match_record_race_finish_req from)
                {
                        // After this the new instance and from point at the same three nested
                        // objects.
                        MergeFrom(from);
                }

                /// <summary>
                /// Built once by the static initializer and returned by both StaticTypeInfo and
                /// RuntimeTypeInfo; its arguments are passed as written.
                /// </summary>
                static TypeInfo gc_ls_player_clan_match_record_race_finish_reqTypeInfo_ = new TypeInfo(79291969u, 1, "revol.protocol.gc_ls_player_clan_match_record_race_finish_req");

                public static TypeInfo StaticTypeInfo()
                {
                        return gc_ls_player_clan_match_record_race_finish_reqTypeInfo_;
                }

                // override
                public TypeInfo RuntimeTypeInfo()
                {
                        return StaticTypeInfo();
                }

                // override
                public IObjectBase NewInstance()
                {
                        // Gives a new empty request, whereas Clone keeps the current nested parts.
                        return new gc_ls_player_clan_match_record_race_finish_req();
                }

                // override
                public IObjectBase Clone()
                {
                        return new gc_ls_player_clan_match_record_race_finish_req(this);
                }

                // override
                public void Clear()
                {
                        // Each part is cleared in place, so any instance that shares these objects
                        // after a merge or clone is emptied along with this one.
                        requestInfo_.Clear();
                        moneyInfo_.Clear();
                        ghostTableInfo_.Clear();
                }

                // override
                public bool Initialized()
                {
                        // No required fields exist, so this is true for every instance.
                        return true;
                }

                // override
                public int Size()
                {
                        int size =0;

                        // Adds the three part sizes in the order Serialize writes them; a change
                        // to the layout must be made here as well.
                        size += Internal.Size(requestInfo_);
                        size += Internal.Size(moneyInfo_);
                        size += Internal.Size(ghostTableInfo_);

                        return size;
                }

                // override
                public void CopyFrom(IObjectBase from)
                {
                        // The explicit cast throws InvalidCastException when given a different
                        // IObjectBase type.
                        CopyFrom((gc_ls_player_clan_match_record_race_finish_req) from);
                }

                public void CopyFrom(gc_ls_player_clan_match_record_race_finish_req from)
                {
                        // Without this, Clear would wipe the source's shared parts before
                        // MergeFrom could read them.
                        if (from == this) {
                                return;
                        }

                        // Clearing first makes the copy hold exactly the source's three parts.
                        Clear();

                        MergeFrom(from);
                }

                // override
                public void MergeFrom(IObjectBase from)
                {
                        MergeFrom((gc_ls_player_clan_match_record_race_finish_req) from);
                }

                public void MergeFrom(gc_ls_player_clan_match_record_race_finish_req from)
                {
                        if (from == this) {
                                return;
                        }

                        // All three parts are replaced by the source's references rather than
                        // merged field by field.
                        SetRequestInfo(from.GetRequestInfo());
                        SetMoneyInfo(from.GetMoneyInfo());
                        SetGhostTableInfo(from.GetGhostTableInfo());
                }

                public bool Serialize(Stream stream)
                {
                        BinaryWriter os = new BinaryWriter(stream);
                        // Request, then money, then ghost table. The first failed write returns
                        // false, leaving the earlier parts written to the stream.
                        if (!Internal.Serialize(os, requestInfo_)) {
                                return false;
                        }

                        if (!Internal.Serialize(os, moneyInfo_)) {
                                return false;
                        }

                        if (!Internal.Serialize(os, ghostTableInfo_)) {
                                return false;
                        }

                        return true;
                }

                public bool Deserialize(Stream stream)
                {
                        BinaryReader ins = new BinaryReader(stream);

                        // Reads into the existing nested parts in the Serialize order; on failure,
                        // the parts read earlier stay overwritten.
                        if (!Internal.Deserialize(ins, requestInfo_)) {
                                return false;
                        }

                        if (!Internal.Deserialize(ins, moneyInfo_)) {
                                return false;
                        }

                        if (!Internal.Deserialize(ins, ghostTableInfo_)) {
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

                public player_ghost_play_table_info GetGhostTableInfo()
                {
                        return ghostTableInfo_;
                }

                public void SetGhostTableInfo(player_ghost_play_table_info value)
                {
                        ghostTableInfo_ = value;
                }
        }
}
