/*
 * Defines the request message for the stage race table, which carries only a request-info block.
 * Size, clear, copy, encode and decode all forward to that block, so the message's bytes are just
 * the block's bytes.
 */
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix.protocol{
public class gc_ls_game_stage_race_table_req : IObjectBase
{
	public gc_ls_game_stage_race_table_req() {}

	public gc_ls_game_stage_race_table_req(gc_ls_game_stage_race_table_req from) {
		MergeFrom(from);
	}

	private game_request_info requestInfo_ = new game_request_info();


	/// <summary>
	/// A shared, static TypeInfo that both accessors return.
	/// </summary>
	private static TypeInfo gc_ls_game_stage_race_table_reqTypeInfo_ = new TypeInfo(110556993, 1, "tellalix.protocol.gc_ls_game_stage_race_table_req");

	public static TypeInfo StaticTypeInfo() {
		return gc_ls_game_stage_race_table_reqTypeInfo_;
	}

	public TypeInfo RuntimeTypeInfo() {
		return StaticTypeInfo();
	}

	public IObjectBase NewInstance() {
		return new gc_ls_game_stage_race_table_req();
	}

	public IObjectBase Clone() {
		return new gc_ls_game_stage_race_table_req(this);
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
		CopyFrom((gc_ls_game_stage_race_table_req)from);
	}

	public void CopyFrom(gc_ls_game_stage_race_table_req from) {
		if(from == this) return;

		// The existing request-info object is cleared before MergeFrom replaces the field with the
		// source's reference.
		Clear();
		MergeFrom(from);
	}

	public void MergeFrom(IObjectBase from) {
		MergeFrom((gc_ls_game_stage_race_table_req)from);
	}

	public void MergeFrom(gc_ls_game_stage_race_table_req from) {
		if(from == this) return;
		

		// No deep copy happens here: the clone or merged message keeps the very object the source
		// holds.
		SetRequestInfo(from.GetRequestInfo());

	}

	public bool Serialize(Stream stream) {
		BinaryWriter writer = new BinaryWriter(stream);

		if(!Internal.Serialize(writer, requestInfo_)) { return false; }
		
		return true;
	}

	public bool Deserialize(Stream stream) {
		BinaryReader reader = new BinaryReader(stream);
		
		// The object is filled in place, so any reference returned earlier by GetRequestInfo
		// reflects what was read.
		if(!Internal.Deserialize(reader, requestInfo_)) { return false; }
		
		return true;
	}
	public game_request_info GetRequestInfo(){ return requestInfo_; }

	public void SetRequestInfo(game_request_info value){ requestInfo_ = value; }


}

	
}
