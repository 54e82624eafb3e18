/*
 * Defines mission message types that each implement the same IObjectBase contract: size
 * estimation, copy and merge, and paired binary Serialize/Deserialize over a stream. Data nests: a
 * mission table maps short keys to missions, each mission holds an int property table plus three
 * nested tables, and a clan summary list holds records with props, a player number and texts.
 * Dictionaries go on the wire as a uint count followed by key/value pairs, arrays as a count then
 * elements, and Deserialize reads fields in exactly the order Serialize writes them. CopyFrom is
 * Clear then MergeFrom, and Clone goes through MergeFrom.
 */
namespace tellalix.protocol {
  /// <summary>
  /// Keyed collection of race entries for one mission; the object is nothing but this one
  /// dictionary indexed by short.
  /// </summary>
  public class game_mission_race_table_info : PelteRa.NET.Wave.IObjectBase {
    /// <summary>
    /// One entry per key; SetMissionRaceTable overwrites on a repeated key, so during merge or
    /// decode the last value seen for a key wins.
    /// </summary>
    private System.Collections.Generic.Dictionary< short, game_mission_race_info >  missionRaceTable_ = new System.Collections.Generic.Dictionary< short, game_mission_race_info >();
    public game_mission_race_table_info() {
    }
    /// <summary>
    /// Fills the new instance through MergeFrom, so it ends up with from's keys and values.
    /// </summary>
    public game_mission_race_table_info( game_mission_race_table_info from ) {
      MergeFrom( from );
    }
    /// <summary>
    /// The single TypeInfo for this class, handed out both by StaticTypeInfo and by RuntimeTypeInfo
    /// of every instance.
    /// </summary>
    private static PelteRa.NET.Wave.TypeInfo game_mission_race_table_infoTypeInfo_ = new PelteRa.NET.Wave.TypeInfo( 192151391u, 1, "revol.protocol.game_mission_race_table_info" );
    public static PelteRa.NET.Wave.TypeInfo StaticTypeInfo() {
      return game_mission_race_table_infoTypeInfo_;
    }
    public PelteRa.NET.Wave.TypeInfo RuntimeTypeInfo() {
      return StaticTypeInfo();
    }
    /// <summary>
    /// Returns an empty instance, unlike Clone, which carries the contents over.
    /// </summary>
    public PelteRa.NET.Wave.IObjectBase NewInstance() {
      return new game_mission_race_table_info();
    }
    public PelteRa.NET.Wave.IObjectBase Clone() {
      return new game_mission_race_table_info( this );
    }
    public void Clear() {
      missionRaceTable_.Clear();
    }
    /// <summary>
    /// Every field always holds a value, so the check passes unconditionally.
    /// </summary>
    public bool Initialized() {
      return true;
    }
    /// <summary>
    /// Counts 4 bytes for the count, 2 for each short key, then each value's own size. Example: two
    /// entries whose values measure 10 and 12 bytes give 4 + 4 + 22 = 30.
    /// </summary>
    public int Size() {
      int _bodySize = 0;
      _bodySize += 4;
      _bodySize += 2 *  missionRaceTable_.Count ;
      foreach( System.Collections.Generic.KeyValuePair< short, game_mission_race_info > s in  missionRaceTable_ ) {
        _bodySize += PelteRa.NET.Wave.Internal.Size( s.Value );
      }
      return _bodySize;
    }
    /// <summary>
    /// Casts to this class; an object of another type throws InvalidCastException before anything
    /// is cleared.
    /// </summary>
    public void CopyFrom( PelteRa.NET.Wave.IObjectBase from ) {
      CopyFrom( ( game_mission_race_table_info ) from );
    }
    public void CopyFrom( game_mission_race_table_info from ) {
      // Copying onto itself returns early; without it Clear would empty the source before
      // MergeFrom read it.
      if ( (object)from == this ) {
        return;
      }
      // Clearing first turns the merge into a replace, so keys only present in the old contents do
      // not survive.
      Clear();
      MergeFrom( from );
    }
    public void MergeFrom( PelteRa.NET.Wave.IObjectBase from ) {
      MergeFrom( ( game_mission_race_table_info ) from );
    }
    /// <summary>
    /// Adds or overwrites keys from from and leaves other existing keys alone; the self check
    /// avoids writing into the dictionary being enumerated, which would throw.
    /// </summary>
    public void MergeFrom( game_mission_race_table_info from ) {
      if ( (object)from == this ) {
        return;
      }

      foreach( System.Collections.Generic.KeyValuePair< short, game_mission_race_info > s in from.GetMissionRaceTable() ) {
        SetMissionRaceTable( s.Key, s.Value );
      }
    }
    /// <summary>
    /// Writes the count, then key and value for each pair in the dictionary's enumeration order;
    /// the first failed write returns false with the stream already partly written.
    /// </summary>
    public bool Serialize( System.IO.Stream stream ) {
      System.IO.BinaryWriter writer = new System.IO.BinaryWriter( stream );

      uint count = (uint)missionRaceTable_.Count;
      if(!PelteRa.NET.Wave.Internal.Serialize( writer, count )) {
        return false;
      }
      foreach( System.Collections.Generic.KeyValuePair< short, game_mission_race_info > s in  missionRaceTable_  ) {
        if(!PelteRa.NET.Wave.Internal.Serialize( writer, s.Key )) {
          return false;
        }
        if(!PelteRa.NET.Wave.Internal.Serialize( writer, s.Value )) {
          return false;
        }
      }

      return true;
    }
    /// <summary>
    /// Reads the count, then that many pairs, each value into a fresh object. Existing entries are
    /// not cleared, so decoding into a filled instance merges, and a key repeated in the stream
    /// keeps its last value. A failure mid-loop returns false with the pairs read so far already
    /// stored.
    /// </summary>
    public bool Deserialize( System.IO.Stream stream  ) {
      System.IO.BinaryReader reader = new System.IO.BinaryReader( stream );

      uint count = 0;
      if(!PelteRa.NET.Wave.Internal.Deserialize( reader, out count )) {
        return false;
      }
      for( uint s = 0; s < count; ++s ) {
        short key;
        if(!PelteRa.NET.Wave.Internal.Deserialize( reader, out key )) {
          return false;
        }
        game_mission_race_info value = new game_mission_race_info();
        if(!PelteRa.NET.Wave.Internal.Deserialize( reader, value )) {
          return false;
        }
        SetMissionRaceTable( key, value );
      }


      return true;
    }

