/*
 * Bundles a short result code, an answer-info block and a shop product table into one message that
 * can be measured, copied, and encoded to or decoded from a binary stream. The three fields are
 * handled in the same order everywhere (result, answer info, product table), and that order
 * defines the byte layout. Size, Serialize and Deserialize must therefore change together. Every
 * copy path ends in MergeFrom.
 */
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix.protocol{
public class gc_ls_game_shop_ans : IObjectBase
{
	public gc_ls_game_shop_ans() {}

	public gc_ls_game_shop_ans(gc_ls_game_shop_ans from) {
		MergeFrom(from);
	}

	private short result_;
	private game_answer_info gameAnswerInfo_ = new game_answer_info();
	private game_shop_product_table_info productTableInfo_ = new game_shop_product_table_info();


	/// <summary>
	/// A shared TypeInfo that both accessors return for every instance.
	/// </summary>
	private static TypeInfo gc_ls_game_shop_ansTypeInfo_ = new TypeInfo(255661331, 1, "tellalix.protocol.gc_ls_game_shop_ans");

	public static TypeInfo StaticTypeInfo() {
		return gc_ls_game_shop_ansTypeInfo_;
	}

	public TypeInfo RuntimeTypeInfo() {
		return StaticTypeInfo();
	}

	public IObjectBase NewInstance() {
		return new gc_ls_game_shop_ans();
	}

	public IObjectBase Clone() {
		return new gc_ls_game_shop_ans(this);
	}

	public void Clear() {
		// Resets the result to zero and clears the nested objects in place rather than replacing
		// them.
		result_ = 0;

		gameAnswerInfo_.Clear();
		productTableInfo_.Clear();
	}

	public bool Initialized() {
		return true;
	}

	public int Size() {
		int size = 0;

		size += Internal.Size(result_);

		size += Internal.Size(gameAnswerInfo_);
		size += Internal.Size(productTableInfo_);

		return size;
	}

	public void CopyFrom(IObjectBase from) {
		CopyFrom((gc_ls_game_shop_ans)from);
	}

	public void CopyFrom(gc_ls_game_shop_ans from) {
		if(from == this) return;

		Clear();
		MergeFrom(from);
	}

	public void MergeFrom(IObjectBase from) {
		MergeFrom((gc_ls_game_shop_ans)from);
	}

	public void MergeFrom(gc_ls_game_shop_ans from) {
		if(from == this) return;
		

		SetResult(from.GetResult());
		// The setters keep whatever object they are given, so the answer info and product table
		// become shared with the source message.
		SetGameAnswerInfo(from.GetGameAnswerInfo());
		SetProductTableInfo(from.GetProductTableInfo());

	}

	public bool Serialize(Stream stream) {
		BinaryWriter writer = new BinaryWriter(stream);

		// Returns false at the first field that cannot be written and skips the fields after it.
		if(!Internal.Serialize(writer, result_)) { return false; }
		if(!Internal.Serialize(writer, gameAnswerInfo_)) { return false; }
		if(!Internal.Serialize(writer, productTableInfo_)) { return false; }
		
		return true;
	}

	public bool Deserialize(Stream stream) {
		BinaryReader reader = new BinaryReader(stream);
		
		// The result is read through an out parameter and the nested objects are filled in place.
		// A failure part way through leaves the earlier fields updated.
		if(!Internal.Deserialize(reader, out result_)) { return false; }
		if(!Internal.Deserialize(reader, gameAnswerInfo_)) { return false; }
		if(!Internal.Deserialize(reader, productTableInfo_)) { return false; }
		
		return true;
	}
	public short GetResult(){ return result_; }

	public void SetResult(short value){ result_ = value; }


	public game_answer_info GetGameAnswerInfo(){ return gameAnswerInfo_; }

	public void SetGameAnswerInfo(game_answer_info value){ gameAnswerInfo_ = value; }


	public game_shop_product_table_info GetProductTableInfo(){ return productTableInfo_; }

	public void SetProductTableInfo(game_shop_product_table_info value){ productTableInfo_ = value; }


}

	
}
