/*
 * Groups five ordered lists of player_achieve_info objects (common, game, garage, shop and clan)
 * and carries them through the Wave object interface. Each list is an array resized on every add
 * or remove. Size, MergeFrom, Serialize and Deserialize all walk the lists in that same fixed
 * order, which is the binary layout, so writer and reader must agree on it. Each list is written
 * as a uint length followed by its elements, each encoded through the Wave Internal helpers.
 * Elements are held by reference, so merging, cloning and the setters share objects rather than
 * copying them.
 */
namespace tellalix.protocol
{
    public class player_achieve_table_info : PelteRa.NET.Wave.IObjectBase
    {
        /// <summary>
        /// Each field starts as an empty array, so Length can be read right away; the setters later
        /// store whatever array the caller passes.
        /// </summary>
        private player_achieve_info[] commonTable_ = new player_achieve_info[0];
        private player_achieve_info[] gameTable_ = new player_achieve_info[0];
        private player_achieve_info[] garageTable_ = new player_achieve_info[0];
        private player_achieve_info[] shopTable_ = new player_achieve_info[0];
        private player_achieve_info[] clanTable_ = new player_achieve_info[0];

        public player_achieve_table_info()
        {
        }

        /// <summary>
        /// The copy gets new arrays but the same element objects as the source, so changing an
        /// element through one is seen through the other.
        /// </summary>
        public player_achieve_table_info(player_achieve_table_info from)
        {
            MergeFrom(from);
        }

        /// <summary>
        /// A single descriptor shared by every instance; RuntimeTypeInfo returns the same object.
        /// </summary>
        private static PelteRa.NET.Wave.TypeInfo player_achieve_table_infoTypeInfo_ = new PelteRa.NET.Wave.TypeInfo(215940111, 1, "tellalix.protocol.player_achieve_table_info");
        public static PelteRa.NET.Wave.TypeInfo StaticTypeInfo()
        {
            return player_achieve_table_infoTypeInfo_;
        }

        public PelteRa.NET.Wave.TypeInfo RuntimeTypeInfo()
        {
            return StaticTypeInfo();
        }

        public PelteRa.NET.Wave.IObjectBase NewInstance()
        {
            return new player_achieve_table_info();
        }

        public PelteRa.NET.Wave.IObjectBase Clone()
        {
            return new player_achieve_table_info(this);
        }

        /// <summary>
        /// Array.Resize to 0 puts a new empty array in each non-empty field; an array handed out
        /// earlier by a getter keeps its elements.
        /// </summary>
        public void Clear()
        {
            System.Array.Resize(ref commonTable_, 0);
            System.Array.Resize(ref gameTable_, 0);
            System.Array.Resize(ref garageTable_, 0);
            System.Array.Resize(ref shopTable_, 0);
            System.Array.Resize(ref clanTable_, 0);
        }

        /// <summary>
        /// Returns true for any state, including all five lists empty.
        /// </summary>
        public bool Initialized()
        {
            return true;
        }

        /// <summary>
        /// Counts 4 bytes for each list's length plus whatever Internal.Size reports for each
        /// element; an empty object gives 5 × 4 = 20.
        /// </summary>
        public int Size()
        {
            int size = 0;
            size += 4;
            for (uint ix = 0; ix != commonTable_.Length; ix++)
            {
                size += PelteRa.NET.Wave.Internal.Size(commonTable_[ix]);
            }
            size += 4;
            for (uint ix = 0; ix != gameTable_.Length; ix++)
            {
                size += PelteRa.NET.Wave.Internal.Size(gameTable_[ix]);
            }
            size += 4;
            for (uint ix = 0; ix != garageTable_.Length; ix++)
            {
                size += PelteRa.NET.Wave.Internal.Size(garageTable_[ix]);
            }
            size += 4;
            for (uint ix = 0; ix != shopTable_.Length; ix++)
            {
                size += PelteRa.NET.Wave.Internal.Size(shopTable_[ix]);
            }
            size += 4;
            for (uint ix = 0; ix != clanTable_.Length; ix++)
            {
                size += PelteRa.NET.Wave.Internal.Size(clanTable_[ix]);
            }
            return size;
        }

