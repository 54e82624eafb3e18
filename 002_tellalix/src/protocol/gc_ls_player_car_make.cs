/*
 * Defines six message classes for a binary protocol: an unregister answer, car make, tune and
 * limit requests, and car make and tune answers. Each class implements
 * PelteRa.NET.Wave.IObjectBase with the same pattern. Callers fill fields through the setters.
 * Serialize writes the fields in declaration order through PelteRa.NET.Wave.Internal, and
 * Deserialize reads them back in that same order into the nested objects already held. Copy, clone
 * and merge all assign nested objects by reference, so related instances can end up sharing the
 * same nested data.
 */
using System;

namespace tellalix.protocol
{
    	/// <summary>
    	/// Answer message that holds a short result code and a nested answer info object.
    	/// </summary>
    	public class gc_ls_player_unregister_ans:PelteRa.NET.Wave.IObjectBase
	{
		/// <summary>
		/// Defaults to 0, and Clear sets it back to 0, so a zero result cannot be told apart from a
		/// result that was never set.
		/// </summary>
		private short result_;
		/// <summary>
		/// Created when the object is built so that Clear, Size, Serialize and Deserialize always
		/// have an object to call into, unless a setter later stores null.
		/// </summary>
		private player_answer_info answerInfo_=new player_answer_info();



		public gc_ls_player_unregister_ans(){
		}
		/// <summary>
		/// Goes through MergeFrom, so the copy holds the same answer info instance as from, not a
		/// duplicate of it.
		/// </summary>
		public gc_ls_player_unregister_ans(gc_ls_player_unregister_ans from){
			MergeFrom(from);
		}



		/// <summary>
		/// One descriptor shared by every instance of the class: a numeric id parsed from a decimal
		/// string, the NATIVE object kind and a name string. Each class in this file has its own
		/// distinct id.
		/// </summary>
		private static PelteRa.NET.Wave.TypeInfo gc_ls_player_unregister_ansTypeInfo_=new PelteRa.NET.Wave.TypeInfo(UInt32.Parse("220651075"),(int)PelteRa.NET.Wave.ObjectType.NATIVE,"revol.protocol.gc_ls_player_unregister_ans");
		public static PelteRa.NET.Wave.TypeInfo StaticTypeInfo(){
			return gc_ls_player_unregister_ansTypeInfo_;
		}

		/// <summary>
		/// Gives back the class-wide static descriptor, so every instance reports the same type
		/// info as StaticTypeInfo.
		/// </summary>
		public PelteRa.NET.Wave.TypeInfo RuntimeTypeInfo(){
			return StaticTypeInfo();
		}

		/// <summary>
		/// Returns a blank instance with default fields, whereas Clone returns one that carries
		/// this object's values.
		/// </summary>
		public PelteRa.NET.Wave.IObjectBase NewInstance(){
			return new gc_ls_player_unregister_ans();
		}

		public PelteRa.NET.Wave.IObjectBase Clone(){
			return new gc_ls_player_unregister_ans(this);
		}

		/// <summary>
		/// Resets the nested object in place rather than replacing it. Any other message that
		/// shares this instance through Clone or MergeFrom will also see it emptied.
		/// </summary>
		public void Clear(){
		
			result_=0;
		
			answerInfo_.Clear();
		}


		/// <summary>
		/// Has no required-field check and returns true in every state, including right after
		/// Clear.
		/// </summary>
		public bool Initialized(){




			return true;
		}

		/// <summary>
		/// Adds up the size that Internal.Size reports for each field, in the same field order that
		/// Serialize writes them.
		/// </summary>
		public int Size(){
			int t=0;





			t+=PelteRa.NET.Wave.Internal.Size(result_);



			t+=PelteRa.NET.Wave.Internal.Size(answerInfo_);

			return t;
		}

		/// <summary>
		/// The cast throws InvalidCastException if from is a different IObjectBase message type.
		/// </summary>
		public void CopyFrom(PelteRa.NET.Wave.IObjectBase from){
			CopyFrom((gc_ls_player_unregister_ans)from);
		}

		/// <summary>
		/// The self check matters here: without it, Clear would empty this object, and MergeFrom
		/// would then have only empty values to copy.
		/// </summary>
		public void CopyFrom(gc_ls_player_unregister_ans from){
			if(from==this)return;

			Clear();
			MergeFrom(from);
		}

