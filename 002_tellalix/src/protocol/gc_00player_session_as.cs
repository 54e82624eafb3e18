/*
 * Defines two request and answer pairs, one for a nickname check and one for login. Each type
 * carries a player number or a result code, a request or answer info block and a text table keyed
 * by int16, and the login answer also carries a lobby address string. Each type writes its fields
 * to a stream in a fixed order and reads them back in that same order, so Serialize, Deserialize
 * and Size must change together. Copying runs through MergeFrom, which overwrites single fields
 * and adds text entries on top of any already present.
 */
using System.IO;
using System.Collections.Generic;

using PelteRa.NET.Wave;

namespace tellalix.protocol
{
	/// <summary>
	/// Nickname check request carrying the int64 player number, a request info block and an
	/// int16-keyed text table.
	/// </summary>
	public class gc_as_player_verify_nickname_req : IObjectBase
	{
		private long /*int64*/ playerNo_ = 0; // required

		private player_request_info/*custom*/ requestInfo_ = new player_request_info/*custom*/(); // required

		/// <summary>
		/// Text values for this message go through the Unicode string functions, unlike the login
		/// request, whose table uses the UTF-8 ones.
		/// </summary>
		private Dictionary<short /*int16*/, string /*text(unicode)*/>/*custom*/ textTable_ = new Dictionary<short /*int16*/, string /*text(unicode)*/>/*custom*/();

		public gc_as_player_verify_nickname_req()
		{
		}

		public gc_as_player_verify_nickname_req(gc_as_player_verify_nickname_req from)
		{
			this.MergeFrom(from);
		}

		/// <summary>
		/// Single TypeInfo for the type; RuntimeTypeInfo forwards to StaticTypeInfo, so instance
		/// and static lookups give the same object.
		/// </summary>
		private static TypeInfo gc_as_player_verify_nickname_reqTypeInfo_ = new TypeInfo(262303697, 1, "tellalix.protocol.gc_as_player_verify_nickname_req");

		public static TypeInfo StaticTypeInfo()
		{
			return gc_as_player_verify_nickname_reqTypeInfo_;
		}

		public TypeInfo RuntimeTypeInfo()
		{
			return StaticTypeInfo();
		}

		public IObjectBase NewInstance()
		{
			IObjectBase obj = new gc_as_player_verify_nickname_req();
			return obj;
		}

		/// <summary>
		/// Builds the copy through the copy constructor, which merges this object's fields into a
		/// fresh instance.
		/// </summary>
		public IObjectBase Clone()
		{
			IObjectBase obj = new gc_as_player_verify_nickname_req(this);
			return obj;
		}

		public void Clear()
		{
			playerNo_ = 0; // int64
			// Resets requestInfo_ in place rather than replacing it, so anyone holding the object
			// from GetRequestInfo sees it emptied.
			requestInfo_.Clear();
			textTable_.Clear();
		}

		public bool Initialized()
		{
			return true;
		}

		/// <summary>
		/// The leading 4 is the uint text-table count, and the rest follows the Serialize order
		/// with 2 bytes per int16 key. For a request with two text entries the keys add 4, so the
		/// total is 4 + 4 + Size(playerNo_) + Size(requestInfo_) + the two string sizes.
		/// </summary>
		public int Size()
		{
			int size = 0;
			size += 4;

			// playerNo
			size += Internal.Size(playerNo_); // int64

			// requestInfo
			size += Internal.Size(requestInfo_);
			
			// textTable
			size += 2 * textTable_.Count; // int16
			foreach ( KeyValuePair<short /*int16*/, string /*text(unicode)*/>/*custom*/ item in textTable_ )
			{
				size += Internal.SizeUnicodeString(item.Value);
			}
			return size;
		}

		public void CopyFrom(IObjectBase from)
		{
			CopyFrom((gc_as_player_verify_nickname_req)from);
		}

		/// <summary>
		/// Clear runs before MergeFrom, so without the self check the source would be emptied
		/// before it is read.
		/// </summary>
		public void CopyFrom(gc_as_player_verify_nickname_req from)
		{
			if ( from == this )
				return;

			Clear();
			MergeFrom(from);
		}

