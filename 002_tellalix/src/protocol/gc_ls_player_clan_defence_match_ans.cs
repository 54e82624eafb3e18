/* 클랜전 수비 매치 */
/*
<param type="s" name="$(local_varname)"/>
<param type="short" name="result"/>
<param type="player_answer_info" name="answer_info"/>
<param type="clan_simple_info" name="clan1_info"/>
<param type="clan_simple_info" name="clan2_info"/>
<param type="game_clan_match_race_info" name="race_info"/>
<param type="clan_match_defence_list_info" name="info_list"/>
*/
namespace tellalix.protocol
{
/// <summary>
/// Response message carrying a short result code followed by five nested objects. The six fields
/// move in one fixed order that Size, Serialize, Deserialize, Clear and MergeFrom all repeat, so a
/// field that is added or moved must change in all five places together or the byte layout stops
/// round-tripping.
/// </summary>
public class gc_ls_player_clan_defence_match_ans : PelteRa.NET.Wave.IObjectBase 
{
    private short result_;
    /// <summary>
    /// Each nested field starts as a fresh empty instance, so Clear, Size and Serialize can call
    /// into it on a newly built message without a null check.
    /// </summary>
    private player_answer_info answerInfo_ = new player_answer_info();
    private clan_simple_info clan1Info_ = new clan_simple_info();
    private clan_simple_info clan2Info_ = new clan_simple_info();
    private game_clan_match_race_info raceInfo_ = new game_clan_match_race_info();
    private clan_match_defence_list_info infoList_ = new clan_match_defence_list_info();
    public gc_ls_player_clan_defence_match_ans()
    {
    }

    /// <summary>
    /// Copy constructor: the new object begins with its default fields, and MergeFrom then points
    /// them at the source's nested objects.
    /// </summary>
    public gc_ls_player_clan_defence_match_ans(gc_ls_player_clan_defence_match_ans from)
    {
        MergeFrom( from );
    }

    /// <summary>
    /// Shared by every instance of the class; its constructor arguments are used exactly as given
    /// and are not interpreted here.
    /// </summary>
    static PelteRa.NET.Wave.TypeInfo gc_ls_player_clan_defence_match_ansTypeInfo_ = new PelteRa.NET.Wave.TypeInfo( 100194675u, 1, "tellalix.protocol.gc_ls_player_clan_defence_match_ans" );

    public static PelteRa.NET.Wave.TypeInfo StaticTypeInfo()
    {
        return gc_ls_player_clan_defence_match_ansTypeInfo_;
    }

    /// <summary>
    /// Returns the same static object as StaticTypeInfo, so code holding only the interface still
    /// gets this class's type info.
    /// </summary>
    public PelteRa.NET.Wave.TypeInfo RuntimeTypeInfo()
    {
        return StaticTypeInfo();
    }

    public PelteRa.NET.Wave.IObjectBase NewInstance()
    {
        return new gc_ls_player_clan_defence_match_ans();
    }

    /// <summary>
    /// The clone shares its nested objects with the original, because the copy constructor goes
    /// through MergeFrom and the setters store references.
    /// </summary>
    public PelteRa.NET.Wave.IObjectBase Clone()
    {
        return new gc_ls_player_clan_defence_match_ans(this);
    }

    /// <summary>
    /// Resets in place: result_ goes to 0 and each nested object clears itself, so the same
    /// instances are kept rather than new ones allocated.
    /// </summary>
    public void Clear()
    {
        result_ = 0;
        answerInfo_.Clear();
        clan1Info_.Clear();
        clan2Info_.Clear();
        raceInfo_.Clear();
        infoList_.Clear();
    }

    /// <summary>
    /// Always reports true; this message has no required field to check.
    /// </summary>
    public bool Initialized()
    {
        return true;
    }

    /// <summary>
    /// The total is the sum of each field's encoded size, over the same fields that Serialize
    /// writes.
    /// </summary>
    public int Size()
    {
        int size__ = 0;
        size__ += PelteRa.NET.Wave.Internal.Size( result_ );
        size__ += PelteRa.NET.Wave.Internal.Size( answerInfo_ );
        size__ += PelteRa.NET.Wave.Internal.Size( clan1Info_ );
        size__ += PelteRa.NET.Wave.Internal.Size( clan2Info_ );
        size__ += PelteRa.NET.Wave.Internal.Size( raceInfo_ );
        size__ += PelteRa.NET.Wave.Internal.Size( infoList_ );

        return size__;
    }