		public void MergeFrom(PelteRa.NET.Wave.IObjectBase from){
			MergeFrom((gc_ls_player_unregister_ans)from);
		}

		/// <summary>
		/// Every field is overwritten without any condition, so this acts as a full assignment
		/// rather than a merge of selected fields. Nested objects are taken by reference. A null
		/// from throws NullReferenceException at the first getter call.
		/// </summary>
		public void MergeFrom(gc_ls_player_unregister_ans from){
			if(from==this)return;



			SetResult(from.GetResult());



			SetAnswerInfo(from.GetAnswerInfo());
		}

		/// <summary>
		/// Writes the result first and then the answer info, and stops at the first write that
		/// reports false. Fields written before a failure stay in the stream. The writer is never
		/// disposed, so the caller's stream remains open.
		/// </summary>
		public bool Serialize(System.IO.Stream stream){
			System.IO.BinaryWriter writer=new System.IO.BinaryWriter(stream);

			if(!PelteRa.NET.Wave.Internal.Serialize(writer,result_))
				return false;
			if(!PelteRa.NET.Wave.Internal.Serialize(writer,answerInfo_))
				return false;




			return true;
		}

		/// <summary>
		/// Must read in the same order that Serialize writes. The result is set through the out
		/// parameter, and the answer info is filled in place. If a later read fails, fields read
		/// earlier have already been overwritten.
		/// </summary>
		public bool Deserialize(System.IO.Stream stream){
			System.IO.BinaryReader reader=new System.IO.BinaryReader(stream);

			if(!PelteRa.NET.Wave.Internal.Deserialize(reader,out result_))
				return false;
			if(!PelteRa.NET.Wave.Internal.Deserialize(reader,answerInfo_))
				return false;




			return true;
		}

		public short GetResult(){return result_;}
		public void SetResult(short value){result_=value;}

		/// <summary>
		/// Returns the live nested object, so changes made by the caller show up in this message.
		/// </summary>
		public player_answer_info GetAnswerInfo(){return answerInfo_;}
		/// <summary>
		/// Stores the given reference without copying it. If null is stored, the next Clear, Size
		/// or Serialize will fail when it uses this field.
		/// </summary>
		public void SetAnswerInfo(player_answer_info value){answerInfo_=value;}

	}

	/// <summary>
	/// Request message that carries request info and money info, with no result field.
	/// </summary>
	public class gc_ls_player_car_make_req:PelteRa.NET.Wave.IObjectBase
	{
		private player_request_info requestInfo_=new player_request_info();
		private player_money_info moneyInfo_=new player_money_info();



		public gc_ls_player_car_make_req(){
		}
		/// <summary>
		/// Shares requestInfo_ and moneyInfo_ with from, because MergeFrom assigns the references.
		/// </summary>
		public gc_ls_player_car_make_req(gc_ls_player_car_make_req from){
			MergeFrom(from);
		}



		/// <summary>
		/// Has a different id from gc_ls_player_car_limit_req, even though the two classes hold the
		/// same two fields.
		/// </summary>
		private static PelteRa.NET.Wave.TypeInfo gc_ls_player_car_make_reqTypeInfo_=new PelteRa.NET.Wave.TypeInfo(UInt32.Parse("261178705"),(int)PelteRa.NET.Wave.ObjectType.NATIVE,"revol.protocol.gc_ls_player_car_make_req");
		public static PelteRa.NET.Wave.TypeInfo StaticTypeInfo(){
			return gc_ls_player_car_make_reqTypeInfo_;
		}

		public PelteRa.NET.Wave.TypeInfo RuntimeTypeInfo(){
			return StaticTypeInfo();
		}

		public PelteRa.NET.Wave.IObjectBase NewInstance(){
			return new gc_ls_player_car_make_req();
		}

		public PelteRa.NET.Wave.IObjectBase Clone(){
			return new gc_ls_player_car_make_req(this);
		}

		/// <summary>
		/// Empties both nested objects in place, which also affects any message sharing them.
		/// </summary>
		public void Clear(){
		
			requestInfo_.Clear();
		
			moneyInfo_.Clear();
		}