		public void MergeFrom(IObjectBase from)
		{
			MergeFrom((gc_as_player_verify_nickname_req)from);
		}

		public void MergeFrom(gc_as_player_verify_nickname_req from)
		{
			if ( from == this )
				return;

			// Single fields and requestInfo_ are overwritten from the source, but text entries are
			// added, so keys found only in this object survive a merge; CopyFrom clears first to
			// get an exact copy.
			SetPlayerNo(from.GetPlayerNo());
			SetRequestInfo(from.GetRequestInfo());
			foreach ( KeyValuePair<short /*int16*/, string /*text(unicode)*/>/*custom*/ item in from.GetTextTable() )
			{
				SetTextTable(item.Key, item.Value);
			}
		}

		/// <summary>
		/// Field order here is the wire format: playerNo_, requestInfo_, then the uint count and
		/// key/string pairs, which Deserialize reads in exactly this order. The writer is left
		/// undisposed so the caller's stream stays open.
		/// </summary>
		public bool Serialize(Stream stream)
		{
			BinaryWriter writer = new BinaryWriter(stream);

			// playerNo
			if ( !Internal.Serialize(writer, playerNo_) ) // int64
				return false;

			// requestInfo
			if ( !Internal.Serialize(writer, requestInfo_) )
				return false;

			// textTable
			uint textTableCount = (uint)textTable_.Count;
			if ( !Internal.Serialize(writer, textTableCount) )
				return false;
			foreach ( KeyValuePair<short /*int16*/, string /*text(unicode)*/>/*custom*/ item in textTable_ )
			{
				if ( !Internal.Serialize(writer, item.Key) )
					return false;
				if ( !Internal.SerializeUnicodeString(writer, item.Value) )
					return false;
			}

			return true;
		}

		/// <summary>
		/// Reads into the existing fields, so requestInfo_ is filled in place and text entries join
		/// any already present; on a false return, fields read before the failure keep their new
		/// values.
		/// </summary>
		public bool Deserialize(Stream stream)
		{
			BinaryReader reader = new BinaryReader(stream);

			// playerNo
			if ( !Internal.Deserialize(reader, out playerNo_) ) // int64
				return false;

			// requestInfo
			if ( !Internal.Deserialize(reader, requestInfo_) )
				return false;

			// textTable
			uint textTableCount = 0;
			if ( !Internal.Deserialize(reader, out textTableCount) )
				return false;
			// A repeated key in the stream goes through the indexer in SetTextTable, so the later
			// string replaces the earlier one.
			for ( uint i = 0; i < textTableCount; ++i )
			{
				short key; // int16
				if ( !Internal.Deserialize(reader, out key) )
					return false;
				string/*text(unicode)*/ value;
				if ( !Internal.DeserializeUnicodeString(reader, out value) )
					return false;
				SetTextTable(key, value); 
			}
			
			return true;
		}

		public long /*int64*/ GetPlayerNo()
		{
			return playerNo_;
		}

		public void SetPlayerNo(long /*int64*/ value)
		{
			playerNo_ = value;
		}

		public player_request_info/*custom*/ GetRequestInfo()
		{
			return requestInfo_;
		}

		/// <summary>
		/// Replaces the field outright; Clear and Deserialize later act on whatever object is
		/// stored here.
		/// </summary>
		public void SetRequestInfo(player_request_info/*custom*/ value)
		{
			requestInfo_ = value;
		}

		public Dictionary<short /*int16*/, string /*text(unicode)*/>/*custom*/ GetTextTable()
		{
			return textTable_;
		}

		public bool GetTextTable(short /*int16*/ key, out string /*text(unicode)*/ /*custom*/ value)
		{
			return textTable_.TryGetValue(key, out value);
		}
		
		/// <summary>
		/// Looks the key up through TryGetValue and drops the found flag; use the bool overload
		/// above when a caller needs to know whether the key was present.
		/// </summary>
		public string /*text(unicode)*/ GetTextTable(short /*int16*/ key)
		{
			string /*text(unicode)*/ value = string.Empty;
			textTable_.TryGetValue(key, out value);
			return value;
		}

