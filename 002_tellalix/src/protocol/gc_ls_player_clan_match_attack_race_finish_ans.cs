/* 클랜전 공격 매치 결과 */
/*
<param type="s" name="$(local_varname)"/>
<param type="short" name="result"/>
<param type="player_answer_info" name="answer_info"/>
<param type="player_money_info" name="money_info"/>
*/
namespace tellalix.protocol
{
/// <summary>
/// Answer message with a short result code, an answer object and a money object. Size, Serialize,
/// Deserialize, Clear and MergeFrom all walk these three fields in the same order, and that order
/// fixes the byte layout.
/// </summary>
public class gc_ls_player_clan_match_attack_race_finish_ans : PelteRa.NET.Wave.IObjectBase 
{
    private short result_;
    private player_answer_info answerInfo_ = new player_answer_info();
    private player_money_info moneyInfo_ = new player_money_info();
    public gc_ls_player_clan_match_attack_race_finish_ans()
    {
    }

    /// <summary>
    /// Starts from empty nested objects, then takes the source's result and its nested references
    /// through MergeFrom.
    /// </summary>
    public gc_ls_player_clan_match_attack_race_finish_ans(gc_ls_player_clan_match_attack_race_finish_ans from)
    {
        MergeFrom( from );
    }

    /// <summary>
    /// One static type descriptor serves all instances and is returned by both StaticTypeInfo and
    /// RuntimeTypeInfo.
    /// </summary>
    static PelteRa.NET.Wave.TypeInfo gc_ls_player_clan_match_attack_race_finish_ansTypeInfo_ = new PelteRa.NET.Wave.TypeInfo( 99605011u, 1, "tellalix.protocol.gc_ls_player_clan_match_attack_race_finish_ans" );

    public static PelteRa.NET.Wave.TypeInfo StaticTypeInfo()
    {
        return gc_ls_player_clan_match_attack_race_finish_ansTypeInfo_;
    }

    public PelteRa.NET.Wave.TypeInfo RuntimeTypeInfo()
    {
        return StaticTypeInfo();
    }

    /// <summary>
    /// Factory used through the interface; it gives an empty message of this class with default
    /// fields.
    /// </summary>
    public PelteRa.NET.Wave.IObjectBase NewInstance()
    {
        return new gc_ls_player_clan_match_attack_race_finish_ans();
    }

    public PelteRa.NET.Wave.IObjectBase Clone()
    {
        return new gc_ls_player_clan_match_attack_race_finish_ans(this);
    }

    /// <summary>
    /// Sets result_ to 0 and clears the two nested objects in place.
    /// </summary>
    public void Clear()
    {
        result_ = 0;
        answerInfo_.Clear();
        moneyInfo_.Clear();
    }

    public bool Initialized()
    {
        return true;
    }

    /// <summary>
    /// The sum of the three fields' encoded sizes, matching what Serialize writes.
    /// </summary>
    public int Size()
    {
        int size__ = 0;
        size__ += PelteRa.NET.Wave.Internal.Size( result_ );
        size__ += PelteRa.NET.Wave.Internal.Size( answerInfo_ );
        size__ += PelteRa.NET.Wave.Internal.Size( moneyInfo_ );

        return size__;
    }

    public void CopyFrom(PelteRa.NET.Wave.IObjectBase from)
    {
        CopyFrom((gc_ls_player_clan_match_attack_race_finish_ans)from);
    }

    public void CopyFrom(gc_ls_player_clan_match_attack_race_finish_ans from)
    {
        // A self-copy returns early, because Clear would empty the fields before MergeFrom reads
        // them.
        if(from==this)
        {
            return;
        }
        
        Clear();
        MergeFrom( from );
    }

    public void MergeFrom(PelteRa.NET.Wave.IObjectBase from)
    {
        MergeFrom((gc_ls_player_clan_match_attack_race_finish_ans)from);
    }

    /// <summary>
    /// Replaces every field. The answer and money objects become the same instances as in the
    /// source, not copies of them.
    /// </summary>
    public void MergeFrom(gc_ls_player_clan_match_attack_race_finish_ans from)
    {
        if(from==this)
        {
            return;
        }
        SetResult(from.GetResult());
        SetAnswerInfo(from.GetAnswerInfo());
        SetMoneyInfo(from.GetMoneyInfo());
    }

    /// <summary>
    /// Any field whose write fails ends the method with false; bytes written before that point
    /// remain in the stream.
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

        return true;
    }

    /// <summary>
    /// Reading stops with false at the first failed field, so after a failure the message holds a
    /// mix of new and old values.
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

    /// <summary>
    /// Returns the stored money object itself, so changes made through it show up in this message.
    /// </summary>
    public player_money_info GetMoneyInfo()
    {
        return moneyInfo_;
    }

    /// <summary>
    /// Storing null here makes a later Clear throw NullReferenceException.
    /// </summary>
    public void SetMoneyInfo(player_money_info value)
    {
        moneyInfo_ = value;
    }
}
}
