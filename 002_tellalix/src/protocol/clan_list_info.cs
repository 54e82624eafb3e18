/*
 * Holds an ordered array of clan_info records and converts it to and from a binary stream. The
 * stream form is a UInt32 count followed by each record in array order, and each record goes
 * through Internal's IObjectBase serialization. The class itself never sets the field to null: it
 * starts empty, and Clear, MergeFrom, AddClanList and RemoveClanList build new arrays with
 * Array.Resize. Copying and merging share the element objects instead of duplicating them.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using PelteRa.NET.Wave;

namespace tellalix.protocol
{
    public class clan_list_info:PelteRa.NET.Wave.IObjectBase{

        public clan_list_info() { }

        public clan_list_info(clan_list_info from) 
        {
            MergeFrom(from);
        }


        //typeinfo building
        private static TypeInfo clan_list_infoTypeInfo_ = new TypeInfo( 40857455u, 1, "tellalix.protocol.clan_list_info");
        public static TypeInfo StaticTypeInfo()
        {
            return clan_list_infoTypeInfo_;
        }

        public TypeInfo RuntimeTypeInfo()
        {
            return StaticTypeInfo();
        }
    
        //building new instance
        public PelteRa.NET.Wave.IObjectBase NewInstance()
        {
            clan_list_info instance = new clan_list_info();
            return instance;
        }

        //building new instance and copy its value
        public PelteRa.NET.Wave.IObjectBase Clone()
        {
            // The clone gets its own array but holds the same clan_info objects, so a change to an
            // element through the clone also shows in the original.
            return new clan_list_info(this);
        }


        public void Clear()
        {
            // Array.Resize to zero puts a new empty array in the field; arrays handed out earlier
            // by GetClanList keep their elements.
            Array.Resize<clan_info>(ref clanList_,0);

        }

        //check if all important field are valid...
        public bool Initialized()
        {
            return true;
        }

        //calculating serialize size
        public int Size()  {
            // Example: two records take 4 bytes for the count plus Internal.Size of each record.
            int size = 0;
            //length in serialization
            size += sizeof(UInt32);
            for (UInt32 i = 0; i != clanList_.Length; ++i)
            {
                size += Internal.Size((PelteRa.NET.Wave.IObjectBase)clanList_[i]);
            }
 
            return size;
        }
        
        //copy from
        public void CopyFrom(PelteRa.NET.Wave.IObjectBase from)  { CopyFrom((clan_list_info)from); }
        public void CopyFrom(clan_list_info from)  {
            // Without the self-check, Clear would empty the array before MergeFrom copied it.
            if (from == this) return;
            Clear();
            MergeFrom(from);
        }
        
        //merge from
        public void MergeFrom(PelteRa.NET.Wave.IObjectBase from)  { MergeFrom((clan_list_info)from); }
        public void MergeFrom(clan_list_info from)
        {
            if (from == this) return;
            // The source's records are appended after the existing ones. Example: merging 2
            // records into 3 gives 5, with the source's records at indexes 3 and 4.
            int offset = clanList_.Length;
            Array.Resize<clan_info>(ref clanList_, offset + from.clanList_.Length);
            Array.Copy(from.clanList_, 0,clanList_,offset,from.clanList_.Length);
         }

        //serialize
        public bool Serialize(System.IO.Stream stream)
        {
            // The writer is left undisposed so the caller's stream stays open.
            BinaryWriter writer = new BinaryWriter(stream);
        
            UInt32 clanListSize = (UInt32)clanList_.Length;
            if (!Internal.Serialize(writer, clanListSize))
            {
                return false;
            }
            for (UInt32 i = 0; i < clanListSize; ++i)
            {
                if (!Internal.Serialize(writer, (PelteRa.NET.Wave.IObjectBase)clanList_[i]))
                {
                    return false;
                }
            }
    
            return true;
           
        }

        //deserialize
        public bool Deserialize(System.IO.Stream stream)  {
            BinaryReader reader = new BinaryReader(stream);
        
            UInt32 clanListSize = 0u;
            if (!Internal.Deserialize(reader, out clanListSize))
            {
                return false;
            }
            // The records are read into a new list, so Deserialize replaces the current records
            // instead of appending. If a record fails, the records read before it are still stored
            // and the failed one is dropped.
            List<clan_info> clanList = new List<clan_info>();
            for (UInt32 i = 0; i < clanListSize; ++i)
            {
                clan_info clanListValue = new clan_info();
                if (!Internal.Deserialize(reader, (PelteRa.NET.Wave.IObjectBase)clanListValue))
                {
                    clanList_ = clanList.ToArray();
                    return false;
                }
                clanList.Add(clanListValue);
            }
            clanList_ = clanList.ToArray();
            
            return true;
        }
    
        public clan_info[] GetClanList()
        {
            return clanList_;
        }
        public clan_info GetClanList(Int32 index)
        {
            // An index outside 0 to Length-1 throws IndexOutOfRangeException.
            return clanList_[index];
        }
        /// <summary>
        /// Stores the caller's array itself, so later edits to that array show here until
        /// AddClanList or RemoveClanList replaces it with a resized copy. The array must not be
        /// null, because the other members read its Length.
        /// </summary>
        public void SetClanList(clan_info[] clanList) { clanList_ = clanList; }
        public void AddClanList(clan_info clanList)
        {
            Array.Resize<clan_info>(ref clanList_, clanList_.Length + 1);
            clanList_[clanList_.Length-1] = clanList;
        }
        public void RemoveClanList(clan_info clanList)
        {
            // Finds the first element that is the same object (a reference comparison), shifts the
            // later elements left over it, then shrinks the array by one. Example: removing B from
            // [A, B, C] stops at index 1, moves C there and resizes to [A, C]. An object that is
            // not in the array leaves it unchanged.
            int i = 0;
            for(;i < clanList_.Length;++i)
                if(clanList_[i] == clanList)
                    break;
            if(i == clanList_.Length)
                return;
            for(;i < clanList_.Length-1;++i)
                clanList_[i] = clanList_[i+1];
            Array.Resize<clan_info>(ref clanList_, clanList_.Length - 1);
        }
    private clan_info[] clanList_= new clan_info[0];
    }
}
