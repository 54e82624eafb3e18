/*
 * Carries a short result code together with an answer-info block and a cup class table, and turns
 * them into bytes on a stream and back. Size, Serialize and Deserialize all visit the fields in
 * one order: result first, then answer info, then class table. That way the length reported, the
 * bytes written and the bytes expected line up, and reordering the fields in only one of these
 * methods breaks the match. The copy constructor, Clone and CopyFrom all reach MergeFrom to move
 * the field values.
 */
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix.protocol{
public class gc_ls_game_cup_ans : IObjectBase
{
	public gc_ls_game_cup_ans() {}

	public gc_ls_game_cup_ans(gc_ls_game_cup_ans from) {
		MergeFrom(from);
	}

	private short result_;
	private game_answer_info gameAnswerInfo_ = new game_answer_info();
	private game_cup_class_table_info classTableInfo_ = new game_cup_class_table_info();


	/// <summary>
	/// One TypeInfo object serves every instance, and StaticTypeInfo and RuntimeTypeInfo hand back
	/// that same object.
	/// </summary>
	private static TypeInfo gc_ls_game_cup_ansTypeInfo_ = new TypeInfo(130139219, 1, "tellalix.protocol.gc_ls_game_cup_ans");

	public static TypeInfo StaticTypeInfo() {
		return gc_ls_game_cup_ansTypeInfo_;
	}

	public TypeInfo RuntimeTypeInfo() {
		return StaticTypeInfo();
	}

	public IObjectBase NewInstance() {
		return new gc_ls_game_cup_ans();
	}

	public IObjectBase Clone() {
		return new gc_ls_game_cup_ans(this);
	}

	public void Clear() {
		result_ = 0;

		gameAnswerInfo_.Clear();
		classTableInfo_.Clear();
	}

	public bool Initialized() {
		return true;
	}

	public int Size() {
		// Adds the encoded size of each field as Internal.Size reports it, in the same order
		// Serialize writes them.
		int size = 0;

		size += Internal.Size(result_);

		size += Internal.Size(gameAnswerInfo_);
		size += Internal.Size(classTableInfo_);

		return size;
	}

	public void CopyFrom(IObjectBase from) {
		CopyFrom((gc_ls_game_cup_ans)from);
	}

	public void CopyFrom(gc_ls_game_cup_ans from) {
		if(from == this) return;

		Clear();
		MergeFrom(from);
	}

	public void MergeFrom(IObjectBase from) {
		MergeFrom((gc_ls_game_cup_ans)from);
	}

	public void MergeFrom(gc_ls_game_cup_ans from) {
		if(from == this) return;
		

		SetResult(from.GetResult());
		// Takes the source's nested objects by reference rather than copying their contents, so
		// both messages share them afterwards.
		SetGameAnswerInfo(from.GetGameAnswerInfo());
		SetClassTableInfo(from.GetClassTableInfo());

	}

	public bool Serialize(Stream stream) {
		BinaryWriter writer = new BinaryWriter(stream);

		if(!Internal.Serialize(writer, result_)) { return false; }
		if(!Internal.Serialize(writer, gameAnswerInfo_)) { return false; }
		if(!Internal.Serialize(writer, classTableInfo_)) { return false; }
		
		return true;
	}

	public bool Deserialize(Stream stream) {
		BinaryReader reader = new BinaryReader(stream);
		
		// Stops at the first field that fails to read, and any fields read before it have already
		// been replaced.
		if(!Internal.Deserialize(reader, out result_)) { return false; }
		if(!Internal.Deserialize(reader, gameAnswerInfo_)) { return false; }
		if(!Internal.Deserialize(reader, classTableInfo_)) { return false; }
		
		return true;
	}
	public short GetResult(){ return result_; }

	public void SetResult(short value){ result_ = value; }


	public game_answer_info GetGameAnswerInfo(){ return gameAnswerInfo_; }

	public void SetGameAnswerInfo(game_answer_info value){ gameAnswerInfo_ = value; }


	public game_cup_class_table_info GetClassTableInfo(){ return classTableInfo_; }

	public void SetClassTableInfo(game_cup_class_table_info value){ classTableInfo_ = value; }


}

	
}
