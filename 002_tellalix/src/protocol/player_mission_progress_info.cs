/*
 * Holds two tables keyed by short: one of int values and one of player_mission_progress_race_info
 * objects, and carries both through the Wave object interface. Serialize writes the int table
 * first, as a uint count and then key and value pairs, then the object table the same way with
 * each value encoded by the Wave Internal helpers; Deserialize reads in the same order. Both
 * MergeFrom and Deserialize pass every pair through the setters, so a repeated key keeps its last
 * value. CopyFrom clears both tables and then merges.
 */
namespace tellalix.protocol
{
    public class player_mission_progress_info : PelteRa.NET.Wave.IObjectBase
    {
        private System.Collections.Generic.Dictionary<short, int> propTable_ = new System.Collections.Generic.Dictionary<short, int>();
        /// <summary>
        /// Values are stored by reference; MergeFrom, the copy constructor and SetRaceProgressTable
        /// keep the same race objects, not copies.
        /// </summary>
        private System.Collections.Generic.Dictionary<short, player_mission_progress_race_info> raceProgressTable_ = new System.Collections.Generic.Dictionary<short, player_mission_progress_race_info>();

        public player_mission_progress_info()
        {
        }

        /// <summary>
        /// The int values are copied, but the race objects are shared with the source, so editing
        /// one through the copy changes the source too.
        /// </summary>
        public player_mission_progress_info(player_mission_progress_info from)
        {
            MergeFrom(from);
        }

        /// <summary>
        /// A single descriptor shared by every instance; RuntimeTypeInfo returns the same object.
        /// </summary>
        private static PelteRa.NET.Wave.TypeInfo player_mission_progress_infoTypeInfo_ = new PelteRa.NET.Wave.TypeInfo(45198383, 1, "tellalix.protocol.player_mission_progress_info");
        public static PelteRa.NET.Wave.TypeInfo StaticTypeInfo()
        {
            return player_mission_progress_infoTypeInfo_;
        }

        public PelteRa.NET.Wave.TypeInfo RuntimeTypeInfo()
        {
            return StaticTypeInfo();
        }

        public PelteRa.NET.Wave.IObjectBase NewInstance()
        {
            return new player_mission_progress_info();
        }

        public PelteRa.NET.Wave.IObjectBase Clone()
        {
            return new player_mission_progress_info(this);
        }

        /// <summary>
        /// Empties both tables; the race objects themselves are not cleared and may still be held
        /// elsewhere.
        /// </summary>
        public void Clear()
        {
            propTable_.Clear();
            raceProgressTable_.Clear();
        }

        /// <summary>
        /// Returns true for any state, including two empty tables.
        /// </summary>
        public bool Initialized()
        {
            return true;
        }

        /// <summary>
        /// Counts 4 bytes per table count, 2 per key in each table, 4 per int value and
        /// Internal.Size of each race object. With two int entries and one race entry this gives 4
        /// + 4 + 8 = 16, then 16 + 4 + 2 = 22, plus that race object's size.
        /// </summary>
        public int Size()
        {
            int size = 0;
            size += 4;
            size += 2 * propTable_.Count;
            size += 4 * propTable_.Count;
            size += 4;
            size += 2 * raceProgressTable_.Count;
            foreach (System.Collections.Generic.KeyValuePair<short, player_mission_progress_race_info> kv in raceProgressTable_)
            {
                size += PelteRa.NET.Wave.Internal.Size(kv.Value);
            }
            return size;
        }

        public void CopyFrom(PelteRa.NET.Wave.IObjectBase from)
        {
            CopyFrom((player_mission_progress_info)from);
        }

        /// <summary>
        /// The self check keeps Clear from emptying the source before MergeFrom reads it. The
        /// source must not be null.
        /// </summary>
        public void CopyFrom(player_mission_progress_info from)
        {
            if (from == this)
            {
                return;
            }

            this.Clear();
            this.MergeFrom(from);
        }

        public void MergeFrom(PelteRa.NET.Wave.IObjectBase from)
        {
            MergeFrom((player_mission_progress_info)from);
        }

        /// <summary>
        /// On a key present in both objects, the source's entry replaces this one's; in the race
        /// table, this object then points at the source's race object.
        /// </summary>
        public void MergeFrom(player_mission_progress_info from)
        {
            if (from == this)
            {
                return;
            }

            foreach (System.Collections.Generic.KeyValuePair<short, int> kv in from.GetPropTable())
            {
                SetPropTable(kv.Key, kv.Value);
            }
            foreach (System.Collections.Generic.KeyValuePair<short, player_mission_progress_race_info> kv in from.GetRaceProgressTable())
            {
                SetRaceProgressTable(kv.Key, kv.Value);
            }
        }

