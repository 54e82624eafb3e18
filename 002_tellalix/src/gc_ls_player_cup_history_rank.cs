#pragma warning disable 1591

using System;
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix
{
namespace protocol
{    
using MessageHandler = System.Action<System.IO.Stream>;
using uint8 = System.Byte;
using uint16 = System.UInt16;
using uint32 = System.UInt32;
using uint64 = System.UInt64;
using int8 = System.SByte;
using int16 = System.Int16;
using int32 = System.Int32;
using int64 = System.Int64;
using float32 = System.Single;
using float64 = System.Double;

/// <summary>
/// Request message with two parts; on the wire it is the request info followed by the money info,
/// with nothing written before them.
/// </summary>
public class gc_ls_player_cup_history_rank_summary_req : IObjectBase
{
    public gc_ls_player_cup_history_rank_summary_req() {}
    /// <summary>
    /// Builds the copy by calling MergeFrom on a freshly initialised instance, so a copy ends up
    /// with exactly what the setters store from the source.
    /// </summary>
    public gc_ls_player_cup_history_rank_summary_req(gc_ls_player_cup_history_rank_summary_req from)
    {
        MergeFrom(from);
    }

    /// <summary>
    /// One TypeInfo per class, shared by every instance; its name string matches this class's full
    /// namespace-qualified name, and the number differs between classes.
    /// </summary>
    static TypeInfo gc_ls_player_cup_history_rank_summary_reqTypeInfo_ = 	
        new TypeInfo(238836097, 1, "tellalix.protocol.gc_ls_player_cup_history_rank_summary_req");

    public static TypeInfo StaticTypeInfo() { return gc_ls_player_cup_history_rank_summary_reqTypeInfo_; }
	public TypeInfo RuntimeTypeInfo() { return StaticTypeInfo(); }
	/// <summary>
	/// Lets code that holds only an IObjectBase create a blank object of the same concrete type,
	/// for example as a target to Deserialize into.
	/// </summary>
	public IObjectBase NewInstance() { return new gc_ls_player_cup_history_rank_summary_req(); }
    public IObjectBase Clone() { return new gc_ls_player_cup_history_rank_summary_req(this); }
    
    /// <summary>
    /// Clears the nested objects in place rather than replacing them, so the fields stay non-null
    /// and Serialize still works afterwards.
    /// </summary>
    public void Clear()
    {

        requestInfo_.Clear();

        moneyInfo_.Clear();

    }

    /// <summary>
    /// Nothing here is required or optional, so there is no check to make and the method returns
    /// true.
    /// </summary>
    public bool Initialized()
    {
        return true;
    }

    /// <summary>
    /// Adds the size of each field in the order Serialize writes them; for example, if the request
    /// info measures 12 and the money info 8, this returns 20. A field added to Serialize must also
    /// be added here.
    /// </summary>
    public int Size()
    {
        int t_ = 0;

        t_ += Internal.Size(requestInfo_);

        t_ += Internal.Size(moneyInfo_);

        return t_;
    }

    public void CopyFrom(IObjectBase from)
    {
        // The explicit cast throws InvalidCastException when given an IObjectBase of another
        // message type; it does not convert between them.
        CopyFrom((gc_ls_player_cup_history_rank_summary_req)from);
    }

    /// <summary>
    /// The self check must come before Clear, because clearing first would wipe the source it is
    /// about to copy. A null source gets past the check, so the target is cleared and then
    /// MergeFrom throws NullReferenceException.
    /// </summary>
    public void CopyFrom(gc_ls_player_cup_history_rank_summary_req from)
    {
        if(from == this) { return; }
        Clear();
        MergeFrom(from);
    }

    public void MergeFrom(IObjectBase from)
    {
        MergeFrom((gc_ls_player_cup_history_rank_summary_req)from);
    }

    /// <summary>
    /// Replaces every field with the source's value through the setters; nothing is merged field by
    /// field, so despite the name this has the same effect as a copy.
    /// </summary>
    public void MergeFrom(gc_ls_player_cup_history_rank_summary_req from)
    {
        if(from == this) return;

        SetRequestInfo(from.GetRequestInfo());
        SetMoneyInfo(from.GetMoneyInfo());
    }

    /// <summary>
    /// Writes the fields in declaration order and stops at the first helper that reports failure;
    /// bytes written before that point stay in the stream. The writer is never disposed, so the
    /// caller's stream remains open.
    /// </summary>
    public bool Serialize(System.IO.Stream stream)
    {
        BinaryWriter writer = new BinaryWriter(stream);

        if(!Internal.Serialize(writer, requestInfo_)) { return false; }
        if(!Internal.Serialize(writer, moneyInfo_)) { return false; }
        return true;
    }

    /// <summary>
    /// Reads the fields in the same order Serialize writes them. A failure part way through returns
    /// false with the earlier fields already overwritten, so the object can then hold a mix of new
    /// and old data.
    /// </summary>
    public bool Deserialize(System.IO.Stream stream)
    {
        BinaryReader reader = new BinaryReader(stream);

        if(!Internal.Deserialize(reader, requestInfo_)) { return false; }
        if(!Internal.Deserialize(reader, moneyInfo_)) { return false; }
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
    /// Both fields start as new objects, so a default-constructed message can be cleared, measured
    /// or serialized without a null check.
    /// </summary>
    private player_request_info requestInfo_ = new player_request_info();

    private player_money_info moneyInfo_ = new player_money_info();

};



/// <summary>
/// Answer message: the int16 result code comes first, then the answer info, then the summary table.
/// </summary>
public class gc_ls_player_cup_history_rank_summary_ans : IObjectBase
{
    public gc_ls_player_cup_history_rank_summary_ans() {}
    public gc_ls_player_cup_history_rank_summary_ans(gc_ls_player_cup_history_rank_summary_ans from)
    {
        MergeFrom(from);
    }

    static TypeInfo gc_ls_player_cup_history_rank_summary_ansTypeInfo_ = 	
        new TypeInfo(238839571, 1, "tellalix.protocol.gc_ls_player_cup_history_rank_summary_ans");

    public static TypeInfo StaticTypeInfo() { return gc_ls_player_cup_history_rank_summary_ansTypeInfo_; }
	public TypeInfo RuntimeTypeInfo() { return StaticTypeInfo(); }
	public IObjectBase NewInstance() { return new gc_ls_player_cup_history_rank_summary_ans(); }
    public IObjectBase Clone() { return new gc_ls_player_cup_history_rank_summary_ans(this); }
    
    public void Clear()
    {

        // Clear sets the result code to zero, the same value a new instance starts with.
        result_ = (int16)0;

        answerInfo_.Clear();

        historySummaryTable_.Clear();

    }

    public bool Initialized()
    {
        return true;
    }

    /// <summary>
    /// Counts the result code along with the two nested objects; with hypothetical sizes of 2, 10
    /// and 30, the total is 42.
    /// </summary>
    public int Size()
    {
        int t_ = 0;

        t_ += Internal.Size(result_);

        t_ += Internal.Size(answerInfo_);

        t_ += Internal.Size(historySummaryTable_);

        return t_;
    }

    public void CopyFrom(IObjectBase from)
    {
        CopyFrom((gc_ls_player_cup_history_rank_summary_ans)from);
    }

    public void CopyFrom(gc_ls_player_cup_history_rank_summary_ans from)
    {
        if(from == this) { return; }
        Clear();
        MergeFrom(from);
    }

    public void MergeFrom(IObjectBase from)
    {
        MergeFrom((gc_ls_player_cup_history_rank_summary_ans)from);
    }

    /// <summary>
    /// Copies the result value and the two nested objects in the same order the fields are
    /// serialized.
    /// </summary>
    public void MergeFrom(gc_ls_player_cup_history_rank_summary_ans from)
    {
        if(from == this) return;

        SetResult(from.GetResult());
        SetAnswerInfo(from.GetAnswerInfo());
        SetHistorySummaryTable(from.GetHistorySummaryTable());
    }

    public bool Serialize(System.IO.Stream stream)
    {
        BinaryWriter writer = new BinaryWriter(stream);

        // A reader must take the int16 result first; swapping this line with the next would shift
        // every later field.
        if(!Internal.Serialize(writer, result_)) { return false; }
        if(!Internal.Serialize(writer, answerInfo_)) { return false; }
        if(!Internal.Serialize(writer, historySummaryTable_)) { return false; }
        return true;
    }

    public bool Deserialize(System.IO.Stream stream)
    {
        BinaryReader reader = new BinaryReader(stream);

        // The result is passed with out because the helper has to assign the field itself; the
        // nested objects are passed as existing instances for the helper to fill.
        if(!Internal.Deserialize(reader, out result_)) { return false; }
        if(!Internal.Deserialize(reader, answerInfo_)) { return false; }
        if(!Internal.Deserialize(reader, historySummaryTable_)) { return false; }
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

    public player_cup_history_rank_summary_table_info GetHistorySummaryTable()
    {
        return historySummaryTable_;
    }

    public void SetHistorySummaryTable(player_cup_history_rank_summary_table_info value)
    {
        historySummaryTable_ = value;
    }

    /// <summary>
    /// Left at the default of zero until SetResult, MergeFrom or Deserialize assigns it.
    /// </summary>
    private int16 result_;

    private player_answer_info answerInfo_ = new player_answer_info();
    /// <summary>
    /// Initialised here so that Clear can call Clear on it without checking for null.
    /// </summary>
    private player_cup_history_rank_summary_table_info historySummaryTable_ = new player_cup_history_rank_summary_table_info();

};



/// <summary>
/// Same fields and the same write order as the summary request, so the two produce matching bytes
/// for matching contents; only the TypeInfo number tells them apart.
/// </summary>
public class gc_ls_player_cup_history_rank_req : IObjectBase
{
    public gc_ls_player_cup_history_rank_req() {}
    public gc_ls_player_cup_history_rank_req(gc_ls_player_cup_history_rank_req from)
    {
        MergeFrom(from);
    }

    /// <summary>
    /// The number differs from the summary request's number even though the payload layout is the
    /// same.
    /// </summary>
    static TypeInfo gc_ls_player_cup_history_rank_reqTypeInfo_ = 	
        new TypeInfo(58107729, 1, "tellalix.protocol.gc_ls_player_cup_history_rank_req");

    public static TypeInfo StaticTypeInfo() { return gc_ls_player_cup_history_rank_reqTypeInfo_; }
	public TypeInfo RuntimeTypeInfo() { return StaticTypeInfo(); }
	public IObjectBase NewInstance() { return new gc_ls_player_cup_history_rank_req(); }
    public IObjectBase Clone() { return new gc_ls_player_cup_history_rank_req(this); }
    
    public void Clear()
    {

        requestInfo_.Clear();

        moneyInfo_.Clear();

    }

    public bool Initialized()
    {
        return true;
    }

    /// <summary>
    /// Same sum of two fields as the other requests: request info plus money info.
    /// </summary>
    public int Size()
    {
        int t_ = 0;

        t_ += Internal.Size(requestInfo_);

        t_ += Internal.Size(moneyInfo_);

        return t_;
    }

    public void CopyFrom(IObjectBase from)
    {
        CopyFrom((gc_ls_player_cup_history_rank_req)from);
    }

    public void CopyFrom(gc_ls_player_cup_history_rank_req from)
    {
        if(from == this) { return; }
        Clear();
        MergeFrom(from);
    }

    public void MergeFrom(IObjectBase from)
    {
        MergeFrom((gc_ls_player_cup_history_rank_req)from);
    }

    /// <summary>
    /// Overwrites both fields from the source; the self check avoids assigning the fields back onto
    /// themselves.
    /// </summary>
    public void MergeFrom(gc_ls_player_cup_history_rank_req from)
    {
        if(from == this) return;

        SetRequestInfo(from.GetRequestInfo());
        SetMoneyInfo(from.GetMoneyInfo());
    }

    public bool Serialize(System.IO.Stream stream)
    {
        BinaryWriter writer = new BinaryWriter(stream);

        if(!Internal.Serialize(writer, requestInfo_)) { return false; }
        if(!Internal.Serialize(writer, moneyInfo_)) { return false; }
        return true;
    }

    /// <summary>
    /// Fills the two fields in place, request info first; a false return leaves any field that was
    /// already read overwritten.
    /// </summary>
    public bool Deserialize(System.IO.Stream stream)
    {
        BinaryReader reader = new BinaryReader(stream);

        if(!Internal.Deserialize(reader, requestInfo_)) { return false; }
        if(!Internal.Deserialize(reader, moneyInfo_)) { return false; }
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

    private player_request_info requestInfo_ = new player_request_info();

    private player_money_info moneyInfo_ = new player_money_info();

};



/// <summary>
/// Answer that mirrors the summary answer, but its third field is the full history table type
/// instead of the summary table type.
/// </summary>
public class gc_ls_player_cup_history_rank_ans : IObjectBase
{
    public gc_ls_player_cup_history_rank_ans() {}
    public gc_ls_player_cup_history_rank_ans(gc_ls_player_cup_history_rank_ans from)
    {
        MergeFrom(from);
    }

    static TypeInfo gc_ls_player_cup_history_rank_ansTypeInfo_ = 	
        new TypeInfo(58104259, 1, "tellalix.protocol.gc_ls_player_cup_history_rank_ans");

    public static TypeInfo StaticTypeInfo() { return gc_ls_player_cup_history_rank_ansTypeInfo_; }
	public TypeInfo RuntimeTypeInfo() { return StaticTypeInfo(); }
	public IObjectBase NewInstance() { return new gc_ls_player_cup_history_rank_ans(); }
    public IObjectBase Clone() { return new gc_ls_player_cup_history_rank_ans(this); }
    
    /// <summary>
    /// Resets all three fields: the result to zero and the two nested objects in place.
    /// </summary>
    public void Clear()
    {

        result_ = (int16)0;

        answerInfo_.Clear();

        historyTable_.Clear();

    }

    public bool Initialized()
    {
        return true;
    }

    public int Size()
    {
        int t_ = 0;

        t_ += Internal.Size(result_);

        t_ += Internal.Size(answerInfo_);

        t_ += Internal.Size(historyTable_);

        return t_;
    }

    public void CopyFrom(IObjectBase from)
    {
        CopyFrom((gc_ls_player_cup_history_rank_ans)from);
    }

    public void CopyFrom(gc_ls_player_cup_history_rank_ans from)
    {
        if(from == this) { return; }
        Clear();
        MergeFrom(from);
    }

    public void MergeFrom(IObjectBase from)
    {
        MergeFrom((gc_ls_player_cup_history_rank_ans)from);
    }

    /// <summary>
    /// Copies the result, the answer info and the history table in wire order.
    /// </summary>
    public void MergeFrom(gc_ls_player_cup_history_rank_ans from)
    {
        if(from == this) return;

        SetResult(from.GetResult());
        SetAnswerInfo(from.GetAnswerInfo());
        SetHistoryTable(from.GetHistoryTable());
    }

    public bool Serialize(System.IO.Stream stream)
    {
        BinaryWriter writer = new BinaryWriter(stream);

        if(!Internal.Serialize(writer, result_)) { return false; }
        if(!Internal.Serialize(writer, answerInfo_)) { return false; }
        if(!Internal.Serialize(writer, historyTable_)) { return false; }
        return true;
    }

    /// <summary>
    /// Reads the result with out, then fills the answer info and the history table; a failure at
    /// any step returns false at once.
    /// </summary>
    public bool Deserialize(System.IO.Stream stream)
    {
        BinaryReader reader = new BinaryReader(stream);

        if(!Internal.Deserialize(reader, out result_)) { return false; }
        if(!Internal.Deserialize(reader, answerInfo_)) { return false; }
        if(!Internal.Deserialize(reader, historyTable_)) { return false; }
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

    public player_cup_history_rank_table_info GetHistoryTable()
    {
        return historyTable_;
    }

    public void SetHistoryTable(player_cup_history_rank_table_info value)
    {
        historyTable_ = value;
    }

    /// <summary>
    /// Zero by default, and Clear puts it back to zero.
    /// </summary>
    private int16 result_;

    private player_answer_info answerInfo_ = new player_answer_info();
    private player_cup_history_rank_table_info historyTable_ = new player_cup_history_rank_table_info();

};



/// <summary>
/// Request with the same two-field layout as the other requests; only its TypeInfo separates it
/// from them.
/// </summary>
public class gc_ls_player_gacha_run_req : IObjectBase
{
    public gc_ls_player_gacha_run_req() {}
    public gc_ls_player_gacha_run_req(gc_ls_player_gacha_run_req from)
    {
        MergeFrom(from);
    }

    static TypeInfo gc_ls_player_gacha_run_reqTypeInfo_ = 	
        new TypeInfo(100472113, 1, "tellalix.protocol.gc_ls_player_gacha_run_req");

    public static TypeInfo StaticTypeInfo() { return gc_ls_player_gacha_run_reqTypeInfo_; }
	public TypeInfo RuntimeTypeInfo() { return StaticTypeInfo(); }
	public IObjectBase NewInstance() { return new gc_ls_player_gacha_run_req(); }
    public IObjectBase Clone() { return new gc_ls_player_gacha_run_req(this); }
    
    public void Clear()
    {

        requestInfo_.Clear();

        moneyInfo_.Clear();

    }

    /// <summary>
    /// No field is checked, so this returns true.
    /// </summary>
    public bool Initialized()
    {
        return true;
    }

    public int Size()
    {
        int t_ = 0;

        t_ += Internal.Size(requestInfo_);

        t_ += Internal.Size(moneyInfo_);

        return t_;
    }

    public void CopyFrom(IObjectBase from)
    {
        CopyFrom((gc_ls_player_gacha_run_req)from);
    }

    public void CopyFrom(gc_ls_player_gacha_run_req from)
    {
        if(from == this) { return; }
        Clear();
        MergeFrom(from);
    }

    public void MergeFrom(IObjectBase from)
    {
        MergeFrom((gc_ls_player_gacha_run_req)from);
    }

    /// <summary>
    /// Both fields are replaced by the source's values; a null source throws at the first getter
    /// call.
    /// </summary>
    public void MergeFrom(gc_ls_player_gacha_run_req from)
    {
        if(from == this) return;

        SetRequestInfo(from.GetRequestInfo());
        SetMoneyInfo(from.GetMoneyInfo());
    }

    public bool Serialize(System.IO.Stream stream)
    {
        BinaryWriter writer = new BinaryWriter(stream);

        if(!Internal.Serialize(writer, requestInfo_)) { return false; }
        if(!Internal.Serialize(writer, moneyInfo_)) { return false; }
        return true;
    }

    /// <summary>
    /// Mirrors Serialize: request info first, then money info.
    /// </summary>
    public bool Deserialize(System.IO.Stream stream)
    {
        BinaryReader reader = new BinaryReader(stream);

        if(!Internal.Deserialize(reader, requestInfo_)) { return false; }
        if(!Internal.Deserialize(reader, moneyInfo_)) { return false; }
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

    private player_request_info requestInfo_ = new player_request_info();

    private player_money_info moneyInfo_ = new player_money_info();

};



/// <summary>
/// The largest answer here: after the result code and answer info it carries money info and a card
/// table, four fields in all.
/// </summary>
public class gc_ls_player_gacha_run_ans : IObjectBase
{
    public gc_ls_player_gacha_run_ans() {}
    public gc_ls_player_gacha_run_ans(gc_ls_player_gacha_run_ans from)
    {
        MergeFrom(from);
    }

    static TypeInfo gc_ls_player_gacha_run_ansTypeInfo_ = 	
        new TypeInfo(100477859, 1, "tellalix.protocol.gc_ls_player_gacha_run_ans");

    public static TypeInfo StaticTypeInfo() { return gc_ls_player_gacha_run_ansTypeInfo_; }
	public TypeInfo RuntimeTypeInfo() { return StaticTypeInfo(); }
	public IObjectBase NewInstance() { return new gc_ls_player_gacha_run_ans(); }
    public IObjectBase Clone() { return new gc_ls_player_gacha_run_ans(this); }
    
    public void Clear()
    {

        // The result goes back to zero and each of the three nested objects is cleared in place.
        result_ = (int16)0;

        answerInfo_.Clear();

        moneyInfo_.Clear();

        cardTableInfo_.Clear();

    }

    public bool Initialized()
    {
        return true;
    }

    /// <summary>
    /// Sums all four fields; with hypothetical sizes of 2, 10, 8 and 40, Size returns 60.
    /// </summary>
    public int Size()
    {
        int t_ = 0;

        t_ += Internal.Size(result_);

        t_ += Internal.Size(answerInfo_);

        t_ += Internal.Size(moneyInfo_);

        t_ += Internal.Size(cardTableInfo_);

        return t_;
    }

    public void CopyFrom(IObjectBase from)
    {
        CopyFrom((gc_ls_player_gacha_run_ans)from);
    }

    public void CopyFrom(gc_ls_player_gacha_run_ans from)
    {
        if(from == this) { return; }
        Clear();
        MergeFrom(from);
    }

    public void MergeFrom(IObjectBase from)
    {
        MergeFrom((gc_ls_player_gacha_run_ans)from);
    }

    /// <summary>
    /// The four setters run in wire order, and every field is overwritten.
    /// </summary>
    public void MergeFrom(gc_ls_player_gacha_run_ans from)
    {
        if(from == this) return;

        SetResult(from.GetResult());
        SetAnswerInfo(from.GetAnswerInfo());
        SetMoneyInfo(from.GetMoneyInfo());
        SetCardTableInfo(from.GetCardTableInfo());
    }

    /// <summary>
    /// Wire order is result, answer info, money info, card table. A reader that skips the money
    /// info would read the card table from the wrong offset.
    /// </summary>
    public bool Serialize(System.IO.Stream stream)
    {
        BinaryWriter writer = new BinaryWriter(stream);

        if(!Internal.Serialize(writer, result_)) { return false; }
        if(!Internal.Serialize(writer, answerInfo_)) { return false; }
        if(!Internal.Serialize(writer, moneyInfo_)) { return false; }
        if(!Internal.Serialize(writer, cardTableInfo_)) { return false; }
        return true;
    }

    public bool Deserialize(System.IO.Stream stream)
    {
        BinaryReader reader = new BinaryReader(stream);

        // The result is assigned through out, and the three nested objects are filled in place in
        // the same order they were written.
        if(!Internal.Deserialize(reader, out result_)) { return false; }
        if(!Internal.Deserialize(reader, answerInfo_)) { return false; }
        if(!Internal.Deserialize(reader, moneyInfo_)) { return false; }
        if(!Internal.Deserialize(reader, cardTableInfo_)) { return false; }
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

    public player_card_table_info GetCardTableInfo()
    {
        return cardTableInfo_;
    }

    public void SetCardTableInfo(player_card_table_info value)
    {
        cardTableInfo_ = value;
    }

    /// <summary>
    /// The only value-type field in this class; the other three are objects that Clear resets in
    /// place.
    /// </summary>
    private int16 result_;

    private player_answer_info answerInfo_ = new player_answer_info();
    private player_money_info moneyInfo_ = new player_money_info();
    /// <summary>
    /// Created with the message so that Size and Serialize can run before any table is set.
    /// </summary>
    private player_card_table_info cardTableInfo_ = new player_card_table_info();

};



/// <summary>
/// Request with the same two fields and write order as the gacha and rank requests.
/// </summary>
public class gc_ls_player_scout_run_req : IObjectBase
{
    public gc_ls_player_scout_run_req() {}
    public gc_ls_player_scout_run_req(gc_ls_player_scout_run_req from)
    {
        MergeFrom(from);
    }

    /// <summary>
    /// Its own TypeInfo; this number is the only thing that distinguishes this request from the
    /// other two-field requests.
    /// </summary>
    static TypeInfo gc_ls_player_scout_run_reqTypeInfo_ = 	
        new TypeInfo(25443329, 1, "tellalix.protocol.gc_ls_player_scout_run_req");

    public static TypeInfo StaticTypeInfo() { return gc_ls_player_scout_run_reqTypeInfo_; }
	public TypeInfo RuntimeTypeInfo() { return StaticTypeInfo(); }
	public IObjectBase NewInstance() { return new gc_ls_player_scout_run_req(); }
    public IObjectBase Clone() { return new gc_ls_player_scout_run_req(this); }
    
    public void Clear()
    {

        requestInfo_.Clear();

        moneyInfo_.Clear();

    }

    public bool Initialized()
    {
        return true;
    }

    public int Size()
    {
        int t_ = 0;

        t_ += Internal.Size(requestInfo_);

        t_ += Internal.Size(moneyInfo_);

        return t_;
    }

    public void CopyFrom(IObjectBase from)
    {
        CopyFrom((gc_ls_player_scout_run_req)from);
    }

    /// <summary>
    /// Clears and then merges; when the source is the object itself, it returns before Clear so the
    /// data is kept.
    /// </summary>
    public void CopyFrom(gc_ls_player_scout_run_req from)
    {
        if(from == this) { return; }
        Clear();
        MergeFrom(from);
    }

    public void MergeFrom(IObjectBase from)
    {
        MergeFrom((gc_ls_player_scout_run_req)from);
    }

    /// <summary>
    /// Request info first, then money info, both taken through the source's getters.
    /// </summary>
    public void MergeFrom(gc_ls_player_scout_run_req from)
    {
        if(from == this) return;

        SetRequestInfo(from.GetRequestInfo());
        SetMoneyInfo(from.GetMoneyInfo());
    }

    public bool Serialize(System.IO.Stream stream)
    {
        BinaryWriter writer = new BinaryWriter(stream);

        if(!Internal.Serialize(writer, requestInfo_)) { return false; }
        if(!Internal.Serialize(writer, moneyInfo_)) { return false; }
        return true;
    }

    /// <summary>
    /// Same field order as Serialize; the first failing helper ends the read with false.
    /// </summary>
    public bool Deserialize(System.IO.Stream stream)
    {
        BinaryReader reader = new BinaryReader(stream);

        if(!Internal.Deserialize(reader, requestInfo_)) { return false; }
        if(!Internal.Deserialize(reader, moneyInfo_)) { return false; }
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

    private player_request_info requestInfo_ = new player_request_info();

    private player_money_info moneyInfo_ = new player_money_info();

};


}
}

#pragma warning restore 1591