    /// <summary>
    /// Returns the live dictionary, so a caller's changes alter this object and its next Serialize
    /// output.
    /// </summary>
    public System.Collections.Generic.Dictionary< short, game_mission_race_info > GetMissionRaceTable() {
      return missionRaceTable_;
    }
    /// <summary>
    /// Returns false and sets value to the type's default when the key is absent.
    /// </summary>
    public bool GetMissionRaceTable( short key, out game_mission_race_info value ) {
      return  missionRaceTable_.TryGetValue( key, out value );
    }
    public void SetMissionRaceTable( short key, game_mission_race_info value ) {
      missionRaceTable_[key] = value;
    }

  }

  /// <summary>
  /// One mission: a short-to-int property table followed by three nested table objects, serialized
  /// in that order.
  /// </summary>
  public class game_mission_info : PelteRa.NET.Wave.IObjectBase {
    private System.Collections.Generic.Dictionary< short, int >  propTable_ = new System.Collections.Generic.Dictionary< short, int >();
    /// <summary>
    /// The nested tables start as empty instances; MergeFrom and the setters replace them with the
    /// caller's objects instead of filling them.
    /// </summary>
    private game_mission_race_table_info  raceTableInfo_ = new game_mission_race_table_info();
    private game_each_race_position_table_info  racePositionTable_ = new game_each_race_position_table_info();
    private game_each_race_condition_table_info  raceConditionTable_ = new game_each_race_condition_table_info();
    public game_mission_info() {
    }
    public game_mission_info( game_mission_info from ) {
      MergeFrom( from );
    }
    private static PelteRa.NET.Wave.TypeInfo game_mission_infoTypeInfo_ = new PelteRa.NET.Wave.TypeInfo( 17351631u, 1, "revol.protocol.game_mission_info" );
    public static PelteRa.NET.Wave.TypeInfo StaticTypeInfo() {
      return game_mission_infoTypeInfo_;
    }
    public PelteRa.NET.Wave.TypeInfo RuntimeTypeInfo() {
      return StaticTypeInfo();
    }
    public PelteRa.NET.Wave.IObjectBase NewInstance() {
      return new game_mission_info();
    }
    public PelteRa.NET.Wave.IObjectBase Clone() {
      return new game_mission_info( this );
    }
    /// <summary>
    /// Clears the nested tables in place rather than replacing them, so another holder of the same
    /// nested object sees it emptied too.
    /// </summary>
    public void Clear() {
      propTable_.Clear();
      raceTableInfo_.Clear();
      racePositionTable_.Clear();
      raceConditionTable_.Clear();
    }
    public bool Initialized() {
      return true;
    }
    /// <summary>
    /// The prop table takes 4 bytes for the count plus 6 per entry (2-byte key, 4-byte int), then
    /// the three nested sizes are added. Example: 3 props give 4 + 6 + 12 = 22 bytes before the
    /// nested tables.
    /// </summary>
    public int Size() {
      int _bodySize = 0;
      _bodySize += 4;
      _bodySize += 2 *  propTable_.Count ;
      _bodySize += 4 *  propTable_.Count ;
      _bodySize += PelteRa.NET.Wave.Internal.Size( raceTableInfo_ );
      _bodySize += PelteRa.NET.Wave.Internal.Size( racePositionTable_ );
      _bodySize += PelteRa.NET.Wave.Internal.Size( raceConditionTable_ );
      return _bodySize;
    }
    public void CopyFrom( PelteRa.NET.Wave.IObjectBase from ) {
      CopyFrom( ( game_mission_info ) from );
    }
    public void CopyFrom( game_mission_info from ) {
      if ( (object)from == this ) {
        return;
      }
      Clear();
      MergeFrom( from );
    }
    public void MergeFrom( PelteRa.NET.Wave.IObjectBase from ) {
      MergeFrom( ( game_mission_info ) from );
    }
    /// <summary>
    /// Props are merged key by key, but the three nested tables are taken over by reference:
    /// afterwards both objects point to the same table instances, so a change through either shows
    /// in both.
    /// </summary>
    public void MergeFrom( game_mission_info from ) {
      if ( (object)from == this ) {
        return;
      }

      foreach( System.Collections.Generic.KeyValuePair< short, int > s in from.GetPropTable() ) {
        SetPropTable( s.Key, s.Value );
      }

      SetRaceTableInfo( from.GetRaceTableInfo() );

      SetRacePositionTable( from.GetRacePositionTable() );

      SetRaceConditionTable( from.GetRaceConditionTable() );
    }
    /// <summary>
    /// The order here (prop count, pairs, race table, position table, condition table) is the wire
    /// layout and must match Deserialize step for step.
    /// </summary>
    public bool Serialize( System.IO.Stream stream ) {
      System.IO.BinaryWriter writer = new System.IO.BinaryWriter( stream );

      uint count = (uint)propTable_.Count;
      if(!PelteRa.NET.Wave.Internal.Serialize( writer, count )) {
        return false;
      }
      foreach( System.Collections.Generic.KeyValuePair< short, int > s in  propTable_  ) {
        if(!PelteRa.NET.Wave.Internal.Serialize( writer, s.Key )) {
          return false;
        }
        if(!PelteRa.NET.Wave.Internal.Serialize( writer, s.Value )) {
          return false;
        }
      }

      if(!PelteRa.NET.Wave.Internal.Serialize( writer, raceTableInfo_ )) {
        return false;
      }


      if(!PelteRa.NET.Wave.Internal.Serialize( writer, racePositionTable_ )) {
        return false;
      }


      if(!PelteRa.NET.Wave.Internal.Serialize( writer, raceConditionTable_ )) {
        return false;
      }


      return true;
    }
    /// <summary>
    /// Props are added onto existing entries, while the nested tables decode into the objects this
    /// instance already holds. Returns false at the first failed read, with the earlier fields
    /// already changed.
    /// </summary>
    public bool Deserialize( System.IO.Stream stream  ) {
      System.IO.BinaryReader reader = new System.IO.BinaryReader( stream );

      uint count = 0;
      if(!PelteRa.NET.Wave.Internal.Deserialize( reader, out count )) {
        return false;
      }
      for( uint s = 0; s < count; ++s ) {
        short key;
        if(!PelteRa.NET.Wave.Internal.Deserialize( reader, out key )) {
          return false;
        }
        int value;
        if(!PelteRa.NET.Wave.Internal.Deserialize( reader, out value )) {
          return false;
        }
        SetPropTable( key, value );
      }


      if(!PelteRa.NET.Wave.Internal.Deserialize( reader, raceTableInfo_ )) {
        return false;
      }


      if(!PelteRa.NET.Wave.Internal.Deserialize( reader, racePositionTable_ )) {
        return false;
      }


      if(!PelteRa.NET.Wave.Internal.Deserialize( reader, raceConditionTable_ )) {
        return false;
      }


      return true;
    }

