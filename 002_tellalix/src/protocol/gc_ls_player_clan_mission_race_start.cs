/*
 * Six message classes, in three pairs, each holding its fields in memory and moving them to and
 * from a binary stream. The first class of each pair carries a player_request_info and a
 * player_money_info. The second carries a short result, a player_answer_info and a
 * player_money_info. The first pair also has a growable short array, and its first class has a
 * long scalar. For each class, Serialize writes the fields in a fixed order through BinaryWriter
 * and the Internal helpers, and Deserialize must read them back in exactly that order. Size adds
 * up the same fields, CopyFrom is Clear followed by MergeFrom, and every instance of a class
 * shares one static TypeInfo.
 */
#pragma warning disable 0219
namespace tellalix.protocol
{
    using System;
    using System.IO;
    using PelteRa.NET.Wave;


    /// <summary>
    /// Wire order is requestInfo_, moneyInfo_, a uint item count, the short items, then
    /// rentPlayerNo_. This differs from the declaration order, so Serialize, Deserialize and Size
    /// must be kept in step with each other rather than with the field list.
    /// </summary>
    public class gc_ls_player_clan_mission_race_start_req : IObjectBase
    {
        // message body
        private long rentPlayerNo_;
        /// <summary>
        /// The sub-objects are created up front because Clear and Deserialize work on the existing
        /// instances and never replace them.
        /// </summary>
        private player_request_info requestInfo_ = new player_request_info();
        private player_money_info moneyInfo_ = new player_money_info();
        /// <summary>
        /// Starts as an empty array rather than null, so Size, Serialize, MergeFrom and
        /// AddGameItems can read Length before any item is set.
        /// </summary>
        private short[] gameItems_ = new short[0];
        // public methods
        public gc_ls_player_clan_mission_race_start_req()
        {
        }

        /// <summary>
        /// Builds the copy by merging into a fresh instance. The source's items are appended to an
        /// empty array, so the clone gets its own array holding the same values.
        /// </summary>
        public gc_ls_player_clan_mission_race_start_req(gc_ls_player_clan_mission_race_start_req from)
        {
            MergeFrom(from);
        }

        /// <summary>
        /// Created once per class and shared by all its instances. StaticTypeInfo and
        /// RuntimeTypeInfo both return this same object.
        /// </summary>
        private static TypeInfo gc_ls_player_clan_mission_race_start_reqTypeInfo_ = new TypeInfo(71671105, 1, "tellalix.protocol.gc_ls_player_clan_mission_race_start_req");

        public static TypeInfo StaticTypeInfo()
        {
            return gc_ls_player_clan_mission_race_start_reqTypeInfo_;
        }

        public TypeInfo RuntimeTypeInfo()
        {
            // Forwards to the static descriptor, so an instance reached only through IObjectBase
            // reports the same TypeInfo as the class itself.
            return StaticTypeInfo();
        }

        public IObjectBase NewInstance()
        {
            // Returns a blank message with default fields, unlike Clone, which also carries over
            // the current contents.
            return new gc_ls_player_clan_mission_race_start_req();
        }

        public IObjectBase Clone()
        {
            return new gc_ls_player_clan_mission_race_start_req(this);
        }

        /// <summary>
        /// The sub-objects are reset in place rather than replaced, so any other holder of the same
        /// instance sees them cleared too.
        /// </summary>
        public void Clear()
        {
            requestInfo_.Clear();
            moneyInfo_.Clear();
            // Resizing to zero swaps in an empty array when items exist. An array obtained earlier
            // through GetGameItems keeps its contents.
            Array.Resize<short>(ref gameItems_, 0);
            rentPlayerNo_ = 0;
        }

        public bool Initialized()
        {
            // No field is checked, so every instance reports itself as initialized.
            return true;
        }

        /// <summary>
        /// Sums the sizes of the fields in the same order Serialize writes them. A field added to
        /// one method must be added to the other.
        /// </summary>
        public int Size()
        {
            int size = 0;
            size += Internal.Size(requestInfo_);
            size += Internal.Size(moneyInfo_);
            // The 4 counts the uint length prefix written ahead of the items. For example, 3 items
            // add 4 + 2 * 3 = 10 bytes.
            size += 4;
            size += sizeof(short) * gameItems_.Length;
            size += Internal.Size(rentPlayerNo_);
            return size;
        }

