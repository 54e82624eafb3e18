/* 클랜전 공격 매치 결과 */
/*
<param type="s" name="$(local_varname)"/>
<param type="player_request_info" name="request_info"/>
<param type="player_money_info" name="money_info"/>
<param object="player_ghost_play_table_info" name="ghost_table_info"/>
*/
namespace tellalix.protocol
{
/// <summary>
/// Request message holding a request object, a money object and a ghost table object, with no
/// result code. The three fields are sized, written, read, cleared and merged in this same order,
/// and Serialize and Deserialize must stay in step for the bytes to round-trip.
/// </summary>
public class gc_ls_player_clan_match_attack_race_finish_req : PelteRa.NET.Wave.IObjectBase 
{
    private player_request_info requestInfo_ = new player_request_info();
    private player_money_info moneyInfo_ = new player_money_info();
    private player_ghost_play_table_info ghostTableInfo_ = new player_ghost_play_table_info();
    /// <summary>
    /// The parameterless constructor keeps the empty nested objects set up by the field
    /// initialisers.
    /// </summary>
    public gc_ls_player_clan_match_attack_race_finish_req()
    {
    }

    public gc_ls_player_clan_match_attack_race_finish_req(gc_ls_player_clan_match_attack_race_finish_req from)
    {
        MergeFrom( from );
    }

    /// <summary>
    /// Static descriptor shared by all instances; its arguments are used as given.
    /// </summary>
    static PelteRa.NET.Wave.TypeInfo gc_ls_player_clan_match_attack_race_finish_reqTypeInfo_ = new PelteRa.NET.Wave.TypeInfo( 99608193u, 1, "tellalix.protocol.gc_ls_player_clan_match_attack_race_finish_req" );

    public static PelteRa.NET.Wave.TypeInfo StaticTypeInfo()
    {
        return gc_ls_player_clan_match_attack_race_finish_reqTypeInfo_;
    }

    public PelteRa.NET.Wave.TypeInfo RuntimeTypeInfo()
    {
        return StaticTypeInfo();
    }

    public PelteRa.NET.Wave.IObjectBase NewInstance()
    {
        return new gc_ls_player_clan_match_attack_race_finish_req();
    }

    /// <summary>
    /// The clone refers to the same three nested objects as this message.
    /// </summary>
    public PelteRa.NET.Wave.IObjectBase Clone()
    {
        return new gc_ls_player_clan_match_attack_race_finish_req(this);
    }

    /// <summary>
    /// There is no scalar field here, so clearing means clearing each nested object in place.
    /// </summary>
    public void Clear()
    {
        requestInfo_.Clear();
        moneyInfo_.Clear();
        ghostTableInfo_.Clear();
    }

    /// <summary>
    /// Returns true unconditionally.
    /// </summary>
    public bool Initialized()
    {
        return true;
    }

    /// <summary>
    /// Adds up the three fields' encoded sizes in the order Serialize writes them.
    /// </summary>
    public int Size()
    {
        int size__ = 0;
        size__ += PelteRa.NET.Wave.Internal.Size( requestInfo_ );
        size__ += PelteRa.NET.Wave.Internal.Size( moneyInfo_ );
        size__ += PelteRa.NET.Wave.Internal.Size( ghostTableInfo_ );

        return size__;
    }

    public void CopyFrom(PelteRa.NET.Wave.IObjectBase from)
    {
        CopyFrom((gc_ls_player_clan_match_attack_race_finish_req)from);
    }

    /// <summary>
    /// Returns early on a self-copy so that Clear does not empty the source before MergeFrom reads
    /// it.
    /// </summary>
    public void CopyFrom(gc_ls_player_clan_match_attack_race_finish_req from)
    {
        if(from==this)
        {
            return;
        }
        
        Clear();
        MergeFrom( from );
    }

    public void MergeFrom(PelteRa.NET.Wave.IObjectBase from)
    {
        MergeFrom((gc_ls_player_clan_match_attack_race_finish_req)from);
    }

    /// <summary>
    /// Replaces all three fields with the source's instances, so both messages then share them.
    /// </summary>
    public void MergeFrom(gc_ls_player_clan_match_attack_race_finish_req from)
    {
        if(from==this)
        {
            return;
        }
        SetRequestInfo(from.GetRequestInfo());
        SetMoneyInfo(from.GetMoneyInfo());
        SetGhostTableInfo(from.GetGhostTableInfo());
    }

    /// <summary>
    /// Writes the request, money and ghost table in that order, returning false at the first failed
    /// write.
    /// </summary>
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
        if( false == PelteRa.NET.Wave.Internal.Serialize( writer_, ghostTableInfo_ ) )
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Fills the existing nested objects in the same order; a false return leaves the fields read
    /// before the failure already updated.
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
        if(false==PelteRa.NET.Wave.Internal.Deserialize(reader_, ghostTableInfo_))
        {
            return false;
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
    /// Hands out the stored ghost table object itself, not a copy.
    /// </summary>
    public player_ghost_play_table_info GetGhostTableInfo()
    {
        return ghostTableInfo_;
    }

    /// <summary>
    /// Stores the reference as given; a null stored here makes a later Clear throw
    /// NullReferenceException.
    /// </summary>
    public void SetGhostTableInfo(player_ghost_play_table_info value)
    {
        ghostTableInfo_ = value;
    }
}
}
