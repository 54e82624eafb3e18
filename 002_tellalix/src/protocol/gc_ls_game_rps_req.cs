/*
 * Serves as a message whose only content is a request-info block. Sizing, clearing, copying and
 * stream encoding each pass straight through to that block, so the message's wire form is exactly
 * the block's own encoding.
 */
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix.protocol{
public class gc_ls_game_rps_req : IObjectBase
{
	public gc_ls_game_rps_req() {}

	public gc_ls_game_rps_req(gc_ls_game_rps_req from) {
		MergeFrom(from);
	}

	private game_request_info requestInfo_ = new game_request_info();


	/// <summary>
	/// Static, so every instance reports this same TypeInfo whether it is asked through
	/// StaticTypeInfo or RuntimeTypeInfo.
	/// </summary>
	private static TypeInfo gc_ls_game_rps_reqTypeInfo_ = new TypeInfo(75431153, 1, "tellalix.protocol.gc_ls_game_rps_req");

	public static TypeInfo StaticTypeInfo() {
		return gc_ls_game_rps_reqTypeInfo_;
	}

	public TypeInfo RuntimeTypeInfo() {
		return StaticTypeInfo();
	}

	public IObjectBase NewInstance() {
		return new gc_ls_game_rps_req();
	}

	public IObjectBase Clone() {
		return new gc_ls_game_rps_req(this);
	}

	public void Clear() {

		requestInfo_.Clear();
	}

	public bool Initialized() {
		return true;
	}

	public int Size() {
		int size = 0;


		size += Internal.Size(requestInfo_);

		return size;
	}

	public void CopyFrom(IObjectBase from) {
		CopyFrom((gc_ls_game_rps_req)from);
	}

	public void CopyFrom(gc_ls_game_rps_req from) {
		if(from == this) return;

		Clear();
		MergeFrom(from);
	}

	public void MergeFrom(IObjectBase from) {
		MergeFrom((gc_ls_game_rps_req)from);
	}

	public void MergeFrom(gc_ls_game_rps_req from) {
		// A self-merge returns early. Otherwise the request-info reference is taken over rather
		// than its contents, so the two messages share one object.
		if(from == this) return;
		

		SetRequestInfo(from.GetRequestInfo());

	}

	public bool Serialize(Stream stream) {
		BinaryWriter writer = new BinaryWriter(stream);

		if(!Internal.Serialize(writer, requestInfo_)) { return false; }
		
		return true;
	}

	public bool Deserialize(Stream stream) {
		BinaryReader reader = new BinaryReader(stream);
		
		// Reads into the object already held, so a reference obtained earlier from GetRequestInfo
		// sees the new values.
		if(!Internal.Deserialize(reader, requestInfo_)) { return false; }
		
		return true;
	}
	public game_request_info GetRequestInfo(){ return requestInfo_; }

	public void SetRequestInfo(game_request_info value){ requestInfo_ = value; }


}

	
}