		public bool Initialized(){




			return true;
		}

		public int Size(){
			int t=0;





			t+=PelteRa.NET.Wave.Internal.Size(requestInfo_);



			t+=PelteRa.NET.Wave.Internal.Size(moneyInfo_);

			return t;
		}

		public void CopyFrom(PelteRa.NET.Wave.IObjectBase from){
			CopyFrom((gc_ls_player_car_make_req)from);
		}

		/// <summary>
		/// Clears and then merges, so both fields end up pointing at from's nested objects.
		/// </summary>
		public void CopyFrom(gc_ls_player_car_make_req from){
			if(from==this)return;

			Clear();
			MergeFrom(from);
		}

		public void MergeFrom(PelteRa.NET.Wave.IObjectBase from){
			MergeFrom((gc_ls_player_car_make_req)from);
		}

		/// <summary>
		/// Replaces both references, so this object stops using the nested objects it held before.
		/// </summary>
		public void MergeFrom(gc_ls_player_car_make_req from){
			if(from==this)return;



			SetRequestInfo(from.GetRequestInfo());



			SetMoneyInfo(from.GetMoneyInfo());
		}

		/// <summary>
		/// Writes request info before money info. Deserialize depends on this order.
		/// </summary>
		public bool Serialize(System.IO.Stream stream){
			System.IO.BinaryWriter writer=new System.IO.BinaryWriter(stream);

			if(!PelteRa.NET.Wave.Internal.Serialize(writer,requestInfo_))
				return false;
			if(!PelteRa.NET.Wave.Internal.Serialize(writer,moneyInfo_))
				return false;




			return true;
		}

		/// <summary>
		/// Fills the existing nested objects in place. A failure on money info leaves request info
		/// already updated.
		/// </summary>
		public bool Deserialize(System.IO.Stream stream){
			System.IO.BinaryReader reader=new System.IO.BinaryReader(stream);

			if(!PelteRa.NET.Wave.Internal.Deserialize(reader,requestInfo_))
				return false;
			if(!PelteRa.NET.Wave.Internal.Deserialize(reader,moneyInfo_))
				return false;




			return true;
		}

		public player_request_info GetRequestInfo(){return requestInfo_;}
		public void SetRequestInfo(player_request_info value){requestInfo_=value;}

		public player_money_info GetMoneyInfo(){return moneyInfo_;}
		public void SetMoneyInfo(player_money_info value){moneyInfo_=value;}

	}

	/// <summary>
	/// Answer message with a result code and five nested objects. Its fields and their order match
	/// gc_ls_player_car_tune_ans, so within this file only the type info tells the two classes
	/// apart.
	/// </summary>
	public class gc_ls_player_car_make_ans:PelteRa.NET.Wave.IObjectBase
	{
		/// <summary>
		/// Uses the same zero default as the other answer classes. Clear restores it to zero.
		/// </summary>
		private short result_;
		private player_answer_info answerInfo_=new player_answer_info();
		private player_level_info levelInfo_=new player_level_info();
		private player_money_info moneyInfo_=new player_money_info();
		private player_car_table_info carTableInfo_=new player_car_table_info();
		private player_card_table_info cardTableInfo_=new player_card_table_info();



		public gc_ls_player_car_make_ans(){
		}
		/// <summary>
		/// The copy shares all five nested objects with from. Only the short result is an
		/// independent value.
		/// </summary>
		public gc_ls_player_car_make_ans(gc_ls_player_car_make_ans from){
			MergeFrom(from);
		}



		private static PelteRa.NET.Wave.TypeInfo gc_ls_player_car_make_ansTypeInfo_=new PelteRa.NET.Wave.TypeInfo(UInt32.Parse("261192643"),(int)PelteRa.NET.Wave.ObjectType.NATIVE,"revol.protocol.gc_ls_player_car_make_ans");
		public static PelteRa.NET.Wave.TypeInfo StaticTypeInfo(){
			return gc_ls_player_car_make_ansTypeInfo_;
		}

		public PelteRa.NET.Wave.TypeInfo RuntimeTypeInfo(){
			return StaticTypeInfo();
		}

		public PelteRa.NET.Wave.IObjectBase NewInstance(){
			return new gc_ls_player_car_make_ans();
		}

