/*
 * Defines five message classes, each holding a fixed set of nested info objects plus, in the
 * answer classes, a short result code, and writing or reading them in a fixed order through the
 * Internal helpers over binary streams. Each request class carries request info and money info,
 * and the card sell request also carries a card table between them. Each answer class carries
 * result, answer, level, money and table infos. Size, Serialize and Deserialize list the fields in
 * the same order, and that order is the byte layout. Clone and the copy constructor go through
 * MergeFrom, which copies nested references rather than their contents.
 */
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix.protocol
{
    /// <summary>
    /// Answer message with six fields written in this order: result, answer info, level info, money
    /// info, car table info and card table info. gc_ls_player_car_split_ans has the same fields in
    /// the same order and differs only in its TypeInfo.
    /// </summary>
    public class gc_ls_player_car_limit_ans : IObjectBase
    {
        /// <summary>
        /// Short result code. It is written and read first, before any nested object, and is set
        /// back to 0 by Clear.
        /// </summary>
        private short result_;
        /// <summary>
        /// The nested objects are created along with the instance, so Clear, Size and Serialize on
        /// a fresh message work on empty objects rather than null.
        /// </summary>
        private player_answer_info answerInfo_ = new player_answer_info();
        private player_level_info levelInfo_ = new player_level_info();
        private player_money_info moneyInfo_ = new player_money_info();
        private player_car_table_info carTableInfo_ = new player_car_table_info();
        private player_card_table_info cardTableInfo_ = new player_card_table_info();

        public gc_ls_player_car_limit_ans()
        {
        }

        /// <summary>
        /// Copying through MergeFrom makes the new message hold the same nested objects as the
        /// source, not copies of them. A change made to a nested object through either message
        /// shows in both.
        /// </summary>
        public gc_ls_player_car_limit_ans(gc_ls_player_car_limit_ans from)
        {
            MergeFrom(from);
        }

        /// <summary>
        /// One shared TypeInfo per class holds the numeric id and a qualified name. The name string
        /// uses the revol.protocol prefix, which is not this class's C# namespace
        /// tellalix.protocol.
        /// </summary>
        static TypeInfo gc_ls_player_car_limit_ansTypeInfo_ = new TypeInfo(212635683, 1, "revol.protocol.gc_ls_player_car_limit_ans");
        public static TypeInfo StaticTypeInfo() { return gc_ls_player_car_limit_ansTypeInfo_; }
        /// <summary>
        /// Every instance returns the same static TypeInfo object, so comparing by reference works
        /// across instances.
        /// </summary>
        public TypeInfo RuntimeTypeInfo() { return StaticTypeInfo(); }

        /// <summary>
        /// Returns an empty message of the same type. Unlike Clone, it copies nothing from this
        /// instance.
        /// </summary>
        public IObjectBase NewInstance()
        {
            return new gc_ls_player_car_limit_ans();
        }

        public IObjectBase Clone()
        {
            return new gc_ls_player_car_limit_ans(this);
        }

        /// <summary>
        /// Resets the nested objects in place rather than replacing them. Any other message that
        /// got these same objects through Set or MergeFrom sees them cleared as well.
        /// </summary>
        public void Clear()
        {
            result_ = 0;
            answerInfo_.Clear();
            levelInfo_.Clear();
            moneyInfo_.Clear();
            carTableInfo_.Clear();
            cardTableInfo_.Clear();
        }

        /// <summary>
        /// No field is checked, so any instance, including a freshly cleared one, counts as ready
        /// to serialize.
        /// </summary>
        public bool Initialized()
        {
            return true;
        }

        /// <summary>
        /// The total is the sum of each field's encoded size, taken in the same field order that
        /// Serialize uses. When a field is added, it must be added here, in Serialize and in
        /// Deserialize.
        /// </summary>
        public int Size()
        {
            int len = 0;
            len += Internal.Size(result_);
            len += Internal.Size(answerInfo_);
            len += Internal.Size(levelInfo_);
            len += Internal.Size(moneyInfo_);
            len += Internal.Size(carTableInfo_);
            len += Internal.Size(cardTableInfo_);
            return len;
        }

        /// <summary>
        /// The explicit cast throws InvalidCastException if the argument is another message type. A
        /// null argument passes the cast and fails later inside MergeFrom.
        /// </summary>
        public void CopyFrom(IObjectBase from)
        {
            CopyFrom((gc_ls_player_car_limit_ans)from);
        }

        public void CopyFrom(gc_ls_player_car_limit_ans from)
        {
            // Without this guard, copying onto itself would first Clear its own nested objects and
            // then merge those same cleared objects back, losing all the data.
            if (object.ReferenceEquals(from, this))
                return;

            Clear();
            MergeFrom(from);
        }

        public void MergeFrom(IObjectBase from)
        {
            MergeFrom((gc_ls_player_car_limit_ans)from);
        }

        /// <summary>
        /// Each field is assigned unconditionally, so this acts as a full overwrite rather than a
        /// field-by-field merge. A null argument throws NullReferenceException at the first getter
        /// call.
        /// </summary>
        public void MergeFrom(gc_ls_player_car_limit_ans from)
        {
            if (object.ReferenceEquals(from, this))
                return;

            SetResult(from.GetResult());
            SetAnswerInfo(from.GetAnswerInfo());
            SetLevelInfo(from.GetLevelInfo());
            SetMoneyInfo(from.GetMoneyInfo());
            SetCarTableInfo(from.GetCarTableInfo());
            SetCardTableInfo(from.GetCardTableInfo());
        }

        /// <summary>
        /// The BinaryWriter is never disposed, so the caller's stream stays open and positioned
        /// after the written bytes.
        /// </summary>
        public bool Serialize(Stream stream)
        {
            BinaryWriter bw = new BinaryWriter(stream);
            // A failed field stops at once, but the fields written before it remain in the stream.
            // The caller must discard or rewind the stream after a false result.
            if (!Internal.Serialize(bw, result_)) return false;
            if (!Internal.Serialize(bw, answerInfo_)) return false;
            if (!Internal.Serialize(bw, levelInfo_)) return false;
            if (!Internal.Serialize(bw, moneyInfo_)) return false;
            if (!Internal.Serialize(bw, carTableInfo_)) return false;
            if (!Internal.Serialize(bw, cardTableInfo_)) return false;
            return true;
        }

        /// <summary>
        /// The read order must match Serialize exactly, because the bytes carry no field tags in
        /// this code. For example, swapping the level and money lines would read one field's bytes
        /// into the other.
        /// </summary>
        public bool Deserialize(Stream stream)
        {
            BinaryReader br = new BinaryReader(stream);
            // result_ is overwritten through out before any nested read, so a false return later
            // on leaves the message half updated rather than unchanged.
            if (!Internal.Deserialize(br, out result_)) return false;
            // Nested objects are filled in place. Whatever else holds the same object, such as a
            // message merged from this one, sees the new values.
            if (!Internal.Deserialize(br, answerInfo_)) return false;
            if (!Internal.Deserialize(br, levelInfo_)) return false;
            if (!Internal.Deserialize(br, moneyInfo_)) return false;
            if (!Internal.Deserialize(br, carTableInfo_)) return false;
            if (!Internal.Deserialize(br, cardTableInfo_)) return false;
            return true;
        }

        public short GetResult() { return result_; }
        public void SetResult(short value) { result_ = value; }

        /// <summary>
        /// The getters return the live nested object, not a copy. Changing it changes what this
        /// message later serializes.
        /// </summary>
        public player_answer_info GetAnswerInfo() { return answerInfo_; }
        /// <summary>
        /// The setters store the given reference as is, with no copy and no null check.
        /// </summary>
        public void SetAnswerInfo(player_answer_info value) { answerInfo_ = value; }

        public player_level_info GetLevelInfo() { return levelInfo_; }
        public void SetLevelInfo(player_level_info value) { levelInfo_ = value; }

        public player_money_info GetMoneyInfo() { return moneyInfo_; }
        public void SetMoneyInfo(player_money_info value) { moneyInfo_ = value; }

        public player_car_table_info GetCarTableInfo() { return carTableInfo_; }
        public void SetCarTableInfo(player_car_table_info value) { carTableInfo_ = value; }

        public player_card_table_info GetCardTableInfo() { return cardTableInfo_; }
        public void SetCardTableInfo(player_card_table_info value) { cardTableInfo_ = value; }
    }

    /// <summary>
    /// Request message carrying request info followed by money info.
    /// gc_ls_player_car_gasoline_charge_req has exactly this layout and is told apart only by its
    /// TypeInfo.
    /// </summary>
    public class gc_ls_player_car_split_req : IObjectBase
    {
        /// <summary>
        /// Written first, then moneyInfo_. Deserialize expects the same order.
        /// </summary>
        private player_request_info requestInfo_ = new player_request_info();
        private player_money_info moneyInfo_ = new player_money_info();

        public gc_ls_player_car_split_req()
        {
        }

        /// <summary>
        /// The copy shares requestInfo_ and moneyInfo_ with the source object rather than
        /// duplicating them.
        /// </summary>
        public gc_ls_player_car_split_req(gc_ls_player_car_split_req from)
        {
            MergeFrom(from);
        }

        /// <summary>
        /// The TypeInfo id differs from the answer type's id, which is what separates request from
        /// answer, since their field lists differ only in content.
        /// </summary>
        static TypeInfo gc_ls_player_car_split_reqTypeInfo_ = new TypeInfo(195860929, 1, "revol.protocol.gc_ls_player_car_split_req");
        public static TypeInfo StaticTypeInfo() { return gc_ls_player_car_split_reqTypeInfo_; }
        public TypeInfo RuntimeTypeInfo() { return StaticTypeInfo(); }

        public IObjectBase NewInstance()
        {
            return new gc_ls_player_car_split_req();
        }

        public IObjectBase Clone()
        {
            return new gc_ls_player_car_split_req(this);
        }

        /// <summary>
        /// The request has no scalar field, so clearing means only emptying the two nested objects
        /// in place.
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
        /// For example, if request info encodes to 12 bytes and money info to 8, Size returns 20.
        /// That matches the byte count Serialize writes when both fields succeed.
        /// </summary>
        public int Size()
        {
            int len = 0;
            len += Internal.Size(requestInfo_);
            len += Internal.Size(moneyInfo_);
            return len;
        }

        public void CopyFrom(IObjectBase from)
        {
            CopyFrom((gc_ls_player_car_split_req)from);
        }

        public void CopyFrom(gc_ls_player_car_split_req from)
        {
            // Self-copy returns early. Otherwise Clear would wipe the very objects MergeFrom is
            // about to reattach.
            if (object.ReferenceEquals(from, this))
                return;

            Clear();
            MergeFrom(from);
        }

        public void MergeFrom(IObjectBase from)
        {
            MergeFrom((gc_ls_player_car_split_req)from);
        }

        public void MergeFrom(gc_ls_player_car_split_req from)
        {
            if (object.ReferenceEquals(from, this))
                return;

            SetRequestInfo(from.GetRequestInfo());
            SetMoneyInfo(from.GetMoneyInfo());
        }

        /// <summary>
        /// Two writes in fixed order. A false result can still leave request info bytes in the
        /// stream.
        /// </summary>
        public bool Serialize(Stream stream)
        {
            BinaryWriter bw = new BinaryWriter(stream);
            if (!Internal.Serialize(bw, requestInfo_)) return false;
            if (!Internal.Serialize(bw, moneyInfo_)) return false;
            return true;
        }

        /// <summary>
        /// If moneyInfo_ fails to read, requestInfo_ already holds the new data, so the message is
        /// partly replaced.
        /// </summary>
        public bool Deserialize(Stream stream)
        {
            BinaryReader br = new BinaryReader(stream);
            if (!Internal.Deserialize(br, requestInfo_)) return false;
            if (!Internal.Deserialize(br, moneyInfo_)) return false;
            return true;
        }

        public player_request_info GetRequestInfo() { return requestInfo_; }
        public void SetRequestInfo(player_request_info value) { requestInfo_ = value; }

        public player_money_info GetMoneyInfo() { return moneyInfo_; }
        public void SetMoneyInfo(player_money_info value) { moneyInfo_ = value; }
    }

    /// <summary>
    /// Same six-field layout and order as gc_ls_player_car_limit_ans. Only the TypeInfo id and name
    /// tell the two apart on the wire.
    /// </summary>
    public class gc_ls_player_car_split_ans : IObjectBase
    {
        private short result_;
        private player_answer_info answerInfo_ = new player_answer_info();
        private player_level_info levelInfo_ = new player_level_info();
        private player_money_info moneyInfo_ = new player_money_info();
        private player_car_table_info carTableInfo_ = new player_car_table_info();
        private player_card_table_info cardTableInfo_ = new player_card_table_info();

        public gc_ls_player_car_split_ans()
        {
        }

        public gc_ls_player_car_split_ans(gc_ls_player_car_split_ans from)
        {
            MergeFrom(from);
        }

        /// <summary>
        /// This id sits near the split request's id but is a separate value. Each class keeps its
        /// own.
        /// </summary>
        static TypeInfo gc_ls_player_car_split_ansTypeInfo_ = new TypeInfo(195864403, 1, "revol.protocol.gc_ls_player_car_split_ans");
        public static TypeInfo StaticTypeInfo() { return gc_ls_player_car_split_ansTypeInfo_; }
        public TypeInfo RuntimeTypeInfo() { return StaticTypeInfo(); }

        public IObjectBase NewInstance()
        {
            return new gc_ls_player_car_split_ans();
        }

        public IObjectBase Clone()
        {
            return new gc_ls_player_car_split_ans(this);
        }

        /// <summary>
        /// The result is reset to 0 and all five nested objects are cleared in place, keeping their
        /// identities.
        /// </summary>
        public void Clear()
        {
            result_ = 0;
            answerInfo_.Clear();
            levelInfo_.Clear();
            moneyInfo_.Clear();
            carTableInfo_.Clear();
            cardTableInfo_.Clear();
        }

        public bool Initialized()
        {
            return true;
        }

        public int Size()
        {
            int len = 0;
            len += Internal.Size(result_);
            len += Internal.Size(answerInfo_);
            len += Internal.Size(levelInfo_);
            len += Internal.Size(moneyInfo_);
            len += Internal.Size(carTableInfo_);
            len += Internal.Size(cardTableInfo_);
            return len;
        }

        public void CopyFrom(IObjectBase from)
        {
            CopyFrom((gc_ls_player_car_split_ans)from);
        }

        public void CopyFrom(gc_ls_player_car_split_ans from)
        {
            if (object.ReferenceEquals(from, this))
                return;

            Clear();
            MergeFrom(from);
        }

        public void MergeFrom(IObjectBase from)
        {
            MergeFrom((gc_ls_player_car_split_ans)from);
        }

        /// <summary>
        /// All six fields are replaced, with nested objects taken by reference, so the two answers
        /// then share state.
        /// </summary>
        public void MergeFrom(gc_ls_player_car_split_ans from)
        {
            if (object.ReferenceEquals(from, this))
                return;

            SetResult(from.GetResult());
            SetAnswerInfo(from.GetAnswerInfo());
            SetLevelInfo(from.GetLevelInfo());
            SetMoneyInfo(from.GetMoneyInfo());
            SetCarTableInfo(from.GetCarTableInfo());
            SetCardTableInfo(from.GetCardTableInfo());
        }

        public bool Serialize(Stream stream)
        {
            BinaryWriter bw = new BinaryWriter(stream);
            if (!Internal.Serialize(bw, result_)) return false;
            if (!Internal.Serialize(bw, answerInfo_)) return false;
            if (!Internal.Serialize(bw, levelInfo_)) return false;
            if (!Internal.Serialize(bw, moneyInfo_)) return false;
            if (!Internal.Serialize(bw, carTableInfo_)) return false;
            if (!Internal.Serialize(bw, cardTableInfo_)) return false;
            return true;
        }

        /// <summary>
        /// The six reads mirror Serialize. On a false return, the fields read before the failure
        /// keep their new values.
        /// </summary>
        public bool Deserialize(Stream stream)
        {
            BinaryReader br = new BinaryReader(stream);
            if (!Internal.Deserialize(br, out result_)) return false;
            if (!Internal.Deserialize(br, answerInfo_)) return false;
            if (!Internal.Deserialize(br, levelInfo_)) return false;
            if (!Internal.Deserialize(br, moneyInfo_)) return false;
            if (!Internal.Deserialize(br, carTableInfo_)) return false;
            if (!Internal.Deserialize(br, cardTableInfo_)) return false;
            return true;
        }

        public short GetResult() { return result_; }
        public void SetResult(short value) { result_ = value; }

        public player_answer_info GetAnswerInfo() { return answerInfo_; }
        public void SetAnswerInfo(player_answer_info value) { answerInfo_ = value; }

        public player_level_info GetLevelInfo() { return levelInfo_; }
        public void SetLevelInfo(player_level_info value) { levelInfo_ = value; }

        public player_money_info GetMoneyInfo() { return moneyInfo_; }
        public void SetMoneyInfo(player_money_info value) { moneyInfo_ = value; }

        public player_car_table_info GetCarTableInfo() { return carTableInfo_; }
        public void SetCarTableInfo(player_car_table_info value) { carTableInfo_ = value; }

        public player_card_table_info GetCardTableInfo() { return cardTableInfo_; }
        public void SetCardTableInfo(player_card_table_info value) { cardTableInfo_ = value; }
    }

    /// <summary>
    /// Request with three fields in this order: request info, a card table held in
    /// rawCardTableInfo_, and money info. The card table sits in the middle, so the layout differs
    /// from the two-field requests.
    /// </summary>
    public class gc_ls_player_card_sell_req : IObjectBase
    {
        private player_request_info requestInfo_ = new player_request_info();
        /// <summary>
        /// The field is called raw card table, but it uses the same player_card_table_info type
        /// that the answers use.
        /// </summary>
        private player_card_table_info rawCardTableInfo_ = new player_card_table_info();
        private player_money_info moneyInfo_ = new player_money_info();

        public gc_ls_player_card_sell_req()
        {
        }

        public gc_ls_player_card_sell_req(gc_ls_player_card_sell_req from)
        {
            MergeFrom(from);
        }

        /// <summary>
        /// The TypeInfo pairs this class with its own id. The answer class below uses a different
        /// one.
        /// </summary>
        static TypeInfo gc_ls_player_card_sell_reqTypeInfo_ = new TypeInfo(77624513, 1, "revol.protocol.gc_ls_player_card_sell_req");
        public static TypeInfo StaticTypeInfo() { return gc_ls_player_card_sell_reqTypeInfo_; }
        public TypeInfo RuntimeTypeInfo() { return StaticTypeInfo(); }

        public IObjectBase NewInstance()
        {
            return new gc_ls_player_card_sell_req();
        }

        public IObjectBase Clone()
        {
            return new gc_ls_player_card_sell_req(this);
        }

        public void Clear()
        {
            requestInfo_.Clear();
            rawCardTableInfo_.Clear();
            moneyInfo_.Clear();
        }

        public bool Initialized()
        {
            return true;
        }

        public int Size()
        {
            int len = 0;
            len += Internal.Size(requestInfo_);
            len += Internal.Size(rawCardTableInfo_);
            len += Internal.Size(moneyInfo_);
            return len;
        }

        public void CopyFrom(IObjectBase from)
        {
            CopyFrom((gc_ls_player_card_sell_req)from);
        }

        public void CopyFrom(gc_ls_player_card_sell_req from)
        {
            if (object.ReferenceEquals(from, this))
                return;

            Clear();
            MergeFrom(from);
        }

        public void MergeFrom(IObjectBase from)
        {
            MergeFrom((gc_ls_player_card_sell_req)from);
        }

        /// <summary>
        /// The three fields are assigned in the same order as in Serialize, though the order does
        /// not matter for plain reference assignment.
        /// </summary>
        public void MergeFrom(gc_ls_player_card_sell_req from)
        {
            if (object.ReferenceEquals(from, this))
                return;

            SetRequestInfo(from.GetRequestInfo());
            SetRawCardTableInfo(from.GetRawCardTableInfo());
            SetMoneyInfo(from.GetMoneyInfo());
        }

        /// <summary>
        /// The card table is written between request and money info. A reader must consume it
        /// there, or the money bytes would be misread.
        /// </summary>
        public bool Serialize(Stream stream)
        {
            BinaryWriter bw = new BinaryWriter(stream);
            if (!Internal.Serialize(bw, requestInfo_)) return false;
            if (!Internal.Serialize(bw, rawCardTableInfo_)) return false;
            if (!Internal.Serialize(bw, moneyInfo_)) return false;
            return true;
        }

        /// <summary>
        /// This reads back in the order request, card table, money. Stopping early leaves the
        /// earlier fields already replaced.
        /// </summary>
        public bool Deserialize(Stream stream)
        {
            BinaryReader br = new BinaryReader(stream);
            if (!Internal.Deserialize(br, requestInfo_)) return false;
            if (!Internal.Deserialize(br, rawCardTableInfo_)) return false;
            if (!Internal.Deserialize(br, moneyInfo_)) return false;
            return true;
        }

        public player_request_info GetRequestInfo() { return requestInfo_; }
        public void SetRequestInfo(player_request_info value) { requestInfo_ = value; }

        /// <summary>
        /// Returns the live table object. Editing it changes the bytes this request will serialize.
        /// </summary>
        public player_card_table_info GetRawCardTableInfo() { return rawCardTableInfo_; }
        public void SetRawCardTableInfo(player_card_table_info value) { rawCardTableInfo_ = value; }

        public player_money_info GetMoneyInfo() { return moneyInfo_; }
        public void SetMoneyInfo(player_money_info value) { moneyInfo_ = value; }
    }

    /// <summary>
    /// Answer with five fields: result, answer, level, money and card table info. Unlike the car
    /// answers, it has no car table, so its byte layout is shorter and not interchangeable with
    /// theirs.
    /// </summary>
    public class gc_ls_player_card_sell_ans : IObjectBase
    {
        private short result_;
        private player_answer_info answerInfo_ = new player_answer_info();
        private player_level_info levelInfo_ = new player_level_info();
        private player_money_info moneyInfo_ = new player_money_info();
        private player_card_table_info cardTableInfo_ = new player_card_table_info();

        public gc_ls_player_card_sell_ans()
        {
        }

        public gc_ls_player_card_sell_ans(gc_ls_player_card_sell_ans from)
        {
            MergeFrom(from);
        }

        /// <summary>
        /// Has its own id and name, separate from the card sell request's.
        /// </summary>
        static TypeInfo gc_ls_player_card_sell_ansTypeInfo_ = new TypeInfo(77614163, 1, "revol.protocol.gc_ls_player_card_sell_ans");
        public static TypeInfo StaticTypeInfo() { return gc_ls_player_card_sell_ansTypeInfo_; }
        public TypeInfo RuntimeTypeInfo() { return StaticTypeInfo(); }

        public IObjectBase NewInstance()
        {
            return new gc_ls_player_card_sell_ans();
        }

        public IObjectBase Clone()
        {
            return new gc_ls_player_card_sell_ans(this);
        }

        /// <summary>
        /// Clears the five fields. There is no car table here to reset.
        /// </summary>
        public void Clear()
        {
            result_ = 0;
            answerInfo_.Clear();
            levelInfo_.Clear();
            moneyInfo_.Clear();
            cardTableInfo_.Clear();
        }

        public bool Initialized()
        {
            return true;
        }

        /// <summary>
        /// The sum covers the five fields in wire order, one fewer than the car answers.
        /// </summary>
        public int Size()
        {
            int len = 0;
            len += Internal.Size(result_);
            len += Internal.Size(answerInfo_);
            len += Internal.Size(levelInfo_);
            len += Internal.Size(moneyInfo_);
            len += Internal.Size(cardTableInfo_);
            return len;
        }

        public void CopyFrom(IObjectBase from)
        {
            CopyFrom((gc_ls_player_card_sell_ans)from);
        }

        public void CopyFrom(gc_ls_player_card_sell_ans from)
        {
            if (object.ReferenceEquals(from, this))
                return;

            Clear();
            MergeFrom(from);
        }

        public void MergeFrom(IObjectBase from)
        {
            MergeFrom((gc_ls_player_card_sell_ans)from);
        }

        public void MergeFrom(gc_ls_player_card_sell_ans from)
        {
            if (object.ReferenceEquals(from, this))
                return;

            SetResult(from.GetResult());
            SetAnswerInfo(from.GetAnswerInfo());
            SetLevelInfo(from.GetLevelInfo());
            SetMoneyInfo(from.GetMoneyInfo());
            SetCardTableInfo(from.GetCardTableInfo());
        }

        /// <summary>
        /// The order is result first, then the four nested objects, and it must match Deserialize
        /// below.
        /// </summary>
        public bool Serialize(Stream stream)
        {
            BinaryWriter bw = new BinaryWriter(stream);
            if (!Internal.Serialize(bw, result_)) return false;
            if (!Internal.Serialize(bw, answerInfo_)) return false;
            if (!Internal.Serialize(bw, levelInfo_)) return false;
            if (!Internal.Serialize(bw, moneyInfo_)) return false;
            if (!Internal.Serialize(bw, cardTableInfo_)) return false;
            return true;
        }

        /// <summary>
        /// result_ is written through out before the nested reads, so a failure after it still
        /// changes the result code.
        /// </summary>
        public bool Deserialize(Stream stream)
        {
            BinaryReader br = new BinaryReader(stream);
            if (!Internal.Deserialize(br, out result_)) return false;
            if (!Internal.Deserialize(br, answerInfo_)) return false;
            if (!Internal.Deserialize(br, levelInfo_)) return false;
            if (!Internal.Deserialize(br, moneyInfo_)) return false;
            if (!Internal.Deserialize(br, cardTableInfo_)) return false;
            return true;
        }

        public short GetResult() { return result_; }
        public void SetResult(short value) { result_ = value; }

        public player_answer_info GetAnswerInfo() { return answerInfo_; }
        public void SetAnswerInfo(player_answer_info value) { answerInfo_ = value; }

        public player_level_info GetLevelInfo() { return levelInfo_; }
        public void SetLevelInfo(player_level_info value) { levelInfo_ = value; }

        public player_money_info GetMoneyInfo() { return moneyInfo_; }
        public void SetMoneyInfo(player_money_info value) { moneyInfo_ = value; }

        public player_card_table_info GetCardTableInfo() { return cardTableInfo_; }
        public void SetCardTableInfo(player_card_table_info value) { cardTableInfo_ = value; }
    } 

    /// <summary>
    /// Gasoline charge request with request info followed by money info, the same fields and order
    /// as gc_ls_player_car_split_req. Only the TypeInfo separates the two.
    /// </summary>
    public class gc_ls_player_car_gasoline_charge_req : IObjectBase
    {
        private player_request_info requestInfo_ = new player_request_info();
        private player_money_info moneyInfo_ = new player_money_info();

        public gc_ls_player_car_gasoline_charge_req()
        {
        }

        public gc_ls_player_car_gasoline_charge_req(gc_ls_player_car_gasoline_charge_req from)
        {
            MergeFrom(from);
        }

        /// <summary>
        /// Separate id and name for this request. It is the only thing that distinguishes it from
        /// the split request at the type level.
        /// </summary>
        static TypeInfo gc_ls_player_car_gasoline_charge_reqTypeInfo_ = new TypeInfo(186512897, 1, "revol.protocol.gc_ls_player_car_gasoline_charge_req");
        public static TypeInfo StaticTypeInfo() { return gc_ls_player_car_gasoline_charge_reqTypeInfo_; }
        public TypeInfo RuntimeTypeInfo() { return StaticTypeInfo(); }

        public IObjectBase NewInstance()
        {
            return new gc_ls_player_car_gasoline_charge_req();
        }

        public IObjectBase Clone()
        {
            return new gc_ls_player_car_gasoline_charge_req(this);
        }

        /// <summary>
        /// Empties both nested objects in place. Messages sharing them through MergeFrom are
        /// affected too.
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

        public int Size()
        {
            int len = 0;
            len += Internal.Size(requestInfo_);
            len += Internal.Size(moneyInfo_);
            return len;
        }

        public void CopyFrom(IObjectBase from)
        {
            CopyFrom((gc_ls_player_car_gasoline_charge_req)from);
        }

        /// <summary>
        /// Clear runs before MergeFrom. Since MergeFrom replaces both references anyway, the
        /// visible result is the source's objects, while the old nested objects are left emptied.
        /// </summary>
        public void CopyFrom(gc_ls_player_car_gasoline_charge_req from)
        {
            if (object.ReferenceEquals(from, this))
                return;

            Clear();
            MergeFrom(from);
        }

        public void MergeFrom(IObjectBase from)
        {
            MergeFrom((gc_ls_player_car_gasoline_charge_req)from);
        }

        public void MergeFrom(gc_ls_player_car_gasoline_charge_req from)
        {
            if (object.ReferenceEquals(from, this))
                return;

            SetRequestInfo(from.GetRequestInfo());
            SetMoneyInfo(from.GetMoneyInfo());
        }

        /// <summary>
        /// This writes the same two-field layout as the split request. A stream holds no type
        /// marker from this method alone.
        /// </summary>
        public bool Serialize(Stream stream)
        {
            BinaryWriter bw = new BinaryWriter(stream);
            if (!Internal.Serialize(bw, requestInfo_)) return false;
            if (!Internal.Serialize(bw, moneyInfo_)) return false;
            return true;
        }

        /// <summary>
        /// Reads into the existing nested objects. A false return after the first read leaves
        /// requestInfo_ updated and moneyInfo_ partly or not read.
        /// </summary>
        public bool Deserialize(Stream stream)
        {
            BinaryReader br = new BinaryReader(stream);
            if (!Internal.Deserialize(br, requestInfo_)) return false;
            if (!Internal.Deserialize(br, moneyInfo_)) return false;
            return true;
        }

        /// <summary>
        /// Returns the shared nested request info by reference.
        /// </summary>
        public player_request_info GetRequestInfo() { return requestInfo_; }
        public void SetRequestInfo(player_request_info value) { requestInfo_ = value; }

        public player_money_info GetMoneyInfo() { return moneyInfo_; }
        public void SetMoneyInfo(player_money_info value) { moneyInfo_ = value; }
    }
}
