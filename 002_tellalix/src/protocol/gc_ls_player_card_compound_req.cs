/*
 * Holds a request built from three nested objects, covering request info, a card table and money
 * info, with no result code, and moves it to and from a binary stream through the Internal
 * helpers. Serialize and Deserialize use the order request, card table, money, and the other
 * methods follow the same field list. MergeFrom copies references, so copies share nested objects
 * with their source.
 */
using System.IO;
using System.Net.Sockets;
using PelteRa.NET.Wave;

namespace tellalix.protocol
{
public class gc_ls_player_card_compound_req : IObjectBase
{
public gc_ls_player_card_compound_req(){}
/// <summary>
/// The copy is shallow: it shares requestInfo_, rawCardTableInfo_ and moneyInfo_ with from.
/// </summary>
public gc_ls_player_card_compound_req(gc_ls_player_card_compound_req from) {MergeFrom(from);}
private static TypeInfo gc_ls_player_card_compound_reqTypeInfo_ = new TypeInfo(0x55881b1U, 1, "tellalix.protocol.gc_ls_player_card_compound_req");
	public static TypeInfo StaticTypeInfo() {
		return gc_ls_player_card_compound_reqTypeInfo_;
	}
	public TypeInfo RuntimeTypeInfo()
	{
		return StaticTypeInfo();
	}
	public IObjectBase NewInstance()
	{
		return new gc_ls_player_card_compound_req();
	}
	public IObjectBase Clone()
	{
		return new gc_ls_player_card_compound_req(this);
	}
	public void Clear() 
	{
	  // Empties each nested object in place, so a message sharing these instances sees them
	  // emptied too.
	  requestInfo_.Clear();
	  rawCardTableInfo_.Clear();
	  moneyInfo_.Clear();
	}
	public bool Initialized()
	{return true;}
	public int Size()
	{
	  int size=0;
	  size+=Internal.Size(requestInfo_);
	  size+=Internal.Size(rawCardTableInfo_);
	  size+=Internal.Size(moneyInfo_);
		return size;
	}
	public void CopyFrom(IObjectBase from)
	{
		// Any argument that is not this type throws InvalidCastException at the cast.
		CopyFrom((gc_ls_player_card_compound_req)from);
	}
  public void CopyFrom(gc_ls_player_card_compound_req from) {
  	if(from==this)
  		return;
    Clear();
    MergeFrom(from);
  }
	public void MergeFrom(IObjectBase from)
	{
		MergeFrom((gc_ls_player_card_compound_req) from);
	}
  public void MergeFrom(gc_ls_player_card_compound_req from) {
  	if(from==this)
  		return;
  	// Replaces the references rather than merging the nested contents, so whatever this object
  	// held before is dropped.
  	SetRequestInfo(from.GetRequestInfo());
  	SetRawCardTableInfo(from.GetRawCardTableInfo());
  	SetMoneyInfo(from.GetMoneyInfo());
  }
	public bool Serialize(Stream stream)
	{
		BinaryWriter bw = new BinaryWriter(stream);
		// Returns false at the first failing field, and bytes from the fields before it remain in
		// the stream.
		if(!Internal.Serialize(bw, requestInfo_))
			return false;
		if(!Internal.Serialize(bw, rawCardTableInfo_))
			return false;
		if(!Internal.Serialize(bw, moneyInfo_))
			return false;
		return true;
	}
	public bool Deserialize(Stream stream)
	{
		BinaryReader br = new BinaryReader(stream);
		// Fills the existing nested objects in place, so their instances are kept and any sharer
		// sees the new values.
		if(!Internal.Deserialize(br, requestInfo_))
			return false;
		if(!Internal.Deserialize(br, rawCardTableInfo_))
			return false;
		if(!Internal.Deserialize(br, moneyInfo_))
			return false;
		return true;
	}
  player_request_info requestInfo_=new player_request_info();
  player_card_table_info rawCardTableInfo_=new player_card_table_info();
  player_money_info moneyInfo_=new player_money_info();
	public player_request_info GetRequestInfo() {
		return requestInfo_;
	}
	public void SetRequestInfo(player_request_info value) {
		requestInfo_=value;
	}
	public player_card_table_info GetRawCardTableInfo() {
		return rawCardTableInfo_;
	}
	public void SetRawCardTableInfo(player_card_table_info value) {
		rawCardTableInfo_=value;
	}
	public player_money_info GetMoneyInfo() {
		return moneyInfo_;
	}
	public void SetMoneyInfo(player_money_info value) {
		moneyInfo_=value;
	}
}
}
