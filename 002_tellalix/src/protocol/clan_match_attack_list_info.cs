/*
 * Holds a variable-length array of clan_match_attack_info entries and converts it to and from a
 * binary stream through the PelteRa.NET.Wave IObjectBase contract. Serialize writes a 4-byte count
 * followed by each element. Deserialize reads that same layout back and replaces the array. Size
 * adds up the same pieces, so all three must change together. MergeFrom appends element
 * references, and CopyFrom, the copy constructor and Clone are all built on it, so every copy
 * shares its element objects with the source.
 */
namespace tellalix.protocol
{
    public class clan_match_attack_list_info : PelteRa.NET.Wave.IObjectBase
    {
        public clan_match_attack_list_info()
        {
        }

        public clan_match_attack_list_info(clan_match_attack_list_info from)
        {
            // The new object starts with the empty array from the field initializer, so merging
            // into it amounts to copying the source's element references.
            MergeFrom(from);
        }

        /// <summary>
        /// Every instance shares this one descriptor, and both StaticTypeInfo and RuntimeTypeInfo
        /// return it.
        /// </summary>
        private static PelteRa.NET.Wave.TypeInfo clan_match_attack_list_infoTypeInfo_ = new PelteRa.NET.Wave.TypeInfo(
            146118735u,
            1,
            "revol.protocol.clan_match_attack_list_info");
        public static PelteRa.NET.Wave.TypeInfo StaticTypeInfo()
        {
            return clan_match_attack_list_infoTypeInfo_;
        }

        public PelteRa.NET.Wave.TypeInfo RuntimeTypeInfo()
        {
            return StaticTypeInfo();
        }

        public PelteRa.NET.Wave.IObjectBase NewInstance()
        {
            return new clan_match_attack_list_info();
        }

        public PelteRa.NET.Wave.IObjectBase Clone()
        {
            return new clan_match_attack_list_info(this);
        }

        public void Clear()
        {
            // Resizing to zero installs a new empty array, so arrays returned earlier by
            // GetInfoList keep their elements.
            System.Array.Resize(ref infoList_, 0);
        }

        public bool Initialized()
        {
            return true;
        }

        public int Size()
        {
            // Counts 4 bytes for the element count and then adds each element's own size. For
            // example, two elements of 10 and 14 bytes give 4 + 10 + 14 = 28.
            int size = 0;

            // static array detail::array_serialize_gen< ::revol::protocol::clan_match_attack_info,false,false,true>::size element_count
            size += 4;

            // static array detail::array_serialize_gen< ::revol::protocol::clan_match_attack_info,false,false,true>::size infoList
            for (uint i = 0U; i < infoList_.Length; ++i)
            {
                size += PelteRa.NET.Wave.Internal.Size(infoList_[i]);
            }

            return size;
        }

        public void CopyFrom(PelteRa.NET.Wave.IObjectBase from)
        {
            CopyFrom((clan_match_attack_list_info)from);
        }

        public void CopyFrom(clan_match_attack_list_info from)
        {
            // Without this check, Clear would empty the array before MergeFrom could read it, and
            // the object would end up empty.
            if(object.ReferenceEquals(from, this))
                return;

            Clear();
            MergeFrom(from);
        }

        public void MergeFrom(PelteRa.NET.Wave.IObjectBase from)
        {
            MergeFrom((clan_match_attack_list_info)from);
        }

        public void MergeFrom(clan_match_attack_list_info from)
        {
            if(object.ReferenceEquals(from, this))
                return;

            // clan_match_attack_info:infoList_
            {
                // Grows the array to the old length plus the source length, then copies the
                // source's references into the tail. For example, 2 existing entries and 3
                // incoming ones end as 5, with the new ones at indexes 2 to 4.
                int len0 = infoList_.Length;
                System.Array.Resize(ref infoList_, len0 + from.infoList_.Length);
                System.Array.Copy(from.infoList_, 0, infoList_, len0, from.infoList_.Length);
            }
        }

        public bool Serialize(System.IO.Stream stream)
        {
            // The writer is never disposed, so the caller's stream stays open. The write order
            // here must match Deserialize and Size.
            System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream);

            // static array detail::array_serialize_gen< ::revol::protocol::clan_match_attack_info,false,false,true>::serialize infoList
            {
                uint arraySize = (uint)infoList_.Length;
                if(!PelteRa.NET.Wave.Internal.Serialize(writer, arraySize))
                    return false;

                for(uint i = 0U; i < arraySize; ++i)
                {
                    if(!PelteRa.NET.Wave.Internal.Serialize(writer, infoList_[i]))
                        return false;
                }
            }

            return true;
        }

        public bool Deserialize(System.IO.Stream stream)
        {
            // Unlike MergeFrom, a successful read replaces the array instead of appending to it.
            System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);

            // static array detail::array_deserialize_gen< ::revol::protocol::clan_match_attack_info,false,false,true>::deserialize infoList
            {
                uint arraySize = 0U;
                if(!PelteRa.NET.Wave.Internal.Deserialize(reader, out arraySize))
                    return false;

                // Entries are collected as they are read and stored once all have been read. If an
                // entry fails, the list keeps its earlier contents.
                System.Collections.Generic.List<clan_match_attack_info> values0 = new System.Collections.Generic.List<clan_match_attack_info>();
                for(uint i = 0U; i < arraySize; ++i)
                {
                    clan_match_attack_info value0 = new clan_match_attack_info();
                    if(!PelteRa.NET.Wave.Internal.Deserialize(reader, value0))
                        return false;

                    values0.Add(value0);
                }
                infoList_ = values0.ToArray();
            }

            return true;
        }

        // member: infoList
        //   C# type: clan_match_attack_info[]
        private clan_match_attack_info[] infoList_ = new clan_match_attack_info[0];
        /// <summary>
        /// Returns the live array, not a copy, so writing into it changes this object.
        /// </summary>
        public clan_match_attack_info[] GetInfoList()
        {
            return infoList_;
        }

        public clan_match_attack_info GetInfoList(int index)
        {
            return infoList_[index];
        }

        /// <summary>
        /// Stores the caller's array as it is. It must not be null, because Size, Serialize,
        /// MergeFrom, AddInfoList and RemoveInfoList all read its Length.
        /// </summary>
        public void SetInfoList(clan_match_attack_info[] infoList)
        {
            infoList_ = infoList;
        }

        public void AddInfoList(clan_match_attack_info infoList)
        {
            // Each add allocates a new array one slot longer and copies the old entries into it.
            System.Array.Resize(ref infoList_, infoList_.Length + 1);
            infoList_[infoList_.Length-1] = infoList;
        }

        public void RemoveInfoList(clan_match_attack_info infoList)
        {
            // Finds the first entry that is the very same object, using reference equality rather
            // than value equality, and does nothing when no entry matches. For example, removing b
            // from [a, b, c] shifts c into index 1 and shrinks the array to [a, c].
            int i = 0;
            for(; i < infoList_.Length; ++i)
            {
                if(object.ReferenceEquals(infoList_[i], infoList))
                    break;
            }

            if(i == infoList_.Length)
                return;

            for(; i < infoList_.Length-1; ++i)
            {
                infoList_[i] = infoList_[i+1];
            }
            System.Array.Resize(ref infoList_, infoList_.Length - 1);
        }

    }
}
