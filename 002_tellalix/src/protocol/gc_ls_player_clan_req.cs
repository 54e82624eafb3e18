/*
 * Holds a request made of a request info object and a money info object, and moves it to and from
 * a binary stream through the Internal helpers in that field order. Copies made by MergeFrom share
 * both nested objects with their source.
 */
using System.IO;
using System.Net.Sockets;
using PelteRa.NET.Wave;

namespace tellalix.protocol
{
public class gc_ls_player_clan_req : IObjectBase
{
public gc_ls_player_clan_req(){}
/// <summary>
/// Shallow copy, so the nested objects are shared with from.
/// </summary>
public gc_ls_player_clan_req(gc_ls_player_clan_req from) {MergeFrom(from);}
private static TypeInfo gc_ls_player_clan_reqTypeInfo_ = new TypeInfo(0x2bc151U, 1, "tellalix.protocol.gc_ls_player_clan_req");
	public static TypeInfo StaticTypeInfo() {
		return gc_ls_player_clan_reqTypeInfo_;
	}
	public TypeInfo RuntimeTypeInfo()
	{
		return StaticTypeInfo();
	}
	public IObjectBase NewInstance()
	{
		return new gc_ls_player_clan_req();
	}
	public IObjectBase Clone()
	{
		return new gc_ls_player_clan_req(this);
	}
	public void Clear() 
	{
	  // Clears the existing instances rather than making new ones, which also affects any message
	  // that shares them.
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
		CopyFrom((gc_ls_player_clan_req)from);
	}
  public void CopyFrom(gc_ls_player_clan_req from) {
  	// Guards against Clear wiping the source when it is this same object.
  	if(from==this)
  		return;
    Clear();
    MergeFrom(from);
  }
	public void MergeFrom(IObjectBase from)
	{
		MergeFrom((gc_ls_player_clan_req) from);
	}
  public void MergeFrom(gc_ls_player_clan_req from) {
  	if(from==this)
  		return;
  	SetRequestInfo(from.GetRequestInfo());
  	SetMoneyInfo(from.GetMoneyInfo());
  }
	public bool Serialize(Stream stream)
	{
		BinaryWriter bw = new BinaryWriter(stream);
		// Field order here defines the wire layout that Deserialize reads back. It returns false
		// on the first failed field, and the writer is left undisposed so the caller keeps the
		// stream.
		if(!Internal.Serialize(bw, requestInfo_))
			return false;
		if(!Internal.Serialize(bw, moneyInfo_))
			return false;
		return true;
	}
	public bool Deserialize(Stream stream)
	{
		BinaryReader br = new BinaryReader(stream);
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
