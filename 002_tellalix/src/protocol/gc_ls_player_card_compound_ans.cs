/*
 * Holds a reply made of a short result code and four nested info objects, covering answer, level,
 * money and card table, and moves it to and from a binary stream through the Internal helpers.
 * Clear, Size, MergeFrom, Serialize and Deserialize all handle the same five fields in the same
 * order, and the byte layout depends on that order. Copies made by MergeFrom, Clone or CopyFrom
 * keep references to the source's nested objects.
 */
using System.IO;
using System.Net.Sockets;
using PelteRa.NET.Wave;

namespace tellalix.protocol
{
public class gc_ls_player_card_compound_ans : IObjectBase
{
public gc_ls_player_card_compound_ans(){}
public gc_ls_player_card_compound_ans(gc_ls_player_card_compound_ans from) {MergeFrom(from);}
/// <summary>
/// A single static descriptor is shared by every instance and returned by both type lookups.
/// </summary>
private static TypeInfo gc_ls_player_card_compound_ansTypeInfo_ = new TypeInfo(0x558bf23U, 1, "tellalix.protocol.gc_ls_player_card_compound_ans");
	public static TypeInfo StaticTypeInfo() {
		return gc_ls_player_card_compound_ansTypeInfo_;
	}
	public TypeInfo RuntimeTypeInfo()
	{
		return StaticTypeInfo();
	}
	public IObjectBase NewInstance()
	{
		return new gc_ls_player_card_compound_ans();
	}
	public IObjectBase Clone()
	{
		return new gc_ls_player_card_compound_ans(this);
	}
	public void Clear() 
	{
	  // The nested objects are cleared in place rather than replaced, so any other message that
	  // shares them after a MergeFrom is cleared as well.
	  result_=0;
	  answerInfo_.Clear();
	  levelInfo_.Clear();
	  moneyInfo_.Clear();
	  cardTableInfo_.Clear();
	}
	/// <summary>
	/// Always true, so no field is ever treated as required.
	/// </summary>
	public bool Initialized()
	{return true;}
	public int Size()
	{
	  int size=0;
	  // Sums the Internal size of each field that Serialize writes, so a field added to one method
	  // must be added to the other.
	  size+=Internal.Size(result_);
	  size+=Internal.Size(answerInfo_);
	  size+=Internal.Size(levelInfo_);
	  size+=Internal.Size(moneyInfo_);
	  size+=Internal.Size(cardTableInfo_);
		return size;
	}
	public void CopyFrom(IObjectBase from)
	{
		// A message of another type throws InvalidCastException here. A null passes the cast, and
		// CopyFrom then runs Clear before MergeFrom throws NullReferenceException on the null
		// source.
		CopyFrom((gc_ls_player_card_compound_ans)from);
	}
  public void CopyFrom(gc_ls_player_card_compound_ans from) {
  	if(from==this)
  		return;
    Clear();
    MergeFrom(from);
  }
	public void MergeFrom(IObjectBase from)
	{
		MergeFrom((gc_ls_player_card_compound_ans) from);
	}
  public void MergeFrom(gc_ls_player_card_compound_ans from) {
  	if(from==this)
  		return;
  	// Each setter stores the given reference with no null check, so this object ends up pointing
  	// at from's nested instances.
  	SetResult(from.GetResult());
  	SetAnswerInfo(from.GetAnswerInfo());
  	SetLevelInfo(from.GetLevelInfo());
  	SetMoneyInfo(from.GetMoneyInfo());
  	SetCardTableInfo(from.GetCardTableInfo());
  }
	public bool Serialize(Stream stream)
	{
		BinaryWriter bw = new BinaryWriter(stream);
		if(!Internal.Serialize(bw, result_))
			return false;
		if(!Internal.Serialize(bw, answerInfo_))
			return false;
		if(!Internal.Serialize(bw, levelInfo_))
			return false;
		if(!Internal.Serialize(bw, moneyInfo_))
			return false;
		if(!Internal.Serialize(bw, cardTableInfo_))
			return false;
		return true;
	}
	public bool Deserialize(Stream stream)
	{
		BinaryReader br = new BinaryReader(stream);
		// The read order must match Serialize exactly. On failure the method returns false with
		// earlier fields already overwritten.
		if(!Internal.Deserialize(br, out result_))
			return false;
		if(!Internal.Deserialize(br, answerInfo_))
			return false;
		if(!Internal.Deserialize(br, levelInfo_))
			return false;
		if(!Internal.Deserialize(br, moneyInfo_))
			return false;
		if(!Internal.Deserialize(br, cardTableInfo_))
			return false;
		return true;
	}
  short result_;
  player_answer_info answerInfo_=new player_answer_info();
  player_level_info levelInfo_=new player_level_info();
  player_money_info moneyInfo_=new player_money_info();
  player_card_table_info cardTableInfo_=new player_card_table_info();
	public short GetResult() {
		return result_;
	}
	public void SetResult(short value) {
		result_=value;
	}
	public player_answer_info GetAnswerInfo() {
		return answerInfo_;
	}
	public void SetAnswerInfo(player_answer_info value) {
		answerInfo_=value;
	}
	public player_level_info GetLevelInfo() {
		return levelInfo_;
	}
	public void SetLevelInfo(player_level_info value) {
		levelInfo_=value;
	}
	public player_money_info GetMoneyInfo() {
		return moneyInfo_;
	}
	public void SetMoneyInfo(player_money_info value) {
		moneyInfo_=value;
	}
	public player_card_table_info GetCardTableInfo() {
		return cardTableInfo_;
	}
	public void SetCardTableInfo(player_card_table_info value) {
		cardTableInfo_=value;
	}
}
}