        public void CopyFrom(PelteRa.NET.Wave.IObjectBase from)
        {
            CopyFrom((player_achieve_table_info)from);
        }

        /// <summary>
        /// The self check keeps Clear from emptying the source before MergeFrom reads it. The
        /// source must not be null.
        /// </summary>
        public void CopyFrom(player_achieve_table_info from)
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
            MergeFrom((player_achieve_table_info)from);
        }

        /// <summary>
        /// Appends the source's elements after this object's own, list by list. For example, a
        /// common list [a, b] merged with [c] resizes to 3 and copies c into index 2, giving [a, b,
        /// c]. Merging an object into itself would copy from arrays that were just enlarged and
        /// double every list; the self check prevents this.
        /// </summary>
        public void MergeFrom(player_achieve_table_info from)
        {
            if (from == this)
            {
                return;
            }

            int beginIndex = commonTable_.Length;
            System.Array.Resize(ref commonTable_, beginIndex + from.commonTable_.Length);
            System.Array.Copy(from.commonTable_, 0, this.commonTable_, beginIndex, from.commonTable_.Length);
            beginIndex = gameTable_.Length;
            System.Array.Resize(ref gameTable_, beginIndex + from.gameTable_.Length);
            System.Array.Copy(from.gameTable_, 0, this.gameTable_, beginIndex, from.gameTable_.Length);
            beginIndex = garageTable_.Length;
            System.Array.Resize(ref garageTable_, beginIndex + from.garageTable_.Length);
            System.Array.Copy(from.garageTable_, 0, this.garageTable_, beginIndex, from.garageTable_.Length);
            beginIndex = shopTable_.Length;
            System.Array.Resize(ref shopTable_, beginIndex + from.shopTable_.Length);
            System.Array.Copy(from.shopTable_, 0, this.shopTable_, beginIndex, from.shopTable_.Length);
            beginIndex = clanTable_.Length;
            System.Array.Resize(ref clanTable_, beginIndex + from.clanTable_.Length);
            System.Array.Copy(from.clanTable_, 0, this.clanTable_, beginIndex, from.clanTable_.Length);
        }

