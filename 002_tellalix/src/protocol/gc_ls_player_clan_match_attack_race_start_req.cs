/* 클랜전 공격 매치 신청 */
/*
<param type="s" name="$(local_varname)"/>
<param type="player_request_info" name="request_info"/>
<param type="player_money_info" name="money_info"/>
<param table="short" min="0" max="10" name="game_items"/>
*/
namespace tellalix.protocol
{
/// <summary>
/// Request message with a request object, a money object and a list of short values, of which
/// Deserialize accepts at most 10. Size, Serialize, Deserialize, Clear and MergeFrom handle the
/// fields in this order. The list goes over the wire as a uint count followed by the values, and
/// merging appends to it while the two nested objects are taken by reference.
/// </summary>
public class gc_ls_player_clan_match_attack_race_start_req : PelteRa.NET.Wave.IObjectBase 
{
    private player_request_info requestInfo_ = new player_request_info();
    private player_money_info moneyInfo_ = new player_money_info();
    /// <summary>
    /// An empty but non-null array, so Length is readable on a fresh message.
    /// </summary>
    private short[] gameItems_ = new short[0];
    public gc_ls_player_clan_match_attack_race_start_req()
    {
    }

    /// <summary>
    /// Because the new message's list is empty, the append in MergeFrom produces a separate array
    /// holding the source's values.
    /// </summary>
    public gc_ls_player_clan_match_attack_race_start_req(gc_ls_player_clan_match_attack_race_start_req from)
    {
        MergeFrom( from );
    }

    static PelteRa.NET.Wave.TypeInfo gc_ls_player_clan_match_attack_race_start_reqTypeInfo_ = new PelteRa.NET.Wave.TypeInfo( 265250369u, 1, "tellalix.protocol.gc_ls_player_clan_match_attack_race_start_req" );

    public static PelteRa.NET.Wave.TypeInfo StaticTypeInfo()
    {
        return gc_ls_player_clan_match_attack_race_start_reqTypeInfo_;
    }

    public PelteRa.NET.Wave.TypeInfo RuntimeTypeInfo()
    {
        return StaticTypeInfo();
    }

    public PelteRa.NET.Wave.IObjectBase NewInstance()
    {
        return new gc_ls_player_clan_match_attack_race_start_req();
    }

    public PelteRa.NET.Wave.IObjectBase Clone()
    {
        return new gc_ls_player_clan_match_attack_race_start_req(this);
    }

    public void Clear()
    {
        requestInfo_.Clear();
        moneyInfo_.Clear();
        // Replaces the list with an empty array, while the nested objects are cleared in place.
        System.Array.Resize<short>(ref gameItems_, 0);
        
    }

    public bool Initialized()
    {
        return true;
    }

    public int Size()
    {
        int size__ = 0;
        size__ += PelteRa.NET.Wave.Internal.Size( requestInfo_ );
        size__ += PelteRa.NET.Wave.Internal.Size( moneyInfo_ );
        // Counts 4 bytes for the uint count plus 2 bytes per value, so an empty list still costs 4
        // bytes and 10 values cost 24.
        size__ += sizeof(uint);
        size__ += sizeof(short)*gameItems_.Length;

        return size__;
    }

    public void CopyFrom(PelteRa.NET.Wave.IObjectBase from)
    {
        CopyFrom((gc_ls_player_clan_match_attack_race_start_req)from);
    }

    public void CopyFrom(gc_ls_player_clan_match_attack_race_start_req from)
    {
        // Needed because Clear runs before MergeFrom and would otherwise empty the source, which
        // is this same object.
        if(from==this)
        {
            return;
        }
        
        Clear();
        MergeFrom( from );
    }

    public void MergeFrom(PelteRa.NET.Wave.IObjectBase from)
    {
        MergeFrom((gc_ls_player_clan_match_attack_race_start_req)from);
    }

