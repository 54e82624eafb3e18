/*
 * Defines seven IObjectBase message classes for coin shop, card purchase, item slot and
 * stage-opening exchanges, all built on one pattern: private fields, get/set pairs, and clear,
 * copy, size and binary stream methods that delegate to PelteRa.NET.Wave.Internal. Request classes
 * hold a player_request_info followed by a player_money_info. Answer classes start with a short
 * result_ and a player_answer_info, followed by their payload objects. Within each class, Clear,
 * Size, MergeFrom, Serialize and Deserialize each walk the same fields in the same order, so
 * adding, removing or moving a field means editing all five together. Clone goes through the copy
 * constructor into MergeFrom, while CopyFrom clears first and then merges.
 */
using System;
using PelteRa.NET.Wave;
namespace tellalix
{
namespace protocol
{

/// <summary>
/// Answer message whose fields go on the wire as result_, answerInfo_, moneyInfo_.
/// </summary>
public class gc_ls_player_buy_item_slot_ans : IObjectBase
{
    public gc_ls_player_buy_item_slot_ans()
    {
    }
    /// <summary>
    /// Uses MergeFrom rather than CopyFrom because a new instance already holds default fields and
    /// needs no Clear; a null argument passes the self check and then throws NullReferenceException
    /// at from.GetResult().
    /// </summary>
    public gc_ls_player_buy_item_slot_ans(gc_ls_player_buy_item_slot_ans from)
    {
        MergeFrom(from);
    }
    /// <summary>
    /// Created once per class and returned by both StaticTypeInfo and RuntimeTypeInfo; the name is
    /// a string literal, so renaming the C# class or namespace does not change it.
    /// </summary>
    static private TypeInfo g_typeinfo_ = new TypeInfo(157190403, 1, "revol.protocol.gc_ls_player_buy_item_slot_ans");
    static public TypeInfo StaticTypeInfo()
    {
        return g_typeinfo_;
    }
    public TypeInfo RuntimeTypeInfo()
    {
        return StaticTypeInfo();
    }
    /// <summary>
    /// Returns an empty instance of the same type, whereas Clone also carries over the field
    /// values.
    /// </summary>
    public IObjectBase NewInstance()
    {
        return new gc_ls_player_buy_item_slot_ans();
    }
    public IObjectBase Clone()
    {
        return new gc_ls_player_buy_item_slot_ans(this);
    }
    /// <summary>
    /// Resets result_ to 0 and calls Clear on the nested objects instead of assigning new ones, so
    /// the fields keep the same instances they held before.
    /// </summary>
    public void Clear()
    {
        result_ = 0;
        answerInfo_.Clear();
        moneyInfo_.Clear();
    }
    /// <summary>
    /// Always true: no field is checked, so this cannot tell an unset message from a filled one.
    /// </summary>
    public Boolean Initialized()
    {
        return true;
    }
    /// <summary>
    /// Adds the library's size for each field, in the same order and for the same fields that
    /// Serialize writes.
    /// </summary>
    public int Size()
    {
        int size = 0;
        size += PelteRa.NET.Wave.Internal.Size(result_);
        size += PelteRa.NET.Wave.Internal.Size(answerInfo_);
        size += PelteRa.NET.Wave.Internal.Size(moneyInfo_);
        return size;
    }
    /// <summary>
    /// The cast throws InvalidCastException for another message type; a null argument gets through
    /// the cast and reaches the typed overload.
    /// </summary>
    public void CopyFrom(IObjectBase from)
    {
        CopyFrom((gc_ls_player_buy_item_slot_ans)from);
    }
    public void CopyFrom(gc_ls_player_buy_item_slot_ans from)
    {
        // Without this check, copying an instance onto itself would run Clear before MergeFrom
        // reads the source, leaving the message empty.
        if ((Object)from == (Object)this) return;
        // Clear runs before MergeFrom, so a null argument leaves this instance already cleared
        // when MergeFrom throws.
        Clear();
        MergeFrom(from);
    }
    public void MergeFrom(IObjectBase from)
    {
        MergeFrom((gc_ls_player_buy_item_slot_ans)from);
    }
    public void MergeFrom(gc_ls_player_buy_item_slot_ans from)
    {
        if ((Object)from == (Object)this) return;
        // Every field is replaced through its setter, so result_ is overwritten rather than
        // combined, and each nested value is passed straight from the source's getter to this
        // object's setter.
        SetResult(from.GetResult());
        SetAnswerInfo(from.GetAnswerInfo());
        SetMoneyInfo(from.GetMoneyInfo());
    }
    public Boolean Serialize(System.IO.Stream stream)
    {
        // A new BinaryWriter wraps the caller's stream on each call and is never disposed, so the
        // stream stays open for later writes.
        System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream);
        // Fields are written one at a time, and the first failure returns false at once, so part
        // of the message may already be on the stream.
        if (!PelteRa.NET.Wave.Internal.Serialize(writer, result_)) return false;
        if (!PelteRa.NET.Wave.Internal.Serialize(writer, answerInfo_)) return false;
        if (!PelteRa.NET.Wave.Internal.Serialize(writer, moneyInfo_)) return false;
        return true;
    }
    public Boolean Deserialize(System.IO.Stream stream)
    {
        System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);
        // result_ is read through out and replaced, while the nested objects are passed as
        // existing instances to be filled; when a step fails, the fields after it keep their
        // earlier values.
        if (!PelteRa.NET.Wave.Internal.Deserialize(reader, out result_)) return false;
        if (!PelteRa.NET.Wave.Internal.Deserialize(reader, answerInfo_)) return false;
        if (!PelteRa.NET.Wave.Internal.Deserialize(reader, moneyInfo_)) return false;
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