        public void CopyFrom(IObjectBase from)
        {
            // The cast throws InvalidCastException when the argument is another IObjectBase type.
            CopyFrom((gc_ls_player_clan_mission_race_start_req)from);
        }

        public void CopyFrom(gc_ls_player_clan_mission_race_start_req from)
        {
            // Copying onto itself must stop here, because the Clear below would otherwise wipe the
            // very data it is about to read.
            if (object.ReferenceEquals(from, this))
            {
                return;
            }
            // Clear comes first because MergeFrom appends items. Without it, copying 3 items onto
            // a message holding 2 would leave 5.
            Clear();
            MergeFrom(from);
        }

        public void MergeFrom(IObjectBase from)
        {
            MergeFrom((gc_ls_player_clan_mission_race_start_req)from);
        }

        /// <summary>
        /// Scalars and sub-objects take the source's values, while items are appended after the
        /// existing ones. A null source passes the self check and fails at the first getter call
        /// with a NullReferenceException.
        /// </summary>
        public void MergeFrom(gc_ls_player_clan_mission_race_start_req from)
        {
            // Without this guard, merging a message into itself would append its own items and
            // double them, for example 3 items becoming 6.
            if (object.ReferenceEquals(from, this))
            {
                return;
            }
            // Each setter stores whatever the source's getter returns, without building a new
            // sub-object.
            SetRequestInfo(from.GetRequestInfo());
            SetMoneyInfo(from.GetMoneyInfo());
            int currentGameItemsSize = gameItems_.Length;
            // The array grows to the old length plus the source's length, and the source's items
            // go in behind the old ones. With 2 existing items and 3 incoming, the array grows to
            // 5 and the copy starts at index 2.
            Array.Resize<short>(ref gameItems_, currentGameItemsSize + from.gameItems_.Length);
            Array.Copy(from.gameItems_, 0, gameItems_, currentGameItemsSize, from.gameItems_.Length);
            SetRentPlayerNo(from.GetRentPlayerNo());
        }