    public System.Collections.Generic.Dictionary< short, int > GetPropTable() {
      return propTable_;
    }
    public bool GetPropTable( short key, out int value ) {
      return  propTable_.TryGetValue( key, out value );
    }
    /// <summary>
    /// Returns 0 for an absent key, so a stored 0 and a missing key look alike; the bool overload
    /// tells them apart.
    /// </summary>
    public int GetPropTable( short key ) {
      int ret;
      propTable_.TryGetValue( key, out ret );
      return ret;
    }
    public void SetPropTable( short key, int value ) {
      propTable_[key] = value;
    }


    public game_mission_race_table_info GetRaceTableInfo() {
      return raceTableInfo_;
    }
    /// <summary>
    /// Stores the reference as given, with no copy made.
    /// </summary>
    public void SetRaceTableInfo( game_mission_race_table_info value ) {
      raceTableInfo_ = value;
    }


    public game_each_race_position_table_info GetRacePositionTable() {
      return racePositionTable_;
    }
    public void SetRacePositionTable( game_each_race_position_table_info value ) {
      racePositionTable_ = value;
    }


    public game_each_race_condition_table_info GetRaceConditionTable() {
      return raceConditionTable_;
    }
    public void SetRaceConditionTable( game_each_race_condition_table_info value ) {
      raceConditionTable_ = value;
    }
  }