		public PelteRa.NET.Wave.IObjectBase Clone(){
			return new gc_ls_player_car_make_ans(this);
		}

		/// <summary>
		/// Resets the result and clears each of the five nested objects in place.
		/// </summary>
		public void Clear(){
		
			result_=0;
		
			answerInfo_.Clear();
		
			levelInfo_.Clear();
		
			moneyInfo_.Clear();
		
			carTableInfo_.Clear();
		
			cardTableInfo_.Clear();
		}


		public bool Initialized(){




			return true;
		}

		/// <summary>
		/// Example: if Internal.Size gives r for the result and a, l, m, c and d for the nested
		/// objects, the total is r+a+l+m+c+d, summed in write order.
		/// </summary>
		public int Size(){
			int t=0;





			t+=PelteRa.NET.Wave.Internal.Size(result_);



			t+=PelteRa.NET.Wave.Internal.Size(answerInfo_);



			t+=PelteRa.NET.Wave.Internal.Size(levelInfo_);



			t+=PelteRa.NET.Wave.Internal.Size(moneyInfo_);



			t+=PelteRa.NET.Wave.Internal.Size(carTableInfo_);



			t+=PelteRa.NET.Wave.Internal.Size(cardTableInfo_);

			return t;
		}

		public void CopyFrom(PelteRa.NET.Wave.IObjectBase from){
			CopyFrom((gc_ls_player_car_make_ans)from);
		}

		/// <summary>
		/// Without the self check, Clear would wipe all six fields before they could be copied.
		/// </summary>
		public void CopyFrom(gc_ls_player_car_make_ans from){
			if(from==this)return;

			Clear();
			MergeFrom(from);
		}

		public void MergeFrom(PelteRa.NET.Wave.IObjectBase from){
			MergeFrom((gc_ls_player_car_make_ans)from);
		}

		/// <summary>
		/// Assigns all six fields from the source, so after this call the two objects share every
		/// nested instance.
		/// </summary>
		public void MergeFrom(gc_ls_player_car_make_ans from){
			if(from==this)return;



			SetResult(from.GetResult());



			SetAnswerInfo(from.GetAnswerInfo());



			SetLevelInfo(from.GetLevelInfo());



			SetMoneyInfo(from.GetMoneyInfo());



			SetCarTableInfo(from.GetCarTableInfo());



			SetCardTableInfo(from.GetCardTableInfo());
		}

		/// <summary>
		/// Six writes in declaration order. For example, if the money info write fails, the result,
		/// answer and level bytes are already in the stream when false is returned.
		/// </summary>
		public bool Serialize(System.IO.Stream stream){
			System.IO.BinaryWriter writer=new System.IO.BinaryWriter(stream);

			if(!PelteRa.NET.Wave.Internal.Serialize(writer,result_))
				return false;
			if(!PelteRa.NET.Wave.Internal.Serialize(writer,answerInfo_))
				return false;
			if(!PelteRa.NET.Wave.Internal.Serialize(writer,levelInfo_))
				return false;
			if(!PelteRa.NET.Wave.Internal.Serialize(writer,moneyInfo_))
				return false;
			if(!PelteRa.NET.Wave.Internal.Serialize(writer,carTableInfo_))
				return false;
			if(!PelteRa.NET.Wave.Internal.Serialize(writer,cardTableInfo_))
				return false;




			return true;
		}

		/// <summary>
		/// Reads the same six fields in Serialize's order. A short or bad stream leaves a mix of
		/// new and old values.
		/// </summary>
		public bool Deserialize(System.IO.Stream stream){
			System.IO.BinaryReader reader=new System.IO.BinaryReader(stream);

			if(!PelteRa.NET.Wave.Internal.Deserialize(reader,out result_))
				return false;
			if(!PelteRa.NET.Wave.Internal.Deserialize(reader,answerInfo_))
				return false;
			if(!PelteRa.NET.Wave.Internal.Deserialize(reader,levelInfo_))
				return false;
			if(!PelteRa.NET.Wave.Internal.Deserialize(reader,moneyInfo_))
				return false;
			if(!PelteRa.NET.Wave.Internal.Deserialize(reader,carTableInfo_))
				return false;
			if(!PelteRa.NET.Wave.Internal.Deserialize(reader,cardTableInfo_))
				return false;




			return true;
		}