    public void CopyFrom(PelteRa.NET.Wave.IObjectBase from)
    {
        // The cast throws InvalidCastException when from is a different message type.
        CopyFrom((gc_ls_player_clan_defence_match_ans)from);
    }

    public void CopyFrom(gc_ls_player_clan_defence_match_ans from)
    {
        // Copying onto itself returns early; otherwise Clear would wipe the data before MergeFrom
        // could read it.
        if(from==this)
        {
            return;
        }
        
        Clear();
        MergeFrom( from );
    }

    public void MergeFrom(PelteRa.NET.Wave.IObjectBase from)
    {
        MergeFrom((gc_ls_player_clan_defence_match_ans)from);
    }

    /// <summary>
    /// Overwrites every field with the source's value. For the nested objects it takes the source's
    /// instances themselves, so afterwards both messages share them and a change made through one
    /// is seen by the other.
    /// </summary>
    public void MergeFrom(gc_ls_player_clan_defence_match_ans from)
    {
        // Merging with itself would only reassign each field to its own value, so the early return
        // skips that work.
        if(from==this)
        {
            return;
        }
        SetResult(from.GetResult());
        SetAnswerInfo(from.GetAnswerInfo());
        SetClan1Info(from.GetClan1Info());
        SetClan2Info(from.GetClan2Info());
        SetRaceInfo(from.GetRaceInfo());
        SetInfoList(from.GetInfoList());
    }

    /// <summary>
    /// Writes the fields in declaration order and returns false at the first one the library
    /// reports as failed; bytes for fields written before that point stay in the stream.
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
        if( false == PelteRa.NET.Wave.Internal.Serialize( writer_, clan1Info_ ) )
        {
            return false;
        }
        if( false == PelteRa.NET.Wave.Internal.Serialize( writer_, clan2Info_ ) )
        {
            return false;
        }
        if( false == PelteRa.NET.Wave.Internal.Serialize( writer_, raceInfo_ ) )
        {
            return false;
        }
        if( false == PelteRa.NET.Wave.Internal.Serialize( writer_, infoList_ ) )
        {
            return false;
        }

        return true;
    }

    public bool Deserialize(System.IO.Stream stream)
    {
        // Reads back in the same order that Serialize writes. A failure returns false at once,
        // leaving fields read earlier already overwritten and later fields holding their old
        // values.
        System.IO.BinaryReader reader_ = new System.IO.BinaryReader( stream );
        
        if(false==PelteRa.NET.Wave.Internal.Deserialize(reader_, out result_))
        {
            return false;
        }
        // The existing nested object is passed in to be filled; the field itself is not reassigned
        // here.
        if(false==PelteRa.NET.Wave.Internal.Deserialize(reader_, answerInfo_))
        {
            return false;
        }
        if(false==PelteRa.NET.Wave.Internal.Deserialize(reader_, clan1Info_))
        {
            return false;
        }
        if(false==PelteRa.NET.Wave.Internal.Deserialize(reader_, clan2Info_))
        {
            return false;
        }
        if(false==PelteRa.NET.Wave.Internal.Deserialize(reader_, raceInfo_))
        {
            return false;
        }
        if(false==PelteRa.NET.Wave.Internal.Deserialize(reader_, infoList_))
        {
            return false;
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

    /// <summary>
    /// Returns the live nested object, not a copy, so edits made through it change this message.
    /// </summary>
    public player_answer_info GetAnswerInfo()
    {
        return answerInfo_;
    }

    /// <summary>
    /// Stores the given reference. Passing null makes a later Clear throw NullReferenceException,
    /// because Clear calls Clear on each nested field.
    /// </summary>
    public void SetAnswerInfo(player_answer_info value)
    {
        answerInfo_ = value;
    }

    public clan_simple_info GetClan1Info()
    {
        return clan1Info_;
    }

    public void SetClan1Info(clan_simple_info value)
    {
        clan1Info_ = value;
    }

    public clan_simple_info GetClan2Info()
    {
        return clan2Info_;
    }

    public void SetClan2Info(clan_simple_info value)
    {
        clan2Info_ = value;
    }

    public game_clan_match_race_info GetRaceInfo()
    {
        return raceInfo_;
    }

    public void SetRaceInfo(game_clan_match_race_info value)
    {
        raceInfo_ = value;
    }

    public clan_match_defence_list_info GetInfoList()
    {
        return infoList_;
    }

    public void SetInfoList(clan_match_defence_list_info value)
    {
        infoList_ = value;
    }

}
}
