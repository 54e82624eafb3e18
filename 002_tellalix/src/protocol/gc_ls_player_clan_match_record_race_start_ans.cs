/*
 * Holds a reply made of a short result code, five nested info objects and a variable-length array
 * of short game items, and moves it to and from a binary stream through the Internal helpers. The
 * fixed fields are written and read in one order, followed by the items as a uint count and then
 * one short per item, and Size counts the same layout. The copy constructor, Clone and CopyFrom
 * all go through MergeFrom, which takes the nested objects by reference but appends the items into
 * this instance's own array. Because of that, the items are the only field where merging combines
 * rather than replaces.
 */
using System;
using System.Collections.Generic;
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix.protocol
{
        public class gc_ls_player_clan_match_record_race_start_ans : IObjectBase
        {
                /// <summary>
                /// The only scalar field; it starts at 0 and is set back to 0 by Clear.
                /// </summary>
                private short result_;
                /// <summary>
                /// The nested objects are built up front so every method can use them on a fresh
                /// instance.
                /// </summary>
                private player_answer_info answerInfo_ = new player_answer_info();
                private player_money_info moneyInfo_ = new player_money_info();
                private player_car_table_info carTableInfo_ = new player_car_table_info();
                private player_ghost_play_table_info ghostTableInfo_ = new player_ghost_play_table_info();
                private game_car_level_stat_info carLevelStatInfo_ = new game_car_level_stat_info();
                /// <summary>
                /// Starts as an empty array rather than null, so Size, Serialize and MergeFrom can
                /// read its Length without a check.
                /// </summary>
                private short[] gameItems_ = new short[0];

                public gc_ls_player_clan_match_record_race_start_ans()
                {
                }

                public gc_ls_player_clan_match_record_race_start_ans(gc_ls_player_clan_match_record_race_start_ans from)
                {
                        // The new instance shares the five nested objects with from, but it gets
                        // its own copy of from's items because MergeFrom appends them to this
                        // empty array.
                        MergeFrom(from);
                }

                /// <summary>
                /// Created once for the class and returned by both StaticTypeInfo and
                /// RuntimeTypeInfo; its arguments are passed as written.
                /// </summary>
                static TypeInfo gc_ls_player_clan_match_record_race_start_ansTypeInfo_ = new TypeInfo(198982355u, 1, "revol.protocol.gc_ls_player_clan_match_record_race_start_ans");

                public static TypeInfo StaticTypeInfo()
                {
                        return gc_ls_player_clan_match_record_race_start_ansTypeInfo_;
                }

                // override
                public TypeInfo RuntimeTypeInfo()
                {
                        return StaticTypeInfo();
                }

                // override
                public IObjectBase NewInstance()
                {
                        // Returns an empty reply with no items, unlike Clone, which carries
                        // everything over.
                        return new gc_ls_player_clan_match_record_race_start_ans();
                }

                // override
                public IObjectBase Clone()
                {
                        return new gc_ls_player_clan_match_record_race_start_ans(this);
                }

                // override
                public void Clear()
                {
                        result_ = 0;
                        // The nested objects are cleared in place, so any instance sharing them
                        // after a merge or clone is emptied as well.
                        answerInfo_.Clear();
                        moneyInfo_.Clear();
                        carTableInfo_.Clear();
                        ghostTableInfo_.Clear();
                        carLevelStatInfo_.Clear();
                        // Array.Resize to 0 puts a new empty array in gameItems_, so an array
                        // obtained earlier from GetGameItems keeps its old contents.
                        Array.Resize(ref gameItems_, 0);
                }

                // override
                public bool Initialized()
                {
                        // Nothing is checked, so every instance reports true.
                        return true;
                }

                // override
                public int Size()
                {
                        int size =0;

                        // Adds the fixed fields' sizes in the order Serialize writes them.
                        size += Internal.Size(result_);
                        size += Internal.Size(answerInfo_);
                        size += Internal.Size(moneyInfo_);
                        size += Internal.Size(carTableInfo_);
                        size += Internal.Size(ghostTableInfo_);
                        size += Internal.Size(carLevelStatInfo_);
                        // Counts 4 bytes for the uint item count and 2 bytes per short. For
                        // example, 3 items add 4 + 6 = 10 bytes, and 0 items still add 4.
                        size += 4;
                        size += 2 * gameItems_.Length;

                        return size;
                }

                // override
                public void CopyFrom(IObjectBase from)
                {
                        // The cast throws InvalidCastException for any other IObjectBase type.
                        CopyFrom((gc_ls_player_clan_match_record_race_start_ans) from);
                }

                public void CopyFrom(gc_ls_player_clan_match_record_race_start_ans from)
                {
                        // Guards against a self-copy, where the Clear below would empty the source
                        // before it is read.
                        if (from == this) {
                                return;
                        }

                        // Clear empties the items here, so the append in MergeFrom yields exactly
                        // the source's items.
                        Clear();

                        MergeFrom(from);
                }

                // override
                public void MergeFrom(IObjectBase from)
                {
                        MergeFrom((gc_ls_player_clan_match_record_race_start_ans) from);
                }

                public void MergeFrom(gc_ls_player_clan_match_record_race_start_ans from)
                {
                        // Besides protecting the shared objects, this stops a self-merge from
                        // doubling the item array by appending it to itself.
                        if (from == this) {
                                return;
                        }

                        // The result code is copied and the five nested objects are replaced by
                        // the source's references.
                        SetResult(from.GetResult());
                        SetAnswerInfo(from.GetAnswerInfo());
                        SetMoneyInfo(from.GetMoneyInfo());
                        SetCarTableInfo(from.GetCarTableInfo());
                        SetGhostTableInfo(from.GetGhostTableInfo());
                        SetCarLevelStatInfo(from.GetCarLevelStatInfo());

                        int oldLength;
                        oldLength = gameItems_.Length;
                        // The items are appended, not replaced. If this holds [1, 2] and from
                        // holds [7, 8, 9], the array grows to length 5 and the copy fills
                        // positions 2 to 4, giving [1, 2, 7, 8, 9].
                        Array.Resize(ref gameItems_, oldLength + from.gameItems_.Length);
                        Array.Copy(from.gameItems_, 0, gameItems_, oldLength,
                                   from.gameItems_.Length);
                }

                public bool Serialize(Stream stream)
                {
                        BinaryWriter os = new BinaryWriter(stream);
                        // The fixed fields are written in order, and any failed write returns
                        // false with the earlier fields already on the stream.
                        if (!Internal.Serialize(os, result_)) {
                                return false;
                        }

                        if (!Internal.Serialize(os, answerInfo_)) {
                                return false;
                        }

                        if (!Internal.Serialize(os, moneyInfo_)) {
                                return false;
                        }

                        if (!Internal.Serialize(os, carTableInfo_)) {
                                return false;
                        }

                        if (!Internal.Serialize(os, ghostTableInfo_)) {
                                return false;
                        }

                        if (!Internal.Serialize(os, carLevelStatInfo_)) {
                                return false;
                        }

                        {
                                // The items go out as a uint count followed by one short each;
                                // Deserialize reads back the same layout.
                                uint size = (uint) gameItems_.Length;
                                if (!Internal.Serialize(os, size)) {
                                        return false;
                                }

                                for (uint i = 0; i < size; ++i) {
                                        if (!Internal.Serialize(os, gameItems_[i])) {
                                                return false;
                                        }
                                }
                        }

                        return true;
                }

                public bool Deserialize(Stream stream)
                {
                        BinaryReader ins = new BinaryReader(stream);

                        // Reads the fixed fields in Serialize order: result_ through out and the
                        // nested objects in place. A failure leaves the fields read before it
                        // already overwritten.
                        if (!Internal.Deserialize(ins, out result_)) {
                                return false;
                        }

                        if (!Internal.Deserialize(ins, answerInfo_)) {
                                return false;
                        }

                        if (!Internal.Deserialize(ins, moneyInfo_)) {
                                return false;
                        }

                        if (!Internal.Deserialize(ins, carTableInfo_)) {
                                return false;
                        }

                        if (!Internal.Deserialize(ins, ghostTableInfo_)) {
                                return false;
                        }

                        if (!Internal.Deserialize(ins, carLevelStatInfo_)) {
                                return false;
                        }

                        {
                                uint size = 0;
                                if (!Internal.Deserialize(ins, out size)) {
                                        return false;
                                }
                                // On a seekable stream, a count larger than the remaining bytes
                                // divided by 2 (each short takes 2) is rejected before reading any
                                // items. With 9 bytes left, up to 4 items are accepted and a count
                                // of 5 is refused. On a stream that cannot seek, this check is
                                // skipped and an oversized count fails only when an item read
                                // fails.
                                if (stream.CanSeek &&
                                    size > (stream.Length - stream.Position) / 2) {
                                        return false;
                                }

                                // Items are gathered in a separate list and stored only after all
                                // of them are read, so a failure partway leaves gameItems_ with
                                // its previous contents.
                                List<short> items = new List<short>();
                                for (uint i = 0; i < size; ++i) {
                                        short item;
                                        if (!Internal.Deserialize(ins, out
                                                                  item)) {
                                                return false;
                                        }
                                        items.Add(item);
                                }
                                // Replaces the array outright rather than appending, unlike
                                // MergeFrom.
                                gameItems_ = items.ToArray();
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

                public player_car_table_info GetCarTableInfo()
                {
                        return carTableInfo_;
                }

                public void SetCarTableInfo(player_car_table_info value)
                {
                        carTableInfo_ = value;
                }

                public player_ghost_play_table_info GetGhostTableInfo()
                {
                        return ghostTableInfo_;
                }

                public void SetGhostTableInfo(player_ghost_play_table_info value)
                {
                        ghostTableInfo_ = value;
                }

                public game_car_level_stat_info GetCarLevelStatInfo()
                {
                        return carLevelStatInfo_;
                }

                public void SetCarLevelStatInfo(game_car_level_stat_info value)
                {
                        carLevelStatInfo_ = value;
                }

                public short[] GetGameItems()
                {
                        // Returns the instance's own array, not a copy, so writes to its elements
                        // change this message.
                        return gameItems_;
                }

                public short GetGameItems(int index)
                {
                        // An index outside 0 to Length - 1 throws IndexOutOfRangeException.
                        return gameItems_[index];
                }

                public void SetGameItems(int index, short value)
                {
                        // This only writes an existing slot; it cannot grow the array, so use
                        // AddGameItems to add an item.
                        gameItems_[index] = value;
                }

                public void SetGameItems(short[] value)
                {
                        // Stores the caller's array itself, so the caller and this instance share
                        // it until Clear, Deserialize or a resize replaces it.
                        gameItems_ = value;
                }

                public void AddGameItems(short value)
                {
                        // Each call allocates a new array one element longer and copies the old
                        // items into it, then writes the value into the last slot.
                        Array.Resize(ref gameItems_, gameItems_.Length + 1);
                        gameItems_[gameItems_.Length - 1] = value;
                }
        }
}