		public void SetTextTable(short /*int16*/ key, string /*text(unicode)*/ /*custom*/ value)
		{
			textTable_[key] = value;
		}
	}

	/// <summary>
	/// Answer to the nickname check; uses the request's text-table layout but leads with an int16
	/// result instead of a player number.
	/// </summary>
	public class gc_as_player_verify_nickname_ans : IObjectBase
	{
		/// <summary>
		/// First field on the wire for answers; Clear sets it back to 0.
		/// </summary>
		private short /*int16*/ result_ = 0; // required common result

		private player_answer_info/*custom*/ answerInfo_ = new player_answer_info/*custom*/(); // required

		private Dictionary<short /*int16*/, string /*text(unicode)*/>/*custom*/ textTable_ = new Dictionary<short /*int16*/, string /*text(unicode)*/>/*custom*/();

		public gc_as_player_verify_nickname_ans()
		{
		}

		public gc_as_player_verify_nickname_ans(gc_as_player_verify_nickname_ans from)
		{
			this.MergeFrom(from);
		}

		private static TypeInfo gc_as_player_verify_nickname_ansTypeInfo_ = new TypeInfo(262295875, 1, "tellalix.protocol.gc_as_player_verify_nickname_ans");

		public static TypeInfo StaticTypeInfo()
		{
			return gc_as_player_verify_nickname_ansTypeInfo_;
		}

		public TypeInfo RuntimeTypeInfo()
		{
			return StaticTypeInfo();
		}

		public IObjectBase NewInstance()
		{
			IObjectBase obj = new gc_as_player_verify_nickname_ans();
			return obj;
		}

		public IObjectBase Clone()
		{
			IObjectBase obj = new gc_as_player_verify_nickname_ans(this);
			return obj;
		}

		public void Clear()
		{
			result_ = 0; // int16
			answerInfo_.Clear();
			textTable_.Clear();
		}

		public bool Initialized()
		{
			return true;
		}

		/// <summary>
		/// Same scheme as the request, with the int16 result in place of the int64 player number;
		/// an answer with no text entries sizes to 4 + Size(result_) + Size(answerInfo_).
		/// </summary>
		public int Size()
		{
			int size = 0;
			size += 4;

			// result
			size += Internal.Size(result_); // int16

			// answerInfo
			size += Internal.Size(answerInfo_);
			
			// textTable
			size += 2 * textTable_.Count; // int16
			foreach ( KeyValuePair<short /*int16*/, string /*text(unicode)*/>/*custom*/ item in textTable_ )
			{
				size += Internal.SizeUnicodeString(item.Value);
			}
			return size;
		}

		public void CopyFrom(IObjectBase from)
		{
			CopyFrom((gc_as_player_verify_nickname_ans)from);
		}

		public void CopyFrom(gc_as_player_verify_nickname_ans from)
		{
			if ( from == this )
				return;

			Clear();
			MergeFrom(from);
		}

		public void MergeFrom(IObjectBase from)
		{
			MergeFrom((gc_as_player_verify_nickname_ans)from);
		}

		public void MergeFrom(gc_as_player_verify_nickname_ans from)
		{
			if ( from == this )
				return;

			SetResult(from.GetResult());
			SetAnswerInfo(from.GetAnswerInfo());
			foreach ( KeyValuePair<short /*int16*/, string /*text(unicode)*/>/*custom*/ item in from.GetTextTable() )
			{
				SetTextTable(item.Key, item.Value);
			}
		}

		/// <summary>
		/// Writes result_, answerInfo_, then the text table; any false from Internal stops the
		/// write and returns false with a partly written stream.
		/// </summary>
		public bool Serialize(Stream stream)
		{
			BinaryWriter writer = new BinaryWriter(stream);

			// result
			if ( !Internal.Serialize(writer, result_) ) // int16
				return false;

			// answerInfo
			if ( !Internal.Serialize(writer, answerInfo_) )
				return false;

			// textTable
			uint textTableCount = (uint)textTable_.Count;
			if ( !Internal.Serialize(writer, textTableCount) )
				return false;
			foreach ( KeyValuePair<short /*int16*/, string /*text(unicode)*/>/*custom*/ item in textTable_ )
			{
				if ( !Internal.Serialize(writer, item.Key) )
					return false;
				if ( !Internal.SerializeUnicodeString(writer, item.Value) )
					return false;
			}

			return true;
		}

