/* 클랜전 공격 매치 신청 */
/*
<param type="s" name="$(local_varname)"/>
<param type="short" name="result"/>
<param type="player_answer_info" name="answer_info"/>
<param type="player_money_info" name="money_info"/>
<param object="player_car_table_info" name="car_table_info"/>
<param object="player_ghost_play_table_info" name="ghost_table_info"/>
<param object="game_car_level_stat_info" name="car_level_stat_info"/>
<param table="short" min="0" max="10" name="game_items"/>
*/
namespace tellalix.protocol
{
/// <summary>
/// Answer message with a short result code, five nested objects and a list of short values, all
/// kept in one order across Size, Serialize, Deserialize, Clear and MergeFrom. The list is written
/// as a uint count followed by each value, and Deserialize rejects a count above 10. MergeFrom
/// shares the nested objects by reference, but it appends the list element by element into this
/// message's own array.
/// </summary>
public class gc_ls_player_clan_match_attack_race_start_ans : PelteRa.NET.Wave.IObjectBase 
{
    private short result_;
    private player_answer_info answerInfo_ = new player_answer_info();
    private player_money_info moneyInfo_ = new player_money_info();
    private player_car_table_info carTableInfo_ = new player_car_table_info();
    private player_ghost_play_table_info ghostTableInfo_ = new player_ghost_play_table_info();
    private game_car_level_stat_info carLevelStatInfo_ = new game_car_level_stat_info();
    /// <summary>
    /// Starts as an empty array, never null, so Size and Serialize can read Length on a new
    /// message.
    /// </summary>
    private short[] gameItems_ = new short[0];
    public gc_ls_player_clan_match_attack_race_start_ans()
    {
    }

    /// <summary>
    /// The new object's list is empty, so the append in MergeFrom leaves it with an exact copy of
    /// the source's values in a separate array.
    /// </summary>
    public gc_ls_player_clan_match_attack_race_start_ans(gc_ls_player_clan_match_attack_race_start_ans from)
    {
        MergeFrom( from );
    }

    static PelteRa.NET.Wave.TypeInfo gc_ls_player_clan_match_attack_race_start_ansTypeInfo_ = new PelteRa.NET.Wave.TypeInfo( 265247443u, 1, "tellalix.protocol.gc_ls_player_clan_match_attack_race_start_ans" );

    public static PelteRa.NET.Wave.TypeInfo StaticTypeInfo()
    {
        return gc_ls_player_clan_match_attack_race_start_ansTypeInfo_;
    }

    public PelteRa.NET.Wave.TypeInfo RuntimeTypeInfo()
    {
        return StaticTypeInfo();
    }

    public PelteRa.NET.Wave.IObjectBase NewInstance()
    {
        return new gc_ls_player_clan_match_attack_race_start_ans();
    }

    /// <summary>
    /// The clone gets its own array for the list but shares the nested objects with this message.
    /// </summary>
    public PelteRa.NET.Wave.IObjectBase Clone()
    {
        return new gc_ls_player_clan_match_attack_race_start_ans(this);
    }

    public void Clear()
    {
        result_ = 0;
        answerInfo_.Clear();
        moneyInfo_.Clear();
        carTableInfo_.Clear();
        ghostTableInfo_.Clear();
        carLevelStatInfo_.Clear();
        // Resizing to 0 swaps in an empty array when the list was non-empty; any array handed out
        // earlier by GetGameItems keeps its old values.
        System.Array.Resize<short>(ref gameItems_, 0);
        
    }

    public bool Initialized()
    {
        return true;
    }

    public int Size()
    {
        int size__ = 0;
        size__ += PelteRa.NET.Wave.Internal.Size( result_ );
        size__ += PelteRa.NET.Wave.Internal.Size( answerInfo_ );
        size__ += PelteRa.NET.Wave.Internal.Size( moneyInfo_ );
        size__ += PelteRa.NET.Wave.Internal.Size( carTableInfo_ );
        size__ += PelteRa.NET.Wave.Internal.Size( ghostTableInfo_ );
        size__ += PelteRa.NET.Wave.Internal.Size( carLevelStatInfo_ );
        // Adds 4 bytes for the uint count plus 2 bytes per entry. For example, 3 items make the
        // list part 4 + 2*3 = 10 bytes.
        size__ += sizeof(uint);
        size__ += sizeof(short)*gameItems_.Length;

        return size__;
    }

    public void CopyFrom(PelteRa.NET.Wave.IObjectBase from)
    {
        CopyFrom((gc_ls_player_clan_match_attack_race_start_ans)from);
    }

    public void CopyFrom(gc_ls_player_clan_match_attack_race_start_ans from)
    {
        // A self-copy returns early; without this, Clear would empty the list and nested fields
        // before MergeFrom reads them.
        if(from==this)
        {
            return;
        }
        
        Clear();
        MergeFrom( from );
    }

    public void MergeFrom(PelteRa.NET.Wave.IObjectBase from)
    {
        MergeFrom((gc_ls_player_clan_match_attack_race_start_ans)from);
    }

    /// <summary>
    /// The scalar and nested fields are replaced, while the list is appended to rather than
    /// replaced.
    /// </summary>
    public void MergeFrom(gc_ls_player_clan_match_attack_race_start_ans from)
    {
        if(from==this)
        {
            return;
        }
        SetResult(from.GetResult());
        SetAnswerInfo(from.GetAnswerInfo());
        SetMoneyInfo(from.GetMoneyInfo());
        SetCarTableInfo(from.GetCarTableInfo());
        SetGhostTableInfo(from.GetGhostTableInfo());
        SetCarLevelStatInfo(from.GetCarLevelStatInfo());
        
        // With 2 items here and 3 in from, the array grows to 5 and the source values land at
        // positions 2 to 4. Because merging appends, CopyFrom depends on Clear emptying the list
        // first.
        int src_gameItems_index_ = gameItems_.Length;
        System.Array.Resize<short>(ref gameItems_, gameItems_.Length+from.gameItems_.Length);
        System.Array.Copy(from.gameItems_, 0, gameItems_, src_gameItems_index_, from.gameItems_.Length);
    }

