/*
 * Holds a reply made of a short result code and three nested info objects, and writes it to or
 * reads it from a binary stream through the Internal helpers. Serialize and Deserialize walk the
 * fields in one fixed order, result first. Size, Clear and MergeFrom cover the same four fields,
 * so all five methods must change together. MergeFrom copies references rather than contents, so a
 * copy shares its nested objects with its source.
 */
using System.IO;
using System.Net.Sockets;
using PelteRa.NET.Wave;

namespace tellalix.protocol
{
public class gc_ls_player_car_gasoline_charge_ans : IObjectBase
{
public gc_ls_player_car_gasoline_charge_ans(){}
/// <summary>
/// Goes through MergeFrom, so the new object holds the same nested instances as from, and Clear on
/// either one empties the nested objects of both.
/// </summary>
public gc_ls_player_car_gasoline_charge_ans(gc_ls_player_car_gasoline_charge_ans from) {MergeFrom(from);}
/// <summary>
/// One descriptor per class, and both StaticTypeInfo and RuntimeTypeInfo return this same instance.
/// </summary>
private static TypeInfo gc_ls_player_car_gasoline_charge_ansTypeInfo_ = new TypeInfo(0xb1dca93U, 1, "tellalix.protocol.gc_ls_player_car_gasoline_charge_ans");
	public static TypeInfo StaticTypeInfo() {
		return gc_ls_player_car_gasoline_charge_ansTypeInfo_;
	}
	public TypeInfo RuntimeTypeInfo()
	{
		return StaticTypeInfo();
	}
	public IObjectBase NewInstance()
	{
		return new gc_ls_player_car_gasoline_charge_ans();
	}
	public IObjectBase Clone()
	{
		return new gc_ls_player_car_gasoline_charge_ans(this);
	}
	public void Clear() 
	{
	  result_=0;
	  answerInfo_.Clear();
	  moneyInfo_.Clear();
	  carTableInfo_.Clear();
	}
	public bool Initialized()
	{return true;}
	public int Size()
	{
	  int size=0;
	  size+=Internal.Size(result_);
	  size+=Internal.Size(answerInfo_);
	  size+=Internal.Size(moneyInfo_);
	  size+=Internal.Size(carTableInfo_);
		return size;
	}
	public void CopyFrom(IObjectBase from)
	{
		CopyFrom((gc_ls_player_car_gasoline_charge_ans)from);
	}
  public void CopyFrom(gc_ls_player_car_gasoline_charge_ans from) {
  	// Without this check, Clear would empty this object before MergeFrom read from it.
  	if(from==this)
  		return;
    Clear();
    MergeFrom(from);
  }
	public void MergeFrom(IObjectBase from)
	{
		MergeFrom((gc_ls_player_car_gasoline_charge_ans) from);
	}
  public void MergeFrom(gc_ls_player_car_gasoline_charge_ans from) {
  	if(from==this)
  		return;
  	SetResult(from.GetResult());
  	SetAnswerInfo(from.GetAnswerInfo());
  	SetMoneyInfo(from.GetMoneyInfo());
  	SetCarTableInfo(from.GetCarTableInfo());
  }
	public bool Serialize(Stream stream)
	{
		BinaryWriter bw = new BinaryWriter(stream);
		// Stops at the first field that fails, and fields written before it stay in the stream;
		// the writer is not disposed, so the stream stays open for the caller.
		if(!Internal.Serialize(bw, result_))
			return false;
		if(!Internal.Serialize(bw, answerInfo_))
			return false;
		if(!Internal.Serialize(bw, moneyInfo_))
			return false;
		if(!Internal.Serialize(bw, carTableInfo_))
			return false;
		return true;
	}
	public bool Deserialize(Stream stream)
	{
		BinaryReader br = new BinaryReader(stream);
		// The result comes back through out, while each nested object below is filled in place and
		// keeps its existing instance.
		if(!Internal.Deserialize(br, out result_))
			return false;
		if(!Internal.Deserialize(br, answerInfo_))
			return false;
		if(!Internal.Deserialize(br, moneyInfo_))
			return false;
		if(!Internal.Deserialize(br, carTableInfo_))
			return false;
		return true;
	}
  short result_;
  player_answer_info answerInfo_=new player_answer_info();
  player_money_info moneyInfo_=new player_money_info();
  player_car_table_info carTableInfo_=new player_car_table_info();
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
	public player_car_table_info GetCarTableInfo() {
		return carTableInfo_;
	}
	public void SetCarTableInfo(player_car_table_info value) {
		carTableInfo_=value;
	}
}
}
