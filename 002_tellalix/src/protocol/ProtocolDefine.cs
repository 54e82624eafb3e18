/*
 * Defines five message classes: a player logout request and answer, a player info request and
 * answer, and a player unregister request. Each implements IObjectBase, so it can be created
 * empty, cloned, sized and written to or read from a stream. Every class moves its private fields
 * through one fixed order. Serialize writes them, Deserialize reads them back in that order, and
 * Size adds up their byte counts in the same order, so a change to one of the three must be
 * mirrored in the other two. Nested info objects are held by reference, and text tables map short
 * keys to strings. CopyFrom clears and then calls MergeFrom, and the copy constructor, and through
 * it Clone, also fill the new object by MergeFrom.
 */
using System;
using System.Collections.Generic;
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix.protocol
{
    /// <summary>
    /// Logout request: a request info block followed by a text table of short keys to strings,
    /// whose values are written with the UTF-8 string helpers.
    /// </summary>
    public class gc_ls_player_logout_req : IObjectBase
    {
        /// <summary>
        /// Starts as a fresh object, so a new message can be sized and serialized at once.
        /// SetRequestInfo and MergeFrom replace it by reference, so after a merge this message and
        /// its source hold the same request info object.
        /// </summary>
        private player_request_info requestInfo_ = new player_request_info();
        /// <summary>
        /// Keys are shorts, which is why Size counts 2 bytes per entry. Writing through the indexer
        /// in SetTextTable keeps each key at most once.
        /// </summary>
        private Dictionary<short, String>  textTable_ = new Dictionary<short, string>();
        public gc_ls_player_logout_req()
        {
        }
        /// <summary>
        /// Copy constructor that fills the new object through MergeFrom. The nested request info
        /// ends up shared with from rather than duplicated, while the table is this object's own
        /// dictionary holding the same entries.
        /// </summary>
        public gc_ls_player_logout_req(gc_ls_player_logout_req from)
        {
            // A null from reaches MergeFrom, where reading its fields throws
            // NullReferenceException.
            MergeFrom(from);
        }
        /// <summary>
        /// One descriptor per class, built once when the type is first used and returned by both
        /// type-info methods; its arguments are passed through as given.
        /// </summary>
        private static TypeInfo gc_ls_player_logout_reqTypeInfo_ = new TypeInfo( 258223873U, 1, "tellalix.protocol.gc_ls_player_logout_req" );
        static public TypeInfo StaticTypeInfo()
        {
            return gc_ls_player_logout_reqTypeInfo_;
        }
        /// <summary>
        /// Returns the same static descriptor, so code holding only an IObjectBase can still learn
        /// the concrete message type.
        /// </summary>
        public TypeInfo RuntimeTypeInfo()
        {
            return StaticTypeInfo();
        }
        /// <summary>
        /// Gives an empty message of this type, unlike Clone, which carries the current fields
        /// over.
        /// </summary>
        public IObjectBase NewInstance()
        {
            return new gc_ls_player_logout_req();
        }
        public IObjectBase Clone( )
        {
            return new gc_ls_player_logout_req(this);
        }
 
        /// <summary>
        /// Empties the nested request info in place instead of replacing it, so any other message
        /// that shares that object through a merge sees it emptied as well.
        /// </summary>
        public void Clear( )
        {
            requestInfo_.Clear();
            textTable_.Clear();
        }
        
		/// <summary>
		/// No field is checked here, so every instance reports itself as initialized.
		/// </summary>
		public bool Initialized()
		{
			return true;
		}
		
        /// <summary>
        /// Sums the encoded byte count in the order Serialize writes. That is the request info, a
        /// 4-byte entry count, 2 bytes per short key, then each value's UTF-8 size. For two entries
        /// the fixed part is 4 + 2*2 = 8 bytes, added to the request info size and both string
        /// sizes.
        /// </summary>
        public int Size( )
        {
            int size__ = 0;
            size__ += Internal.Size(requestInfo_);
            // Matches the uint entry count that Serialize writes before the pairs.
            size__ += 4;
            size__ += 2*textTable_.Count;
            foreach (KeyValuePair<short, string> item__ in textTable_)
            {
                size__ += Internal.SizeUTF8String(item__.Value);
            }
            return size__;
        }
        
        /// <summary>
        /// The cast throws InvalidCastException when from is another message type; a null passes
        /// the cast and reaches the typed overload.
        /// </summary>
        public void CopyFrom( IObjectBase from )
		{
			CopyFrom( (gc_ls_player_logout_req)from );
		}
		
        /// <summary>
        /// Replaces this message's contents with those of from. Clear runs first, so table keys
        /// that from lacks do not survive, and MergeFrom fills the rest. With a null from, Clear
        /// still runs before MergeFrom dereferences it and throws.
        /// </summary>
        public void CopyFrom( gc_ls_player_logout_req from )
        {
            // Without this check, Clear would empty the source before MergeFrom reads it, leaving
            // the message blank.
            if ( from == this ) {
              return;
            }
            Clear();
            MergeFrom(from);
        }
        
        public void MergeFrom( IObjectBase from )
		{
			MergeFrom( (gc_ls_player_logout_req)from );
		}
		
        /// <summary>
        /// Overlays from onto this message. The request info reference is taken over. Each table
        /// entry is added or overwrites the same key, and keys only this message has are kept.
        /// Merging a message into itself returns at once.
        /// </summary>
        public void MergeFrom( gc_ls_player_logout_req from )
        {
            if ( from == this ) {
              return;
            }
            SetRequestInfo(from.GetRequestInfo());
            foreach (KeyValuePair<short, string> item__ in from.GetTextTable())
            {
                SetTextTable(item__.Key, item__.Value);
            }
        }
        
        /// <summary>
        /// Writes the request info, the entry count as a uint, then each key followed by its UTF-8
        /// value. It returns false at the first part Internal reports as failed, and bytes already
        /// written stay in the stream. The BinaryWriter is never disposed, so the caller's stream
        /// stays open.
        /// </summary>
        public bool Serialize(System.IO.Stream stream)
        {
          System.IO.BinaryWriter writer__ = new System.IO.BinaryWriter(stream);
          if (!Internal.Serialize(writer__, requestInfo_)) {
              return false;
          }
          // The count goes first, so Deserialize knows how many key and value pairs follow; the
          // entries are then written in the dictionary's enumeration order.
          uint textTableSizeU__ = (uint)textTable_.Count;
          if (!Internal.Serialize(writer__, textTableSizeU__)) {
              return false;
          }
          foreach (KeyValuePair<short, string> item__ in textTable_)
          {
              if (!Internal.Serialize(writer__, item__.Key))
              {
                  return false;
              }
              if (!Internal.SerializeUTF8String(writer__, item__.Value))
              {
                  return false;
              }
          }
          return true;
        }
        
        /// <summary>
        /// Reads the fields back in Serialize's order into this object. The table is not cleared
        /// beforehand, so decoding into a used message keeps entries whose keys are absent from the
        /// stream. On a false return, the parts read before the failure have already changed.
        /// </summary>
        public bool Deserialize(System.IO.Stream stream)
        {
          System.IO.BinaryReader reader__ = new System.IO.BinaryReader(stream);
          if (!Internal.Deserialize(reader__, requestInfo_)) {
              return false;
          }
          uint textTablesize__ = 0U;
          if (!Internal.Deserialize(reader__, out textTablesize__)) {
              return false;
          }
          // The count comes from the stream. Zero skips the loop, and each pass needs a whole key
          // and value, or the method stops with false.
          for (uint i__ = 0U; i__ < textTablesize__; i__++ )
          {
              short textTablekey__;
              if (!Internal.Deserialize(reader__, out textTablekey__))
              {
                  return false;
              }
              string textTableval__;
              if (!Internal.DeserializeUTF8String(reader__, out textTableval__))
              {
                  return false;
              }
              // Goes through the indexer, so a key repeated in the stream keeps its last value
              // instead of throwing.
              SetTextTable(textTablekey__, textTableval__);
          }
          return true;
        }
        
        
        /// <summary>
        /// Returns the live object, not a copy, so changes made through it appear in this message's
        /// next Serialize.
        /// </summary>
        public player_request_info  GetRequestInfo( )
        {
            return requestInfo_;
        }
        
        /// <summary>
        /// Stores the reference as given, without copying, so the caller and this message share it
        /// afterwards.
        /// </summary>
        public void SetRequestInfo(player_request_info value)
        {
            requestInfo_ = value;
        }
   
        /// <summary>
        /// Returns the live dictionary; adding or removing through it changes what this message
        /// sends and what Size reports.
        /// </summary>
        public Dictionary<short, String> GetTextTable()
        {
            return textTable_;
        }
       
        /// <summary>
        /// Returns true with the stored value when the key exists; on a miss it returns false and
        /// value is null.
        /// </summary>
        public bool GetTextTable(short key, out String value)
        {
            return textTable_.TryGetValue(key, out value);
        }
       
        /// <summary>
        /// A missing key returns an empty string.
        /// </summary>
        public String GetTextTable(short key)
        {
            // TryGetValue sets value to null on a miss, so the reassignment on the next line is
            // what turns a missing key into an empty string. A key stored with a null value still
            // returns null.
            String value = string.Empty;
            if (!textTable_.TryGetValue(key, out value)) { value = string.Empty; }
            return value;
        }
       
        /// <summary>
        /// Adds the key or replaces its value, never throwing on a duplicate; a null value is
        /// accepted.
        /// </summary>
        public void SetTextTable( short key, String value )
        {
            textTable_[key] = value;
        }
   
    };

    /// <summary>
    /// Logout answer: a short result code, an answer info block and a UTF-8 text table, in that
    /// wire order.
    /// </summary>
    public class gc_ls_player_logout_ans : IObjectBase
    {
        /// <summary>
        /// Written first on the wire. Clear resets it to 0, which is also its value in a new
        /// instance.
        /// </summary>
        private short result_;
        /// <summary>
        /// Replaced by reference through SetAnswerInfo and MergeFrom, so a merged or cloned answer
        /// shares this object with its source.
        /// </summary>
        private player_answer_info answerInfo_ = new player_answer_info();
        private Dictionary<short, String>  textTable_ = new Dictionary<short, string>();
        public gc_ls_player_logout_ans()
        {
        }
        /// <summary>
        /// Clone uses this constructor, so a clone shares the answer info object and copies the
        /// result and table entries.
        /// </summary>
        public gc_ls_player_logout_ans(gc_ls_player_logout_ans from)
        {
            MergeFrom(from);
        }
        /// <summary>
        /// Separate descriptor for the answer type, returned by both StaticTypeInfo and
        /// RuntimeTypeInfo.
        /// </summary>
        private static TypeInfo gc_ls_player_logout_ansTypeInfo_ = new TypeInfo( 258216339U, 1, "tellalix.protocol.gc_ls_player_logout_ans" );
        static public TypeInfo StaticTypeInfo()
        {
            return gc_ls_player_logout_ansTypeInfo_;
        }
        public TypeInfo RuntimeTypeInfo()
        {
            return StaticTypeInfo();
        }
        public IObjectBase NewInstance()
        {
            return new gc_ls_player_logout_ans();
        }
        public IObjectBase Clone( )
        {
            return new gc_ls_player_logout_ans(this);
        }
 
        /// <summary>
        /// Resets the result to 0 and empties the answer info and the table in place; the answer
        /// info object itself is kept.
        /// </summary>
        public void Clear( )
        {
            result_ = 0;
            answerInfo_.Clear();
            textTable_.Clear();
        }
        
		public bool Initialized()
		{
			return true;
		}
		
        /// <summary>
        /// Adds the result size, the answer info size, 4 for the count and 2 per key, then the
        /// UTF-8 value sizes. For a table with three entries, the count and keys add 4 + 3*2 = 10
        /// bytes.
        /// </summary>
        public int Size( )
        {
            int size__ = 0;
            size__ += Internal.Size(result_);
            size__ += Internal.Size(answerInfo_);
            size__ += 4;
            size__ += 2*textTable_.Count;
            foreach (KeyValuePair<short, string> item__ in textTable_)
            {
                size__ += Internal.SizeUTF8String(item__.Value);
            }
            return size__;
        }
        
        public void CopyFrom( IObjectBase from )
		{
			CopyFrom( (gc_ls_player_logout_ans)from );
		}
		
        /// <summary>
        /// Clear followed by MergeFrom, so the result, answer info and table all end up equal to
        /// from's; the self check keeps Clear from wiping the source first.
        /// </summary>
        public void CopyFrom( gc_ls_player_logout_ans from )
        {
            if ( from == this ) {
              return;
            }
            Clear();
            MergeFrom(from);
        }
        
        public void MergeFrom( IObjectBase from )
		{
			MergeFrom( (gc_ls_player_logout_ans)from );
		}
		
        /// <summary>
        /// The result is a value and is always overwritten, even by a source result of 0, while the
        /// table only gains or replaces keys.
        /// </summary>
        public void MergeFrom( gc_ls_player_logout_ans from )
        {
            if ( from == this ) {
              return;
            }
            SetResult(from.GetResult());
            SetAnswerInfo(from.GetAnswerInfo());
            foreach (KeyValuePair<short, string> item__ in from.GetTextTable())
            {
                SetTextTable(item__.Key, item__.Value);
            }
        }
        
        /// <summary>
        /// Writes the result, then the answer info, then the counted table; Deserialize must read
        /// them in exactly this order for the bytes to line up.
        /// </summary>
        public bool Serialize(System.IO.Stream stream)
        {
          System.IO.BinaryWriter writer__ = new System.IO.BinaryWriter(stream);
          if (!Internal.Serialize(writer__, result_)) {
              return false;
          }
          if (!Internal.Serialize(writer__, answerInfo_)) {
              return false;
          }
          uint textTableSizeU__ = (uint)textTable_.Count;
          if (!Internal.Serialize(writer__, textTableSizeU__)) {
              return false;
          }
          foreach (KeyValuePair<short, string> item__ in textTable_)
          {
              if (!Internal.Serialize(writer__, item__.Key))
              {
                  return false;
              }
              if (!Internal.SerializeUTF8String(writer__, item__.Value))
              {
                  return false;
              }
          }
          return true;
        }
        
        /// <summary>
        /// result_ is filled directly through out, so it has already changed if a later part fails
        /// and false is returned.
        /// </summary>
        public bool Deserialize(System.IO.Stream stream)
        {
          System.IO.BinaryReader reader__ = new System.IO.BinaryReader(stream);
          if (!Internal.Deserialize(reader__, out result_)) {
              return false;
          }
          if (!Internal.Deserialize(reader__, answerInfo_)) {
              return false;
          }
          uint textTablesize__ = 0U;
          if (!Internal.Deserialize(reader__, out textTablesize__)) {
              return false;
          }
          // One key and UTF-8 value per pass, as many as the count read above; each pair lands in
          // the existing table.
          for (uint i__ = 0U; i__ < textTablesize__; i__++ )
          {
              short textTablekey__;
              if (!Internal.Deserialize(reader__, out textTablekey__))
              {
                  return false;
              }
              string textTableval__;
              if (!Internal.DeserializeUTF8String(reader__, out textTableval__))
              {
                  return false;
              }
              SetTextTable(textTablekey__, textTableval__);
          }
          return true;
        }
        
        
        /// <summary>
        /// Plain value accessor; a fresh or cleared answer returns 0.
        /// </summary>
        public short  GetResult( )
        {
            return result_;
        }
        
        public void SetResult(short value)
        {
            result_ = value;
        }
        
        /// <summary>
        /// Returns the live answer info object, so edits through it change this message.
        /// </summary>
        public player_answer_info  GetAnswerInfo( )
        {
            return answerInfo_;
        }
        
        public void SetAnswerInfo(player_answer_info value)
        {
            answerInfo_ = value;
        }
   
        /// <summary>
        /// Live dictionary, shared with any caller that holds it.
        /// </summary>
        public Dictionary<short, String> GetTextTable()
        {
            return textTable_;
        }
       
        public bool GetTextTable(short key, out String value)
        {
            return textTable_.TryGetValue(key, out value);
        }
       
        /// <summary>
        /// A missing key returns an empty string.
        /// </summary>
        public String GetTextTable(short key)
        {
            // Same miss handling as in the request: a missing key yields an empty string, and a
            // stored null comes back as null.
            String value = string.Empty;
            if (!textTable_.TryGetValue(key, out value)) { value = string.Empty; }
            return value;
        }
       
        /// <summary>
        /// Insert or overwrite by key.
        /// </summary>
        public void SetTextTable( short key, String value )
        {
            textTable_[key] = value;
        }
   
    };

    /// <summary>
    /// Player info request carrying only a request info block, with no text table.
    /// </summary>
    public class gc_ls_player_info_req : IObjectBase
    {
        /// <summary>
        /// The only field, so it alone drives Size, Serialize and Deserialize.
        /// </summary>
        private player_request_info requestInfo_ = new player_request_info();
        public gc_ls_player_info_req()
        {
        }
        /// <summary>
        /// The new request shares its request info object with from.
        /// </summary>
        public gc_ls_player_info_req(gc_ls_player_info_req from)
        {
            MergeFrom(from);
        }
        /// <summary>
        /// Descriptor for the info request type.
        /// </summary>
        private static TypeInfo gc_ls_player_info_reqTypeInfo_ = new TypeInfo( 113164593U, 1, "tellalix.protocol.gc_ls_player_info_req" );
        static public TypeInfo StaticTypeInfo()
        {
            return gc_ls_player_info_reqTypeInfo_;
        }
        public TypeInfo RuntimeTypeInfo()
        {
            return StaticTypeInfo();
        }
        public IObjectBase NewInstance()
        {
            return new gc_ls_player_info_req();
        }
        public IObjectBase Clone( )
        {
            return new gc_ls_player_info_req(this);
        }
 
        /// <summary>
        /// Empties the shared request info in place.
        /// </summary>
        public void Clear( )
        {
            requestInfo_.Clear();
        }
        
		public bool Initialized()
		{
			return true;
		}
		
        /// <summary>
        /// The size is just the request info's size, since nothing else is written.
        /// </summary>
        public int Size( )
        {
            int size__ = 0;
            size__ += Internal.Size(requestInfo_);
            return size__;
        }
        
        public void CopyFrom( IObjectBase from )
		{
			CopyFrom( (gc_ls_player_info_req)from );
		}
		
        /// <summary>
        /// After the self check, Clear empties the current request info and MergeFrom then points
        /// this message at from's object.
        /// </summary>
        public void CopyFrom( gc_ls_player_info_req from )
        {
            if ( from == this ) {
              return;
            }
            Clear();
            MergeFrom(from);
        }
        
        public void MergeFrom( IObjectBase from )
		{
			MergeFrom( (gc_ls_player_info_req)from );
		}
		
        /// <summary>
        /// Takes over the request info reference; merging into itself returns early.
        /// </summary>
        public void MergeFrom( gc_ls_player_info_req from )
        {
            if ( from == this ) {
              return;
            }
            SetRequestInfo(from.GetRequestInfo());
        }
        
        /// <summary>
        /// Writes only the request info; false means Internal reported a failure writing it.
        /// </summary>
        public bool Serialize(System.IO.Stream stream)
        {
          System.IO.BinaryWriter writer__ = new System.IO.BinaryWriter(stream);
          if (!Internal.Serialize(writer__, requestInfo_)) {
              return false;
          }
          return true;
        }
        
        /// <summary>
        /// Reads into the existing request info object rather than creating a new one.
        /// </summary>
        public bool Deserialize(System.IO.Stream stream)
        {
          System.IO.BinaryReader reader__ = new System.IO.BinaryReader(stream);
          if (!Internal.Deserialize(reader__, requestInfo_)) {
              return false;
          }
          return true;
        }
        
        
        /// <summary>
        /// Returns the stored object itself.
        /// </summary>
        public player_request_info  GetRequestInfo( )
        {
            return requestInfo_;
        }
        
        /// <summary>
        /// Stores the reference without copying.
        /// </summary>
        public void SetRequestInfo(player_request_info value)
        {
            requestInfo_ = value;
        }
   
    };

    /// <summary>
    /// Player info answer: result, answer info, a text table whose values use the Unicode string
    /// helpers instead of UTF-8, then eight nested player info blocks.
    /// </summary>
    public class gc_ls_player_info_ans : IObjectBase
    {
        private short result_;
        private player_answer_info answerInfo_ = new player_answer_info();
        /// <summary>
        /// Values here go through SizeUnicodeString, SerializeUnicodeString and
        /// DeserializeUnicodeString. Switching one of the three to UTF-8 without the others would
        /// make Size disagree with the bytes written or read.
        /// </summary>
        private Dictionary<short, String>  textTable_ = new Dictionary<short, string>();
        /// <summary>
        /// This block and the seven below it are cleared, sized, merged, written and read in this
        /// declaration order.
        /// </summary>
        private player_level_info levelInfo_ = new player_level_info();
        private player_money_info moneyInfo_ = new player_money_info();
        private player_car_table_info carTableInfo_ = new player_car_table_info();
        private player_card_table_info cardTableInfo_ = new player_card_table_info();
        private player_stage_table_info stageTableInfo_ = new player_stage_table_info();
        private player_stage_current_table_info stageCurTableInfo_ = new player_stage_current_table_info();
        private player_crew_table_info crewTableInfo_ = new player_crew_table_info();
        private player_crew_set_info crewSetInfo_ = new player_crew_set_info();
        public gc_ls_player_info_ans()
        {
        }
        /// <summary>
        /// Like the other copy constructors, this one leaves the new answer sharing all ten nested
        /// info objects with from, while the table entries are copied.
        /// </summary>
        public gc_ls_player_info_ans(gc_ls_player_info_ans from)
        {
            MergeFrom(from);
        }
        /// <summary>
        /// Descriptor for the info answer type.
        /// </summary>
        private static TypeInfo gc_ls_player_info_ansTypeInfo_ = new TypeInfo( 113180579U, 1, "tellalix.protocol.gc_ls_player_info_ans" );
        static public TypeInfo StaticTypeInfo()
        {
            return gc_ls_player_info_ansTypeInfo_;
        }
        public TypeInfo RuntimeTypeInfo()
        {
            return StaticTypeInfo();
        }
        public IObjectBase NewInstance()
        {
            return new gc_ls_player_info_ans();
        }
        public IObjectBase Clone( )
        {
            return new gc_ls_player_info_ans(this);
        }
 
        /// <summary>
        /// Clears every nested block in place, so shared blocks are emptied for every message that
        /// holds them.
        /// </summary>
        public void Clear( )
        {
            result_ = 0;
            answerInfo_.Clear();
            textTable_.Clear();
            levelInfo_.Clear();
            moneyInfo_.Clear();
            carTableInfo_.Clear();
            cardTableInfo_.Clear();
            stageTableInfo_.Clear();
            stageCurTableInfo_.Clear();
            crewTableInfo_.Clear();
            crewSetInfo_.Clear();
        }
        
		public bool Initialized()
		{
			return true;
		}
		
        /// <summary>
        /// Same layout as the logout answer up to the table, sized with the Unicode helper, then
        /// the eight blocks in write order. A change to that order here must match Serialize and
        /// Deserialize.
        /// </summary>
        public int Size( )
        {
            int size__ = 0;
            size__ += Internal.Size(result_);
            size__ += Internal.Size(answerInfo_);
            size__ += 4;
            size__ += 2*textTable_.Count;
            foreach (KeyValuePair<short, string> item__ in textTable_)
            {
                size__ += Internal.SizeUnicodeString(item__.Value);
            }
            size__ += Internal.Size(levelInfo_);
            size__ += Internal.Size(moneyInfo_);
            size__ += Internal.Size(carTableInfo_);
            size__ += Internal.Size(cardTableInfo_);
            size__ += Internal.Size(stageTableInfo_);
            size__ += Internal.Size(stageCurTableInfo_);
            size__ += Internal.Size(crewTableInfo_);
            size__ += Internal.Size(crewSetInfo_);
            return size__;
        }
        
        public void CopyFrom( IObjectBase from )
		{
			CopyFrom( (gc_ls_player_info_ans)from );
		}
		
        /// <summary>
        /// Clear and then MergeFrom, so all eleven fields come from from; the self check protects
        /// the source from Clear.
        /// </summary>
        public void CopyFrom( gc_ls_player_info_ans from )
        {
            if ( from == this ) {
              return;
            }
            Clear();
            MergeFrom(from);
        }
        
        public void MergeFrom( IObjectBase from )
		{
			MergeFrom( (gc_ls_player_info_ans)from );
		}
		
        /// <summary>
        /// The result is copied by value and the table key by key, while the answer info and each
        /// of the eight blocks are taken over by reference.
        /// </summary>
        public void MergeFrom( gc_ls_player_info_ans from )
        {
            if ( from == this ) {
              return;
            }
            SetResult(from.GetResult());
            SetAnswerInfo(from.GetAnswerInfo());
            foreach (KeyValuePair<short, string> item__ in from.GetTextTable())
            {
                SetTextTable(item__.Key, item__.Value);
            }
            SetLevelInfo(from.GetLevelInfo());
            SetMoneyInfo(from.GetMoneyInfo());
            SetCarTableInfo(from.GetCarTableInfo());
            SetCardTableInfo(from.GetCardTableInfo());
            SetStageTableInfo(from.GetStageTableInfo());
            SetStageCurTableInfo(from.GetStageCurTableInfo());
            SetCrewTableInfo(from.GetCrewTableInfo());
            SetCrewSetInfo(from.GetCrewSetInfo());
        }
        
        /// <summary>
        /// Writes the fields in the order Size counts them, returning false at the first failed
        /// part; the eight blocks go last, in declaration order.
        /// </summary>
        public bool Serialize(System.IO.Stream stream)
        {
          System.IO.BinaryWriter writer__ = new System.IO.BinaryWriter(stream);
          if (!Internal.Serialize(writer__, result_)) {
              return false;
          }
          if (!Internal.Serialize(writer__, answerInfo_)) {
              return false;
          }
          uint textTableSizeU__ = (uint)textTable_.Count;
          if (!Internal.Serialize(writer__, textTableSizeU__)) {
              return false;
          }
          foreach (KeyValuePair<short, string> item__ in textTable_)
          {
              if (!Internal.Serialize(writer__, item__.Key))
              {
                  return false;
              }
              // Unicode helper, matching SizeUnicodeString in Size and DeserializeUnicodeString on
              // the read side.
              if (!Internal.SerializeUnicodeString(writer__, item__.Value))
              {
                  return false;
              }
          }
          if (!Internal.Serialize(writer__, levelInfo_)) {
              return false;
          }
          if (!Internal.Serialize(writer__, moneyInfo_)) {
              return false;
          }
          if (!Internal.Serialize(writer__, carTableInfo_)) {
              return false;
          }
          if (!Internal.Serialize(writer__, cardTableInfo_)) {
              return false;
          }
          if (!Internal.Serialize(writer__, stageTableInfo_)) {
              return false;
          }
          if (!Internal.Serialize(writer__, stageCurTableInfo_)) {
              return false;
          }
          if (!Internal.Serialize(writer__, crewTableInfo_)) {
              return false;
          }
          if (!Internal.Serialize(writer__, crewSetInfo_)) {
              return false;
          }
          return true;
        }
        
        /// <summary>
        /// Reads everything back in Serialize's order into the existing objects. A false return
        /// leaves the fields read so far already changed and the table merged with what was
        /// decoded.
        /// </summary>
        public bool Deserialize(System.IO.Stream stream)
        {
          System.IO.BinaryReader reader__ = new System.IO.BinaryReader(stream);
          if (!Internal.Deserialize(reader__, out result_)) {
              return false;
          }
          if (!Internal.Deserialize(reader__, answerInfo_)) {
              return false;
          }
          uint textTablesize__ = 0U;
          if (!Internal.Deserialize(reader__, out textTablesize__)) {
              return false;
          }
          for (uint i__ = 0U; i__ < textTablesize__; i__++ )
          {
              short textTablekey__;
              if (!Internal.Deserialize(reader__, out textTablekey__))
              {
                  return false;
              }
              string textTableval__;
              if (!Internal.DeserializeUnicodeString(reader__, out textTableval__))
              {
                  return false;
              }
              SetTextTable(textTablekey__, textTableval__);
          }
          // The nested blocks are read into their current objects, so a block shared with another
          // message is overwritten for both.
          if (!Internal.Deserialize(reader__, levelInfo_)) {
              return false;
          }
          if (!Internal.Deserialize(reader__, moneyInfo_)) {
              return false;
          }
          if (!Internal.Deserialize(reader__, carTableInfo_)) {
              return false;
          }
          if (!Internal.Deserialize(reader__, cardTableInfo_)) {
              return false;
          }
          if (!Internal.Deserialize(reader__, stageTableInfo_)) {
              return false;
          }
          if (!Internal.Deserialize(reader__, stageCurTableInfo_)) {
              return false;
          }
          if (!Internal.Deserialize(reader__, crewTableInfo_)) {
              return false;
          }
          if (!Internal.Deserialize(reader__, crewSetInfo_)) {
              return false;
          }
          return true;
        }
        
        
        /// <summary>
        /// Result code as last set, merged or decoded.
        /// </summary>
        public short  GetResult( )
        {
            return result_;
        }
        
        public void SetResult(short value)
        {
            result_ = value;
        }
        
        /// <summary>
        /// Live answer info object.
        /// </summary>
        public player_answer_info  GetAnswerInfo( )
        {
            return answerInfo_;
        }
        
        public void SetAnswerInfo(player_answer_info value)
        {
            answerInfo_ = value;
        }
   
        public Dictionary<short, String> GetTextTable()
        {
            return textTable_;
        }
       
        /// <summary>
        /// False with a null value when the key is absent.
        /// </summary>
        public bool GetTextTable(short key, out String value)
        {
            return textTable_.TryGetValue(key, out value);
        }
       
        /// <summary>
        /// A missing key returns an empty string.
        /// </summary>
        public String GetTextTable(short key)
        {
            // TryGetValue nulls value on a miss, so the next line turns a missing key into an
            // empty string.
            String value = string.Empty;
            if (!textTable_.TryGetValue(key, out value)) { value = string.Empty; }
            return value;
        }
       
        /// <summary>
        /// Insert or overwrite; keys are unique.
        /// </summary>
        public void SetTextTable( short key, String value )
        {
            textTable_[key] = value;
        }
   
        /// <summary>
        /// This getter and the ones below return the stored block objects themselves, not copies.
        /// </summary>
        public player_level_info  GetLevelInfo( )
        {
            return levelInfo_;
        }
        
        /// <summary>
        /// This setter and the ones below store the given reference without copying, so the caller
        /// keeps sharing the block.
        /// </summary>
        public void SetLevelInfo(player_level_info value)
        {
            levelInfo_ = value;
        }
        
        public player_money_info  GetMoneyInfo( )
        {
            return moneyInfo_;
        }
        
        public void SetMoneyInfo(player_money_info value)
        {
            moneyInfo_ = value;
        }
        
        public player_car_table_info  GetCarTableInfo( )
        {
            return carTableInfo_;
        }
        
        public void SetCarTableInfo(player_car_table_info value)
        {
            carTableInfo_ = value;
        }
        
        public player_card_table_info  GetCardTableInfo( )
        {
            return cardTableInfo_;
        }
        
        public void SetCardTableInfo(player_card_table_info value)
        {
            cardTableInfo_ = value;
        }
        
        public player_stage_table_info  GetStageTableInfo( )
        {
            return stageTableInfo_;
        }
        
        public void SetStageTableInfo(player_stage_table_info value)
        {
            stageTableInfo_ = value;
        }
        
        public player_stage_current_table_info  GetStageCurTableInfo( )
        {
            return stageCurTableInfo_;
        }
        
        public void SetStageCurTableInfo(player_stage_current_table_info value)
        {
            stageCurTableInfo_ = value;
        }
        
        public player_crew_table_info  GetCrewTableInfo( )
        {
            return crewTableInfo_;
        }
        
        public void SetCrewTableInfo(player_crew_table_info value)
        {
            crewTableInfo_ = value;
        }
        
        public player_crew_set_info  GetCrewSetInfo( )
        {
            return crewSetInfo_;
        }
        
        public void SetCrewSetInfo(player_crew_set_info value)
        {
            crewSetInfo_ = value;
        }
    };

    /// <summary>
    /// Unregister request, laid out like the logout request: request info, then a UTF-8 text table.
    /// </summary>
    public class gc_ls_player_unregister_req : IObjectBase
    {
        /// <summary>
        /// Shared by reference after a merge or clone, like the other request info fields.
        /// </summary>
        private player_request_info requestInfo_ = new player_request_info();
        private Dictionary<short, String>  textTable_ = new Dictionary<short, string>();
        public gc_ls_player_unregister_req()
        {
        }
        /// <summary>
        /// Fills the new request by MergeFrom, so the request info is shared and the table entries
        /// are copied.
        /// </summary>
        public gc_ls_player_unregister_req(gc_ls_player_unregister_req from)
        {
            MergeFrom(from);
        }
        /// <summary>
        /// Descriptor for the unregister request type.
        /// </summary>
        private static TypeInfo gc_ls_player_unregister_reqTypeInfo_ = new TypeInfo( 220652241U, 1, "tellalix.protocol.gc_ls_player_unregister_req" );
        static public TypeInfo StaticTypeInfo()
        {
            return gc_ls_player_unregister_reqTypeInfo_;
        }
        public TypeInfo RuntimeTypeInfo()
        {
            return StaticTypeInfo();
        }
        public IObjectBase NewInstance()
        {
            return new gc_ls_player_unregister_req();
        }
        public IObjectBase Clone( )
        {
            return new gc_ls_player_unregister_req(this);
        }
 
        /// <summary>
        /// Empties the request info in place and drops all table entries.
        /// </summary>
        public void Clear( )
        {
            requestInfo_.Clear();
            textTable_.Clear();
        }
        
		public bool Initialized()
		{
			return true;
		}
		
        /// <summary>
        /// Request info size, plus 4 for the count, plus 2 per key, plus each UTF-8 value size. An
        /// empty table adds only the 4 count bytes.
        /// </summary>
        public int Size( )
        {
            int size__ = 0;
            size__ += Internal.Size(requestInfo_);
            size__ += 4;
            size__ += 2*textTable_.Count;
            foreach (KeyValuePair<short, string> item__ in textTable_)
            {
                size__ += Internal.SizeUTF8String(item__.Value);
            }
            return size__;
        }
        
        public void CopyFrom( IObjectBase from )
		{
			CopyFrom( (gc_ls_player_unregister_req)from );
		}
		
        /// <summary>
        /// The self check stops Clear from emptying the source before the merge reads it.
        /// </summary>
        public void CopyFrom( gc_ls_player_unregister_req from )
        {
            if ( from == this ) {
              return;
            }
            Clear();
            MergeFrom(from);
        }
        
        public void MergeFrom( IObjectBase from )
		{
			MergeFrom( (gc_ls_player_unregister_req)from );
		}
		
        /// <summary>
        /// Takes over the request info reference and adds or overwrites table keys, keeping keys
        /// that only this message has.
        /// </summary>
        public void MergeFrom( gc_ls_player_unregister_req from )
        {
            if ( from == this ) {
              return;
            }
            SetRequestInfo(from.GetRequestInfo());
            foreach (KeyValuePair<short, string> item__ in from.GetTextTable())
            {
                SetTextTable(item__.Key, item__.Value);
            }
        }
        
        /// <summary>
        /// Writes the request info, the uint count, then key and UTF-8 value pairs, returning false
        /// at the first failure with any bytes already written left in place.
        /// </summary>
        public bool Serialize(System.IO.Stream stream)
        {
          System.IO.BinaryWriter writer__ = new System.IO.BinaryWriter(stream);
          if (!Internal.Serialize(writer__, requestInfo_)) {
              return false;
          }
          uint textTableSizeU__ = (uint)textTable_.Count;
          if (!Internal.Serialize(writer__, textTableSizeU__)) {
              return false;
          }
          foreach (KeyValuePair<short, string> item__ in textTable_)
          {
              if (!Internal.Serialize(writer__, item__.Key))
              {
                  return false;
              }
              if (!Internal.SerializeUTF8String(writer__, item__.Value))
              {
                  return false;
              }
          }
          return true;
        }
        
        /// <summary>
        /// Decodes into the current objects without clearing the table, so earlier entries whose
        /// keys are not in the stream remain.
        /// </summary>
        public bool Deserialize(System.IO.Stream stream)
        {
          System.IO.BinaryReader reader__ = new System.IO.BinaryReader(stream);
          if (!Internal.Deserialize(reader__, requestInfo_)) {
              return false;
          }
          uint textTablesize__ = 0U;
          if (!Internal.Deserialize(reader__, out textTablesize__)) {
              return false;
          }
          // Loops the stream's count of times; a repeated key keeps its last value through
          // SetTextTable.
          for (uint i__ = 0U; i__ < textTablesize__; i__++ )
          {
              short textTablekey__;
              if (!Internal.Deserialize(reader__, out textTablekey__))
              {
                  return false;
              }
              string textTableval__;
              if (!Internal.DeserializeUTF8String(reader__, out textTableval__))
              {
                  return false;
              }
              SetTextTable(textTablekey__, textTableval__);
          }
          return true;
        }
        
        
        /// <summary>
        /// Live request info object.
        /// </summary>
        public player_request_info  GetRequestInfo( )
        {
            return requestInfo_;
        }
        
        public void SetRequestInfo(player_request_info value)
        {
            requestInfo_ = value;
        }
   
        /// <summary>
        /// Live table; changes through it alter what Serialize writes.
        /// </summary>
        public Dictionary<short, String> GetTextTable()
        {
            return textTable_;
        }
       
        /// <summary>
        /// True with the value when present; false with null on a miss.
        /// </summary>
        public bool GetTextTable(short key, out String value)
        {
            return textTable_.TryGetValue(key, out value);
        }
       
        /// <summary>
        /// A missing key returns an empty string.
        /// </summary>
        public String GetTextTable(short key)
        {
            // The initial empty string is replaced by TryGetValue, so this line restores it for a
            // missing key.
            String value = string.Empty;
            if (!textTable_.TryGetValue(key, out value)) { value = string.Empty; }
            return value;
        }
       
        /// <summary>
        /// Insert or overwrite by key; null values are allowed.
        /// </summary>
        public void SetTextTable( short key, String value )
        {
            textTable_[key] = value;
        }
   
    };
}
