/*
 * Keeps one table of int values indexed by short keys and converts it to and from a binary stream,
 * writing the entry count first and then each key followed by its value. It is the nested value
 * type stored in player_league_rank_info's race car table. Copy, clone and merge all run through
 * MergeFrom. Deserialize adds entries through SetPropTable without clearing, so the table's
 * contents after a read depend on what it held before.
 */
using PelteRa.NET.Wave;
using System.Collections.Generic;
using System.IO;
namespace tellalix.protocol
{
    public class player_league_final_race_car_info:IObjectBase
    {
        /// <summary>
        /// Setting a key that is already present replaces its value, so the table never holds two
        /// entries for one key.
        /// </summary>
        private Dictionary<short, int> propTable_ = new Dictionary<short, int >();
        public player_league_final_race_car_info(){}
        /// <summary>
        /// Values are ints, so the table built here is independent of the source once the
        /// constructor returns.
        /// </summary>
        public player_league_final_race_car_info(player_league_final_race_car_info from){MergeFrom(from);}
        private static TypeInfo player_league_final_race_car_infoTypeInfo_ = new TypeInfo(66461135u, 1, "revol.protocol.player_league_final_race_car_info");
        public static TypeInfo StaticTypeInfo(){return player_league_final_race_car_infoTypeInfo_;}
        public TypeInfo RuntimeTypeInfo(){return StaticTypeInfo();}
        public IObjectBase NewInstance(){return new player_league_final_race_car_info();}
        public IObjectBase Clone(){return new player_league_final_race_car_info(this);}
        public void Clear()
        {
            propTable_.Clear();
        }
        /// <summary>
        /// With no required fields, an empty instance still counts as initialized.
        /// </summary>
        public bool Initialized()
        {
            return true;
        }
        public int Size()
        {
            // Assumes 4 bytes for the count, 2 per key and 4 per value: five entries give 4 + 10 +
            // 20 = 34 bytes.
            int size = 0;
            size += 4;
            size += 2 * propTable_.Count;
            size += 4 * propTable_.Count;
            return size;
        }
        public void CopyFrom(IObjectBase from)
        {
            CopyFrom((player_league_final_race_car_info)from);
        }
        public void CopyFrom(player_league_final_race_car_info from)
        {
            // Without this check, Clear would empty the source, which is also the target, before
            // MergeFrom read it.
            if(from == this)
            {
                return;
            }
            Clear();
            MergeFrom(from);
        }
        public void MergeFrom(IObjectBase from)
        {
            MergeFrom((player_league_final_race_car_info)from);
        }
        /// <summary>
        /// Overwrites matching keys with the source's values and leaves all other keys untouched.
        /// </summary>
        public void MergeFrom(player_league_final_race_car_info from)
        {
            if(from == this)
            {
                return;
            }
            foreach(KeyValuePair<short, int> pair in from.GetPropTable())
            {
                SetPropTable(pair.Key, pair.Value);
            }
        }
        /// <summary>
        /// Returns false as soon as one write fails; earlier bytes remain on the stream.
        /// </summary>
        public bool Serialize(Stream stream)
        {
            BinaryWriter output = new BinaryWriter(stream);
            uint sizePropTable = (uint)propTable_.Count;
            if (!Internal.Serialize(output, sizePropTable))
            {
                return false;
            }
            foreach (KeyValuePair<short, int> pair in propTable_)
            {
                if (!Internal.Serialize(output, pair.Key))
                {
                    return false;
                }
                if (!Internal.Serialize(output, pair.Value))
                {
                    return false;
                }
            }
            return true;
        }
        public bool Deserialize(Stream stream)
        {
            BinaryReader input = new BinaryReader(stream);
            uint sizePropTable = 0;
            if (!Internal.Deserialize(input, out sizePropTable))
            {
                return false;
            }
            // A key repeated in the stream overwrites the value read earlier for it, and a failed
            // read leaves the pairs already added in place.
            for (uint iPropTable = 0; iPropTable < sizePropTable; iPropTable++)
            {
                short key;
                if (!Internal.Deserialize(input, out key))
                {
                    return false;
                }
                int value;
                if (!Internal.Deserialize(input, out value))
                {
                    return false;
                }
                SetPropTable(key, value);
            }
            return true;
        }
        /// <summary>
        /// Hands out the live dictionary, not a copy.
        /// </summary>
        public Dictionary<short, int> GetPropTable()
        {
            return propTable_;
        }
        public bool GetPropTable(short key, out int value)
        {
            return propTable_.TryGetValue(key, out value);
        }
        /// <summary>
        /// A missing key yields 0; call the out overload to tell absence from a stored zero.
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
    }
}