		/// <summary>
		/// Reads in the order Serialize writes; since result_ and answerInfo_ are filled before the
		/// table, a failure inside the table loop leaves them already updated.
		/// </summary>
		public bool Deserialize(Stream stream)
		{
			BinaryReader reader = new BinaryReader(stream);

			// result
			if ( !Internal.Deserialize(reader, out result_) ) // int16
				return false;

			// answerInfo
			if ( !Internal.Deserialize(reader, answerInfo_) )
				return false;

			// textTable
			uint textTableCount = 0;
			if ( !Internal.Deserialize(reader, out textTableCount) )
				return false;
			for ( uint i = 0; i < textTableCount; ++i )
			{
				short key; // int16
				if ( !Internal.Deserialize(reader, out key) )
					return false;
				string/*text(unicode)*/ value;
				if ( !Internal.DeserializeUnicodeString(reader, out value) )
					return false;
				SetTextTable(key, value); 
			}
			
			return true;
		}

		public short /*int16*/ GetResult()
		{
			return result_;
		}

		public void SetResult(short /*int16*/ value)
		{
			result_ = value;
		}

		public player_answer_info/*custom*/ GetAnswerInfo()
		{
			return answerInfo_;
		}

		public void SetAnswerInfo(player_answer_info/*custom*/ value)
		{
			answerInfo_ = value;
		}

		public Dictionary<short /*int16*/, string /*text(unicode)*/>/*custom*/ GetTextTable()
		{
			return textTable_;
		}

		public bool GetTextTable(short /*int16*/ key, out string /*text(unicode)*/ /*custom*/ value)
		{
			return textTable_.TryGetValue(key, out value);
		}
		
		public string /*text(unicode)*/ GetTextTable(short /*int16*/ key)
		{
			string /*text(unicode)*/ value = string.Empty;
			textTable_.TryGetValue(key, out value);
			return value;
		}

		public void SetTextTable(short /*int16*/ key, string /*text(unicode)*/ /*custom*/ value)
		{
			textTable_[key] = value;
		}
	}

	/// <summary>
	/// Login request; matches the nickname request field for field, except that its text values go
	/// through the UTF-8 string functions.
	/// </summary>
	public class gc_as_player_login_req : IObjectBase
	{
		private long /*int64*/ playerNo_ = 0; // required

		private player_request_info/*custom*/ requestInfo_ = new player_request_info/*custom*/(); // required

		/// <summary>
		/// Size, Serialize and Deserialize all handle these values with the UTF-8 functions; all
		/// three must use the same string functions or Size will not match the bytes written.
		/// </summary>
		private Dictionary<short /*int16*/, string /*text(ascii)*/>/*custom*/ textTable_ = new Dictionary<short /*int16*/, string /*text(ascii)*/>/*custom*/();

		public gc_as_player_login_req()
		{
		}

		public gc_as_player_login_req(gc_as_player_login_req from)
		{
			this.MergeFrom(from);
		}

		private static TypeInfo gc_as_player_login_reqTypeInfo_ = new TypeInfo(8047745, 1, "tellalix.protocol.gc_as_player_login_req");

		public static TypeInfo StaticTypeInfo()
		{
			return gc_as_player_login_reqTypeInfo_;
		}

		public TypeInfo RuntimeTypeInfo()
		{
			return StaticTypeInfo();
		}

		public IObjectBase NewInstance()
		{
			IObjectBase obj = new gc_as_player_login_req();
			return obj;
		}

		public IObjectBase Clone()
		{
			IObjectBase obj = new gc_as_player_login_req(this);
			return obj;
		}

		public void Clear()
		{
			playerNo_ = 0; // int64
			requestInfo_.Clear();
			textTable_.Clear();
		}

