/*
 * Holds the answer to a stage race table request: a short result code, an answer-info block, the
 * race table itself, and tables of race positions and race conditions. All five fields pass
 * through Size, Serialize and Deserialize in declaration order, and that shared order is the wire
 * layout. Adding or moving a field means editing all three methods alike. Clear resets every field
 * in place, and the copy paths (copy constructor, Clone, CopyFrom) all end in MergeFrom.
 */
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix.protocol{
public class gc_ls_game_stage_race_table_ans : IObjectBase
{
	public gc_ls_game_stage_race_table_ans() {}

	public gc_ls_game_stage_race_table_ans(gc_ls_game_stage_race_table_ans from) {
		MergeFrom(from);
	}

	private short result_;
	private game_answer_info answerInfo_ = new game_answer_info();
	private game_stage_race_table_info raceTableInfo_ = new game_stage_race_table_info();
	private game_each_race_position_table_info racePositionTable_ = new game_each_race_position_table_info();
	private game_each_race_condition_table_info raceConditionTable_ = new game_each_race_condition_table_info();


	/// <summary>
	/// This one static TypeInfo identifies the type for all instances.
	/// </summary>
	private static TypeInfo gc_ls_game_stage_race_table_ansTypeInfo_ = new TypeInfo(110545363, 1, "tellalix.protocol.gc_ls_game_stage_race_table_ans");

	public static TypeInfo StaticTypeInfo() {
		return gc_ls_game_stage_race_table_ansTypeInfo_;
	}

	public TypeInfo RuntimeTypeInfo() {
		return StaticTypeInfo();
	}

	public IObjectBase NewInstance() {
		return new gc_ls_game_stage_race_table_ans();
	}

	public IObjectBase Clone() {
		return new gc_ls_game_stage_race_table_ans(this);
	}

	public void Clear() {
		// Zeroes the result and empties each nested table through its own Clear, keeping the same
		// objects.
		result_ = 0;

		answerInfo_.Clear();
		raceTableInfo_.Clear();
		racePositionTable_.Clear();
		raceConditionTable_.Clear();
	}

	public bool Initialized() {
		return true;
	}

	public int Size() {
		// Starts at zero and adds each field's encoded size, result first, so the total equals
		// what Serialize writes when it succeeds.
		int size = 0;

		size += Internal.Size(result_);

		size += Internal.Size(answerInfo_);
		size += Internal.Size(raceTableInfo_);
		size += Internal.Size(racePositionTable_);
		size += Internal.Size(raceConditionTable_);

		return size;
	}

	public void CopyFrom(IObjectBase from) {
		CopyFrom((gc_ls_game_stage_race_table_ans)from);
	}

	public void CopyFrom(gc_ls_game_stage_race_table_ans from) {
		if(from == this) return;

		// Clear runs first and MergeFrom second, so the outcome is the source's values. A
		// self-copy returns before Clear and leaves the object untouched.
		Clear();
		MergeFrom(from);
	}

	public void MergeFrom(IObjectBase from) {
		MergeFrom((gc_ls_game_stage_race_table_ans)from);
	}

	public void MergeFrom(gc_ls_game_stage_race_table_ans from) {
		if(from == this) return;
		

		SetResult(from.GetResult());
		// Each setter stores the source's object reference, so the four nested objects end up
		// shared between the two messages.
		SetAnswerInfo(from.GetAnswerInfo());
		SetRaceTableInfo(from.GetRaceTableInfo());
		SetRacePositionTable(from.GetRacePositionTable());
		SetRaceConditionTable(from.GetRaceConditionTable());

	}

	public bool Serialize(Stream stream) {
		BinaryWriter writer = new BinaryWriter(stream);

		// Writes in the same order Deserialize reads. The first field that fails ends the call
		// with false, and the later fields are not written.
		if(!Internal.Serialize(writer, result_)) { return false; }
		if(!Internal.Serialize(writer, answerInfo_)) { return false; }
		if(!Internal.Serialize(writer, raceTableInfo_)) { return false; }
		if(!Internal.Serialize(writer, racePositionTable_)) { return false; }
		if(!Internal.Serialize(writer, raceConditionTable_)) { return false; }
		
		return true;
	}

	public bool Deserialize(Stream stream) {
		BinaryReader reader = new BinaryReader(stream);
		
		// Reading stops at the first failure, leaving the fields read so far updated and the rest
		// as they were.
		if(!Internal.Deserialize(reader, out result_)) { return false; }
		if(!Internal.Deserialize(reader, answerInfo_)) { return false; }
		if(!Internal.Deserialize(reader, raceTableInfo_)) { return false; }
		if(!Internal.Deserialize(reader, racePositionTable_)) { return false; }
		if(!Internal.Deserialize(reader, raceConditionTable_)) { return false; }
		
		return true;
	}
	public short GetResult(){ return result_; }

	public void SetResult(short value){ result_ = value; }


	public game_answer_info GetAnswerInfo(){ return answerInfo_; }

	public void SetAnswerInfo(game_answer_info value){ answerInfo_ = value; }


	public game_stage_race_table_info GetRaceTableInfo(){ return raceTableInfo_; }

	public void SetRaceTableInfo(game_stage_race_table_info value){ raceTableInfo_ = value; }


	public game_each_race_position_table_info GetRacePositionTable(){ return racePositionTable_; }

	public void SetRacePositionTable(game_each_race_position_table_info value){ racePositionTable_ = value; }


	public game_each_race_condition_table_info GetRaceConditionTable(){ return raceConditionTable_; }

	public void SetRaceConditionTable(game_each_race_condition_table_info value){ raceConditionTable_ = value; }


}

	
}
