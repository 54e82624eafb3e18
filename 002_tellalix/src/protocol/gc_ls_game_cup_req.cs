/*
 * Wraps one request-info block as a message that can be sized, cleared, copied and written to or
 * read from a binary stream. Every one of these operations forwards to that single nested object.
 */
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix.protocol{
public class gc_ls_game_cup_req : IObjectBase
{
	public gc_ls_game_cup_req() {}

	public gc_ls_game_cup_req(gc_ls_game_cup_req from) {
		MergeFrom(from);
	}

	private game_request_info requestInfo_ = new game_request_info();


	/// <summary>
	/// A single TypeInfo that all instances share and that both type-info accessors return.
	/// </summary>
	private static TypeInfo gc_ls_game_cup_reqTypeInfo_ = new TypeInfo(130153665, 1, "tellalix.protocol.gc_ls_game_cup_req");

	public static TypeInfo StaticTypeInfo() {
		return gc_ls_game_cup_reqTypeInfo_;
	}

	public TypeInfo RuntimeTypeInfo() {
		return StaticTypeInfo();
	}

	public IObjectBase NewInstance() {
		return new gc_ls_game_cup_req();
	}

	public IObjectBase Clone() {
		return new gc_ls_game_cup_req(this);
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
		CopyFrom((gc_ls_game_cup_req)from);
	}

	public void CopyFrom(gc_ls_game_cup_req from) {
		if(from == this) return;

		// Clear empties the current request-info object before MergeFrom swaps in the source's
		// reference.
		Clear();
		MergeFrom(from);
	}

	public void MergeFrom(IObjectBase from) {
		MergeFrom((gc_ls_game_cup_req)from);
	}

	public void MergeFrom(gc_ls_game_cup_req from) {
		if(from == this) return;
		

		// Stores the source's reference, so after a merge or Clone both messages point at the same
		// request-info object.
		SetRequestInfo(from.GetRequestInfo());

	}

	public bool Serialize(Stream stream) {
		BinaryWriter writer = new BinaryWriter(stream);

		if(!Internal.Serialize(writer, requestInfo_)) { return false; }
		
		return true;
	}

	public bool Deserialize(Stream stream) {
		BinaryReader reader = new BinaryReader(stream);
		
		// Fills the existing request-info object in place instead of allocating a new one.
		if(!Internal.Deserialize(reader, requestInfo_)) { return false; }
		
		return true;
	}
	public game_request_info GetRequestInfo(){ return requestInfo_; }

	public void SetRequestInfo(game_request_info value){ requestInfo_ = value; }


}

	
}