        /// <summary>
        /// Writes the lists in the order common, game, garage, shop, clan. It returns false at the
        /// first failed write, leaving the lists written so far in the stream.
        /// </summary>
        public bool Serialize(System.IO.Stream stream)
        {
            System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream);
            uint commonTableSize = (uint)commonTable_.Length;
            if (!PelteRa.NET.Wave.Internal.Serialize(writer, commonTableSize))
            {
                return false;
            }
            for(uint ix = 0; ix < commonTableSize; ix++)
            {
                if (!PelteRa.NET.Wave.Internal.Serialize(writer, commonTable_[ix]))
                {
                    return false;
                }
            }
            uint gameTableSize = (uint)gameTable_.Length;
            if (!PelteRa.NET.Wave.Internal.Serialize(writer, gameTableSize))
            {
                return false;
            }
            for(uint ix = 0; ix < gameTableSize; ix++)
            {
                if (!PelteRa.NET.Wave.Internal.Serialize(writer, gameTable_[ix]))
                {
                    return false;
                }
            }
            uint garageTableSize = (uint)garageTable_.Length;
            if (!PelteRa.NET.Wave.Internal.Serialize(writer, garageTableSize))
            {
                return false;
            }
            for(uint ix = 0; ix < garageTableSize; ix++)
            {
                if (!PelteRa.NET.Wave.Internal.Serialize(writer, garageTable_[ix]))
                {
                    return false;
                }
            }
            uint shopTableSize = (uint)shopTable_.Length;
            if (!PelteRa.NET.Wave.Internal.Serialize(writer, shopTableSize))
            {
                return false;
            }
            for(uint ix = 0; ix < shopTableSize; ix++)
            {
                if (!PelteRa.NET.Wave.Internal.Serialize(writer, shopTable_[ix]))
                {
                    return false;
                }
            }
            uint clanTableSize = (uint)clanTable_.Length;
            if (!PelteRa.NET.Wave.Internal.Serialize(writer, clanTableSize))
            {
                return false;
            }
            for(uint ix = 0; ix < clanTableSize; ix++)
            {
                if (!PelteRa.NET.Wave.Internal.Serialize(writer, clanTable_[ix]))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Reads the lists in the order Serialize writes them. Each list is built in a fresh List
        /// and assigned only after all its elements decode, so it replaces the old array whole
        /// instead of appending. If a read fails, the lists already decoded have been replaced,
        /// while the failing list and those after it keep their previous contents.
        /// </summary>
        public bool Deserialize(System.IO.Stream stream)
        {
            System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);
            uint commonTableSize = 0;
            if (!PelteRa.NET.Wave.Internal.Deserialize(reader, out commonTableSize))
            {
                return false;
            }
            System.Collections.Generic.List<player_achieve_info> commonTableList = new System.Collections.Generic.List<player_achieve_info>();
            for(uint ix = 0; ix < commonTableSize; ix++)
            {
                player_achieve_info commonTableItem = new player_achieve_info();
                if (!PelteRa.NET.Wave.Internal.Deserialize(reader, commonTableItem))
                {
                    return false;
                }
                commonTableList.Add(commonTableItem);
            }
            // Reached only when every common element decoded, so a failure above leaves
            // commonTable_ as it was.
            commonTable_ = commonTableList.ToArray();
            uint gameTableSize = 0;
            if (!PelteRa.NET.Wave.Internal.Deserialize(reader, out gameTableSize))
            {
                return false;
            }
            System.Collections.Generic.List<player_achieve_info> gameTableList = new System.Collections.Generic.List<player_achieve_info>();
            for(uint ix = 0; ix < gameTableSize; ix++)
            {
                player_achieve_info gameTableItem = new player_achieve_info();
                if (!PelteRa.NET.Wave.Internal.Deserialize(reader, gameTableItem))
                {
                    return false;
                }
                gameTableList.Add(gameTableItem);
            }
            gameTable_ = gameTableList.ToArray();
            uint garageTableSize = 0;
            if (!PelteRa.NET.Wave.Internal.Deserialize(reader, out garageTableSize))
            {
                return false;
            }
            System.Collections.Generic.List<player_achieve_info> garageTableList = new System.Collections.Generic.List<player_achieve_info>();
            for(uint ix = 0; ix < garageTableSize; ix++)
            {
                player_achieve_info garageTableItem = new player_achieve_info();
                if (!PelteRa.NET.Wave.Internal.Deserialize(reader, garageTableItem))
                {
                    return false;
                }
                garageTableList.Add(garageTableItem);
            }
            garageTable_ = garageTableList.ToArray();
            uint shopTableSize = 0;
            if (!PelteRa.NET.Wave.Internal.Deserialize(reader, out shopTableSize))
            {
                return false;
            }
            System.Collections.Generic.List<player_achieve_info> shopTableList = new System.Collections.Generic.List<player_achieve_info>();
            for(uint ix = 0; ix < shopTableSize; ix++)
            {
                player_achieve_info shopTableItem = new player_achieve_info();
                if (!PelteRa.NET.Wave.Internal.Deserialize(reader, shopTableItem))
                {
                    return false;
                }
                shopTableList.Add(shopTableItem);
            }
            shopTable_ = shopTableList.ToArray();
            uint clanTableSize = 0;
            if (!PelteRa.NET.Wave.Internal.Deserialize(reader, out clanTableSize))
            {
                return false;
            }
            System.Collections.Generic.List<player_achieve_info> clanTableList = new System.Collections.Generic.List<player_achieve_info>();
            for(uint ix = 0; ix < clanTableSize; ix++)
            {
                player_achieve_info clanTableItem = new player_achieve_info();
                if (!PelteRa.NET.Wave.Internal.Deserialize(reader, clanTableItem))
                {
                    return false;
                }
                clanTableList.Add(clanTableItem);
            }
            clanTable_ = clanTableList.ToArray();
            return true;
        }

        /// <summary>
        /// Returns the live array, so writing to one of its slots changes this object. A later Add
        /// or Remove puts a resized array in the field, and the caller's reference no longer
        /// follows it.
        /// </summary>
        public player_achieve_info[] GetCommonTable()
        {
            return commonTable_;
        }

