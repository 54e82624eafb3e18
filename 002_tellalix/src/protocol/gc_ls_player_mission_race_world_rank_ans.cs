/*
 * Holds an answer message with a short result code, a player_answer_info and two
 * player_world_rank_table_info tables, one labeled top and one labeled surround, and moves it to
 * and from a stream with the PelteRa.NET.Wave Internal helpers. Serialize and Deserialize walk the
 * four fields in one fixed order. Because the two tables share a type, only their position on the
 * wire tells them apart. MergeFrom copies the result by value and takes the three nested objects
 * by reference, and CopyFrom and Clone are built on it.
 */
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix.protocol
{
    public class gc_ls_player_mission_race_world_rank_ans : PelteRa.NET.Wave.IObjectBase
    {
        /// <summary>
        /// Clear resets this to 0 and Deserialize fills it through an out argument, because it is a
        /// value type rather than a nested object.
        /// </summary>
        private short result_;
        private player_answer_info answerInfo_ = new player_answer_info();
        /// <summary>
        /// The top and surround tables are distinct objects of the same type, each created empty
        /// with the message.
        /// </summary>
        private player_world_rank_table_info topRankTableInfo_ = new player_world_rank_table_info();
        private player_world_rank_table_info surroundRankTableInfo_ = new player_world_rank_table_info();

        // constructor
        public gc_ls_player_mission_race_world_rank_ans() {}
        /// <summary>
        /// Clone goes through this constructor, so the clone and its source share the answer object
        /// and both rank tables.
        /// </summary>
        public gc_ls_player_mission_race_world_rank_ans(gc_ls_player_mission_race_world_rank_ans from) { MergeFrom(from); }

        private static PelteRa.NET.Wave.TypeInfo gc_ls_player_mission_race_world_rank_ansTypeInfo_ = new PelteRa.NET.Wave.TypeInfo(90007411u, 1, "tellalix.protocol.gc_ls_player_mission_race_world_rank_ans");
        public static PelteRa.NET.Wave.TypeInfo StaticTypeInfo() { return gc_ls_player_mission_race_world_rank_ansTypeInfo_; }
        public PelteRa.NET.Wave.TypeInfo RuntimeTypeInfo() { return StaticTypeInfo(); }

        public PelteRa.NET.Wave.IObjectBase NewInstance() { return new gc_ls_player_mission_race_world_rank_ans(); }
        public PelteRa.NET.Wave.IObjectBase Clone() { return new gc_ls_player_mission_race_world_rank_ans(this); }
        /// <summary>
        /// Clear empties each table object in place, so any other message holding the same tables
        /// sees them emptied too.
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
        /// <summary>
        /// The size is the sum of four Internal.Size terms, one per serialized field, in the same
        /// order Serialize writes them.
        /// </summary>
        public int Size()
        {
            int byteSize = 0;
            byteSize += PelteRa.NET.Wave.Internal.Size(result_);
            byteSize += PelteRa.NET.Wave.Internal.Size(answerInfo_);
            byteSize += PelteRa.NET.Wave.Internal.Size(topRankTableInfo_);
            byteSize += PelteRa.NET.Wave.Internal.Size(surroundRankTableInfo_);
            return byteSize;
        }

        public void CopyFrom(PelteRa.NET.Wave.IObjectBase from) { CopyFrom((gc_ls_player_mission_race_world_rank_ans)(from)); }
        public void CopyFrom(gc_ls_player_mission_race_world_rank_ans from)
        {
            // Without this check, copying onto itself would Clear all four fields and then merge
            // from the emptied object.
            if (object.ReferenceEquals(from, this)) return;
            Clear();
            MergeFrom(from);
        }
        public void MergeFrom(PelteRa.NET.Wave.IObjectBase from) { MergeFrom((gc_ls_player_mission_race_world_rank_ans)(from)); }
        public void MergeFrom(gc_ls_player_mission_race_world_rank_ans from)
        {
            // After this runs, both messages point at the same answer and table objects; only
            // result_ is held separately.
            if (object.ReferenceEquals(from, this)) return;

            SetResult(from.GetResult());
            SetAnswerInfo(from.GetAnswerInfo());
            SetTopRankTableInfo(from.GetTopRankTableInfo());
            SetSurroundRankTableInfo(from.GetSurroundRankTableInfo());
        }

        public bool Serialize(System.IO.Stream stream)
        {
            System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream);
            // The write order is result, answer info, top table, then surround table. The call
            // stops with false at the first failing write.
            if (!PelteRa.NET.Wave.Internal.Serialize(writer, result_))
                return false;
            if (!PelteRa.NET.Wave.Internal.Serialize(writer, answerInfo_))
                return false;
            if (!PelteRa.NET.Wave.Internal.Serialize(writer, topRankTableInfo_))
                return false;
            if (!PelteRa.NET.Wave.Internal.Serialize(writer, surroundRankTableInfo_))
                return false;
            return true;

        }
        public bool Deserialize(System.IO.Stream stream)
        {
            System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);
            // Reading follows the same order as Serialize. If the two table reads were swapped, no
            // type check would catch it, and the top and surround data would trade places.
            if (!PelteRa.NET.Wave.Internal.Deserialize(reader, out result_))
                return false;
            if (!PelteRa.NET.Wave.Internal.Deserialize(reader, answerInfo_))
                return false;
            if (!PelteRa.NET.Wave.Internal.Deserialize(reader, topRankTableInfo_))
                return false;
            if (!PelteRa.NET.Wave.Internal.Deserialize(reader, surroundRankTableInfo_))
                return false;
            return true;

        }

        public short GetResult() { return result_; }
        public void SetResult(short value) { result_ = value; }
        public player_answer_info GetAnswerInfo() { return answerInfo_; }
        public void SetAnswerInfo(player_answer_info value) { answerInfo_ = value; }
        /// <summary>
        /// The getters return the live table objects, so edits through them change this message
        /// without calling a setter.
        /// </summary>
        public player_world_rank_table_info GetTopRankTableInfo() { return topRankTableInfo_; }
        public void SetTopRankTableInfo(player_world_rank_table_info value) { topRankTableInfo_ = value; }
        public player_world_rank_table_info GetSurroundRankTableInfo() { return surroundRankTableInfo_; }
        public void SetSurroundRankTableInfo(player_world_rank_table_info value) { surroundRankTableInfo_ = value; }
    }
}
