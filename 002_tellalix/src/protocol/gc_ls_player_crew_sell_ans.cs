/*
 * Holds a reply made of a short result code and four nested objects, covering answer, money, crew
 * table and crew set, and moves it to and from a binary stream through the Internal helpers. Every
 * method walks the same five fields in the same order, and that order is the byte layout.
 * MergeFrom, Clone and the copy constructor share nested instances with the source rather than
 * duplicating them.
 */
using System.IO;
using System.Net.Sockets;
using PelteRa.NET.Wave;

namespace tellalix.protocol
{
public class gc_ls_player_crew_sell_ans : IObjectBase
{
public gc_ls_player_crew_sell_ans(){}
public gc_ls_player_crew_sell_ans(gc_ls_player_crew_sell_ans from) {MergeFrom(from);}
/// <summary>
/// A static descriptor shared by all instances and returned by both StaticTypeInfo and
/// RuntimeTypeInfo.
/// </summary>
private static TypeInfo gc_ls_player_crew_sell_ansTypeInfo_ = new TypeInfo(0x19c3c53U, 1, "tellalix.protocol.gc_ls_player_crew_sell_ans");
	public static TypeInfo StaticTypeInfo() {
		return gc_ls_player_crew_sell_ansTypeInfo_;
	}
	public TypeInfo RuntimeTypeInfo()
	{
		return StaticTypeInfo();
	}
	public IObjectBase NewInstance()
	{
		return new gc_ls_player_crew_sell_ans();
	}
	public IObjectBase Clone()
	{
		return new gc_ls_player_crew_sell_ans(this);
	}
	public void Clear() 
	{
	  // Resets the result code to 0 and empties each nested object in place, without allocating
	  // new ones.
	  result_=0;
	  answerInfo_.Clear();
	  moneyInfo_.Clear();
	  crewTableInfo_.Clear();
	  crewSetInfo_.Clear();
	}
	public bool Initialized()
	{return true;}
	public int Size()
	{
	  int size=0;
	  // The total is the sum of each field's Internal size, covering the same five fields that
	  // Serialize writes.
	  size+=Internal.Size(result_);
	  size+=Internal.Size(answerInfo_);
	  size+=Internal.Size(moneyInfo_);
	  size+=Internal.Size(crewTableInfo_);
	  size+=Internal.Size(crewSetInfo_);
		return size;
	}
	public void CopyFrom(IObjectBase from)
	{
		CopyFrom((gc_ls_player_crew_sell_ans)from);
	}
  public void CopyFrom(gc_ls_player_crew_sell_ans from) {
  	if(from==this)
  		return;
    // Clear runs first on the current nested objects, and then MergeFrom swaps in from's
    // references.
    Clear();
    MergeFrom(from);
  }
	public void MergeFrom(IObjectBase from)
	{
		MergeFrom((gc_ls_player_crew_sell_ans) from);
	}
  public void MergeFrom(gc_ls_player_crew_sell_ans from) {
  	if(from==this)
  		return;
  	// If from is null, this line throws NullReferenceException before any field changes.
  	SetResult(from.GetResult());
  	SetAnswerInfo(from.GetAnswerInfo());
  	SetMoneyInfo(from.GetMoneyInfo());
  	SetCrewTableInfo(from.GetCrewTableInfo());
  	SetCrewSetInfo(from.GetCrewSetInfo());
  }
	public bool Serialize(Stream stream)
	{
		BinaryWriter bw = new BinaryWriter(stream);
		if(!Internal.Serialize(bw, result_))
			return false;
		if(!Internal.Serialize(bw, answerInfo_))
			return false;
		if(!Internal.Serialize(bw, moneyInfo_))
			return false;
		if(!Internal.Serialize(bw, crewTableInfo_))
			return false;
		if(!Internal.Serialize(bw, crewSetInfo_))
			return false;
		return true;
	}
	public bool Deserialize(Stream stream)
	{
		BinaryReader br = new BinaryReader(stream);
		// Reads the result code first to match Serialize. Any later failure returns false with the
		// result and earlier objects already updated.
		if(!Internal.Deserialize(br, out result_))
			return false;
		if(!Internal.Deserialize(br, answerInfo_))
			return false;
		if(!Internal.Deserialize(br, moneyInfo_))
			return false;
		if(!Internal.Deserialize(br, crewTableInfo_))
			return false;
		if(!Internal.Deserialize(br, crewSetInfo_))
			return false;
		return true;
	}
  short result_;
  player_answer_info answerInfo_=new player_answer_info();
  player_money_info moneyInfo_=new player_money_info();
  player_crew_table_info crewTableInfo_=new player_crew_table_info();
  player_crew_set_info crewSetInfo_=new player_crew_set_info();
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
	public player_money_info GetMoneyInfo() {
		return moneyInfo_;
	}
	public void SetMoneyInfo(player_money_info value) {
		moneyInfo_=value;
	}
	public player_crew_table_info GetCrewTableInfo() {
		return crewTableInfo_;
	}
	public void SetCrewTableInfo(player_crew_table_info value) {
		crewTableInfo_=value;
	}
	public player_crew_set_info GetCrewSetInfo() {
		return crewSetInfo_;
	}
	public void SetCrewSetInfo(player_crew_set_info value) {
		crewSetInfo_=value;
	}
}
}