        /// <summary>
        /// Indexes directly, so an index outside 0..Length-1 throws IndexOutOfRangeException.
        /// </summary>
        public player_achieve_info GetCommonTable(int index)
        {
            return commonTable_[index];
        }

        /// <summary>
        /// Keeps the caller's array itself, not a copy.
        /// </summary>
        public void SetCommonTable(player_achieve_info[] commonTable)
        {
            commonTable_ = commonTable;
        }

        /// <summary>
        /// Array.Resize copies into a new array one slot longer, so each add costs time
        /// proportional to the list length; the new element goes in the last slot.
        /// </summary>
        public void AddCommonTable(player_achieve_info commonTable)
        {
            System.Array.Resize(ref commonTable_, commonTable_.Length + 1);
            commonTable_[commonTable_.Length - 1] = commonTable;
        }

        /// <summary>
        /// Finds the first element that is the same instance, shifts the elements after it left by
        /// one and drops the last slot. player_achieve_info does not overload ==, so the match is
        /// by reference. For example, removing b from [a, b, c] moves c to index 1, giving [a, c,
        /// c], and the resize trims that to [a, c].
        /// </summary>
        public void RemoveCommonTable(player_achieve_info commonTable)
        {
            int index = 0;
            for (; index < commonTable_.Length; index++)
            {
                if (commonTable_[index] == commonTable)
                {
                    break;
                }
            }

            // Reaching the end of the search means nothing matched, so the array is left
            // unchanged.
            if (index == commonTable_.Length)
            {
                return;
            }

            for (; index < commonTable_.Length - 1; index++)
            {
                commonTable_[index] = commonTable_[index + 1];
            }
            System.Array.Resize(ref commonTable_, commonTable_.Length - 1);
        }

        /// <summary>
        /// Like the common list, the caller gets this object's own array.
        /// </summary>
        public player_achieve_info[] GetGameTable()
        {
            return gameTable_;
        }

        /// <summary>
        /// Throws IndexOutOfRangeException outside 0..Length-1.
        /// </summary>
        public player_achieve_info GetGameTable(int index)
        {
            return gameTable_[index];
        }

        /// <summary>
        /// Stores the given reference; the same array is then reachable from the caller and from
        /// this object.
        /// </summary>
        public void SetGameTable(player_achieve_info[] gameTable)
        {
            gameTable_ = gameTable;
        }

        /// <summary>
        /// Length - 1 is read after the resize, so it names the newly added slot.
        /// </summary>
        public void AddGameTable(player_achieve_info gameTable)
        {
            System.Array.Resize(ref gameTable_, gameTable_.Length + 1);
            gameTable_[gameTable_.Length - 1] = gameTable;
        }

        /// <summary>
        /// Matches by reference, not by content: an equal-looking object that is a different
        /// instance is not found and nothing is removed.
        /// </summary>
        public void RemoveGameTable(player_achieve_info gameTable)
        {
            int index = 0;
            for (; index < gameTable_.Length; index++)
            {
                if (gameTable_[index] == gameTable)
                {
                    break;
                }
            }

            if (index == gameTable_.Length)
            {
                return;
            }

            // Each slot from the match onward takes its right neighbour. The loop stops before the
            // last slot, which the resize then cuts off.
            for (; index < gameTable_.Length - 1; index++)
            {
                gameTable_[index] = gameTable_[index + 1];
            }
            System.Array.Resize(ref gameTable_, gameTable_.Length - 1);
        }

        /// <summary>
        /// Returns the stored array, not a copy.
        /// </summary>
        public player_achieve_info[] GetGarageTable()
        {
            return garageTable_;
        }

        public player_achieve_info GetGarageTable(int index)
        {
            // Throws IndexOutOfRangeException when index is negative or not less than the length.
            return garageTable_[index];
        }

        /// <summary>
        /// Add and Remove later put a resized array in the field, so after either call the caller's
        /// array is no longer this object's list.
        /// </summary>
        public void SetGarageTable(player_achieve_info[] garageTable)
        {
            garageTable_ = garageTable;
        }

