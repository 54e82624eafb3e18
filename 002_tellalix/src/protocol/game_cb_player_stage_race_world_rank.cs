/*
 * Defines a request message and an answer message, each a fixed sequence of sub-objects behind the
 * PelteRa.NET.Wave IObjectBase contract. The request holds two property tables. The answer holds a
 * short result, then one property table, then two tables of the same world rank type. Serialize
 * and Deserialize walk the fields in one fixed order through the Internal helpers and stop at the
 * first step that returns false, so the two methods must be kept in step. Copying and merging
 * store sub-object references rather than duplicates, so a copy and its source share those tables.
 */
using PelteRa.NET.Wave;

namespace tellalix.protocol
{
    public class gc_ls_player_stage_race_world_rank_req : PelteRa.NET.Wave.IObjectBase
    {
        public gc_ls_player_stage_race_world_rank_req() {}
        public gc_ls_player_stage_race_world_rank_req(gc_ls_player_stage_race_world_rank_req from) { MergeFrom(from); }

        /// <summary>
        /// Built once per type and returned by both StaticTypeInfo and RuntimeTypeInfo, so every
        /// instance reports the same TypeInfo object.
        /// </summary>
        private static TypeInfo gc_ls_player_stage_race_world_rank_reqTypeInfo_ =
            new TypeInfo(64690529, 1, @"revol.protocol.gc_ls_player_stage_race_world_rank_req");

        public static TypeInfo StaticTypeInfo() { return gc_ls_player_stage_race_world_rank_reqTypeInfo_; }
        public TypeInfo RuntimeTypeInfo() { return StaticTypeInfo(); }
        public IObjectBase NewInstance() { return new gc_ls_player_stage_race_world_rank_req(); }
        /// <summary>
        /// Goes through the copy constructor, whose MergeFrom stores the source's sub-objects. The
        /// clone and the original therefore share both property tables, and a change through one
        /// shows in the other.
        /// </summary>
        public IObjectBase Clone() { return new gc_ls_player_stage_race_world_rank_req(this); }
        /// <summary>
        /// Empties the two tables in place rather than replacing them, so a message that shares
        /// these table objects through an earlier copy or clone sees them emptied too.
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
            int sz = 0;
            sz += Internal.Size(requestInfo_);
            sz += Internal.Size(moneyInfo_);
            return sz;
        }

        public void CopyFrom(IObjectBase from)
        {
            CopyFrom((gc_ls_player_stage_race_world_rank_req)from);
        }

        public void CopyFrom(gc_ls_player_stage_race_world_rank_req from)
        {
            // Without this check, CopyFrom(this) would Clear its own tables and then merge those
            // same, now empty, tables back, leaving nothing.
            if (from == this) return;
            Clear();
            MergeFrom(from);
        }

        public void MergeFrom(IObjectBase from)
        {
            MergeFrom((gc_ls_player_stage_race_world_rank_req)from);
        }

        public void MergeFrom(gc_ls_player_stage_race_world_rank_req from)
        {
            if (from == this) return;
            // Replaces the references outright, so nothing from this message's old request or
            // money table is kept, unlike the key-by-key merge of the table types.
            SetRequestInfo(from.GetRequestInfo());
            SetMoneyInfo(from.GetMoneyInfo());
        }

        public bool Serialize(System.IO.Stream stream)
        {
            System.IO.BinaryWriter bw = new System.IO.BinaryWriter(stream);
            // The request table goes out first, then the money table, and Deserialize must read
            // them in this order. A false from either write ends the call, and whatever was
            // already written stays in the stream.
            if (!Internal.Serialize(bw, requestInfo_)) return false;
            if (!Internal.Serialize(bw, moneyInfo_)) return false;
            return true;
        }

        public bool Deserialize(System.IO.Stream stream)
        {
            System.IO.BinaryReader br = new System.IO.BinaryReader(stream);
            // Reads into the table objects already held rather than new ones, so any message
            // sharing them through an earlier copy is filled as well.
            if (!Internal.Deserialize(br, requestInfo_)) return false;
            if (!Internal.Deserialize(br, moneyInfo_)) return false;
            return true;
        }

        public player_request_info GetRequestInfo() { return requestInfo_; }
        public void SetRequestInfo(player_request_info value) { requestInfo_ = value; }
        public player_money_info GetMoneyInfo() { return moneyInfo_; }
        public void SetMoneyInfo(player_money_info value) { moneyInfo_ = value; }

