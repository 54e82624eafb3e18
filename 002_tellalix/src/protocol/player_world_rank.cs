using System.Collections.Generic;
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix.protocol {
  /// <summary>
  /// 排行榜信息[类型ID(player_world_rank_info)]
  /// </summary>
  public class player_world_rank_info : IObjectBase {
    /// <summary>
    /// On the wire, propTable_ comes first, then textTable_. Size, Serialize and Deserialize must
    /// keep this order.
    /// </summary>
    private Dictionary<short, int> propTable_ = new Dictionary<short, int>();
    private Dictionary<short, string> textTable_ = new Dictionary<short, string>();

    /// <summary>
    /// Default constructor
    /// </summary>
    public player_world_rank_info() {
    }

    /// <summary>
    /// Copy constructor
    /// </summary>
    public player_world_rank_info(player_world_rank_info from) {
      // Ints and strings are both immutable, so merging into an empty instance gives a copy with
      // no shared mutable state.
      this.MergeFrom(from);
    }

    /// <summary>
    /// The type id and name are fixed protocol identity for this message. Peers must agree on both.
    /// </summary>
    private static TypeInfo player_world_rank_infoTypeInfo_ = new TypeInfo(187865775, 1, "revol.protocol.player_world_rank_info");
    public static TypeInfo StaticTypeInfo() {
      return player_world_rank_infoTypeInfo_;
    }

    /// <summary>
    /// Get static type information
    /// </summary>
    public TypeInfo RuntimeTypeInfo() {
      return StaticTypeInfo();
    }

    /// <summary>
    /// Create new empty instance
    /// </summary>
    public IObjectBase NewInstance() {
      return new player_world_rank_info();
    }

    /// <summary>
    /// Clone current instance and copy data
    /// </summary>
    public IObjectBase Clone() {
      return new player_world_rank_info(this);
    }

    /// <summary>
    /// Clear all fields
    /// </summary>
    public void Clear() {
      this.propTable_.Clear();
      this.textTable_.Clear();
    }

    /// <summary>
    /// Check if this is initialized
    /// </summary>
    public bool Initialized() {
      return true;
    }

    /// <summary>
    /// Serialized data size when serializing
    /// </summary>
    public int Size() {
      int size = 0;
      // The layout is a 4-byte count and 6 bytes per prop, then a 4-byte count and, per text
      // entry, a 2-byte key plus the size SizeUnicodeString reports. That size must match what
      // SerializeUnicodeString writes.
      size += 4;   // prop_table
      size += (4 + 2) * this.propTable_.Count;
      size += 4;   // text_table
      size += 2 * this.textTable_.Count;
      foreach (KeyValuePair<short, string> kp in textTable_) {
        size += Internal.SizeUnicodeString(kp.Value);
      }
      return size;
    }

    /// <summary>
    /// Copy from instance of IObjectBase
    /// </summary>
    public void CopyFrom(IObjectBase from) {
      CopyFrom((player_world_rank_info)from);
    }

    /// <summary>
    /// Copy from another one of same type
    /// </summary>
    public void CopyFrom(player_world_rank_info from) {
      // Without this guard, Clear would empty the source before it is read.
      if (from == this) {
        return;
      }
      this.Clear();
      MergeFrom(from);
    }

    /// <summary>
    /// Merge from instance of IObjectBase
    /// </summary>
    public void MergeFrom(IObjectBase from) {
      MergeFrom((player_world_rank_info)from);
    }

    /// <summary>
    /// Merge from another one of same type
    /// </summary>
    public void MergeFrom(player_world_rank_info from) {
      if (from == this) {
        return;
      }
      // Both tables take the source's values on key collisions, and keys found only here are kept.
      foreach (KeyValuePair<short, int> _kp in from.GetPropTable()) {
        SetPropTable(_kp.Key, _kp.Value);
      }
      foreach (KeyValuePair<short, string> _kp in from.GetTextTable()) {
        SetTextTable(_kp.Key, _kp.Value);
      }
    }

    /// <summary>
    /// Serialize data to stream
    /// </summary>
    public bool Serialize(Stream stream) {
      BinaryWriter _w = new BinaryWriter(stream);
      {
        uint length = (uint)propTable_.Count;
        if (!Internal.Serialize(_w, length)) {
          return false;
        }
        foreach (KeyValuePair<short, int> kp in propTable_) {
          if (!Internal.Serialize(_w, kp.Key)) {
            return false;
          }
          if (!Internal.Serialize(_w, kp.Value)) {
            return false;
          }
        }
      };
      {
        uint length = (uint)textTable_.Count;
        if (!Internal.Serialize(_w, length)) {
          return false;
        }
        foreach (KeyValuePair<short, string> kp in textTable_) {
          if (!Internal.Serialize(_w, kp.Key)) {
            return false;
          }
          // Strings use the Unicode string helpers, not the generic Serialize, so Size and
          // Deserialize must use the matching Unicode variants.
          if (!Internal.SerializeUnicodeString(_w, kp.Value)) {
            return false;
          }
        }
      };
      return true;
    }

    /// <summary>
    /// Deserialize data from stream
    /// </summary>
    public bool Deserialize(Stream stream) {
      BinaryReader _r = new BinaryReader(stream);
      {
        // The instance is not cleared before reading, so earlier entries remain and a repeated key
        // keeps the last value. A failure in the prop block returns before the text table is read.
        uint length = 0;
        if (!Internal.Deserialize(_r, out length)) {
          return false;
        }
        for (uint i = 0; i < length; i++) {
          short key;
          if (!Internal.Deserialize(_r, out key)) {
            return false;
          }
          int value;
          if (!Internal.Deserialize(_r, out value)) {
            return false;
          }
          SetPropTable(key, value);
        }
      };
      {
        uint length = 0;
        if (!Internal.Deserialize(_r, out length)) {
          return false;
        }
        for (uint i = 0; i < length; i++) {
          short key;
          if (!Internal.Deserialize(_r, out key)) {
            return false;
          }
          string value;
          if (!Internal.DeserializeUnicodeString(_r, out value)) {
            return false;
          }
          SetTextTable(key, value);
        }
      };
      return true;
    }

    /// <summary>
    /// prop_table
    /// 数值表
    /// </summary>
    public Dictionary<short, int> GetPropTable() {
      return propTable_;
    }

    /// <summary>
    /// prop_table
    /// 数值表
    /// </summary>
    public bool GetPropTable(short key, out int value) {
      return propTable_.TryGetValue(key, out value);
    }

    /// <summary>
    /// prop_table
    /// 数值表
    /// </summary>
    public int GetPropTable(short key) {
      // A missing key returns 0, the same as a stored 0.
      int _value = default(int);
      propTable_.TryGetValue(key, out _value);
      return _value;
    }

    /// <summary>
    /// prop_table
    /// 数值表
    /// </summary>
    public void SetPropTable(short key, int value) {
      propTable_[key] = value;
    }

    /// <summary>
    /// text_table
    /// 字符串表
    /// </summary>
    public Dictionary<short, string> GetTextTable() {
      return textTable_;
    }

    /// <summary>
    /// text_table
    /// 字符串表
    /// </summary>
    public bool GetTextTable(short key, out string value) {
      return textTable_.TryGetValue(key, out value);
    }

    /// <summary>
    /// text_table
    /// 字符串表
    /// </summary>
    public string GetTextTable(short key) {
      // A missing key returns null.
      string _value = default(string);
      textTable_.TryGetValue(key, out _value);
      return _value;
    }

    /// <summary>
    /// text_table
    /// 字符串表
    /// </summary>
    public void SetTextTable(short key, string value) {
      textTable_[key] = value;
    }
  }

  /// <summary>
  /// 排行榜信息[类型ID(player_world_rank_table_info)]
  /// </summary>
  public class player_world_rank_table_info : IObjectBase {
    /// <summary>
    /// playerRank_ is written before the rank table. Clear resets it to 0.
    /// </summary>
    private int playerRank_;
    /// <summary>
    /// Unlike the short-keyed tables, this table uses 4-byte int keys. Its values are held by
    /// reference, so copies share them.
    /// </summary>
    private Dictionary<int, player_world_rank_info> rankTable_ = new Dictionary<int, player_world_rank_info>();

    /// <summary>
    /// Default constructor
    /// </summary>
    public player_world_rank_table_info() {
    }

    /// <summary>
    /// Copy constructor
    /// </summary>
    public player_world_rank_table_info(player_world_rank_table_info from) {
      // This is a shallow copy. The rank value is copied, but the player_world_rank_info entries
      // are shared with the source.
      this.MergeFrom(from);
    }

    /// <summary>
    /// The type id and name are fixed protocol identity for this message. Peers must agree on both.
    /// </summary>
    private static TypeInfo player_world_rank_table_infoTypeInfo_ = new TypeInfo(161758527, 1, "revol.protocol.player_world_rank_table_info");
    public static TypeInfo StaticTypeInfo() {
      return player_world_rank_table_infoTypeInfo_;
    }

    /// <summary>
    /// Get static type information
    /// </summary>
    public TypeInfo RuntimeTypeInfo() {
      return StaticTypeInfo();
    }

    /// <summary>
    /// Create new empty instance
    /// </summary>
    public IObjectBase NewInstance() {
      return new player_world_rank_table_info();
    }

    /// <summary>
    /// Clone current instance and copy data
    /// </summary>
    public IObjectBase Clone() {
      return new player_world_rank_table_info(this);
    }

    /// <summary>
    /// Clear all fields
    /// </summary>
    public void Clear() {
      this.playerRank_ = 0;
      this.rankTable_.Clear();
    }

    /// <summary>
    /// Check if this is initialized
    /// </summary>
    public bool Initialized() {
      return true;
    }

    /// <summary>
    /// Serialized data size when serializing
    /// </summary>
    public int Size() {
      int size = 0;
      // The layout is the size of the int rank, then a 4-byte count, then a 4-byte key plus the
      // entry's size per row. The key width is 4, not 2, because the keys are ints.
      size += Internal.Size(playerRank_);   // player_rank
      size += 4;   // rank_table
      size += 4 * this.rankTable_.Count;
      foreach (KeyValuePair<int, player_world_rank_info> kp in rankTable_) {
        size += Internal.Size(kp.Value);
      }
      return size;
    }

    /// <summary>
    /// Copy from instance of IObjectBase
    /// </summary>
    public void CopyFrom(IObjectBase from) {
      CopyFrom((player_world_rank_table_info)from);
    }

    /// <summary>
    /// Copy from another one of same type
    /// </summary>
    public void CopyFrom(player_world_rank_table_info from) {
      // Self-copy must return here, or Clear would zero the rank and empty the table before they
      // are read.
      if (from == this) {
        return;
      }
      this.Clear();
      MergeFrom(from);
    }

    /// <summary>
    /// Merge from instance of IObjectBase
    /// </summary>
    public void MergeFrom(IObjectBase from) {
      MergeFrom((player_world_rank_table_info)from);
    }

    /// <summary>
    /// Merge from another one of same type
    /// </summary>
    public void MergeFrom(player_world_rank_table_info from) {
      if (from == this) {
        return;
      }
      // The rank is always overwritten by the source's value, even when that value is 0. Rank rows
      // merge by key.
      SetPlayerRank(from.GetPlayerRank());
      foreach (KeyValuePair<int, player_world_rank_info> _kp in from.GetRankTable()) {
        SetRankTable(_kp.Key, _kp.Value);
      }
    }

    /// <summary>
    /// Serialize data to stream
    /// </summary>
    public bool Serialize(Stream stream) {
      BinaryWriter _w = new BinaryWriter(stream);
      {
        if (!Internal.Serialize(_w, playerRank_)) {
          return false;
        }
      };
      {
        uint length = (uint)rankTable_.Count;
        if (!Internal.Serialize(_w, length)) {
          return false;
        }
        foreach (KeyValuePair<int, player_world_rank_info> kp in rankTable_) {
          if (!Internal.Serialize(_w, kp.Key)) {
            return false;
          }
          if (!Internal.Serialize(_w, kp.Value)) {
            return false;
          }
        }
      };
      return true;
    }

    /// <summary>
    /// Deserialize data from stream
    /// </summary>
    public bool Deserialize(Stream stream) {
      BinaryReader _r = new BinaryReader(stream);
      {
        // The rank is read straight into the field, so it is replaced even if reading the table
        // afterwards fails.
        if (!Internal.Deserialize(_r, out playerRank_)) {
          return false;
        }
      };
      {
        uint length = 0;
        if (!Internal.Deserialize(_r, out length)) {
          return false;
        }
        // Rows are not cleared first. Decoded rows add to or replace existing keys, and rows read
        // before a failure stay.
        for (uint i = 0; i < length; i++) {
          int key;
          if (!Internal.Deserialize(_r, out key)) {
            return false;
          }
          player_world_rank_info value = new player_world_rank_info();
          if (!Internal.Deserialize(_r, value)) {
            return false;
          }
          SetRankTable(key, value);
        }
      };
      return true;
    }

    /// <summary>
    /// player_rank
    /// 玩家自己的排名
    /// </summary>
    public int GetPlayerRank() {
      return playerRank_;
    }

    /// <summary>
    /// player_rank
    /// 玩家自己的排名
    /// </summary>
    public void SetPlayerRank(int value) {
      playerRank_ = value;
    }

    /// <summary>
    /// rank_table
    /// 排行榜信息
    /// </summary>
    public Dictionary<int, player_world_rank_info> GetRankTable() {
      return rankTable_;
    }

    /// <summary>
    /// rank_table
    /// 排行榜信息
    /// </summary>
    public bool GetRankTable(int key, out player_world_rank_info value) {
      return rankTable_.TryGetValue(key, out value);
    }

    /// <summary>
    /// rank_table
    /// 排行榜信息
    /// </summary>
    public void SetRankTable(int key, player_world_rank_info value) {
      rankTable_[key] = value;
    }
  }
}
