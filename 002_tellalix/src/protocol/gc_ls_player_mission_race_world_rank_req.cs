/*
 * Carries a request made of a player_request_info followed by a player_money_info, and writes or
 * reads it as binary through the PelteRa.NET.Wave Internal helpers. Serialize fixes the field
 * order, and Deserialize must mirror it to stay compatible. CopyFrom clears and then merges.
 * MergeFrom, which also backs the copy constructor and Clone, takes the source's nested objects by
 * reference.
 */
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix.protocol
{
    public class gc_ls_player_mission_race_world_rank_req : PelteRa.NET.Wave.IObjectBase
    {
        /// <summary>
        /// Both nested objects exist from construction, and Clear only empties them; it never
        /// replaces them with new objects.
        /// </summary>
        private player_request_info requestInfo_ = new player_request_info();
        private player_money_info moneyInfo_ = new player_money_info();

        // constructor
        public gc_ls_player_mission_race_world_rank_req() {}
        public gc_ls_player_mission_race_world_rank_req(gc_ls_player_mission_race_world_rank_req from) { MergeFrom(from); }

        /// <summary>
        /// This TypeInfo is created once per class, and StaticTypeInfo and RuntimeTypeInfo both
        /// return it.
        /// </summary>
        private static PelteRa.NET.Wave.TypeInfo gc_ls_player_mission_race_world_rank_reqTypeInfo_ = new PelteRa.NET.Wave.TypeInfo(90003937u, 1, "tellalix.protocol.gc_ls_player_mission_race_world_rank_req");
        public static PelteRa.NET.Wave.TypeInfo StaticTypeInfo() { return gc_ls_player_mission_race_world_rank_reqTypeInfo_; }
        public PelteRa.NET.Wave.TypeInfo RuntimeTypeInfo() { return StaticTypeInfo(); }

        /// <summary>
        /// NewInstance gives a fresh, empty message, while Clone gives one that shares this
        /// message's nested objects.
        /// </summary>
        public PelteRa.NET.Wave.IObjectBase NewInstance() { return new gc_ls_player_mission_race_world_rank_req(); }
        public PelteRa.NET.Wave.IObjectBase Clone() { return new gc_ls_player_mission_race_world_rank_req(this); }
        public void Clear()
        {
          requestInfo_.Clear();
          moneyInfo_.Clear();
        }

        /// <summary>
        /// Returns true unconditionally, so an untouched message counts as ready to send.
        /// </summary>
        public bool Initialized() 
        {
          return true;
        }
        public int Size()
        {
            int byteSize = 0;
            byteSize += PelteRa.NET.Wave.Internal.Size(requestInfo_);
            byteSize += PelteRa.NET.Wave.Internal.Size(moneyInfo_);
            return byteSize;
        }

        /// <summary>
        /// The cast throws for any other IObjectBase type. A null argument gets through the cast
        /// and fails at the first getter in MergeFrom, after Clear has already run.
        /// </summary>
        public void CopyFrom(PelteRa.NET.Wave.IObjectBase from) { CopyFrom((gc_ls_player_mission_race_world_rank_req)(from)); }
        public void CopyFrom(gc_ls_player_mission_race_world_rank_req from)
        {
            if (object.ReferenceEquals(from, this)) return;
            Clear();
            MergeFrom(from);
        }
        public void MergeFrom(PelteRa.NET.Wave.IObjectBase from) { MergeFrom((gc_ls_player_mission_race_world_rank_req)(from)); }
        public void MergeFrom(gc_ls_player_mission_race_world_rank_req from)
        {
            if (object.ReferenceEquals(from, this)) return;

            // Only references are assigned here, so both messages end up sharing requestInfo_ and
            // moneyInfo_.
            SetRequestInfo(from.GetRequestInfo());
            SetMoneyInfo(from.GetMoneyInfo());
        }

        public bool Serialize(System.IO.Stream stream)
        {
            System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream);
            if (!PelteRa.NET.Wave.Internal.Serialize(writer, requestInfo_))
                return false;
            if (!PelteRa.NET.Wave.Internal.Serialize(writer, moneyInfo_))
                return false;
            return true;

        }
        public bool Deserialize(System.IO.Stream stream)
        {
            System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);
            // A false result means the stream ran short or held bad data partway through; fields
            // read before the failure keep their new values.
            if (!PelteRa.NET.Wave.Internal.Deserialize(reader, requestInfo_))
                return false;
            if (!PelteRa.NET.Wave.Internal.Deserialize(reader, moneyInfo_))
                return false;
            return true;

        }

        public player_request_info GetRequestInfo() { return requestInfo_; }
        public void SetRequestInfo(player_request_info value) { requestInfo_ = value; }
        /// <summary>
        /// This returns the stored object itself, not a copy.
        /// </summary>
        public player_money_info GetMoneyInfo() { return moneyInfo_; }
        public void SetMoneyInfo(player_money_info value) { moneyInfo_ = value; }
    }
}