        /// <summary>
        /// The race table is written only after the whole int table succeeds. A failed write
        /// returns false, leaving earlier output in the stream.
        /// </summary>
        public bool Serialize(System.IO.Stream stream)
        {
            System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream);
            uint PropTableCount = (uint)propTable_.Count;
            if (!PelteRa.NET.Wave.Internal.Serialize(writer, PropTableCount))
            {
                return false;
            }

            foreach (System.Collections.Generic.KeyValuePair<short, int> kv in propTable_)
            {
                if (!PelteRa.NET.Wave.Internal.Serialize(writer, kv.Key))
                {
                    return false;
                }

                if (!PelteRa.NET.Wave.Internal.Serialize(writer, kv.Value))
                {
                    return false;
                }
            }
            uint RaceProgressTableCount = (uint)raceProgressTable_.Count;
            if (!PelteRa.NET.Wave.Internal.Serialize(writer, RaceProgressTableCount))
            {
                return false;
            }

            foreach (System.Collections.Generic.KeyValuePair<short, player_mission_progress_race_info> kv in raceProgressTable_)
            {
                if (!PelteRa.NET.Wave.Internal.Serialize(writer, kv.Key))
                {
                    return false;
                }

                if (!PelteRa.NET.Wave.Internal.Serialize(writer, kv.Value))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Decoded pairs are added to what is already there, since nothing is cleared first. A
        /// failure in the race table leaves the int table already updated.
        /// </summary>
        public bool Deserialize(System.IO.Stream stream)
        {
            System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);
            uint PropTableCount = 0;
            if (!PelteRa.NET.Wave.Internal.Deserialize(reader, out PropTableCount))
            {
                return false;
            }

            for (uint i = 0; i < PropTableCount; i++)
            {
                short PropTable_key;
                if (!PelteRa.NET.Wave.Internal.Deserialize(reader, out PropTable_key))
                {
                    return false;
                }

                int PropTable_value;
                if (!PelteRa.NET.Wave.Internal.Deserialize(reader, out PropTable_value))
                {
                    return false;
                }

                SetPropTable(PropTable_key, PropTable_value);
            }
            uint RaceProgressTableCount = 0;
            if (!PelteRa.NET.Wave.Internal.Deserialize(reader, out RaceProgressTableCount))
            {
                return false;
            }

            for (uint i = 0; i < RaceProgressTableCount; i++)
            {
                short RaceProgressTable_key;
                if (!PelteRa.NET.Wave.Internal.Deserialize(reader, out RaceProgressTable_key))
                {
                    return false;
                }

                // A fresh race object is decoded for each entry and stored as it is; a repeated
                // key replaces the earlier object rather than merging into it.
                player_mission_progress_race_info RaceProgressTable_value = new player_mission_progress_race_info();
                if (!PelteRa.NET.Wave.Internal.Deserialize(reader, RaceProgressTable_value))
                {
                    return false;
                }

                SetRaceProgressTable(RaceProgressTable_key, RaceProgressTable_value);
            }

            return true;
        }

        /// <summary>
        /// Returns the live dictionary; changes by the caller change this object.
        /// </summary>
        public System.Collections.Generic.Dictionary<short, int> GetPropTable()
        {
            return propTable_;
        }

        public bool GetPropTable(short key, out int value)
        {
            return propTable_.TryGetValue(key, out value);
        }

        /// <summary>
        /// Returns 0 for a missing key, the same as a stored 0; use the out overload to tell them
        /// apart.
        /// </summary>
        public int GetPropTable(short key)
        {
            int value = 0;
            propTable_.TryGetValue(key, out value);
            return value;
        }

        public void SetPropTable(short key, int value)
        {
            propTable_[key] = value;
        }

        /// <summary>
        /// Returns the live dictionary, whose values are the same race objects this object
        /// serializes.
        /// </summary>
        public System.Collections.Generic.Dictionary<short, player_mission_progress_race_info> GetRaceProgressTable()
        {
            return raceProgressTable_;
        }

        /// <summary>
        /// When the key is absent this returns false and sets value to null.
        /// </summary>
        public bool GetRaceProgressTable(short key, out player_mission_progress_race_info value)
        {
            return raceProgressTable_.TryGetValue(key, out value);
        }

        /// <summary>
        /// Stores the reference given; a later change to that object shows up here.
        /// </summary>
        public void SetRaceProgressTable(short key, player_mission_progress_race_info value)
        {
            raceProgressTable_[key] = value;
        }

    }
}