        /// <summary>
        /// Stops at the first helper that returns false. Bytes already written stay in the stream,
        /// so the caller must treat a false result as an unusable stream.
        /// </summary>
        public bool Serialize(Stream stream)
        {
            BinaryWriter bw = new BinaryWriter(stream);
            if (!Internal.Serialize(bw, requestInfo_))
            {
                return false;
            }
            if (!Internal.Serialize(bw, moneyInfo_))
            {
                return false;
            }
            // The length goes out as a uint so that Deserialize can size the array before it reads
            // the items.
            uint gameItemsSize = (uint)gameItems_.Length;
            if (!Internal.Serialize(bw, gameItemsSize))
            {
                return false;
            }
            // Each short is written by its own call, so a failure partway through leaves only some
            // of the items in the stream.
            for (uint i = 0; i < gameItemsSize; ++i)
            {
                if (!Internal.Serialize(bw, gameItems_[i]))
                {
                    return false;
                }
            }
            // Written last even though it is declared first. Its position on the wire is set here,
            // and Deserialize reads it last to match.
            if (!Internal.Serialize(bw, rentPlayerNo_))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads the fields in the same order Serialize wrote them. On a false return, fields read
        /// before the failure keep their new values, so the message is left partly updated.
        /// </summary>
        public bool Deserialize(Stream stream)
        {
            BinaryReader br = new BinaryReader(stream);
            // The sub-object is passed without ref or out, so the helper can only fill the
            // existing instance and cannot swap it for another.
            if (!Internal.Deserialize(br, requestInfo_))
            {
                return false;
            }
            if (!Internal.Deserialize(br, moneyInfo_))
            {
                return false;
            }
            uint gameItemsSize = 0;
            if (!Internal.Deserialize(br, out gameItemsSize))
            {
                return false;
            }
            // Rejects counts whose byte size would overflow int. When the stream can seek, it also
            // rejects counts larger than half the bytes left. With 10 bytes remaining, a count of
            // 6 fails because 6 > 10 / 2 = 5.
            if (gameItemsSize > int.MaxValue / sizeof(short) || (stream.CanSeek && gameItemsSize > (stream.Length - stream.Position) / sizeof(short)))
            {
                return false;
            }
            // Resize keeps old values up to the new length, but the loop overwrites every slot, so
            // none of the old items survive a successful read.
            Array.Resize<short>(ref gameItems_, (int)gameItemsSize);
            for (uint i = 0; i < gameItemsSize; ++i)
            {
                // Reads straight into the array slot through out, with no temporary.
                if (!Internal.Deserialize(br, out gameItems_[i]))
                {
                    return false;
                }
            }
            // The trailing long comes after the items, so it can only be read once the whole item
            // list has been consumed.
            if (!Internal.Deserialize(br, out rentPlayerNo_))
            {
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

        /// <summary>
        /// Returns the live array. Changing its elements changes this message's items, and the
        /// change shows up in the next Serialize.
        /// </summary>
        public short[] GetGameItems()
        {
            return gameItems_;
        }

        public short GetGameItems(int index)
        {
            // An index outside 0 to Length - 1 throws IndexOutOfRangeException. Only AddGameItems
            // and the array setter change the length.
            return gameItems_[index];
        }

        public void SetGameItems(int index, short value)
        {
            gameItems_[index] = value;
        }

        /// <summary>
        /// Stores the given array itself, so later changes by the caller show up here. A null value
        /// must not be passed, because Size, Serialize and MergeFrom read its Length.
        /// </summary>
        public void SetGameItems(short[] value)
        {
            gameItems_ = value;
        }

        /// <summary>
        /// Grows the array by one and writes the value into the new last slot. A 2-item array
        /// becomes 3 items, with the value at index 2. Each call copies the whole array, so adding
        /// many items one at a time costs time quadratic in the count.
        /// </summary>
        public void AddGameItems(short value)
        {
            Array.Resize<short>(ref gameItems_, gameItems_.Length + 1);
            gameItems_[gameItems_.Length - 1] = value;
        }

        public long GetRentPlayerNo()
        {
            return rentPlayerNo_;
        }

        public void SetRentPlayerNo(long value)
        {
            rentPlayerNo_ = value;
        }
    };

    /// <summary>
    /// Wire order is result_, answerInfo_, moneyInfo_, carTableInfo_, positionTable_,
    /// carLevelStatInfo_, then the uint item count and the short items. Size, Serialize and
    /// Deserialize all follow this order.
    /// </summary>
    public class gc_ls_player_clan_mission_race_start_ans : IObjectBase
    {
        // message body
        private short result_;
        /// <summary>
        /// As in the request class, every sub-object exists from construction, because Clear and
        /// Deserialize only fill existing instances.
        /// </summary>
        private player_answer_info answerInfo_ = new player_answer_info();
        private player_money_info moneyInfo_ = new player_money_info();
        private player_car_table_info carTableInfo_ = new player_car_table_info();
        private game_race_position_table_info positionTable_ = new game_race_position_table_info();
        private game_car_level_stat_info carLevelStatInfo_ = new game_car_level_stat_info();
        private short[] gameItems_ = new short[0];
        // public methods
        public gc_ls_player_clan_mission_race_start_ans()
        {
        }

        public gc_ls_player_clan_mission_race_start_ans(gc_ls_player_clan_mission_race_start_ans from)
        {
            // As in the request class, the clone's item array is built by appending to an empty
            // one, so it is distinct from the source's array.
            MergeFrom(from);
        }

        /// <summary>
        /// One shared descriptor for this class, distinct from the request's.
        /// </summary>
        private static TypeInfo gc_ls_player_clan_mission_race_start_ansTypeInfo_ = new TypeInfo(71672787, 1, "tellalix.protocol.gc_ls_player_clan_mission_race_start_ans");

        public static TypeInfo StaticTypeInfo()
        {
            return gc_ls_player_clan_mission_race_start_ansTypeInfo_;
        }

        public TypeInfo RuntimeTypeInfo()
        {
            return StaticTypeInfo();
        }

        public IObjectBase NewInstance()
        {
            return new gc_ls_player_clan_mission_race_start_ans();
        }

        public IObjectBase Clone()
        {
            return new gc_ls_player_clan_mission_race_start_ans(this);
        }

        public void Clear()
        {
            result_ = 0;
            answerInfo_.Clear();
            moneyInfo_.Clear();
            carTableInfo_.Clear();
            positionTable_.Clear();
            carLevelStatInfo_.Clear();
            // Empties the item list together with the other fields, so CopyFrom starts from no
            // items before appending the source's.
            Array.Resize<short>(ref gameItems_, 0);
        }

        public bool Initialized()
        {
            return true;
        }

        public int Size()
        {
            int size = 0;
            // result_ comes first on the wire, ahead of every sub-object.
            size += Internal.Size(result_);
            size += Internal.Size(answerInfo_);
            size += Internal.Size(moneyInfo_);
            size += Internal.Size(carTableInfo_);
            size += Internal.Size(positionTable_);
            size += Internal.Size(carLevelStatInfo_);
            // Same prefix rule as the request: 4 bytes of count, then 2 bytes per short. For
            // example, 0 items still cost 4 bytes.
            size += 4;
            size += sizeof(short) * gameItems_.Length;
            return size;
        }

        public void CopyFrom(IObjectBase from)
        {
            CopyFrom((gc_ls_player_clan_mission_race_start_ans)from);
        }

        public void CopyFrom(gc_ls_player_clan_mission_race_start_ans from)
        {
            // Stopping on self-copy keeps Clear from erasing the source before it is read.
            if (object.ReferenceEquals(from, this))
            {
                return;
            }
            Clear();
            MergeFrom(from);
        }

        public void MergeFrom(IObjectBase from)
        {
            MergeFrom((gc_ls_player_clan_mission_race_start_ans)from);
        }

        /// <summary>
        /// Fields other than the items are overwritten from the source, and the items are appended.
        /// Only CopyFrom clears the list beforehand.
        /// </summary>
        public void MergeFrom(gc_ls_player_clan_mission_race_start_ans from)
        {
            if (object.ReferenceEquals(from, this))
            {
                return;
            }
            // The result is copied by value because it is a short.
            SetResult(from.GetResult());
            SetAnswerInfo(from.GetAnswerInfo());
            SetMoneyInfo(from.GetMoneyInfo());
            SetCarTableInfo(from.GetCarTableInfo());
            SetPositionTable(from.GetPositionTable());
            SetCarLevelStatInfo(from.GetCarLevelStatInfo());
            // With 1 existing item and 4 incoming, the array becomes 5 long and the copy starts at
            // index 1.
            int currentGameItemsSize = gameItems_.Length;
            Array.Resize<short>(ref gameItems_, currentGameItemsSize + from.gameItems_.Length);
            Array.Copy(from.gameItems_, 0, gameItems_, currentGameItemsSize, from.gameItems_.Length);
        }

        /// <summary>
        /// Writes in the same order Size counts. The item loop comes last here, because this class
        /// has no trailing scalar.
        /// </summary>
        public bool Serialize(Stream stream)
        {
            BinaryWriter bw = new BinaryWriter(stream);
            if (!Internal.Serialize(bw, result_))
            {
                return false;
            }
            if (!Internal.Serialize(bw, answerInfo_))
            {
                return false;
            }
            if (!Internal.Serialize(bw, moneyInfo_))
            {
                return false;
            }
            if (!Internal.Serialize(bw, carTableInfo_))
            {
                return false;
            }
            if (!Internal.Serialize(bw, positionTable_))
            {
                return false;
            }
            if (!Internal.Serialize(bw, carLevelStatInfo_))
            {
                return false;
            }
            // The cast to uint matches the uint that Deserialize reads before it checks the
            // count's range.
            uint gameItemsSize = (uint)gameItems_.Length;
            if (!Internal.Serialize(bw, gameItemsSize))
            {
                return false;
            }
            for (uint i = 0; i < gameItemsSize; ++i)
            {
                if (!Internal.Serialize(bw, gameItems_[i]))
                {
                    return false;
                }
            }
            return true;
        }

        public bool Deserialize(Stream stream)
        {
            BinaryReader br = new BinaryReader(stream);
            // The short is read through out, while the sub-objects below are filled in place.
            if (!Internal.Deserialize(br, out result_))
            {
                return false;
            }
            if (!Internal.Deserialize(br, answerInfo_))
            {
                return false;
            }
            if (!Internal.Deserialize(br, moneyInfo_))
            {
                return false;
            }
            if (!Internal.Deserialize(br, carTableInfo_))
            {
                return false;
            }
            if (!Internal.Deserialize(br, positionTable_))
            {
                return false;
            }
            if (!Internal.Deserialize(br, carLevelStatInfo_))
            {
                return false;
            }
            uint gameItemsSize = 0;
            if (!Internal.Deserialize(br, out gameItemsSize))
            {
                return false;
            }
            // The same guard as the request: the count must fit in int bytes and, on a seekable
            // stream, in the bytes still left to read.
            if (gameItemsSize > int.MaxValue / sizeof(short) || (stream.CanSeek && gameItemsSize > (stream.Length - stream.Position) / sizeof(short)))
            {
                return false;
            }
            // Sizes the array to exactly the count just read, so a successful read replaces the
            // item list rather than adding to it.
            Array.Resize<short>(ref gameItems_, (int)gameItemsSize);
            for (uint i = 0; i < gameItemsSize; ++i)
            {
                if (!Internal.Deserialize(br, out gameItems_[i]))
                {
                    return false;
                }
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

        public game_race_position_table_info GetPositionTable()
        {
            return positionTable_;
        }

        public void SetPositionTable(game_race_position_table_info value)
        {
            positionTable_ = value;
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
            return gameItems_;
        }

        public short GetGameItems(int index)
        {
            // Throws IndexOutOfRangeException for indexes at or beyond the current item count.
            return gameItems_[index];
        }

        public void SetGameItems(int index, short value)
        {
            gameItems_[index] = value;
        }

        public void SetGameItems(short[] value)
        {
            // The array is stored by reference and must not be null, since Size and Serialize read
            // its Length.
            gameItems_ = value;
        }

        /// <summary>
        /// Grows the list by one slot per call and stores the value in the last slot.
        /// </summary>
        public void AddGameItems(short value)
        {
            Array.Resize<short>(ref gameItems_, gameItems_.Length + 1);
            gameItems_[gameItems_.Length - 1] = value;
        }
    };

    /// <summary>
    /// Only two sub-objects and no array, so MergeFrom and CopyFrom both end with every field taken
    /// from the source.
    /// </summary>
    public class gc_ls_player_clan_mission_race_finish_req : IObjectBase
    {
        // message body
        private player_request_info requestInfo_ = new player_request_info();
        private player_money_info moneyInfo_ = new player_money_info();
        // public methods
        public gc_ls_player_clan_mission_race_finish_req()
        {
        }

        public gc_ls_player_clan_mission_race_finish_req(gc_ls_player_clan_mission_race_finish_req from)
        {
            MergeFrom(from);
        }

        /// <summary>
        /// Its own shared descriptor, used by both type-info methods.
        /// </summary>
        private static TypeInfo gc_ls_player_clan_mission_race_finish_reqTypeInfo_ = new TypeInfo(222451281, 1, "tellalix.protocol.gc_ls_player_clan_mission_race_finish_req");

        public static TypeInfo StaticTypeInfo()
        {
            return gc_ls_player_clan_mission_race_finish_reqTypeInfo_;
        }

        public TypeInfo RuntimeTypeInfo()
        {
            return StaticTypeInfo();
        }

        public IObjectBase NewInstance()
        {
            return new gc_ls_player_clan_mission_race_finish_req();
        }

        public IObjectBase Clone()
        {
            return new gc_ls_player_clan_mission_race_finish_req(this);
        }

        /// <summary>
        /// Resets both sub-objects in place. There is no scalar or array to reset.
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
        /// No count prefix is needed here, because neither field is a list.
        /// </summary>
        public int Size()
        {
            int size = 0;
            size += Internal.Size(requestInfo_);
            size += Internal.Size(moneyInfo_);
            return size;
        }

        public void CopyFrom(IObjectBase from)
        {
            CopyFrom((gc_ls_player_clan_mission_race_finish_req)from);
        }

        public void CopyFrom(gc_ls_player_clan_mission_race_finish_req from)
        {
            if (object.ReferenceEquals(from, this))
            {
                return;
            }
            // Clear runs before the merge for uniformity with the classes that hold arrays. Here
            // MergeFrom replaces both fields anyway.
            Clear();
            MergeFrom(from);
        }

        public void MergeFrom(IObjectBase from)
        {
            MergeFrom((gc_ls_player_clan_mission_race_finish_req)from);
        }

        /// <summary>
        /// Both setters store the source's returned values as they are.
        /// </summary>
        public void MergeFrom(gc_ls_player_clan_mission_race_finish_req from)
        {
            if (object.ReferenceEquals(from, this))
            {
                return;
            }
            SetRequestInfo(from.GetRequestInfo());
            SetMoneyInfo(from.GetMoneyInfo());
        }

        /// <summary>
        /// Writes requestInfo_ and then moneyInfo_. Deserialize must read them in that order.
        /// </summary>
        public bool Serialize(Stream stream)
        {
            BinaryWriter bw = new BinaryWriter(stream);
            if (!Internal.Serialize(bw, requestInfo_))
            {
                return false;
            }
            if (!Internal.Serialize(bw, moneyInfo_))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// If moneyInfo_ fails to read, requestInfo_ has already been refilled from the stream.
        /// </summary>
        public bool Deserialize(Stream stream)
        {
            BinaryReader br = new BinaryReader(stream);
            if (!Internal.Deserialize(br, requestInfo_))
            {
                return false;
            }
            if (!Internal.Deserialize(br, moneyInfo_))
            {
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
    };

    /// <summary>
    /// Wire order is result_, answerInfo_, then moneyInfo_, with no variable-length part.
    /// </summary>
    public class gc_ls_player_clan_mission_race_finish_ans : IObjectBase
    {
        // message body
        private short result_;
        private player_answer_info answerInfo_ = new player_answer_info();
        private player_money_info moneyInfo_ = new player_money_info();
        // public methods
        public gc_ls_player_clan_mission_race_finish_ans()
        {
        }

        public gc_ls_player_clan_mission_race_finish_ans(gc_ls_player_clan_mission_race_finish_ans from)
        {
            MergeFrom(from);
        }

        /// <summary>
        /// A separate descriptor per class lets a reader tell this answer apart from the other five
        /// messages.
        /// </summary>
        private static TypeInfo gc_ls_player_clan_mission_race_finish_ansTypeInfo_ = new TypeInfo(222456515, 1, "tellalix.protocol.gc_ls_player_clan_mission_race_finish_ans");

        public static TypeInfo StaticTypeInfo()
        {
            return gc_ls_player_clan_mission_race_finish_ansTypeInfo_;
        }

        public TypeInfo RuntimeTypeInfo()
        {
            return StaticTypeInfo();
        }

        public IObjectBase NewInstance()
        {
            return new gc_ls_player_clan_mission_race_finish_ans();
        }

        public IObjectBase Clone()
        {
            return new gc_ls_player_clan_mission_race_finish_ans(this);
        }

        /// <summary>
        /// Resets result_ to zero and clears both sub-objects in place.
        /// </summary>
        public void Clear()
        {
            result_ = 0;
            answerInfo_.Clear();
            moneyInfo_.Clear();
        }

        public bool Initialized()
        {
            return true;
        }

        /// <summary>
        /// Adds up the short result and the two sub-objects, matching what Serialize writes.
        /// </summary>
        public int Size()
        {
            int size = 0;
            size += Internal.Size(result_);
            size += Internal.Size(answerInfo_);
            size += Internal.Size(moneyInfo_);
            return size;
        }

        public void CopyFrom(IObjectBase from)
        {
            CopyFrom((gc_ls_player_clan_mission_race_finish_ans)from);
        }

        public void CopyFrom(gc_ls_player_clan_mission_race_finish_ans from)
        {
            if (object.ReferenceEquals(from, this))
            {
                return;
            }
            Clear();
            MergeFrom(from);
        }

        public void MergeFrom(IObjectBase from)
        {
            MergeFrom((gc_ls_player_clan_mission_race_finish_ans)from);
        }

        /// <summary>
        /// Every field is overwritten. With no list to append to, merging and copying give the same
        /// result.
        /// </summary>
        public void MergeFrom(gc_ls_player_clan_mission_race_finish_ans from)
        {
            if (object.ReferenceEquals(from, this))
            {
                return;
            }
            SetResult(from.GetResult());
            SetAnswerInfo(from.GetAnswerInfo());
            SetMoneyInfo(from.GetMoneyInfo());
        }

        /// <summary>
        /// A false return from any helper stops the write, leaving only the earlier fields in the
        /// stream.
        /// </summary>
        public bool Serialize(Stream stream)
        {
            BinaryWriter bw = new BinaryWriter(stream);
            if (!Internal.Serialize(bw, result_))
            {
                return false;
            }
            if (!Internal.Serialize(bw, answerInfo_))
            {
                return false;
            }
            if (!Internal.Serialize(bw, moneyInfo_))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// result_ is read through out, and the two sub-objects are filled in place, in write
        /// order.
        /// </summary>
        public bool Deserialize(Stream stream)
        {
            BinaryReader br = new BinaryReader(stream);
            if (!Internal.Deserialize(br, out result_))
            {
                return false;
            }
            if (!Internal.Deserialize(br, answerInfo_))
            {
                return false;
            }
            if (!Internal.Deserialize(br, moneyInfo_))
            {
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
    };

    /// <summary>
    /// Same fields and wire layout as the finish request. Only the class and its TypeInfo differ.
    /// </summary>
    public class gc_ls_player_clan_mission_obtain_reward_req : IObjectBase
    {
        // message body
        private player_request_info requestInfo_ = new player_request_info();
        private player_money_info moneyInfo_ = new player_money_info();
        // public methods
        public gc_ls_player_clan_mission_obtain_reward_req()
        {
        }

        public gc_ls_player_clan_mission_obtain_reward_req(gc_ls_player_clan_mission_obtain_reward_req from)
        {
            MergeFrom(from);
        }

        /// <summary>
        /// Shared by all instances of this class and returned by both type-info methods.
        /// </summary>
        private static TypeInfo gc_ls_player_clan_mission_obtain_reward_reqTypeInfo_ = new TypeInfo(259115521, 1, "tellalix.protocol.gc_ls_player_clan_mission_obtain_reward_req");

        public static TypeInfo StaticTypeInfo()
        {
            return gc_ls_player_clan_mission_obtain_reward_reqTypeInfo_;
        }

        public TypeInfo RuntimeTypeInfo()
        {
            return StaticTypeInfo();
        }

        public IObjectBase NewInstance()
        {
            return new gc_ls_player_clan_mission_obtain_reward_req();
        }

        public IObjectBase Clone()
        {
            return new gc_ls_player_clan_mission_obtain_reward_req(this);
        }

        /// <summary>
        /// Clears both sub-objects in place without replacing them.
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
        /// Two sub-object sizes, with no length prefix.
        /// </summary>
        public int Size()
        {
            int size = 0;
            size += Internal.Size(requestInfo_);
            size += Internal.Size(moneyInfo_);
            return size;
        }

        public void CopyFrom(IObjectBase from)
        {
            CopyFrom((gc_ls_player_clan_mission_obtain_reward_req)from);
        }

        /// <summary>
        /// The self check stops Clear from erasing the source when a message is copied onto itself.
        /// </summary>
        public void CopyFrom(gc_ls_player_clan_mission_obtain_reward_req from)
        {
            if (object.ReferenceEquals(from, this))
            {
                return;
            }
            Clear();
            MergeFrom(from);
        }

        public void MergeFrom(IObjectBase from)
        {
            MergeFrom((gc_ls_player_clan_mission_obtain_reward_req)from);
        }

        /// <summary>
        /// Both fields are taken from the source, so merging equals copying for this class.
        /// </summary>
        public void MergeFrom(gc_ls_player_clan_mission_obtain_reward_req from)
        {
            if (object.ReferenceEquals(from, this))
            {
                return;
            }
            SetRequestInfo(from.GetRequestInfo());
            SetMoneyInfo(from.GetMoneyInfo());
        }

        /// <summary>
        /// requestInfo_ is written before moneyInfo_, and Deserialize reads them in the same order.
        /// </summary>
        public bool Serialize(Stream stream)
        {
            BinaryWriter bw = new BinaryWriter(stream);
            if (!Internal.Serialize(bw, requestInfo_))
            {
                return false;
            }
            if (!Internal.Serialize(bw, moneyInfo_))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// A false return can leave requestInfo_ already updated while moneyInfo_ is not.
        /// </summary>
        public bool Deserialize(Stream stream)
        {
            BinaryReader br = new BinaryReader(stream);
            if (!Internal.Deserialize(br, requestInfo_))
            {
                return false;
            }
            if (!Internal.Deserialize(br, moneyInfo_))
            {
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
    };

    /// <summary>
    /// Same fields and wire layout as the finish answer: the short result, then the answer and
    /// money sub-objects.
    /// </summary>
    public class gc_ls_player_clan_mission_obtain_reward_ans : IObjectBase
    {
        // message body
        private short result_;
        private player_answer_info answerInfo_ = new player_answer_info();
        private player_money_info moneyInfo_ = new player_money_info();
        // public methods
        public gc_ls_player_clan_mission_obtain_reward_ans()
        {
        }

        public gc_ls_player_clan_mission_obtain_reward_ans(gc_ls_player_clan_mission_obtain_reward_ans from)
        {
            MergeFrom(from);
        }

        /// <summary>
        /// This class's own descriptor, shared by all of its instances.
        /// </summary>
        private static TypeInfo gc_ls_player_clan_mission_obtain_reward_ansTypeInfo_ = new TypeInfo(259126931, 1, "tellalix.protocol.gc_ls_player_clan_mission_obtain_reward_ans");

        public static TypeInfo StaticTypeInfo()
        {
            return gc_ls_player_clan_mission_obtain_reward_ansTypeInfo_;
        }

        public TypeInfo RuntimeTypeInfo()
        {
            return StaticTypeInfo();
        }

        public IObjectBase NewInstance()
        {
            return new gc_ls_player_clan_mission_obtain_reward_ans();
        }

        public IObjectBase Clone()
        {
            return new gc_ls_player_clan_mission_obtain_reward_ans(this);
        }

        /// <summary>
        /// Zeroes the result and clears both sub-objects in place.
        /// </summary>
        public void Clear()
        {
            result_ = 0;
            answerInfo_.Clear();
            moneyInfo_.Clear();
        }

        public bool Initialized()
        {
            return true;
        }

        /// <summary>
        /// Adds up the three fields in the order Serialize writes them.
        /// </summary>
        public int Size()
        {
            int size = 0;
            size += Internal.Size(result_);
            size += Internal.Size(answerInfo_);
            size += Internal.Size(moneyInfo_);
            return size;
        }

        public void CopyFrom(IObjectBase from)
        {
            CopyFrom((gc_ls_player_clan_mission_obtain_reward_ans)from);
        }

        public void CopyFrom(gc_ls_player_clan_mission_obtain_reward_ans from)
        {
            if (object.ReferenceEquals(from, this))
            {
                return;
            }
            Clear();
            MergeFrom(from);
        }

        public void MergeFrom(IObjectBase from)
        {
            MergeFrom((gc_ls_player_clan_mission_obtain_reward_ans)from);
        }

        /// <summary>
        /// Every field is replaced from the source, so repeated merges leave only the last source's
        /// values.
        /// </summary>
        public void MergeFrom(gc_ls_player_clan_mission_obtain_reward_ans from)
        {
            if (object.ReferenceEquals(from, this))
            {
                return;
            }
            SetResult(from.GetResult());
            SetAnswerInfo(from.GetAnswerInfo());
            SetMoneyInfo(from.GetMoneyInfo());
        }

        /// <summary>
        /// Writes result_, answerInfo_ and moneyInfo_ in turn, stopping at the first failure.
        /// </summary>
        public bool Serialize(Stream stream)
        {
            BinaryWriter bw = new BinaryWriter(stream);
            if (!Internal.Serialize(bw, result_))
            {
                return false;
            }
            if (!Internal.Serialize(bw, answerInfo_))
            {
                return false;
            }
            if (!Internal.Serialize(bw, moneyInfo_))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads back in write order. A failure partway leaves the fields already read updated.
        /// </summary>
        public bool Deserialize(Stream stream)
        {
            BinaryReader br = new BinaryReader(stream);
            if (!Internal.Deserialize(br, out result_))
            {
                return false;
            }
            if (!Internal.Deserialize(br, answerInfo_))
            {
                return false;
            }
            if (!Internal.Deserialize(br, moneyInfo_))
            {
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

        /// <summary>
        /// Stores the given value as is, without building a new sub-object.
        /// </summary>
        public void SetMoneyInfo(player_money_info value)
        {
            moneyInfo_ = value;
        }
    };
}; // namespace tellalix.protocol
