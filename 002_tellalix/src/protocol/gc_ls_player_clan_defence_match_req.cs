/*
 * Holds a request made of a player_request_info and a player_money_info, and reads and writes it
 * as binary through the Internal helpers. The request part always comes before the money part in
 * Size, Serialize and Deserialize, and that order is the wire layout. Cloning, the copy
 * constructor and CopyFrom all go through MergeFrom, which hands over the source's nested objects
 * by reference rather than duplicating them.
 */
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix.protocol
{
        public class gc_ls_player_clan_defence_match_req : IObjectBase
        {
                /// <summary>
                /// Both nested parts exist from construction onward, so a new instance is usable
                /// without any setter call.
                /// </summary>
                private player_request_info requestInfo_ = new player_request_info();
                private player_money_info moneyInfo_ = new player_money_info();

                public gc_ls_player_clan_defence_match_req()
                {
                }

                public gc_ls_player_clan_defence_match_req(gc_ls_player_clan_defence_match_req from)
                {
                        // Copy construction stores from's own requestInfo_ and moneyInfo_
                        // references, so later edits made through either instance show up in both.
                        MergeFrom(from);
                }

                /// <summary>
                /// Built once and shared by every instance; StaticTypeInfo and RuntimeTypeInfo both
                /// return it. Its arguments are passed as written.
                /// </summary>
                static TypeInfo gc_ls_player_clan_defence_match_reqTypeInfo_ = new TypeInfo(100198369u, 1, "revol.protocol.gc_ls_player_clan_defence_match_req");

                public static TypeInfo StaticTypeInfo()
                {
                        return gc_ls_player_clan_defence_match_reqTypeInfo_;
                }

                // override
                public TypeInfo RuntimeTypeInfo()
                {
                        return StaticTypeInfo();
                }

                // override
                public IObjectBase NewInstance()
                {
                        // Produces an empty request with fresh nested parts, whereas Clone keeps
                        // the current ones.
                        return new gc_ls_player_clan_defence_match_req();
                }

                // override
                public IObjectBase Clone()
                {
                        return new gc_ls_player_clan_defence_match_req(this);
                }

                // override
                public void Clear()
                {
                        // Clears the nested parts in place instead of replacing them, which also
                        // empties them in any instance that shares them.
                        requestInfo_.Clear();
                        moneyInfo_.Clear();
                }

                // override
                public bool Initialized()
                {
                        // There are no required fields to check, so the answer is always true.
                        return true;
                }

                // override
                public int Size()
                {
                        int size =0;

                        // Adds the request part's size to the money part's size, in the order
                        // Serialize writes them.
                        size += Internal.Size(requestInfo_);
                        size += Internal.Size(moneyInfo_);

                        return size;
                }

                // override
                public void CopyFrom(IObjectBase from)
                {
                        // The explicit cast throws InvalidCastException if from is some other
                        // IObjectBase type.
                        CopyFrom((gc_ls_player_clan_defence_match_req) from);
                }

                public void CopyFrom(gc_ls_player_clan_defence_match_req from)
                {
                        // This guard keeps Clear from wiping the source when an instance is copied
                        // onto itself.
                        if (from == this) {
                                return;
                        }

                        Clear();

                        MergeFrom(from);
                }

                // override
                public void MergeFrom(IObjectBase from)
                {
                        MergeFrom((gc_ls_player_clan_defence_match_req) from);
                }

                public void MergeFrom(gc_ls_player_clan_defence_match_req from)
                {
                        if (from == this) {
                                return;
                        }

                        // Both parts are taken from the source by reference, replacing the ones
                        // held here.
                        SetRequestInfo(from.GetRequestInfo());
                        SetMoneyInfo(from.GetMoneyInfo());
                }

                public bool Serialize(Stream stream)
                {
                        BinaryWriter os = new BinaryWriter(stream);
                        // The request part is written before the money part; the first failure
                        // returns false, with the earlier part already written.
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

                        // Fills the existing nested parts in Serialize order; a false return can
                        // leave the request part already overwritten.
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