		public short GetResult(){return result_;}
		public void SetResult(short value){result_=value;}

		public player_answer_info GetAnswerInfo(){return answerInfo_;}
		public void SetAnswerInfo(player_answer_info value){answerInfo_=value;}

		public player_level_info GetLevelInfo(){return levelInfo_;}
		public void SetLevelInfo(player_level_info value){levelInfo_=value;}

		public player_money_info GetMoneyInfo(){return moneyInfo_;}
		public void SetMoneyInfo(player_money_info value){moneyInfo_=value;}

		public player_car_table_info GetCarTableInfo(){return carTableInfo_;}
		public void SetCarTableInfo(player_car_table_info value){carTableInfo_=value;}

		/// <summary>
		/// The getter returns the live table, and the setter stores the caller's instance as given.
		/// </summary>
		public player_card_table_info GetCardTableInfo(){return cardTableInfo_;}
		public void SetCardTableInfo(player_card_table_info value){cardTableInfo_=value;}

	}

	/// <summary>
	/// Request message that carries request info, a card table and money info.
	/// </summary>
	public class gc_ls_player_car_tune_req:PelteRa.NET.Wave.IObjectBase
	{
		private player_request_info requestInfo_=new player_request_info();
		/// <summary>
		/// Uses the same type as the card table in the tune answer but is stored separately, and it
		/// is serialized between request info and money info.
		/// </summary>
		private player_card_table_info rawCardTableInfo_=new player_card_table_info();
		private player_money_info moneyInfo_=new player_money_info();



		public gc_ls_player_car_tune_req(){
		}
		/// <summary>
		/// Through MergeFrom, all three nested objects are shared with from.
		/// </summary>
		public gc_ls_player_car_tune_req(gc_ls_player_car_tune_req from){
			MergeFrom(from);
		}



		private static PelteRa.NET.Wave.TypeInfo gc_ls_player_car_tune_reqTypeInfo_=new PelteRa.NET.Wave.TypeInfo(UInt32.Parse("62998481"),(int)PelteRa.NET.Wave.ObjectType.NATIVE,"revol.protocol.gc_ls_player_car_tune_req");
		public static PelteRa.NET.Wave.TypeInfo StaticTypeInfo(){
			return gc_ls_player_car_tune_reqTypeInfo_;
		}

		public PelteRa.NET.Wave.TypeInfo RuntimeTypeInfo(){
			return StaticTypeInfo();
		}

		public PelteRa.NET.Wave.IObjectBase NewInstance(){
			return new gc_ls_player_car_tune_req();
		}

		public PelteRa.NET.Wave.IObjectBase Clone(){
			return new gc_ls_player_car_tune_req(this);
		}

		/// <summary>
		/// Clears the three nested objects in place, not by replacing them.
		/// </summary>
		public void Clear(){
		
			requestInfo_.Clear();
		
			rawCardTableInfo_.Clear();
		
			moneyInfo_.Clear();
		}


		public bool Initialized(){




			return true;
		}

		public int Size(){
			int t=0;





			t+=PelteRa.NET.Wave.Internal.Size(requestInfo_);



			t+=PelteRa.NET.Wave.Internal.Size(rawCardTableInfo_);



			t+=PelteRa.NET.Wave.Internal.Size(moneyInfo_);

			return t;
		}

		public void CopyFrom(PelteRa.NET.Wave.IObjectBase from){
			CopyFrom((gc_ls_player_car_tune_req)from);
		}

		public void CopyFrom(gc_ls_player_car_tune_req from){
			if(from==this)return;

			Clear();
			MergeFrom(from);
		}

		public void MergeFrom(PelteRa.NET.Wave.IObjectBase from){
			MergeFrom((gc_ls_player_car_tune_req)from);
		}

		/// <summary>
		/// Takes all three references from the source. Passing a null from throws when the first
		/// getter is called.
		/// </summary>
		public void MergeFrom(gc_ls_player_car_tune_req from){
			if(from==this)return;



			SetRequestInfo(from.GetRequestInfo());



			SetRawCardTableInfo(from.GetRawCardTableInfo());



			SetMoneyInfo(from.GetMoneyInfo());
		}