  /// <summary>
  /// Top-level table of missions keyed by short, laid out on the wire like the race table.
  /// </summary>
  public class game_mission_table_info : PelteRa.NET.Wave.IObjectBase {
    private System.Collections.Generic.Dictionary< short, game_mission_info >  missionTable_ = new System.Collections.Generic.Dictionary< short, game_mission_info >();
    public game_mission_table_info() {
    }
    public game_mission_table_info( game_mission_table_info from ) {
      MergeFrom( from );
    }
    private static PelteRa.NET.Wave.TypeInfo game_mission_table_infoTypeInfo_ = new PelteRa.NET.Wave.TypeInfo( 62792799u, 1, "revol.protocol.game_mission_table_info" );
    public static PelteRa.NET.Wave.TypeInfo StaticTypeInfo() {
      return game_mission_table_infoTypeInfo_;
    }
    public PelteRa.NET.Wave.TypeInfo RuntimeTypeInfo() {
      return StaticTypeInfo();
    }
    public PelteRa.NET.Wave.IObjectBase NewInstance() {
      return new game_mission_table_info();
    }
    public PelteRa.NET.Wave.IObjectBase Clone() {
      return new game_mission_table_info( this );
    }
    public void Clear() {
      missionTable_.Clear();
    }
    public bool Initialized() {
      return true;
    }
    /// <summary>
    /// Same rule as the race table: 4 + 2 per key + each mission's size. Example: one mission of 30
    /// bytes gives 4 + 2 + 30 = 36.
    /// </summary>
    public int Size() {
      int _bodySize = 0;
      _bodySize += 4;
      _bodySize += 2 *  missionTable_.Count ;
      foreach( System.Collections.Generic.KeyValuePair< short, game_mission_info > s in  missionTable_ ) {
        _bodySize += PelteRa.NET.Wave.Internal.Size( s.Value );
      }
      return _bodySize;
    }
    public void CopyFrom( PelteRa.NET.Wave.IObjectBase from ) {
      CopyFrom( ( game_mission_table_info ) from );
    }
    public void CopyFrom( game_mission_table_info from ) {
      if ( (object)from == this ) {
        return;
      }
      Clear();
      MergeFrom( from );
    }
    public void MergeFrom( PelteRa.NET.Wave.IObjectBase from ) {
      MergeFrom( ( game_mission_table_info ) from );
    }
    /// <summary>
    /// Stores from's mission objects themselves under the same keys, so after a merge or Clone both
    /// tables share each game_mission_info.
    /// </summary>
    public void MergeFrom( game_mission_table_info from ) {
      if ( (object)from == this ) {
        return;
      }

      foreach( System.Collections.Generic.KeyValuePair< short, game_mission_info > s in from.GetMissionTable() ) {
        SetMissionTable( s.Key, s.Value );
      }
    }
    public bool Serialize( System.IO.Stream stream ) {
      System.IO.BinaryWriter writer = new System.IO.BinaryWriter( stream );

      uint count = (uint)missionTable_.Count;
      if(!PelteRa.NET.Wave.Internal.Serialize( writer, count )) {
        return false;
      }
      foreach( System.Collections.Generic.KeyValuePair< short, game_mission_info > s in  missionTable_  ) {
        if(!PelteRa.NET.Wave.Internal.Serialize( writer, s.Key )) {
          return false;
        }
        if(!PelteRa.NET.Wave.Internal.Serialize( writer, s.Value )) {
          return false;
        }
      }

      return true;
    }
    /// <summary>
    /// Each decoded mission is a new game_mission_info filled by its own Deserialize; keys already
    /// present are overwritten and others kept.
    /// </summary>
    public bool Deserialize( System.IO.Stream stream  ) {
      System.IO.BinaryReader reader = new System.IO.BinaryReader( stream );

      uint count = 0;
      if(!PelteRa.NET.Wave.Internal.Deserialize( reader, out count )) {
        return false;
      }
      for( uint s = 0; s < count; ++s ) {
        short key;
        if(!PelteRa.NET.Wave.Internal.Deserialize( reader, out key )) {
          return false;
        }
        game_mission_info value = new game_mission_info();
        if(!PelteRa.NET.Wave.Internal.Deserialize( reader, value )) {
          return false;
        }
        SetMissionTable( key, value );
      }


      return true;
    }

    public System.Collections.Generic.Dictionary< short, game_mission_info > GetMissionTable() {
      return missionTable_;
    }
    public bool GetMissionTable( short key, out game_mission_info value ) {
      return  missionTable_.TryGetValue( key, out value );
    }
    public void SetMissionTable( short key, game_mission_info value ) {
      missionTable_[key] = value;
    }

  }

