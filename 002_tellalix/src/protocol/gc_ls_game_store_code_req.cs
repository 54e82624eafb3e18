/*
 * Carries a store code request as a single request-info block. Its sizing, clearing, copying and
 * stream encoding all forward to that block.
 */
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix.protocol{
public class gc_ls_game_store_code_req : IObjectBase
{
	public gc_ls_game_store_code_req() {}

	public gc_ls_game_store_code_req(gc_ls_game_store_code_req from) {
		MergeFrom(from);
	}

	private game_request_info requestInfo_ = new game_request_info();


	/// <summary>
	/// Every instance reports this same static TypeInfo.
	/// </summary>
	private static TypeInfo gc_ls_game_store_code_reqTypeInfo_ = new TypeInfo(245145137, 1, "tellalix.protocol.gc_ls_game_store_code_req");

	public static TypeInfo StaticTypeInfo() {
		return gc_ls_game_store_code_reqTypeInfo_;
	}

	public TypeInfo RuntimeTypeInfo() {
		return StaticTypeInfo();
	}

	public IObjectBase NewInstance() {
		return new gc_ls_game_store_code_req();
	}

	public IObjectBase Clone() {
		return new gc_ls_game_store_code_req(this);
	}

	public void Clear() {

		requestInfo_.Clear();
	}

	/// <summary>
	/// Always reports true and checks no field.
	/// </summary>
	public bool Initialized() {
		return true;
	}

	public int Size() {
		int size = 0;


		size += Internal.Size(requestInfo_);

		return size;
	}

	public void CopyFrom(IObjectBase from) {
		CopyFrom((gc_ls_game_store_code_req)from);
	}

	public void CopyFrom(gc_ls_game_store_code_req from) {
		if(from == this) return;

		Clear();
		MergeFrom(from);
	}

	public void MergeFrom(IObjectBase from) {
		MergeFrom((gc_ls_game_store_code_req)from);
	}

	public void MergeFrom(gc_ls_game_store_code_req from) {
		if(from == this) return;
		

		// The source's request-info object is taken by reference, so a later change to it through
		// either message shows in both.
		SetRequestInfo(from.GetRequestInfo());

	}

	public bool Serialize(Stream stream) {
		BinaryWriter writer = new BinaryWriter(stream);

		// The message's bytes are exactly what Internal.Serialize writes for the request-info
		// block, with no count or header added by this class.
		if(!Internal.Serialize(writer, requestInfo_)) { return false; }
		
		return true;
	}

	public bool Deserialize(Stream stream) {
		BinaryReader reader = new BinaryReader(stream);
		
		if(!Internal.Deserialize(reader, requestInfo_)) { return false; }
		
		return true;
	}
	public game_request_info GetRequestInfo(){ return requestInfo_; }

	public void SetRequestInfo(game_request_info value){ requestInfo_ = value; }


}

	
}
