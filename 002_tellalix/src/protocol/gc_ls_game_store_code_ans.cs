/*
 * Answers a store code request with a short result code, an answer-info block and a list of
 * strings, and encodes all three to a binary stream. On the wire the list is a uint count followed
 * by each string written through Internal's UTF-8 helpers, and Size counts it the same way. Unlike
 * the other fields, MergeFrom appends the source's strings to the current list. CopyFrom clears
 * first, so it ends with only the source's strings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix.protocol{
public class gc_ls_game_store_code_ans : IObjectBase
{
	public gc_ls_game_store_code_ans() {}

	public gc_ls_game_store_code_ans(gc_ls_game_store_code_ans from) {
		MergeFrom(from);
	}

	private short result_;
	private game_answer_info gameAnswerInfo_ = new game_answer_info();
	/// <summary>
	/// Starts as an empty array, so the copy constructor's merge yields a fresh array holding the
	/// source's strings.
	/// </summary>
	private string[] storeCodeList_ = new string[0];


	private static TypeInfo gc_ls_game_store_code_ansTypeInfo_ = new TypeInfo(245146275, 1, "tellalix.protocol.gc_ls_game_store_code_ans");

	public static TypeInfo StaticTypeInfo() {
		return gc_ls_game_store_code_ansTypeInfo_;
	}

	public TypeInfo RuntimeTypeInfo() {
		return StaticTypeInfo();
	}

	public IObjectBase NewInstance() {
		return new gc_ls_game_store_code_ans();
	}

	public IObjectBase Clone() {
		return new gc_ls_game_store_code_ans(this);
	}

	public void Clear() {
		result_ = 0;

		gameAnswerInfo_.Clear();

		// Swaps in an empty array, while any array returned earlier by GetStoreCodeList keeps its
		// old contents.
		Array.Resize(ref storeCodeList_, 0);
	}

	public bool Initialized() {
		return true;
	}

	public int Size() {
		int size = 0;

		size += Internal.Size(result_);

		size += Internal.Size(gameAnswerInfo_);

		// Four bytes for the uint count, then each string's UTF-8 size, so an empty list costs
		// just those four bytes.
		size += sizeof(uint);
		for(int k1 = 0; k1 < storeCodeList_.Length; ++k1) {
		
			size += Internal.SizeUTF8String(storeCodeList_[k1]);
		}

		return size;
	}

	public void CopyFrom(IObjectBase from) {
		CopyFrom((gc_ls_game_store_code_ans)from);
	}

	public void CopyFrom(gc_ls_game_store_code_ans from) {
		if(from == this) return;

		Clear();
		MergeFrom(from);
	}

	public void MergeFrom(IObjectBase from) {
		MergeFrom((gc_ls_game_store_code_ans)from);
	}

	public void MergeFrom(gc_ls_game_store_code_ans from) {
		if(from == this) return;
		

		SetResult(from.GetResult());
		SetGameAnswerInfo(from.GetGameAnswerInfo());

		// Appends rather than replaces. For example, with 2 strings here and 3 in the source, the
		// array grows to 5 and the source's strings land at indexes 2 to 4.
		int newStoreCodeListSize = storeCodeList_.Length;
		Array.Resize(ref storeCodeList_, newStoreCodeListSize + from.storeCodeList_.Length);
		Array.Copy(from.storeCodeList_, 0, storeCodeList_, newStoreCodeListSize, from.storeCodeList_.Length);

	}

	public bool Serialize(Stream stream) {
		BinaryWriter writer = new BinaryWriter(stream);

		if(!Internal.Serialize(writer, result_)) { return false; }
		if(!Internal.Serialize(writer, gameAnswerInfo_)) { return false; }

		// The count written must equal the number of strings that follow, because Deserialize
		// reads exactly that many.
		uint storeCodeListSize = (uint)storeCodeList_.Length;

		if(!Internal.Serialize(writer, storeCodeListSize)) { return false; }
		for(uint k2 = 0; k2 < storeCodeListSize; ++k2) {
		
			if(!Internal.SerializeUTF8String(writer, storeCodeList_[k2])) { return false; }
		}
		
		return true;
	}

	public bool Deserialize(Stream stream) {
		BinaryReader reader = new BinaryReader(stream);
		
		if(!Internal.Deserialize(reader, out result_)) { return false; }
		if(!Internal.Deserialize(reader, gameAnswerInfo_)) { return false; }

		uint storeCodeListSize = 0;

		if(!Internal.Deserialize(reader, out storeCodeListSize)) { return false; }
		// Strings are gathered in a new list and assigned to the field only once all of them have
		// been read, so a failed read leaves the old list in place.
		List<string> storeCodeList = new List<string>();
		for(uint k3 = 0; k3 < storeCodeListSize; ++k3) {
		
			string storeCode;
			if(!Internal.DeserializeUTF8String(reader, out storeCode)) { return false; }
			storeCodeList.Add(storeCode);
		}
		storeCodeList_ = storeCodeList.ToArray();
		
		return true;
	}
	public short GetResult(){ return result_; }

	public void SetResult(short value){ result_ = value; }


	public game_answer_info GetGameAnswerInfo(){ return gameAnswerInfo_; }

	public void SetGameAnswerInfo(game_answer_info value){ gameAnswerInfo_ = value; }


	public string[] GetStoreCodeList(){ return storeCodeList_; }

	/// <summary>
	/// An index at or past the list length throws from the array access.
	/// </summary>
	public string GetStoreCodeList(uint index) { return storeCodeList_[index]; }

	public void SetStoreCodeList(uint index, string value) { storeCodeList_[index] = value; }

	public void SetStoreCodeList(string[] value) { storeCodeList_ = value; }

	public void AddStoreCodeList(string value) {
		// Each call grows the array by one element and puts the value last.
		Array.Resize(ref storeCodeList_, storeCodeList_.Length + 1);
		storeCodeList_[storeCodeList_.Length - 1] = value;
	}


}

	
}