		public bool Initialized()
		{
			return true;
		}

		/// <summary>
		/// Same layout as the nickname request, except that each text value is sized with
		/// SizeUTF8String, matching SerializeUTF8String below.
		/// </summary>
		public int Size()
		{
			int size = 0;
			size += 4;

			// playerNo
			size += Internal.Size(playerNo_); // int64

			// requestInfo
			size += Internal.Size(requestInfo_);
			
			// textTable
			size += 2 * textTable_.Count; // int16
			foreach ( KeyValuePair<short /*int16*/, string /*text(ascii)*/>/*custom*/ item in textTable_ )
			{
				size += Internal.SizeUTF8String(item.Value);
			}
			return size;
		}

		public void CopyFrom(IObjectBase from)
		{
			CopyFrom((gc_as_player_login_req)from);
		}

		public void CopyFrom(gc_as_player_login_req from)
		{
			if ( from == this )
				return;

			Clear();
			MergeFrom(from);
		}

		public void MergeFrom(IObjectBase from)
		{
			MergeFrom((gc_as_player_login_req)from);
		}

		/// <summary>
		/// Merging into a request that already has text entries keeps the keys the source lacks;
		/// use CopyFrom for an exact copy.
		/// </summary>
		public void MergeFrom(gc_as_player_login_req from)
		{
			if ( from == this )
				return;

			SetPlayerNo(from.GetPlayerNo());
			SetRequestInfo(from.GetRequestInfo());
			foreach ( KeyValuePair<short /*int16*/, string /*text(ascii)*/>/*custom*/ item in from.GetTextTable() )
			{
				SetTextTable(item.Key, item.Value);
			}
		}

		public bool Serialize(Stream stream)
		{
			BinaryWriter writer = new BinaryWriter(stream);

			// playerNo
			if ( !Internal.Serialize(writer, playerNo_) ) // int64
				return false;

			// requestInfo
			if ( !Internal.Serialize(writer, requestInfo_) )
				return false;

			// textTable
			uint textTableCount = (uint)textTable_.Count;
			if ( !Internal.Serialize(writer, textTableCount) )
				return false;
			foreach ( KeyValuePair<short /*int16*/, string /*text(ascii)*/>/*custom*/ item in textTable_ )
			{
				if ( !Internal.Serialize(writer, item.Key) )
					return false;
				// SerializeUTF8String here pairs with DeserializeUTF8String in Deserialize;
				// changing only one side would misread every later field.
				if ( !Internal.SerializeUTF8String(writer, item.Value) )
					return false;
			}

			return true;
		}

		public bool Deserialize(Stream stream)
		{
			BinaryReader reader = new BinaryReader(stream);

			// playerNo
			if ( !Internal.Deserialize(reader, out playerNo_) ) // int64
				return false;

			// requestInfo
			if ( !Internal.Deserialize(reader, requestInfo_) )
				return false;

			// textTable
			uint textTableCount = 0;
			if ( !Internal.Deserialize(reader, out textTableCount) )
				return false;
			// Each entry is an int16 key followed by a UTF-8 string; the loop runs count times, so
			// a count of 0 leaves the table untouched.
			for ( uint i = 0; i < textTableCount; ++i )
			{
				short key; // int16
				if ( !Internal.Deserialize(reader, out key) )
					return false;
				string/*text(ascii)*/ value;
				if ( !Internal.DeserializeUTF8String(reader, out value) )
					return false;
				SetTextTable(key, value); 
			}
			
			return true;
		}

		public long /*int64*/ GetPlayerNo()
		{
			return playerNo_;
		}

		public void SetPlayerNo(long /*int64*/ value)
		{
			playerNo_ = value;
		}

		public player_request_info/*custom*/ GetRequestInfo()
		{
			return requestInfo_;
		}

		public void SetRequestInfo(player_request_info/*custom*/ value)
		{
			requestInfo_ = value;
		}

		public Dictionary<short /*int16*/, string /*text(ascii)*/>/*custom*/ GetTextTable()
		{
			return textTable_;
		}