  /// <summary>
  /// Per-player summary: int properties, the player number and short-keyed text, serialized in that
  /// order.
  /// </summary>
  public class game_clan_mission_summary_info : PelteRa.NET.Wave.IObjectBase {
    private long  playerNo_;
    private System.Collections.Generic.Dictionary< short, int >  propTable_ = new System.Collections.Generic.Dictionary< short, int >();
    private System.Collections.Generic.Dictionary< short, string >  textTable_ = new System.Collections.Generic.Dictionary< short, string >();
    public game_clan_mission_summary_info() {
    }
    public game_clan_mission_summary_info( game_clan_mission_summary_info from ) {
      MergeFrom( from );
    }
    private static PelteRa.NET.Wave.TypeInfo game_clan_mission_summary_infoTypeInfo_ = new PelteRa.NET.Wave.TypeInfo( 221050591u, 1, "revol.protocol.game_clan_mission_summary_info" );
    public static PelteRa.NET.Wave.TypeInfo StaticTypeInfo() {
      return game_clan_mission_summary_infoTypeInfo_;
    }
    public PelteRa.NET.Wave.TypeInfo RuntimeTypeInfo() {
      return StaticTypeInfo();
    }
    public PelteRa.NET.Wave.IObjectBase NewInstance() {
      return new game_clan_mission_summary_info();
    }
    public PelteRa.NET.Wave.IObjectBase Clone() {
      return new game_clan_mission_summary_info( this );
    }
    /// <summary>
    /// Resets playerNo_ to 0 along with emptying both tables.
    /// </summary>
    public void Clear() {
      propTable_.Clear();
      playerNo_ = 0L;
      textTable_.Clear();
    }
    public bool Initialized() {
      return true;
    }
    /// <summary>
    /// Each dictionary takes 4 bytes for its count; props add 6 per entry, texts 2 per key plus
    /// each string's measured size. Example: 2 props and 1 text give 4 + 4 + 8 = 16, plus the
    /// player number's size, plus 4 + 2 + that string's size.
    /// </summary>
    public int Size() {
      int _bodySize = 0;
      _bodySize += 4;
      _bodySize += 2 *  propTable_.Count ;
      _bodySize += 4 *  propTable_.Count ;
      _bodySize += PelteRa.NET.Wave.Internal.Size( playerNo_ );
      _bodySize += 4;
      _bodySize += 2 *  textTable_.Count ;
      foreach( System.Collections.Generic.KeyValuePair< short, string > s in  textTable_ ) {
        _bodySize += PelteRa.NET.Wave.Internal.SizeUnicodeString( s.Value );
      }
      return _bodySize;
    }
    public void CopyFrom( PelteRa.NET.Wave.IObjectBase from ) {
      CopyFrom( ( game_clan_mission_summary_info ) from );
    }
    public void CopyFrom( game_clan_mission_summary_info from ) {
      if ( (object)from == this ) {
        return;
      }
      Clear();
      MergeFrom( from );
    }
    public void MergeFrom( PelteRa.NET.Wave.IObjectBase from ) {
      MergeFrom( ( game_clan_mission_summary_info ) from );
    }
    /// <summary>
    /// The player number is overwritten with from's value, while props and texts are merged by key.
    /// </summary>
    public void MergeFrom( game_clan_mission_summary_info from ) {
      if ( (object)from == this ) {
        return;
      }

      foreach( System.Collections.Generic.KeyValuePair< short, int > s in from.GetPropTable() ) {
        SetPropTable( s.Key, s.Value );
      }

      SetPlayerNo( from.GetPlayerNo() );

      foreach( System.Collections.Generic.KeyValuePair< short, string > s in from.GetTextTable() ) {
        SetTextTable( s.Key, s.Value );
      }
    }
    /// <summary>
    /// Wire order is props, player number, then texts; the same count variable serves both tables.
    /// </summary>
    public bool Serialize( System.IO.Stream stream ) {
      System.IO.BinaryWriter writer = new System.IO.BinaryWriter( stream );

      uint count = (uint)propTable_.Count;
      if(!PelteRa.NET.Wave.Internal.Serialize( writer, count )) {
        return false;
      }
      foreach( System.Collections.Generic.KeyValuePair< short, int > s in  propTable_  ) {
        if(!PelteRa.NET.Wave.Internal.Serialize( writer, s.Key )) {
          return false;
        }
        if(!PelteRa.NET.Wave.Internal.Serialize( writer, s.Value )) {
          return false;
        }
      }

      if(!PelteRa.NET.Wave.Internal.Serialize( writer, playerNo_ )) {
        return false;
      }


      // Recomputed for the text table; without it the prop count would be written again ahead of
      // the text pairs.
      count = (uint)textTable_.Count;
      if(!PelteRa.NET.Wave.Internal.Serialize( writer, count )) {
        return false;
      }
      foreach( System.Collections.Generic.KeyValuePair< short, string > s in  textTable_  ) {
        if(!PelteRa.NET.Wave.Internal.Serialize( writer, s.Key )) {
          return false;
        }
        if(!PelteRa.NET.Wave.Internal.SerializeUnicodeString( writer, s.Value )) {
          return false;
        }
      }

      return true;
    }
    public bool Deserialize( System.IO.Stream stream  ) {
      System.IO.BinaryReader reader = new System.IO.BinaryReader( stream );

      uint count = 0;
      if(!PelteRa.NET.Wave.Internal.Deserialize( reader, out count )) {
        return false;
      }
      for( uint s = 0; s < count; ++s ) {
        short key;
        if(!PelteRa.NET.Wave.Internal.Deserialize( reader, out key )) {
          return false;
        }
        int value;
        if(!PelteRa.NET.Wave.Internal.Deserialize( reader, out value )) {
          return false;
        }
        SetPropTable( key, value );
      }


      // The out call assigns the field even when it returns false.
      if(!PelteRa.NET.Wave.Internal.Deserialize( reader, out playerNo_ )) {
        return false;
      }


      count = 0;
      if(!PelteRa.NET.Wave.Internal.Deserialize( reader, out count )) {
        return false;
      }
      for( uint s = 0; s < count; ++s ) {
        short key;
        if(!PelteRa.NET.Wave.Internal.Deserialize( reader, out key )) {
          return false;
        }
        string value;
        if(!PelteRa.NET.Wave.Internal.DeserializeUnicodeString( reader, out value )) {
          return false;
        }
        SetTextTable( key, value );
      }


      return true;
    }