        /// <summary>
        /// Grows the list by one and places the element at the end, after all existing ones.
        /// </summary>
        public void AddGarageTable(player_achieve_info garageTable)
        {
            System.Array.Resize(ref garageTable_, garageTable_.Length + 1);
            garageTable_[garageTable_.Length - 1] = garageTable;
        }

        /// <summary>
        /// If the same instance appears twice, only its first occurrence goes; call again to drop
        /// the next one.
        /// </summary>
        public void RemoveGarageTable(player_achieve_info garageTable)
        {
            int index = 0;
            for (; index < garageTable_.Length; index++)
            {
                if (garageTable_[index] == garageTable)
                {
                    break;
                }
            }

            if (index == garageTable_.Length)
            {
                return;
            }

            // Shifting before the resize matters: Resize keeps the leading elements, so the
            // removed slot must already be overwritten.
            for (; index < garageTable_.Length - 1; index++)
            {
                garageTable_[index] = garageTable_[index + 1];
            }
            System.Array.Resize(ref garageTable_, garageTable_.Length - 1);
        }

        /// <summary>
        /// The returned array is the one serialized, so edits to its slots are written out.
        /// </summary>
        public player_achieve_info[] GetShopTable()
        {
            return shopTable_;
        }

        public player_achieve_info GetShopTable(int index)
        {
            return shopTable_[index];
        }

        /// <summary>
        /// Replaces the whole shop list with the given array.
        /// </summary>
        public void SetShopTable(player_achieve_info[] shopTable)
        {
            shopTable_ = shopTable;
        }

        /// <summary>
        /// There is no uniqueness rule, so adding the same instance twice keeps both.
        /// </summary>
        public void AddShopTable(player_achieve_info shopTable)
        {
            System.Array.Resize(ref shopTable_, shopTable_.Length + 1);
            shopTable_[shopTable_.Length - 1] = shopTable;
        }

        /// <summary>
        /// On an empty list the search runs zero times and index equals Length, 0, so the method
        /// returns without change.
        /// </summary>
        public void RemoveShopTable(player_achieve_info shopTable)
        {
            int index = 0;
            for (; index < shopTable_.Length; index++)
            {
                if (shopTable_[index] == shopTable)
                {
                    break;
                }
            }

            if (index == shopTable_.Length)
            {
                return;
            }

            // For a match in the last slot this loop runs zero times, and the resize alone drops
            // it.
            for (; index < shopTable_.Length - 1; index++)
            {
                shopTable_[index] = shopTable_[index + 1];
            }
            System.Array.Resize(ref shopTable_, shopTable_.Length - 1);
        }

        /// <summary>
        /// Returns the clan list as stored.
        /// </summary>
        public player_achieve_info[] GetClanTable()
        {
            return clanTable_;
        }

        public player_achieve_info GetClanTable(int index)
        {
            // Throws IndexOutOfRangeException outside 0..Length-1.
            return clanTable_[index];
        }

        public void SetClanTable(player_achieve_info[] clanTable)
        {
            // Stores the given array by reference.
            clanTable_ = clanTable;
        }

        /// <summary>
        /// The last list in the binary layout; elements added here are written after the shop list.
        /// </summary>
        public void AddClanTable(player_achieve_info clanTable)
        {
            System.Array.Resize(ref clanTable_, clanTable_.Length + 1);
            clanTable_[clanTable_.Length - 1] = clanTable;
        }

        /// <summary>
        /// Removes the first element that is the same instance as the argument; the order of the
        /// rest is kept.
        /// </summary>
        public void RemoveClanTable(player_achieve_info clanTable)
        {
            int index = 0;
            for (; index < clanTable_.Length; index++)
            {
                if (clanTable_[index] == clanTable)
                {
                    break;
                }
            }

            if (index == clanTable_.Length)
            {
                return;
            }

            // Moves every element after the match one place left, so the last two slots hold the
            // same element until the resize.
            for (; index < clanTable_.Length - 1; index++)
            {
                clanTable_[index] = clanTable_[index + 1];
            }
            // Length - 1 is evaluated after the shifting loop, so the resize drops exactly the
            // duplicated last slot.
            System.Array.Resize(ref clanTable_, clanTable_.Length - 1);
        }

    }
}