		public bool GetTextTable(short /*int16*/ key, out string /*text(ascii)*/ /*custom*/ value)
		{
			return textTable_.TryGetValue(key, out value);
		}
		
		public string /*text(ascii)*/ GetTextTable(short /*int16*/ key)
		{
			string /*text(ascii)*/ value = string.Empty;
			textTable_.TryGetValue(key, out value);
			return value;
		}

		public void SetTextTable(short /*int16*/ key, string /*text(ascii)*/ /*custom*/ value)
		{
			textTable_[key] = value;
		}
	}

	/// <summary>
	/// Login answer; the only type here with a field beyond the common three, the lobbyIp_ string.
	/// </summary>
	public class gc_as_player_login_ans : IObjectBase
	{
		private short /*int16*/ result_ = 0; // required common result

		private player_answer_info/*custom*/ answerInfo_ = new player_answer_info/*custom*/(); // required

		// lobby ip
		private string /*text(ascii)*/ lobbyIp_ = string.Empty; // required

		/// <summary>
		/// Text values here use the Unicode string functions, while lobbyIp_ uses the UTF-8 ones.
		/// </summary>
		private Dictionary<short /*int16*/, string /*text(unicode)*/>/*custom*/ textTable_ = new Dictionary<short /*int16*/, string /*text(unicode)*/>/*custom*/();

		public gc_as_player_login_ans()
		{
		}

		public gc_as_player_login_ans(gc_as_player_login_ans from)
		{
			this.MergeFrom(from);
		}

		private static TypeInfo gc_as_player_login_ansTypeInfo_ = new TypeInfo(8057875, 1, "tellalix.protocol.gc_as_player_login_ans");

		public static TypeInfo StaticTypeInfo()
		{
			return gc_as_player_login_ansTypeInfo_;
		}

		public TypeInfo RuntimeTypeInfo()
		{
			return StaticTypeInfo();
		}

		public IObjectBase NewInstance()
		{
			IObjectBase obj = new gc_as_player_login_ans();
			return obj;
		}

		/// <summary>
		/// Copies through the copy constructor, so merging into an empty new instance reproduces
		/// this object's fields.
		/// </summary>
		public IObjectBase Clone()
		{
			IObjectBase obj = new gc_as_player_login_ans(this);
			return obj;
		}

		public void Clear()
		{
			result_ = 0; // int16
			answerInfo_.Clear();
			// Resets lobbyIp_ to an empty string rather than null, the same value a new instance
			// starts with.
			lobbyIp_ = string.Empty; // string
			textTable_.Clear();
		}

		public bool Initialized()
		{
			return true;
		}

		/// <summary>
		/// Adds SizeUTF8String for lobbyIp_ between the answer info and the table, matching where
		/// Serialize writes it; with one text entry the total is 4 + Size(result_) +
		/// Size(answerInfo_) + SizeUTF8String(lobbyIp_) + 2 + that entry's string size.
		/// </summary>
		public int Size()
		{
			int size = 0;
			size += 4;

			// result
			size += Internal.Size(result_); // int16

			// answerInfo
			size += Internal.Size(answerInfo_);
			
			// lobbyIp
			size += Internal.SizeUTF8String(lobbyIp_);

			// textTable
			size += 2 * textTable_.Count; // int16
			foreach ( KeyValuePair<short /*int16*/, string /*text(unicode)*/>/*custom*/ item in textTable_ )
			{
				size += Internal.SizeUnicodeString(item.Value);
			}
			return size;
		}

		public void CopyFrom(IObjectBase from)
		{
			CopyFrom((gc_as_player_login_ans)from);
		}

		public void CopyFrom(gc_as_player_login_ans from)
		{
			if ( from == this )
				return;

			Clear();
			MergeFrom(from);
		}

		public void MergeFrom(IObjectBase from)
		{
			MergeFrom((gc_as_player_login_ans)from);
		}