    public void MergeFrom(gc_ls_player_clan_match_attack_race_start_req from)
    {
        if(from==this)
        {
            return;
        }
        SetRequestInfo(from.GetRequestInfo());
        SetMoneyInfo(from.GetMoneyInfo());
        
        // Appends: the old length is kept as the start index, the array grows by the source's
        // length, and the source's values are copied after the existing ones.
        int src_gameItems_index_ = gameItems_.Length;
        System.Array.Resize<short>(ref gameItems_, gameItems_.Length+from.gameItems_.Length);
        System.Array.Copy(from.gameItems_, 0, gameItems_, src_gameItems_index_, from.gameItems_.Length);
    }

    public bool Serialize(System.IO.Stream stream)
    {
        System.IO.BinaryWriter writer_ = new System.IO.BinaryWriter( stream );

        if( false == PelteRa.NET.Wave.Internal.Serialize( writer_, requestInfo_ ) )
        {
            return false;
        }
        if( false == PelteRa.NET.Wave.Internal.Serialize( writer_, moneyInfo_ ) )
        {
            return false;
        }
        // The length goes first so that Deserialize can size the array before reading the values.
        uint gameItems_size_ = (uint)gameItems_.Length;
        if( false == PelteRa.NET.Wave.Internal.Serialize( writer_, gameItems_size_ ) )
        {
            return false;
        }
        for(uint i_ = 0; i_ < gameItems_size_ ; ++i_)
        {
            if( false == PelteRa.NET.Wave.Internal.Serialize( writer_, gameItems_[i_] ) )
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Reads in Serialize's order and returns false on the first failure; fields read up to that
    /// point keep their new values.
    /// </summary>
    public bool Deserialize(System.IO.Stream stream)
    {
        System.IO.BinaryReader reader_ = new System.IO.BinaryReader( stream );
        
        if(false==PelteRa.NET.Wave.Internal.Deserialize(reader_, requestInfo_))
        {
            return false;
        }
        if(false==PelteRa.NET.Wave.Internal.Deserialize(reader_, moneyInfo_))
        {
            return false;
        }
        uint gameItems_size_ = 0;
        if(false==PelteRa.NET.Wave.Internal.Deserialize(reader_, out gameItems_size_))
        {
            return false;
        }
        // Counts from 0 to 10 are accepted, while a larger one ends the read with false and leaves
        // the array as it was.
        if(gameItems_size_ > 10)
        {
            return false;
        }
        // Resizing to the read count keeps existing values in the retained slots and zero-fills
        // any added ones until the loop overwrites them.
        System.Array.Resize<short>(ref gameItems_, (int)gameItems_size_);
        for(uint i_ = 0; i_ < gameItems_size_; ++i_)
        {
            if(false==PelteRa.NET.Wave.Internal.Deserialize(reader_, out gameItems_[i_]))
            {
                return false;
            }
        }

        return true;
    }

    public player_request_info GetRequestInfo()
    {
        return requestInfo_;
    }

    public void SetRequestInfo(player_request_info value)
    {
        requestInfo_ = value;
    }

    public player_money_info GetMoneyInfo()
    {
        return moneyInfo_;
    }

    public void SetMoneyInfo(player_money_info value)
    {
        moneyInfo_ = value;
    }

    /// <summary>
    /// Gives out the backing array, which stops tracking the message once AddGameItems or Clear
    /// swaps in a new array.
    /// </summary>
    public short[] GetGameItems()
    {
        return gameItems_;
    }

    public short GetGameItems(int index)
    {
        return gameItems_[index];
    }

    /// <summary>
    /// Changes an existing entry and throws IndexOutOfRangeException for an index at or past
    /// Length.
    /// </summary>
    public void SetGameItems(int index, short value)
    {
        gameItems_[index] = value;
    }

    /// <summary>
    /// Keeps the caller's array as the backing store; a null here makes Size throw
    /// NullReferenceException when it reads Length.
    /// </summary>
    public void SetGameItems(short[] value)
    {
        gameItems_ = value;
    }

    /// <summary>
    /// Each call copies the whole array into one a slot longer. For example, adding to an empty
    /// list gives length 1 with value at index 0.
    /// </summary>
    public void AddGameItems(short value)
    {
        System.Array.Resize<short>(ref gameItems_, gameItems_.Length+1);
        gameItems_[gameItems_.Length-1] = value;
    }
}
}