        private player_request_info requestInfo_ = new player_request_info();
        private player_money_info moneyInfo_ = new player_money_info();
    }

    public class gc_ls_player_stage_race_world_rank_ans : PelteRa.NET.Wave.IObjectBase
    {
        public gc_ls_player_stage_race_world_rank_ans() {}
        public gc_ls_player_stage_race_world_rank_ans(gc_ls_player_stage_race_world_rank_ans from) { MergeFrom(from); }

        private static TypeInfo gc_ls_player_stage_race_world_rank_ansTypeInfo_ =
            new TypeInfo(64694259, 1, @"revol.protocol.gc_ls_player_stage_race_world_rank_ans");

        public static TypeInfo StaticTypeInfo() { return gc_ls_player_stage_race_world_rank_ansTypeInfo_; }
        public TypeInfo RuntimeTypeInfo() { return StaticTypeInfo(); }
        public IObjectBase NewInstance() { return new gc_ls_player_stage_race_world_rank_ans(); }
        public IObjectBase Clone() { return new gc_ls_player_stage_race_world_rank_ans(this); }
        /// <summary>
        /// Zeroes the result and empties the three tables in place, keeping the table objects
        /// themselves.
        /// </summary>
        public void Clear()
        {
            result_ = 0;
            answerInfo_.Clear();
            topRankTableInfo_.Clear();
            surroundRankTableInfo_.Clear();
        }

        public bool Initialized()
        {
            return true;
        }

        public int Size()
        {
            int sz = 0;
            sz += Internal.Size(result_);
            sz += Internal.Size(answerInfo_);
            sz += Internal.Size(topRankTableInfo_);
            sz += Internal.Size(surroundRankTableInfo_);
            return sz;
        }

        public void CopyFrom(IObjectBase from)
        {
            CopyFrom((gc_ls_player_stage_race_world_rank_ans)from);
        }

        public void CopyFrom(gc_ls_player_stage_race_world_rank_ans from)
        {
            if (from == this) return;
            Clear();
            MergeFrom(from);
        }

        public void MergeFrom(IObjectBase from)
        {
            MergeFrom((gc_ls_player_stage_race_world_rank_ans)from);
        }

        public void MergeFrom(gc_ls_player_stage_race_world_rank_ans from)
        {
            if (from == this) return;
            // A merge here replaces every field: the result is overwritten and all three table
            // references are taken from the source.
            SetResult(from.GetResult());
            SetAnswerInfo(from.GetAnswerInfo());
            SetTopRankTableInfo(from.GetTopRankTableInfo());
            SetSurroundRankTableInfo(from.GetSurroundRankTableInfo());
        }

        public bool Serialize(System.IO.Stream stream)
        {
            System.IO.BinaryWriter bw = new System.IO.BinaryWriter(stream);
            // Wire order is result, answer table, top rank table, surround rank table. The two
            // rank tables share a type, so swapping them here or in Deserialize would not fail but
            // would exchange their contents.
            if (!Internal.Serialize(bw, result_)) return false;
            if (!Internal.Serialize(bw, answerInfo_)) return false;
            if (!Internal.Serialize(bw, topRankTableInfo_)) return false;
            if (!Internal.Serialize(bw, surroundRankTableInfo_)) return false;
            return true;
        }

        public bool Deserialize(System.IO.Stream stream)
        {
            System.IO.BinaryReader br = new System.IO.BinaryReader(stream);
            // The result is read through an out parameter straight into the field, and the three
            // tables are filled in place. A false from any step returns at once, and the fields
            // handled before it are not restored.
            if (!Internal.Deserialize(br, out result_)) return false;
            if (!Internal.Deserialize(br, answerInfo_)) return false;
            if (!Internal.Deserialize(br, topRankTableInfo_)) return false;
            if (!Internal.Deserialize(br, surroundRankTableInfo_)) return false;
            return true;
        }

        public short GetResult() { return result_; }
        public void SetResult(short value) { result_ = value; }
        public player_answer_info GetAnswerInfo() { return answerInfo_; }
        public void SetAnswerInfo(player_answer_info value) { answerInfo_ = value; }
        public player_world_rank_table_info GetTopRankTableInfo() { return topRankTableInfo_; }
        public void SetTopRankTableInfo(player_world_rank_table_info value) { topRankTableInfo_ = value; }
        public player_world_rank_table_info GetSurroundRankTableInfo() { return surroundRankTableInfo_; }
        public void SetSurroundRankTableInfo(player_world_rank_table_info value) { surroundRankTableInfo_ = value; }

        private short result_;
        private player_answer_info answerInfo_ = new player_answer_info();
        private player_world_rank_table_info topRankTableInfo_ = new player_world_rank_table_info();
        private player_world_rank_table_info surroundRankTableInfo_ = new player_world_rank_table_info();
    }
}