    /// <summary>
    /// Fields go out in declaration order, and the first failed write returns false.
    /// </summary>
    public bool Serialize(System.IO.Stream stream)
    {
        System.IO.BinaryWriter writer_ = new System.IO.BinaryWriter( stream );

        if( false == PelteRa.NET.Wave.Internal.Serialize( writer_, result_ ) )
        {
            return false;
        }
        if( false == PelteRa.NET.Wave.Internal.Serialize( writer_, answerInfo_ ) )
        {
            return false;
        }
        if( false == PelteRa.NET.Wave.Internal.Serialize( writer_, moneyInfo_ ) )
        {
            return false;
        }
        if( false == PelteRa.NET.Wave.Internal.Serialize( writer_, carTableInfo_ ) )
        {
            return false;
        }
        if( false == PelteRa.NET.Wave.Internal.Serialize( writer_, ghostTableInfo_ ) )
        {
            return false;
        }
        if( false == PelteRa.NET.Wave.Internal.Serialize( writer_, carLevelStatInfo_ ) )
        {
            return false;
        }
        // The count is written first, as a uint, so the reader knows how many shorts follow.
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
    /// Reads in the order Serialize writes and returns false at the first failure, with the fields
    /// read before it already overwritten.
    /// </summary>
    public bool Deserialize(System.IO.Stream stream)
    {
        System.IO.BinaryReader reader_ = new System.IO.BinaryReader( stream );
        
        if(false==PelteRa.NET.Wave.Internal.Deserialize(reader_, out result_))
        {
            return false;
        }
        if(false==PelteRa.NET.Wave.Internal.Deserialize(reader_, answerInfo_))
        {
            return false;
        }
        if(false==PelteRa.NET.Wave.Internal.Deserialize(reader_, moneyInfo_))
        {
            return false;
        }
        if(false==PelteRa.NET.Wave.Internal.Deserialize(reader_, carTableInfo_))
        {
            return false;
        }
        if(false==PelteRa.NET.Wave.Internal.Deserialize(reader_, ghostTableInfo_))
        {
            return false;
        }
        if(false==PelteRa.NET.Wave.Internal.Deserialize(reader_, carLevelStatInfo_))
        {
            return false;
        }
        uint gameItems_size_ = 0;
        if(false==PelteRa.NET.Wave.Internal.Deserialize(reader_, out gameItems_size_))
        {
            return false;
        }
        // A count above 10 is refused before the array is resized, so the list keeps its previous
        // contents; a count of 0 yields an empty array.
        if(gameItems_size_ > 10)
        {
            return false;
        }
        // The array takes exactly the read count. Entries still in range keep their old values
        // until overwritten, and new slots start at 0; if a read fails partway, the remaining
        // slots keep those values.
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

    public short GetResult()
    {
        return result_;
    }

    public void SetResult(short value)
    {
        result_ = value;
    }

    public player_answer_info GetAnswerInfo()
    {
        return answerInfo_;
    }

    public void SetAnswerInfo(player_answer_info value)
    {
        answerInfo_ = value;
    }

    public player_money_info GetMoneyInfo()
    {
        return moneyInfo_;
    }

    public void SetMoneyInfo(player_money_info value)
    {
        moneyInfo_ = value;
    }

    public player_car_table_info GetCarTableInfo()
    {
        return carTableInfo_;
    }

    public void SetCarTableInfo(player_car_table_info value)
    {
        carTableInfo_ = value;
    }

    public player_ghost_play_table_info GetGhostTableInfo()
    {
        return ghostTableInfo_;
    }

    public void SetGhostTableInfo(player_ghost_play_table_info value)
    {
        ghostTableInfo_ = value;
    }

    public game_car_level_stat_info GetCarLevelStatInfo()
    {
        return carLevelStatInfo_;
    }

    public void SetCarLevelStatInfo(game_car_level_stat_info value)
    {
        carLevelStatInfo_ = value;
    }

    /// <summary>
    /// Returns the array itself, so editing its elements changes the message. After AddGameItems,
    /// or Clear on a non-empty list, the message uses a new array and this reference no longer
    /// follows it.
    /// </summary>
    public short[] GetGameItems()
    {
        return gameItems_;
    }

    /// <summary>
    /// An index outside 0 to Length-1 throws IndexOutOfRangeException.
    /// </summary>
    public short GetGameItems(int index)
    {
        return gameItems_[index];
    }

    /// <summary>
    /// Overwrites an existing entry only and cannot grow the list; an index at or past Length
    /// throws IndexOutOfRangeException.
    /// </summary>
    public void SetGameItems(int index, short value)
    {
        gameItems_[index] = value;
    }

    /// <summary>
    /// Stores the caller's array itself, so later changes to it show in the message. A null here
    /// makes Size throw NullReferenceException when it reads Length.
    /// </summary>
    public void SetGameItems(short[] value)
    {
        gameItems_ = value;
    }

    /// <summary>
    /// Grows the array by one, copying it on every call, and puts value in the new last slot. For
    /// example, a list of 2 becomes 3 with value at index 2.
    /// </summary>
    public void AddGameItems(short value)
    {
        System.Array.Resize<short>(ref gameItems_, gameItems_.Length+1);
        gameItems_[gameItems_.Length-1] = value;
    }
}
}