		/// <summary>
		/// The write order is request, card table, then money. Changing it breaks Deserialize for
		/// streams written in the old order.
		/// </summary>
		public bool Serialize(System.IO.Stream stream){
			System.IO.BinaryWriter writer=new System.IO.BinaryWriter(stream);

			if(!PelteRa.NET.Wave.Internal.Serialize(writer,requestInfo_))
				return false;
			if(!PelteRa.NET.Wave.Internal.Serialize(writer,rawCardTableInfo_))
				return false;
			if(!PelteRa.NET.Wave.Internal.Serialize(writer,moneyInfo_))
				return false;




			return true;
		}

		/// <summary>
		/// Reads into the existing objects in the same three-step order. Fields read before a
		/// failure have already changed.
		/// </summary>
		public bool Deserialize(System.IO.Stream stream){
			System.IO.BinaryReader reader=new System.IO.BinaryReader(stream);

			if(!PelteRa.NET.Wave.Internal.Deserialize(reader,requestInfo_))
				return false;
			if(!PelteRa.NET.Wave.Internal.Deserialize(reader,rawCardTableInfo_))
				return false;
			if(!PelteRa.NET.Wave.Internal.Deserialize(reader,moneyInfo_))
				return false;




			return true;
		}

		public player_request_info GetRequestInfo(){return requestInfo_;}
		public void SetRequestInfo(player_request_info value){requestInfo_=value;}

		public player_card_table_info GetRawCardTableInfo(){return rawCardTableInfo_;}
		/// <summary>
		/// Stores the reference directly. Later changes made through either holder are seen by
		/// both.
		/// </summary>
		public void SetRawCardTableInfo(player_card_table_info value){rawCardTableInfo_=value;}

		public player_money_info GetMoneyInfo(){return moneyInfo_;}
		public void SetMoneyInfo(player_money_info value){moneyInfo_=value;}

	}

	/// <summary>
	/// Answer message with the same layout as gc_ls_player_car_make_ans: a result code followed by
	/// five nested objects.
	/// </summary>
	public class gc_ls_player_car_tune_ans:PelteRa.NET.Wave.IObjectBase
	{
		private short result_;
		private player_answer_info answerInfo_=new player_answer_info();
		private player_level_info levelInfo_=new player_level_info();
		private player_money_info moneyInfo_=new player_money_info();
		private player_car_table_info carTableInfo_=new player_car_table_info();
		private player_card_table_info cardTableInfo_=new player_card_table_info();



		public gc_ls_player_car_tune_ans(){
		}
		/// <summary>
		/// Only the result is copied by value. The nested objects are shared with from.
		/// </summary>
		public gc_ls_player_car_tune_ans(gc_ls_player_car_tune_ans from){
			MergeFrom(from);
		}



		private static PelteRa.NET.Wave.TypeInfo gc_ls_player_car_tune_ansTypeInfo_=new PelteRa.NET.Wave.TypeInfo(UInt32.Parse("63011139"),(int)PelteRa.NET.Wave.ObjectType.NATIVE,"revol.protocol.gc_ls_player_car_tune_ans");
		public static PelteRa.NET.Wave.TypeInfo StaticTypeInfo(){
			return gc_ls_player_car_tune_ansTypeInfo_;
		}

		public PelteRa.NET.Wave.TypeInfo RuntimeTypeInfo(){
			return StaticTypeInfo();
		}

		public PelteRa.NET.Wave.IObjectBase NewInstance(){
			return new gc_ls_player_car_tune_ans();
		}

		public PelteRa.NET.Wave.IObjectBase Clone(){
			return new gc_ls_player_car_tune_ans(this);
		}

		/// <summary>
		/// A result of zero after Clear cannot be told apart from an answer whose result was zero.
		/// </summary>
		public void Clear(){
		
			result_=0;
		
			answerInfo_.Clear();
		
			levelInfo_.Clear();
		
			moneyInfo_.Clear();
		
			carTableInfo_.Clear();
		
			cardTableInfo_.Clear();
		}


		public bool Initialized(){




			return true;
		}