    /// <summary>
    /// Result code, 0 by default and after Clear.
    /// </summary>
    short result_ = 0;
    /// <summary>
    /// Created eagerly so that Clear, Size and Serialize can call into it without a null check.
    /// </summary>
    player_answer_info answerInfo_ = new player_answer_info();
    player_money_info moneyInfo_ = new player_money_info();
};
/// <summary>
/// Request message holding request info and money info; it has no result field, so its layout
/// starts directly with requestInfo_.
/// </summary>
public class gc_ls_player_coin_shop_item_req : IObjectBase
{
    public gc_ls_player_coin_shop_item_req()
    {
    }
    public gc_ls_player_coin_shop_item_req(gc_ls_player_coin_shop_item_req from)
    {
        MergeFrom(from);
    }
    /// <summary>
    /// The numeric id and name go to TypeInfo unchanged; no other member here reads them.
    /// </summary>
    static private TypeInfo g_typeinfo_ = new TypeInfo(172058369, 1, "revol.protocol.gc_ls_player_coin_shop_item_req");
    static public TypeInfo StaticTypeInfo()
    {
        return g_typeinfo_;
    }
    public TypeInfo RuntimeTypeInfo()
    {
        return StaticTypeInfo();
    }
    public IObjectBase NewInstance()
    {
        return new gc_ls_player_coin_shop_item_req();
    }
    public IObjectBase Clone()
    {
        return new gc_ls_player_coin_shop_item_req(this);
    }
    /// <summary>
    /// With no scalar field, Clear only empties the two nested objects in place.
    /// </summary>
    public void Clear()
    {
        requestInfo_.Clear();
        moneyInfo_.Clear();
    }
    public Boolean Initialized()
    {
        return true;
    }
    public int Size()
    {
        int size = 0;
        size += PelteRa.NET.Wave.Internal.Size(requestInfo_);
        size += PelteRa.NET.Wave.Internal.Size(moneyInfo_);
        return size;
    }
    public void CopyFrom(IObjectBase from)
    {
        CopyFrom((gc_ls_player_coin_shop_item_req)from);
    }
    public void CopyFrom(gc_ls_player_coin_shop_item_req from)
    {
        // Guards against self-copy; otherwise Clear would empty both fields before MergeFrom could
        // read them.
        if ((Object)from == (Object)this) return;
        Clear();
        MergeFrom(from);
    }
    public void MergeFrom(IObjectBase from)
    {
        MergeFrom((gc_ls_player_coin_shop_item_req)from);
    }
    public void MergeFrom(gc_ls_player_coin_shop_item_req from)
    {
        if ((Object)from == (Object)this) return;
        // Only two fields are copied, matching Clear, Size and the stream methods.
        SetRequestInfo(from.GetRequestInfo());
        SetMoneyInfo(from.GetMoneyInfo());
    }
    public Boolean Serialize(System.IO.Stream stream)
    {
        System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream);
        // Writes requestInfo_ then moneyInfo_; Deserialize reads them back in that same order, and
        // both ends of the stream must agree on it.
        if (!PelteRa.NET.Wave.Internal.Serialize(writer, requestInfo_)) return false;
        if (!PelteRa.NET.Wave.Internal.Serialize(writer, moneyInfo_)) return false;
        return true;
    }
    public Boolean Deserialize(System.IO.Stream stream)
    {
        System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);
        // Both objects are filled in place; if requestInfo_ fails to read, moneyInfo_ is left
        // untouched.
        if (!PelteRa.NET.Wave.Internal.Deserialize(reader, requestInfo_)) return false;
        if (!PelteRa.NET.Wave.Internal.Deserialize(reader, moneyInfo_)) return false;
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

