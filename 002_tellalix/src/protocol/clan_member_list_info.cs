/*
 * Holds an ordered array of clan_member_info records and converts it to and from a binary stream.
 * The stream form is a UInt32 count followed by each record in order, written through Internal's
 * IObjectBase serialization. The class itself never sets the field to null: Clear, MergeFrom,
 * AddClanMemberList and RemoveClanMemberList each replace it with a resized array. Copies and
 * merges share member objects by reference.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using PelteRa.NET.Wave;

namespace tellalix.protocol
{
    public class clan_member_list_info:PelteRa.NET.Wave.IObjectBase{

        public clan_member_list_info() { }

        public clan_member_list_info(clan_member_list_info from) 
        {
            MergeFrom(from);
        }


        //typeinfo building
        private static TypeInfo clan_member_list_infoTypeInfo_ = new TypeInfo( 252384639u, 1, "tellalix.protocol.clan_member_list_info");
        public static TypeInfo StaticTypeInfo()
        {
            return clan_member_list_infoTypeInfo_;
        }

        public TypeInfo RuntimeTypeInfo()
        {
            return StaticTypeInfo();
        }
    
        //building new instance
        public PelteRa.NET.Wave.IObjectBase NewInstance()
        {
            clan_member_list_info instance = new clan_member_list_info();
            return instance;
        }

        //building new instance and copy its value
        public PelteRa.NET.Wave.IObjectBase Clone()
        {
            // The clone has its own array, but its elements are the same member objects as in the
            // original.
            return new clan_member_list_info(this);
        }


        public void Clear()
        {
            // Replaces the field with a new empty array, so arrays handed out earlier are left as
            // they were.
            Array.Resize<clan_member_info>(ref clanMemberList_,0);

        }

        //check if all important field are valid...
        public bool Initialized()
        {
            return true;
        }

        //calculating serialize size
        public int Size()  {
            // Example: three members take 4 bytes for the count plus Internal.Size of each member.
            int size = 0;
            //length in serialization
            size += sizeof(UInt32);
            for (UInt32 i = 0; i != clanMemberList_.Length; ++i)
            {
                size += Internal.Size((PelteRa.NET.Wave.IObjectBase)clanMemberList_[i]);
            }
 
            return size;
        }
        
        //copy from
        public void CopyFrom(PelteRa.NET.Wave.IObjectBase from)  { CopyFrom((clan_member_list_info)from); }
        public void CopyFrom(clan_member_list_info from)  {
            // Without the self-check, Clear would empty the array before it was copied.
            if (from == this) return;
            Clear();
            MergeFrom(from);
        }
        
        //merge from
        public void MergeFrom(PelteRa.NET.Wave.IObjectBase from)  { MergeFrom((clan_member_list_info)from); }
        public void MergeFrom(clan_member_list_info from)
        {
            if (from == this) return;
            // Appends the source's members after the existing ones. Example: 2 existing and 4
            // merged members give 6, with the new ones at indexes 2 to 5.
            int offset = clanMemberList_.Length;
            Array.Resize<clan_member_info>(ref clanMemberList_, offset + from.clanMemberList_.Length);
            Array.Copy(from.clanMemberList_, 0,clanMemberList_,offset,from.clanMemberList_.Length);
         }

        //serialize
        public bool Serialize(System.IO.Stream stream)
        {
            // Not disposed, so the caller's stream is not closed.
            BinaryWriter writer = new BinaryWriter(stream);
        
            UInt32 clanMemberListSize = (UInt32)clanMemberList_.Length;
            if (!Internal.Serialize(writer, clanMemberListSize))
            {
                return false;
            }
            for (UInt32 i = 0; i < clanMemberListSize; ++i)
            {
                if (!Internal.Serialize(writer, (PelteRa.NET.Wave.IObjectBase)clanMemberList_[i]))
                {
                    return false;
                }
            }
    
            return true;
           
        }

        //deserialize
        public bool Deserialize(System.IO.Stream stream)  {
            BinaryReader reader = new BinaryReader(stream);
        
            UInt32 clanMemberListSize = 0u;
            if (!Internal.Deserialize(reader, out clanMemberListSize))
            {
                return false;
            }
            // Reading builds a fresh list, so Deserialize replaces the current members. If one
            // member fails, the members read before it are kept and the failed one is dropped.
            List<clan_member_info> clanMemberList = new List<clan_member_info>();
            for (UInt32 i = 0; i < clanMemberListSize; ++i)
            {
                clan_member_info clanMemberListValue = new clan_member_info();
                if (!Internal.Deserialize(reader, (PelteRa.NET.Wave.IObjectBase)clanMemberListValue))
                {
                    clanMemberList_ = clanMemberList.ToArray();
                    return false;
                }
                clanMemberList.Add(clanMemberListValue);
            }
            clanMemberList_ = clanMemberList.ToArray();
            
            return true;
        }
    
        public clan_member_info[] GetClanMemberList()
        {
            return clanMemberList_;
        }
        public clan_member_info GetClanMemberList(Int32 index)
        {
            // An index outside 0 to Length-1 throws IndexOutOfRangeException.
            return clanMemberList_[index];
        }
        /// <summary>
        /// Keeps the caller's array itself, so edits to it show here until an add or remove swaps
        /// in a resized copy. The array must not be null, since the other members read its Length.
        /// </summary>
        public void SetClanMemberList(clan_member_info[] clanMemberList) { clanMemberList_ = clanMemberList; }
        public void AddClanMemberList(clan_member_info clanMemberList)
        {
            Array.Resize<clan_member_info>(ref clanMemberList_, clanMemberList_.Length + 1);
            clanMemberList_[clanMemberList_.Length-1] = clanMemberList;
        }
        public void RemoveClanMemberList(clan_member_info clanMemberList)
        {
            // Compares by reference and removes only the first match, shifting later members left
            // before shrinking the array by one. Example: removing X from [W, X, Y, X] gives [W,
            // Y, X]. A member not in the array leaves it unchanged.
            int i = 0;
            for(;i < clanMemberList_.Length;++i)
                if(clanMemberList_[i] == clanMemberList)
                    break;
            if(i == clanMemberList_.Length)
                return;
            for(;i < clanMemberList_.Length-1;++i)
                clanMemberList_[i] = clanMemberList_[i+1];
            Array.Resize<clan_member_info>(ref clanMemberList_, clanMemberList_.Length - 1);
        }
    private clan_member_info[] clanMemberList_= new clan_member_info[0];
    }
}