		/// <summary>
		/// Sums the six field sizes in the same order that they are serialized.
		/// </summary>
		public int Size(){
			int t=0;





			t+=PelteRa.NET.Wave.Internal.Size(result_);



			t+=PelteRa.NET.Wave.Internal.Size(answerInfo_);



			t+=PelteRa.NET.Wave.Internal.Size(levelInfo_);



			t+=PelteRa.NET.Wave.Internal.Size(moneyInfo_);



			t+=PelteRa.NET.Wave.Internal.Size(carTableInfo_);



			t+=PelteRa.NET.Wave.Internal.Size(cardTableInfo_);

			return t;
		}

		public void CopyFrom(PelteRa.NET.Wave.IObjectBase from){
			CopyFrom((gc_ls_player_car_tune_ans)from);
		}

		public void CopyFrom(gc_ls_player_car_tune_ans from){
			if(from==this)return;

			Clear();
			MergeFrom(from);
		}

		public void MergeFrom(PelteRa.NET.Wave.IObjectBase from){
			MergeFrom((gc_ls_player_car_tune_ans)from);
		}

		/// <summary>
		/// Overwrites every field, so any nested object this instance held before is dropped.
		/// </summary>
		public void MergeFrom(gc_ls_player_car_tune_ans from){
			if(from==this)return;



			SetResult(from.GetResult());



			SetAnswerInfo(from.GetAnswerInfo());



			SetLevelInfo(from.GetLevelInfo());



			SetMoneyInfo(from.GetMoneyInfo());



			SetCarTableInfo(from.GetCarTableInfo());



			SetCardTableInfo(from.GetCardTableInfo());
		}

		/// <summary>
		/// Returns false at the first failed write, after any earlier fields have already been
		/// written.
		/// </summary>
		public bool Serialize(System.IO.Stream stream){
			System.IO.BinaryWriter writer=new System.IO.BinaryWriter(stream);

			if(!PelteRa.NET.Wave.Internal.Serialize(writer,result_))
				return false;
			if(!PelteRa.NET.Wave.Internal.Serialize(writer,answerInfo_))
				return false;
			if(!PelteRa.NET.Wave.Internal.Serialize(writer,levelInfo_))
				return false;
			if(!PelteRa.NET.Wave.Internal.Serialize(writer,moneyInfo_))
				return false;
			if(!PelteRa.NET.Wave.Internal.Serialize(writer,carTableInfo_))
				return false;
			if(!PelteRa.NET.Wave.Internal.Serialize(writer,cardTableInfo_))
				return false;




			return true;
		}

		/// <summary>
		/// Must match Serialize field for field. The result comes through out, and the nested
		/// objects are filled in place.
		/// </summary>
		public bool Deserialize(System.IO.Stream stream){
			System.IO.BinaryReader reader=new System.IO.BinaryReader(stream);

			if(!PelteRa.NET.Wave.Internal.Deserialize(reader,out result_))
				return false;
			if(!PelteRa.NET.Wave.Internal.Deserialize(reader,answerInfo_))
				return false;
			if(!PelteRa.NET.Wave.Internal.Deserialize(reader,levelInfo_))
				return false;
			if(!PelteRa.NET.Wave.Internal.Deserialize(reader,moneyInfo_))
				return false;
			if(!PelteRa.NET.Wave.Internal.Deserialize(reader,carTableInfo_))
				return false;
			if(!PelteRa.NET.Wave.Internal.Deserialize(reader,cardTableInfo_))
				return false;




			return true;
		}

		public short GetResult(){return result_;}
		public void SetResult(short value){result_=value;}

		public player_answer_info GetAnswerInfo(){return answerInfo_;}
		public void SetAnswerInfo(player_answer_info value){answerInfo_=value;}

		public player_level_info GetLevelInfo(){return levelInfo_;}
		public void SetLevelInfo(player_level_info value){levelInfo_=value;}

		public player_money_info GetMoneyInfo(){return moneyInfo_;}
		public void SetMoneyInfo(player_money_info value){moneyInfo_=value;}

		public player_car_table_info GetCarTableInfo(){return carTableInfo_;}
		public void SetCarTableInfo(player_car_table_info value){carTableInfo_=value;}

		public player_card_table_info GetCardTableInfo(){return cardTableInfo_;}
		public void SetCardTableInfo(player_card_table_info value){cardTableInfo_=value;}

	}