    player_request_info requestInfo_ = new player_request_info();
    player_money_info moneyInfo_ = new player_money_info();
};
/// <summary>
/// Answer message carrying a result code, answer info and a player_card_coin_shop_table_info,
/// written in that order.
/// </summary>
public class gc_ls_player_coin_shop_item_ans : IObjectBase
{
    public gc_ls_player_coin_shop_item_ans()
    {
    }
    public gc_ls_player_coin_shop_item_ans(gc_ls_player_coin_shop_item_ans from)
    {
        MergeFrom(from);
    }
    static private TypeInfo g_typeinfo_ = new TypeInfo(172054931, 1, "revol.protocol.gc_ls_player_coin_shop_item_ans");
    static public TypeInfo StaticTypeInfo()
    {
        return g_typeinfo_;
    }
    public TypeInfo RuntimeTypeInfo()
    {
        return StaticTypeInfo();
    }
    public IObjectBase NewInstance()
    {
        return new gc_ls_player_coin_shop_item_ans();
    }
    public IObjectBase Clone()
    {
        return new gc_ls_player_coin_shop_item_ans(this);
    }
    /// <summary>
    /// Clears all three fields; a new field must be added here as well, or CopyFrom would leave it
    /// holding its old value.
    /// </summary>
    public void Clear()
    {
        result_ = 0;
        answerInfo_.Clear();
        coinShopTableInfo_.Clear();
    }
    public Boolean Initialized()
    {
        return true;
    }
    public int Size()
    {
        // Adds result_, answerInfo_ and coinShopTableInfo_ in the same order that Serialize uses.
        int size = 0;
        size += PelteRa.NET.Wave.Internal.Size(result_);
        size += PelteRa.NET.Wave.Internal.Size(answerInfo_);
        size += PelteRa.NET.Wave.Internal.Size(coinShopTableInfo_);
        return size;
    }
    public void CopyFrom(IObjectBase from)
    {
        CopyFrom((gc_ls_player_coin_shop_item_ans)from);
    }
    public void CopyFrom(gc_ls_player_coin_shop_item_ans from)
    {
        if ((Object)from == (Object)this) return;
        Clear();
        MergeFrom(from);
    }
    public void MergeFrom(IObjectBase from)
    {
        MergeFrom((gc_ls_player_coin_shop_item_ans)from);
    }
    public void MergeFrom(gc_ls_player_coin_shop_item_ans from)
    {
        // Self-merge returns early; the copy constructor reaches this with a new instance, so the
        // check never stops that path.
        if ((Object)from == (Object)this) return;
        SetResult(from.GetResult());
        SetAnswerInfo(from.GetAnswerInfo());
        SetCoinShopTableInfo(from.GetCoinShopTableInfo());
    }
    public Boolean Serialize(System.IO.Stream stream)
    {
        System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream);
        // The result code goes first, so a reader can read it before the nested objects.
        if (!PelteRa.NET.Wave.Internal.Serialize(writer, result_)) return false;
        if (!PelteRa.NET.Wave.Internal.Serialize(writer, answerInfo_)) return false;
        if (!PelteRa.NET.Wave.Internal.Serialize(writer, coinShopTableInfo_)) return false;
        return true;
    }
    public Boolean Deserialize(System.IO.Stream stream)
    {
        System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);
        // A failure while reading answerInfo_ returns false with result_ already replaced and
        // coinShopTableInfo_ unchanged.
        if (!PelteRa.NET.Wave.Internal.Deserialize(reader, out result_)) return false;
        if (!PelteRa.NET.Wave.Internal.Deserialize(reader, answerInfo_)) return false;
        if (!PelteRa.NET.Wave.Internal.Deserialize(reader, coinShopTableInfo_)) return false;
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
    public player_card_coin_shop_table_info GetCoinShopTableInfo()
    {
        return coinShopTableInfo_;
    }
    public void SetCoinShopTableInfo(player_card_coin_shop_table_info value)
    {
        coinShopTableInfo_ = value;
    }

    short result_ = 0;
    player_answer_info answerInfo_ = new player_answer_info();
    /// <summary>
    /// Created with its declaration, so a new answer serializes an empty table until
    /// SetCoinShopTableInfo or Deserialize changes it.
    /// </summary>
    player_card_coin_shop_table_info coinShopTableInfo_ = new player_card_coin_shop_table_info();
};
/// <summary>
/// Request message with the same fields, order and layout as gc_ls_player_coin_shop_item_req.
/// </summary>
public class gc_ls_player_buy_coin_shop_card_req : IObjectBase
{
    public gc_ls_player_buy_coin_shop_card_req()
    {
    }
    public gc_ls_player_buy_coin_shop_card_req(gc_ls_player_buy_coin_shop_card_req from)
    {
        MergeFrom(from);
    }
    /// <summary>
    /// This TypeInfo is the only thing that sets it apart from gc_ls_player_coin_shop_item_req,
    /// which holds the same field types in the same order.
    /// </summary>
    static private TypeInfo g_typeinfo_ = new TypeInfo(221545377, 1, "revol.protocol.gc_ls_player_buy_coin_shop_card_req");
    static public TypeInfo StaticTypeInfo()
    {
        return g_typeinfo_;
    }
    public TypeInfo RuntimeTypeInfo()
    {
        return StaticTypeInfo();
    }
    public IObjectBase NewInstance()
    {
        return new gc_ls_player_buy_coin_shop_card_req();
    }
    public IObjectBase Clone()
    {
        return new gc_ls_player_buy_coin_shop_card_req(this);
    }
    /// <summary>
    /// Empties request and money info in place; there is no result field to reset.
    /// </summary>
    public void Clear()
    {
        requestInfo_.Clear();
        moneyInfo_.Clear();
    }
    public Boolean Initialized()
    {
        return true;
    }
    public int Size()
    {
        int size = 0;
        size += PelteRa.NET.Wave.Internal.Size(requestInfo_);
        size += PelteRa.NET.Wave.Internal.Size(moneyInfo_);
        return size;
    }
    public void CopyFrom(IObjectBase from)
    {
        CopyFrom((gc_ls_player_buy_coin_shop_card_req)from);
    }
    public void CopyFrom(gc_ls_player_buy_coin_shop_card_req from)
    {
        // Same self-copy guard as in the other classes: without it, Clear would erase the source
        // before it is read.
        if ((Object)from == (Object)this) return;
        Clear();
        MergeFrom(from);
    }
    public void MergeFrom(IObjectBase from)
    {
        MergeFrom((gc_ls_player_buy_coin_shop_card_req)from);
    }
    public void MergeFrom(gc_ls_player_buy_coin_shop_card_req from)
    {
        if ((Object)from == (Object)this) return;
        SetRequestInfo(from.GetRequestInfo());
        SetMoneyInfo(from.GetMoneyInfo());
    }
    public Boolean Serialize(System.IO.Stream stream)
    {
        System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream);
        // On a failed first write, moneyInfo_ is never written and false is returned.
        if (!PelteRa.NET.Wave.Internal.Serialize(writer, requestInfo_)) return false;
        if (!PelteRa.NET.Wave.Internal.Serialize(writer, moneyInfo_)) return false;
        return true;
    }
    public Boolean Deserialize(System.IO.Stream stream)
    {
        System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);
        // Reads requestInfo_ first; the stream must hold the two fields in the order Serialize
        // wrote them.
        if (!PelteRa.NET.Wave.Internal.Deserialize(reader, requestInfo_)) return false;
        if (!PelteRa.NET.Wave.Internal.Deserialize(reader, moneyInfo_)) return false;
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

    player_request_info requestInfo_ = new player_request_info();
    player_money_info moneyInfo_ = new player_money_info();
};
/// <summary>
/// Largest answer in this file, with five fields on the wire: result_, answerInfo_, moneyInfo_,
/// coinShopTableInfo_, cardTableInfo_.
/// </summary>
public class gc_ls_player_buy_coin_shop_card_ans : IObjectBase
{
    public gc_ls_player_buy_coin_shop_card_ans()
    {
    }
    public gc_ls_player_buy_coin_shop_card_ans(gc_ls_player_buy_coin_shop_card_ans from)
    {
        MergeFrom(from);
    }
    static private TypeInfo g_typeinfo_ = new TypeInfo(221560115, 1, "revol.protocol.gc_ls_player_buy_coin_shop_card_ans");
    static public TypeInfo StaticTypeInfo()
    {
        return g_typeinfo_;
    }
    public TypeInfo RuntimeTypeInfo()
    {
        return StaticTypeInfo();
    }
    public IObjectBase NewInstance()
    {
        return new gc_ls_player_buy_coin_shop_card_ans();
    }
    public IObjectBase Clone()
    {
        return new gc_ls_player_buy_coin_shop_card_ans(this);
    }
    /// <summary>
    /// Covers all five fields, the scalar reset to 0 and the four nested objects cleared in place.
    /// </summary>
    public void Clear()
    {
        result_ = 0;
        answerInfo_.Clear();
        moneyInfo_.Clear();
        coinShopTableInfo_.Clear();
        cardTableInfo_.Clear();
    }
    public Boolean Initialized()
    {
        return true;
    }
    /// <summary>
    /// Sums five per-field sizes, one for each field Serialize writes, in the same order.
    /// </summary>
    public int Size()
    {
        int size = 0;
        size += PelteRa.NET.Wave.Internal.Size(result_);
        size += PelteRa.NET.Wave.Internal.Size(answerInfo_);
        size += PelteRa.NET.Wave.Internal.Size(moneyInfo_);
        size += PelteRa.NET.Wave.Internal.Size(coinShopTableInfo_);
        size += PelteRa.NET.Wave.Internal.Size(cardTableInfo_);
        return size;
    }
    public void CopyFrom(IObjectBase from)
    {
        CopyFrom((gc_ls_player_buy_coin_shop_card_ans)from);
    }
    public void CopyFrom(gc_ls_player_buy_coin_shop_card_ans from)
    {
        if ((Object)from == (Object)this) return;
        Clear();
        MergeFrom(from);
    }
    public void MergeFrom(IObjectBase from)
    {
        MergeFrom((gc_ls_player_buy_coin_shop_card_ans)from);
    }
    /// <summary>
    /// Replaces all five fields from the source; this runs after Clear when reached through
    /// CopyFrom, and with no Clear when reached through the copy constructor.
    /// </summary>
    public void MergeFrom(gc_ls_player_buy_coin_shop_card_ans from)
    {
        if ((Object)from == (Object)this) return;
        SetResult(from.GetResult());
        SetAnswerInfo(from.GetAnswerInfo());
        SetMoneyInfo(from.GetMoneyInfo());
        SetCoinShopTableInfo(from.GetCoinShopTableInfo());
        SetCardTableInfo(from.GetCardTableInfo());
    }
    public Boolean Serialize(System.IO.Stream stream)
    {
        System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream);
        // Writes follow the declaration order of the fields; Deserialize must read them in this
        // exact sequence, or every later field would be read from the wrong bytes.
        if (!PelteRa.NET.Wave.Internal.Serialize(writer, result_)) return false;
        if (!PelteRa.NET.Wave.Internal.Serialize(writer, answerInfo_)) return false;
        if (!PelteRa.NET.Wave.Internal.Serialize(writer, moneyInfo_)) return false;
        if (!PelteRa.NET.Wave.Internal.Serialize(writer, coinShopTableInfo_)) return false;
        if (!PelteRa.NET.Wave.Internal.Serialize(writer, cardTableInfo_)) return false;
        return true;
    }
    public Boolean Deserialize(System.IO.Stream stream)
    {
        System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);
        // Stops at the first failed read, so a failure at cardTableInfo_ leaves the first four
        // fields already replaced with new data.
        if (!PelteRa.NET.Wave.Internal.Deserialize(reader, out result_)) return false;
        if (!PelteRa.NET.Wave.Internal.Deserialize(reader, answerInfo_)) return false;
        if (!PelteRa.NET.Wave.Internal.Deserialize(reader, moneyInfo_)) return false;
        if (!PelteRa.NET.Wave.Internal.Deserialize(reader, coinShopTableInfo_)) return false;
        if (!PelteRa.NET.Wave.Internal.Deserialize(reader, cardTableInfo_)) return false;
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
    public player_card_coin_shop_table_info GetCoinShopTableInfo()
    {
        return coinShopTableInfo_;
    }
    public void SetCoinShopTableInfo(player_card_coin_shop_table_info value)
    {
        coinShopTableInfo_ = value;
    }
    public player_card_table_info GetCardTableInfo()
    {
        return cardTableInfo_;
    }
    /// <summary>
    /// Stores the given value as is; this setter does no check, so passing null makes later calls
    /// to Clear, Size or Serialize act on a null field.
    /// </summary>
    public void SetCardTableInfo(player_card_table_info value)
    {
        cardTableInfo_ = value;
    }

    short result_ = 0;
    player_answer_info answerInfo_ = new player_answer_info();
    player_money_info moneyInfo_ = new player_money_info();
    player_card_coin_shop_table_info coinShopTableInfo_ = new player_card_coin_shop_table_info();
    player_card_table_info cardTableInfo_ = new player_card_table_info();
};
/// <summary>
/// Request message with the same request info and money info layout as the other two requests here,
/// told apart only by its TypeInfo.
/// </summary>
public class gc_ls_player_stage_new_open_req : IObjectBase
{
    public gc_ls_player_stage_new_open_req()
    {
    }
    public gc_ls_player_stage_new_open_req(gc_ls_player_stage_new_open_req from)
    {
        MergeFrom(from);
    }
    /// <summary>
    /// Its id and name differ from those of its answer class below, even though the two share a
    /// name stem.
    /// </summary>
    static private TypeInfo g_typeinfo_ = new TypeInfo(106465921, 1, "revol.protocol.gc_ls_player_stage_new_open_req");
    static public TypeInfo StaticTypeInfo()
    {
        return g_typeinfo_;
    }
    public TypeInfo RuntimeTypeInfo()
    {
        return StaticTypeInfo();
    }
    public IObjectBase NewInstance()
    {
        return new gc_ls_player_stage_new_open_req();
    }
    public IObjectBase Clone()
    {
        return new gc_ls_player_stage_new_open_req(this);
    }
    /// <summary>
    /// Clears both nested objects in place, keeping the same instances.
    /// </summary>
    public void Clear()
    {
        requestInfo_.Clear();
        moneyInfo_.Clear();
    }
    public Boolean Initialized()
    {
        return true;
    }
    public int Size()
    {
        int size = 0;
        size += PelteRa.NET.Wave.Internal.Size(requestInfo_);
        size += PelteRa.NET.Wave.Internal.Size(moneyInfo_);
        return size;
    }
    public void CopyFrom(IObjectBase from)
    {
        CopyFrom((gc_ls_player_stage_new_open_req)from);
    }
    public void CopyFrom(gc_ls_player_stage_new_open_req from)
    {
        if ((Object)from == (Object)this) return;
        Clear();
        MergeFrom(from);
    }
    public void MergeFrom(IObjectBase from)
    {
        MergeFrom((gc_ls_player_stage_new_open_req)from);
    }
    public void MergeFrom(gc_ls_player_stage_new_open_req from)
    {
        // Returns early on self-merge, then replaces requestInfo_ and moneyInfo_ from the source.
        if ((Object)from == (Object)this) return;
        SetRequestInfo(from.GetRequestInfo());
        SetMoneyInfo(from.GetMoneyInfo());
    }
    public Boolean Serialize(System.IO.Stream stream)
    {
        System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream);
        // Returns false on the first failed write; true means both fields reached the stream.
        if (!PelteRa.NET.Wave.Internal.Serialize(writer, requestInfo_)) return false;
        if (!PelteRa.NET.Wave.Internal.Serialize(writer, moneyInfo_)) return false;
        return true;
    }
    public Boolean Deserialize(System.IO.Stream stream)
    {
        System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);
        // Fills requestInfo_ and then moneyInfo_ from the same reader, in the order Serialize
        // wrote them.
        if (!PelteRa.NET.Wave.Internal.Deserialize(reader, requestInfo_)) return false;
        if (!PelteRa.NET.Wave.Internal.Deserialize(reader, moneyInfo_)) return false;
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

    player_request_info requestInfo_ = new player_request_info();
    player_money_info moneyInfo_ = new player_money_info();
};
/// <summary>
/// Answer message carrying a result code, answer info, a stage table and a current-stage table,
/// written in that order.
/// </summary>
public class gc_ls_player_stage_new_open_ans : IObjectBase
{
    public gc_ls_player_stage_new_open_ans()
    {
    }
    public gc_ls_player_stage_new_open_ans(gc_ls_player_stage_new_open_ans from)
    {
        MergeFrom(from);
    }
    static private TypeInfo g_typeinfo_ = new TypeInfo(106477075, 1, "revol.protocol.gc_ls_player_stage_new_open_ans");
    static public TypeInfo StaticTypeInfo()
    {
        return g_typeinfo_;
    }
    public TypeInfo RuntimeTypeInfo()
    {
        return StaticTypeInfo();
    }
    public IObjectBase NewInstance()
    {
        return new gc_ls_player_stage_new_open_ans();
    }
    public IObjectBase Clone()
    {
        return new gc_ls_player_stage_new_open_ans(this);
    }
    /// <summary>
    /// Resets result_ and clears the three nested objects in place; any new field must be added
    /// here so that CopyFrom resets it.
    /// </summary>
    public void Clear()
    {
        result_ = 0;
        answerInfo_.Clear();
        stageTableInfo_.Clear();
        stageCurTableInfo_.Clear();
    }
    public Boolean Initialized()
    {
        return true;
    }
    public int Size()
    {
        // Four sizes are summed in the same order that Serialize writes these fields.
        int size = 0;
        size += PelteRa.NET.Wave.Internal.Size(result_);
        size += PelteRa.NET.Wave.Internal.Size(answerInfo_);
        size += PelteRa.NET.Wave.Internal.Size(stageTableInfo_);
        size += PelteRa.NET.Wave.Internal.Size(stageCurTableInfo_);
        return size;
    }
    public void CopyFrom(IObjectBase from)
    {
        CopyFrom((gc_ls_player_stage_new_open_ans)from);
    }
    public void CopyFrom(gc_ls_player_stage_new_open_ans from)
    {
        if ((Object)from == (Object)this) return;
        Clear();
        MergeFrom(from);
    }
    public void MergeFrom(IObjectBase from)
    {
        MergeFrom((gc_ls_player_stage_new_open_ans)from);
    }
    public void MergeFrom(gc_ls_player_stage_new_open_ans from)
    {
        // Copies result, answer info and both stage tables through the setters, overwriting
        // whatever this instance held.
        if ((Object)from == (Object)this) return;
        SetResult(from.GetResult());
        SetAnswerInfo(from.GetAnswerInfo());
        SetStageTableInfo(from.GetStageTableInfo());
        SetStageCurTableInfo(from.GetStageCurTableInfo());
    }
    public Boolean Serialize(System.IO.Stream stream)
    {
        System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream);
        // Writes stageTableInfo_ before stageCurTableInfo_; swapping them here without also
        // swapping them in Deserialize would make each table read the other's bytes.
        if (!PelteRa.NET.Wave.Internal.Serialize(writer, result_)) return false;
        if (!PelteRa.NET.Wave.Internal.Serialize(writer, answerInfo_)) return false;
        if (!PelteRa.NET.Wave.Internal.Serialize(writer, stageTableInfo_)) return false;
        if (!PelteRa.NET.Wave.Internal.Serialize(writer, stageCurTableInfo_)) return false;
        return true;
    }
    public Boolean Deserialize(System.IO.Stream stream)
    {
        System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);
        // result_ is replaced through out, then each nested table is filled in place; a failure
        // leaves the later tables as they were.
        if (!PelteRa.NET.Wave.Internal.Deserialize(reader, out result_)) return false;
        if (!PelteRa.NET.Wave.Internal.Deserialize(reader, answerInfo_)) return false;
        if (!PelteRa.NET.Wave.Internal.Deserialize(reader, stageTableInfo_)) return false;
        if (!PelteRa.NET.Wave.Internal.Deserialize(reader, stageCurTableInfo_)) return false;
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
    public player_stage_table_info GetStageTableInfo()
    {
        return stageTableInfo_;
    }
    public void SetStageTableInfo(player_stage_table_info value)
    {
        stageTableInfo_ = value;
    }
    public player_stage_current_table_info GetStageCurTableInfo()
    {
        return stageCurTableInfo_;
    }
    public void SetStageCurTableInfo(player_stage_current_table_info value)
    {
        stageCurTableInfo_ = value;
    }

    short result_ = 0;
    player_answer_info answerInfo_ = new player_answer_info();
    player_stage_table_info stageTableInfo_ = new player_stage_table_info();
    /// <summary>
    /// Created with its declaration, like every nested field here, so Size and Serialize work on a
    /// new answer before any setter is called.
    /// </summary>
    player_stage_current_table_info stageCurTableInfo_ = new player_stage_current_table_info();
};
} // namespace protocol
} // namespace revol
