/*
 * Holds a request made of a request info object and a money info object, and moves it to and from
 * a binary stream through the Internal helpers, always in that field order. MergeFrom and the copy
 * constructor share the nested objects with their source.
 */
using System.IO;
using System.Net.Sockets;
using PelteRa.NET.Wave;

namespace tellalix.protocol
{
public class gc_ls_player_crew_sell_req : IObjectBase
{
public gc_ls_player_crew_sell_req(){}
/// <summary>
/// The new object holds the same nested instances as from rather than copies.
/// </summary>
public gc_ls_player_crew_sell_req(gc_ls_player_crew_sell_req from) {MergeFrom(from);}
private static TypeInfo gc_ls_player_crew_sell_reqTypeInfo_ = new TypeInfo(0x19c04c1U, 1, "tellalix.protocol.gc_ls_player_crew_sell_req");
	public static TypeInfo StaticTypeInfo() {
		return gc_ls_player_crew_sell_reqTypeInfo_;
	}
	public TypeInfo RuntimeTypeInfo()
	{
		return StaticTypeInfo();
	}
	public IObjectBase NewInstance()
	{
		return new gc_ls_player_crew_sell_req();
	}
	public IObjectBase Clone()
	{
		return new gc_ls_player_crew_sell_req(this);
	}
	public void Clear() 
	{
	  // Empties the nested objects in place, so a message that shares them after a merge is
	  // emptied too.
	  requestInfo_.Clear();
	  moneyInfo_.Clear();
	}
	public bool Initialized()
	{return true;}
	public int Size()
	{
	  int size=0;
	  size+=Internal.Size(requestInfo_);
	  size+=Internal.Size(moneyInfo_);
		return size;
	}
	public void CopyFrom(IObjectBase from)
	{
		// A message of another type fails here with InvalidCastException.
		CopyFrom((gc_ls_player_crew_sell_req)from);
	}
  public void CopyFrom(gc_ls_player_crew_sell_req from) {
  	if(from==this)
  		return;
    Clear();
    MergeFrom(from);
  }
	public void MergeFrom(IObjectBase from)
	{
		MergeFrom((gc_ls_player_crew_sell_req) from);
	}
  public void MergeFrom(gc_ls_player_crew_sell_req from) {
  	if(from==this)
  		return;
  	// Setters accept any reference, including null, and a null stored here makes a later Clear
  	// throw.
  	SetRequestInfo(from.GetRequestInfo());
  	SetMoneyInfo(from.GetMoneyInfo());
  }
	public bool Serialize(Stream stream)
	{
		BinaryWriter bw = new BinaryWriter(stream);
		if(!Internal.Serialize(bw, requestInfo_))
			return false;
		if(!Internal.Serialize(bw, moneyInfo_))
			return false;
		return true;
	}
	public bool Deserialize(Stream stream)
	{
		BinaryReader br = new BinaryReader(stream);
		// Fills the existing nested instances in order and returns false at the first failure,
		// with earlier fields already replaced.
		if(!Internal.Deserialize(br, requestInfo_))
			return false;
		if(!Internal.Deserialize(br, moneyInfo_))
			return false;
		return true;
	}
  player_request_info requestInfo_=new player_request_info();
  player_money_info moneyInfo_=new player_money_info();
	public player_request_info GetRequestInfo() {
		return requestInfo_;
	}
	public void SetRequestInfo(player_request_info value) {
		requestInfo_=value;
	}
	public player_money_info GetMoneyInfo() {
		return moneyInfo_;
	}
	public void SetMoneyInfo(player_money_info value) {
		moneyInfo_=value;
	}
}
}