    public System.Collections.Generic.Dictionary< short, int > GetPropTable() {
      return propTable_;
    }
    public bool GetPropTable( short key, out int value ) {
      return  propTable_.TryGetValue( key, out value );
    }
    public int GetPropTable( short key ) {
      int ret;
      propTable_.TryGetValue( key, out ret );
      return ret;
    }
    public void SetPropTable( short key, int value ) {
      propTable_[key] = value;
    }


    public long GetPlayerNo() {
      return playerNo_;
    }
    public void SetPlayerNo( long value ) {
      playerNo_ = value;
    }


    public System.Collections.Generic.Dictionary< short, string > GetTextTable() {
      return textTable_;
    }
    public bool GetTextTable( short key, out string value ) {
      return  textTable_.TryGetValue( key, out value );
    }
    public string GetTextTable( short key ) {
      string ret = string.Empty;
      textTable_.TryGetValue( key, out ret );
      return ret;
    }
    /// <summary>
    /// Overwrites any text already stored under the key.
    /// </summary>
    public void SetTextTable( short key, string value ) {
      textTable_[key] = value;
    }
  }

  /// <summary>
  /// Ordered list of summaries kept in a plain array, reallocated on every add or remove.
  /// </summary>
  public class game_clan_mission_summary_list_info : PelteRa.NET.Wave.IObjectBase {
    /// <summary>
    /// Starts as an empty array rather than null, so Length, Size and Serialize work on a fresh
    /// instance.
    /// </summary>
    private game_clan_mission_summary_info[] listInfo_ = new game_clan_mission_summary_info[0];
    public game_clan_mission_summary_list_info() {
    }
    public game_clan_mission_summary_list_info( game_clan_mission_summary_list_info from ) {
      MergeFrom( from );
    }
    private static PelteRa.NET.Wave.TypeInfo game_clan_mission_summary_list_infoTypeInfo_ = new PelteRa.NET.Wave.TypeInfo( 190263535u, 1, "revol.protocol.game_clan_mission_summary_list_info" );
    public static PelteRa.NET.Wave.TypeInfo StaticTypeInfo() {
      return game_clan_mission_summary_list_infoTypeInfo_;
    }
    public PelteRa.NET.Wave.TypeInfo RuntimeTypeInfo() {
      return StaticTypeInfo();
    }
    public PelteRa.NET.Wave.IObjectBase NewInstance() {
      return new game_clan_mission_summary_list_info();
    }
    public PelteRa.NET.Wave.IObjectBase Clone() {
      return new game_clan_mission_summary_list_info( this );
    }
    /// <summary>
    /// Resizing to 0 installs a new empty array; an array handed out earlier by GetListInfo keeps
    /// its elements.
    /// </summary>
    public void Clear() {
      System.Array.Resize( ref listInfo_, 0 );
    }
    public bool Initialized() {
      return true;
    }
    /// <summary>
    /// 4 bytes for the count plus each element's size; there are no key bytes, unlike the
    /// dictionary types.
    /// </summary>
    public int Size() {
      int _bodySize = 0;
      _bodySize += 4;
      for( uint s = 0; s != listInfo_.Length; ++s ) {
        _bodySize += PelteRa.NET.Wave.Internal.Size( listInfo_[s] );
      }
      return _bodySize;
    }
    public void CopyFrom( PelteRa.NET.Wave.IObjectBase from ) {
      CopyFrom( ( game_clan_mission_summary_list_info ) from );
    }
    public void CopyFrom( game_clan_mission_summary_list_info from ) {
      if ( (object)from == this ) {
        return;
      }
      Clear();
      MergeFrom( from );
    }
    public void MergeFrom( PelteRa.NET.Wave.IObjectBase from ) {
      MergeFrom( ( game_clan_mission_summary_list_info ) from );
    }
    /// <summary>
    /// Appends from's elements after the existing ones, so merging the same source twice duplicates
    /// them, and the element objects are shared rather than copied. Example: 2 existing and 3
    /// incoming give 5, the incoming ones at indexes 2 to 4.
    /// </summary>
    public void MergeFrom( game_clan_mission_summary_list_info from ) {
      if ( (object)from == this ) {
        return;
      }

      int insertPos = listInfo_.Length;
      System.Array.Resize( ref listInfo_, insertPos + from.listInfo_.Length );
      System.Array.Copy( from.listInfo_, 0, listInfo_, insertPos, from.listInfo_.Length );

    }
    /// <summary>
    /// Writes the count and then each element in array order, which Deserialize reproduces.
    /// </summary>
    public bool Serialize( System.IO.Stream stream ) {
      System.IO.BinaryWriter writer = new System.IO.BinaryWriter( stream );

      uint count = (uint)listInfo_.Length;
      if(!PelteRa.NET.Wave.Internal.Serialize( writer, count )) {
        return false;
      }
      for( uint s = 0; s < count; ++s ) {
        if(!PelteRa.NET.Wave.Internal.Serialize( writer, listInfo_[s] )) {
          return false;
        }
      }


      return true;
    }
    /// <summary>
    /// Collects into a list and installs it as the array only at the end, so prior contents are
    /// replaced rather than merged. On a failed element, the items decoded so far become the array
    /// before false is returned.
    /// </summary>
    public bool Deserialize( System.IO.Stream stream  ) {
      System.IO.BinaryReader reader = new System.IO.BinaryReader( stream );

      uint count = 0;
      if(!PelteRa.NET.Wave.Internal.Deserialize( reader, out count )) {
        return false;
      }
      System.Collections.Generic.List< game_clan_mission_summary_info > items = new System.Collections.Generic.List< game_clan_mission_summary_info >();
      for( uint s = 0; s < count; ++s ) {
        game_clan_mission_summary_info value = new game_clan_mission_summary_info();
        if(!PelteRa.NET.Wave.Internal.Deserialize( reader, value )) {
          listInfo_ = items.ToArray();
          return false;
        }
        items.Add( value );
      }
      listInfo_ = items.ToArray();


      return true;
    }
    public game_clan_mission_summary_info[] GetListInfo() {
      return listInfo_;
    }
    /// <summary>
    /// Indexes the array directly; an index outside 0 to Length - 1 throws
    /// IndexOutOfRangeException.
    /// </summary>
    public game_clan_mission_summary_info GetListInfo( int index ) {
      return listInfo_[index];
    }
    /// <summary>
    /// Keeps the caller's array itself, so later edits to that array show here.
    /// </summary>
    public void SetListInfo( game_clan_mission_summary_info[] listInfo ) {
      listInfo_ = listInfo;
    }
    /// <summary>
    /// Grows by one per call, so adding n items one at a time reallocates the array n times.
    /// </summary>
    public void AddListInfo( game_clan_mission_summary_info listInfo ) {
      System.Array.Resize( ref listInfo_, listInfo_.Length + 1 );
      listInfo_[listInfo_.Length - 1] = listInfo;
    }
    /// <summary>
    /// Finds the first element that is the same object (reference equality, not value), shifts the
    /// later ones left by one and shrinks the array; does nothing when none matches. Example:
    /// removing b from [a, b, c] gives [a, c].
    /// </summary>
    public void RemoveListInfo( game_clan_mission_summary_info listInfo ) {
      int idx = 0;
      for( ; idx < listInfo_.Length; ++idx ) {
        if( (object)listInfo_[idx] == listInfo ) {
          break;
        }
      }
      if( idx == listInfo_.Length ) {
        return;
      }
      for(  ; idx < listInfo_.Length - 1; ++idx ) {
        listInfo_[idx] = listInfo_[idx+1];
      }
      System.Array.Resize( ref listInfo_, listInfo_.Length - 1 );
    }
  }