		public void MergeFrom(gc_as_player_login_ans from)
		{
			if ( from == this )
				return;

			SetResult(from.GetResult());
			SetAnswerInfo(from.GetAnswerInfo());
			// Strings are immutable, so a later SetLobbyIp on either object does not affect the
			// other.
			SetLobbyIp(from.GetLobbyIp());
			foreach ( KeyValuePair<short /*int16*/, string /*text(unicode)*/>/*custom*/ item in from.GetTextTable() )
			{
				SetTextTable(item.Key, item.Value);
			}
		}

		/// <summary>
		/// The lobbyIp_ string sits between answerInfo_ and the text table on the wire; adding a
		/// field anywhere in this sequence needs the same change in Deserialize and Size.
		/// </summary>
		public bool Serialize(Stream stream)
		{
			BinaryWriter writer = new BinaryWriter(stream);

			// result
			if ( !Internal.Serialize(writer, result_) ) // int16
				return false;

			// answerInfo
			if ( !Internal.Serialize(writer, answerInfo_) )
				return false;

			// lobbyIp
			if ( !Internal.SerializeUTF8String(writer, lobbyIp_) )
				return false;

			// textTable
			uint textTableCount = (uint)textTable_.Count;
			if ( !Internal.Serialize(writer, textTableCount) )
				return false;
			foreach ( KeyValuePair<short /*int16*/, string /*text(unicode)*/>/*custom*/ item in textTable_ )
			{
				if ( !Internal.Serialize(writer, item.Key) )
					return false;
				if ( !Internal.SerializeUnicodeString(writer, item.Value) )
					return false;
			}

			return true;
		}

		/// <summary>
		/// DeserializeUTF8String writes straight into lobbyIp_ through its out parameter, so the
		/// field has already changed if a later table read fails.
		/// </summary>
		public bool Deserialize(Stream stream)
		{
			BinaryReader reader = new BinaryReader(stream);

			// result
			if ( !Internal.Deserialize(reader, out result_) ) // int16
				return false;

			// answerInfo
			if ( !Internal.Deserialize(reader, answerInfo_) )
				return false;

			// lobbyIp
			if ( !Internal.DeserializeUTF8String(reader, out lobbyIp_) )
				return false;

			// textTable
			uint textTableCount = 0;
			if ( !Internal.Deserialize(reader, out textTableCount) )
				return false;
			// Each entry reads a key and then a Unicode string, in the order Serialize writes
			// them.
			for ( uint i = 0; i < textTableCount; ++i )
			{
				short key; // int16
				if ( !Internal.Deserialize(reader, out key) )
					return false;
				string/*text(unicode)*/ value;
				if ( !Internal.DeserializeUnicodeString(reader, out value) )
					return false;
				SetTextTable(key, value); 
			}
			
			return true;
		}

		public short /*int16*/ GetResult()
		{
			return result_;
		}

		public void SetResult(short /*int16*/ value)
		{
			result_ = value;
		}

		public player_answer_info/*custom*/ GetAnswerInfo()
		{
			return answerInfo_;
		}

		public void SetAnswerInfo(player_answer_info/*custom*/ value)
		{
			answerInfo_ = value;
		}

		public string /*text(ascii)*/ GetLobbyIp()
		{
			return lobbyIp_;
		}

		public void SetLobbyIp(string /*text(ascii)*/ value)
		{
			lobbyIp_ = value;
		}

		/// <summary>
		/// Returns the live dictionary rather than a copy, so entries a caller adds are serialized
		/// with this message.
		/// </summary>
		public Dictionary<short /*int16*/, string /*text(unicode)*/>/*custom*/ GetTextTable()
		{
			return textTable_;
		}

		public bool GetTextTable(short /*int16*/ key, out string /*text(unicode)*/ /*custom*/ value)
		{
			return textTable_.TryGetValue(key, out value);
		}
		
		public string /*text(unicode)*/ GetTextTable(short /*int16*/ key)
		{
			string /*text(unicode)*/ value = string.Empty;
			textTable_.TryGetValue(key, out value);
			return value;
		}

		public void SetTextTable(short /*int16*/ key, string /*text(unicode)*/ /*custom*/ value)
		{
			textTable_[key] = value;
		}
	}
} // namespace tellalix.protocol