	/// <summary>
	/// Request message whose fields, types and order are identical to gc_ls_player_car_make_req.
	/// Only the type info distinguishes the two.
	/// </summary>
	public class gc_ls_player_car_limit_req:PelteRa.NET.Wave.IObjectBase
	{
		private player_request_info requestInfo_=new player_request_info();
		private player_money_info moneyInfo_=new player_money_info();



		public gc_ls_player_car_limit_req(){
		}
		/// <summary>
		/// The new instance shares request and money info with from.
		/// </summary>
		public gc_ls_player_car_limit_req(gc_ls_player_car_limit_req from){
			MergeFrom(from);
		}



		private static PelteRa.NET.Wave.TypeInfo gc_ls_player_car_limit_reqTypeInfo_=new PelteRa.NET.Wave.TypeInfo(UInt32.Parse("212644017"),(int)PelteRa.NET.Wave.ObjectType.NATIVE,"revol.protocol.gc_ls_player_car_limit_req");
		public static PelteRa.NET.Wave.TypeInfo StaticTypeInfo(){
			return gc_ls_player_car_limit_reqTypeInfo_;
		}

		public PelteRa.NET.Wave.TypeInfo RuntimeTypeInfo(){
			return StaticTypeInfo();
		}

		public PelteRa.NET.Wave.IObjectBase NewInstance(){
			return new gc_ls_player_car_limit_req();
		}

		public PelteRa.NET.Wave.IObjectBase Clone(){
			return new gc_ls_player_car_limit_req(this);
		}

		public void Clear(){
		
			requestInfo_.Clear();
		
			moneyInfo_.Clear();
		}


		public bool Initialized(){




			return true;
		}

		public int Size(){
			int t=0;





			t+=PelteRa.NET.Wave.Internal.Size(requestInfo_);



			t+=PelteRa.NET.Wave.Internal.Size(moneyInfo_);

			return t;
		}

		public void CopyFrom(PelteRa.NET.Wave.IObjectBase from){
			CopyFrom((gc_ls_player_car_limit_req)from);
		}

		/// <summary>
		/// The self check keeps Clear from emptying the source before it is copied.
		/// </summary>
		public void CopyFrom(gc_ls_player_car_limit_req from){
			if(from==this)return;

			Clear();
			MergeFrom(from);
		}

		public void MergeFrom(PelteRa.NET.Wave.IObjectBase from){
			MergeFrom((gc_ls_player_car_limit_req)from);
		}

		/// <summary>
		/// Replaces both references with those of the source.
		/// </summary>
		public void MergeFrom(gc_ls_player_car_limit_req from){
			if(from==this)return;



			SetRequestInfo(from.GetRequestInfo());



			SetMoneyInfo(from.GetMoneyInfo());
		}

		/// <summary>
		/// Writes request info and then money info, stopping at the first failure.
		/// </summary>
		public bool Serialize(System.IO.Stream stream){
			System.IO.BinaryWriter writer=new System.IO.BinaryWriter(stream);

			if(!PelteRa.NET.Wave.Internal.Serialize(writer,requestInfo_))
				return false;
			if(!PelteRa.NET.Wave.Internal.Serialize(writer,moneyInfo_))
				return false;




			return true;
		}

		/// <summary>
		/// Reads in the same order as Serialize. A failure on money info leaves request info
		/// already overwritten.
		/// </summary>
		public bool Deserialize(System.IO.Stream stream){
			System.IO.BinaryReader reader=new System.IO.BinaryReader(stream);

			if(!PelteRa.NET.Wave.Internal.Deserialize(reader,requestInfo_))
				return false;
			if(!PelteRa.NET.Wave.Internal.Deserialize(reader,moneyInfo_))
				return false;




			return true;
		}

		public player_request_info GetRequestInfo(){return requestInfo_;}
		public void SetRequestInfo(player_request_info value){requestInfo_=value;}

		/// <summary>
		/// Returns the live money info object rather than a copy.
		/// </summary>
		public player_money_info GetMoneyInfo(){return moneyInfo_;}
		public void SetMoneyInfo(player_money_info value){moneyInfo_=value;}

	}
}