  /// <summary>
  /// Race entry for a clan mission: int properties plus one condition table.
  /// </summary>
  public class game_clan_mission_race_info : PelteRa.NET.Wave.IObjectBase {
    private System.Collections.Generic.Dictionary< short, int >  propTable_ = new System.Collections.Generic.Dictionary< short, int >();
    private game_race_condition_table_info  conditionTable_ = new game_race_condition_table_info();
    public game_clan_mission_race_info() {
    }
    public game_clan_mission_race_info( game_clan_mission_race_info from ) {
      MergeFrom( from );
    }
    private static PelteRa.NET.Wave.TypeInfo game_clan_mission_race_infoTypeInfo_ = new PelteRa.NET.Wave.TypeInfo( 181193103u, 1, "revol.protocol.game_clan_mission_race_info" );
    public static PelteRa.NET.Wave.TypeInfo StaticTypeInfo() {
      return game_clan_mission_race_infoTypeInfo_;
    }
    public PelteRa.NET.Wave.TypeInfo RuntimeTypeInfo() {
      return StaticTypeInfo();
    }
    public PelteRa.NET.Wave.IObjectBase NewInstance() {
      return new game_clan_mission_race_info();
    }
    public PelteRa.NET.Wave.IObjectBase Clone() {
      return new game_clan_mission_race_info( this );
    }
    public void Clear() {
      propTable_.Clear();
      conditionTable_.Clear();
    }
    public bool Initialized() {
      return true;
    }
    public int Size() {
      int _bodySize = 0;
      _bodySize += 4;
      _bodySize += 2 *  propTable_.Count ;
      _bodySize += 4 *  propTable_.Count ;
      // 4 + 6 per prop, then the condition table's size. Example: 1 prop gives 10 bytes before the
      // table.
      _bodySize += PelteRa.NET.Wave.Internal.Size( conditionTable_ );
      return _bodySize;
    }
    public void CopyFrom( PelteRa.NET.Wave.IObjectBase from ) {
      CopyFrom( ( game_clan_mission_race_info ) from );
    }
    public void CopyFrom( game_clan_mission_race_info from ) {
      if ( (object)from == this ) {
        return;
      }
      Clear();
      MergeFrom( from );
    }
    public void MergeFrom( PelteRa.NET.Wave.IObjectBase from ) {
      MergeFrom( ( game_clan_mission_race_info ) from );
    }
    /// <summary>
    /// Props merge by key; the condition table is taken by reference, so both objects share it
    /// afterwards.
    /// </summary>
    public void MergeFrom( game_clan_mission_race_info from ) {
      if ( (object)from == this ) {
        return;
      }

      foreach( System.Collections.Generic.KeyValuePair< short, int > s in from.GetPropTable() ) {
        SetPropTable( s.Key, s.Value );
      }

      SetConditionTable( from.GetConditionTable() );
    }
    /// <summary>
    /// Layout is prop count, pairs, then the condition table; Deserialize reads in the same order.
    /// </summary>
    public bool Serialize( System.IO.Stream stream ) {
      System.IO.BinaryWriter writer = new System.IO.BinaryWriter( stream );

      uint count = (uint)propTable_.Count;
      if(!PelteRa.NET.Wave.Internal.Serialize( writer, count )) {
        return false;
      }
      foreach( System.Collections.Generic.KeyValuePair< short, int > s in  propTable_  ) {
        if(!PelteRa.NET.Wave.Internal.Serialize( writer, s.Key )) {
          return false;
        }
        if(!PelteRa.NET.Wave.Internal.Serialize( writer, s.Value )) {
          return false;
        }
      }

      if(!PelteRa.NET.Wave.Internal.Serialize( writer, conditionTable_ )) {
        return false;
      }


      return true;
    }
    /// <summary>
    /// Props are added to existing ones, and the condition table decodes into the instance already
    /// held; the first failed read returns false.
    /// </summary>
    public bool Deserialize( System.IO.Stream stream  ) {
      System.IO.BinaryReader reader = new System.IO.BinaryReader( stream );

      uint count = 0;
      if(!PelteRa.NET.Wave.Internal.Deserialize( reader, out count )) {
        return false;
      }
      for( uint s = 0; s < count; ++s ) {
        short key;
        if(!PelteRa.NET.Wave.Internal.Deserialize( reader, out key )) {
          return false;
        }
        int value;
        if(!PelteRa.NET.Wave.Internal.Deserialize( reader, out value )) {
          return false;
        }
        SetPropTable( key, value );
      }


      if(!PelteRa.NET.Wave.Internal.Deserialize( reader, conditionTable_ )) {
        return false;
      }


      return true;
    }

    public System.Collections.Generic.Dictionary< short, int > GetPropTable() {
      return propTable_;
    }
    public bool GetPropTable( short key, out int value ) {
      return  propTable_.TryGetValue( key, out value );
    }
    /// <summary>
    /// Returns 0 for an absent key, the same as a stored 0.
    /// </summary>
    public int GetPropTable( short key ) {
      int ret;
      propTable_.TryGetValue( key, out ret );
      return ret;
    }
    public void SetPropTable( short key, int value ) {
      propTable_[key] = value;
    }


    public game_race_condition_table_info GetConditionTable() {
      return conditionTable_;
    }
    /// <summary>
    /// Stores the given reference without copying it.
    /// </summary>
    public void SetConditionTable( game_race_condition_table_info value ) {
      conditionTable_ = value;
    }
  }
}
