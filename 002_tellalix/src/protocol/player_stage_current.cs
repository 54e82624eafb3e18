using System.Collections.Generic;
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix.protocol {
  /// <summary>
  /// 关卡通过信息[类型ID(player_stage_current_info)]
  /// </summary>
  public class player_stage_current_info : IObjectBase {
    /// <summary>
    /// Each entry costs 6 bytes on the wire: a 2-byte short key followed by a 4-byte int value.
    /// </summary>
    private Dictionary<short, int> propTable_ = new Dictionary<short, int>();

    /// <summary>
    /// Default constructor
    /// </summary>
    public player_stage_current_info() {
    }

    /// <summary>
    /// Copy constructor
    /// </summary>
    public player_stage_current_info(player_stage_current_info from) {
      // The int values are copied, so the new instance has no links to the source.
      this.MergeFrom(from);
    }

    /// <summary>
    /// The type id and name are fixed protocol identity for this message. Peers must agree on both.
    /// </summary>
    private static TypeInfo player_stage_current_infoTypeInfo_ = new TypeInfo(19353903, 1, "revol.protocol.player_stage_current_info");
    public static TypeInfo StaticTypeInfo() {
      return player_stage_current_infoTypeInfo_;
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
      return new player_stage_current_info();
    }

    /// <summary>
    /// Clone current instance and copy data
    /// </summary>
    public IObjectBase Clone() {
      return new player_stage_current_info(this);
    }

    /// <summary>
    /// Clear all fields
    /// </summary>
    public void Clear() {
      this.propTable_.Clear();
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
      // The 4 bytes are the uint entry count, and each entry adds 4 + 2 bytes. Three entries give
      // 4 + 6*3 = 22.
      size += 4;   // prop_table
      size += (4 + 2) * this.propTable_.Count;
      return size;
    }

    /// <summary>
    /// Copy from instance of IObjectBase
    /// </summary>
    public void CopyFrom(IObjectBase from) {
      CopyFrom((player_stage_current_info)from);
    }

    /// <summary>
    /// Copy from another one of same type
    /// </summary>
    public void CopyFrom(player_stage_current_info from) {
      // Self-copy must return here, because Clear would otherwise wipe the data before MergeFrom
      // reads it.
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
      MergeFrom((player_stage_current_info)from);
    }

    /// <summary>
    /// Merge from another one of same type
    /// </summary>
    public void MergeFrom(player_stage_current_info from) {
      if (from == this) {
        return;
      }
      // Existing keys take the source's value, and keys missing from the source are left
      // untouched.
      foreach (KeyValuePair<short, int> _kp in from.GetPropTable()) {
        SetPropTable(_kp.Key, _kp.Value);
      }
    }

    /// <summary>
    /// Serialize data to stream
    /// </summary>
    public bool Serialize(Stream stream) {
      BinaryWriter _w = new BinaryWriter(stream);
      {
        // The count is written first as uint, and the key/value pairs follow in dictionary
        // enumeration order.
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
      return true;
    }

    /// <summary>
    /// Deserialize data from stream
    /// </summary>
    public bool Deserialize(Stream stream) {
      BinaryReader _r = new BinaryReader(stream);
      {
        uint length = 0;
        if (!Internal.Deserialize(_r, out length)) {
          return false;
        }
        // The dictionary is not reset before reading, so prior entries survive and a repeated key
        // ends with the last value read. On a failed read, the pairs already decoded stay in place
        // and false is returned.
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
      return true;
    }

    /// <summary>
    /// prop_table
    /// 道具列表
    /// </summary>
    public Dictionary<short, int> GetPropTable() {
      return propTable_;
    }

    /// <summary>
    /// prop_table
    /// 道具列表
    /// </summary>
    public bool GetPropTable(short key, out int value) {
      return propTable_.TryGetValue(key, out value);
    }

    /// <summary>
    /// prop_table
    /// 道具列表
    /// </summary>
    public int GetPropTable(short key) {
      // A missing key and a stored 0 give the same result. Use the out overload when the two must
      // be told apart.
      int _value = default(int);
      propTable_.TryGetValue(key, out _value);
      return _value;
    }

    /// <summary>
    /// prop_table
    /// 道具列表
    /// </summary>
    public void SetPropTable(short key, int value) {
      propTable_[key] = value;
    }
  }

  /// <summary>
  /// 关卡通过信息[类型ID(player_stage_current_table_info)]
  /// </summary>
  public class player_stage_current_table_info : IObjectBase {
    /// <summary>
    /// Serialization order is propTable_ first, then stageCurrentTable_. Size, Serialize and
    /// Deserialize must all follow this order.
    /// </summary>
    private Dictionary<short, int> propTable_ = new Dictionary<short, int>();
    /// <summary>
    /// The nested player_stage_current_info values are held by reference, so merging or cloning
    /// shares them with the source.
    /// </summary>
    private Dictionary<short, player_stage_current_info> stageCurrentTable_ = new Dictionary<short, player_stage_current_info>();

    /// <summary>
    /// Default constructor
    /// </summary>
    public player_stage_current_table_info() {
    }

    /// <summary>
    /// Copy constructor
    /// </summary>
    public player_stage_current_table_info(player_stage_current_table_info from) {
      // This is a shallow copy. The prop values are copied, but the nested stage entries are the
      // same objects as in the source.
      this.MergeFrom(from);
    }

    /// <summary>
    /// The type id and name are fixed protocol identity for this message. Peers must agree on both.
    /// </summary>
    private static TypeInfo player_stage_current_table_infoTypeInfo_ = new TypeInfo(59897535, 1, "revol.protocol.player_stage_current_table_info");
    public static TypeInfo StaticTypeInfo() {
      return player_stage_current_table_infoTypeInfo_;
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
      return new player_stage_current_table_info();
    }

    /// <summary>
    /// Clone current instance and copy data
    /// </summary>
    public IObjectBase Clone() {
      return new player_stage_current_table_info(this);
    }

    /// <summary>
    /// Clear all fields
    /// </summary>
    public void Clear() {
      this.propTable_.Clear();
      this.stageCurrentTable_.Clear();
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
      // The layout is a 4-byte count and 6 bytes per prop, then a 4-byte count and a 2-byte key
      // plus the nested size per stage. With 2 props and one stage whose nested size is 10, the
      // total is 4 + 12 + 4 + 2 + 10 = 32.
      size += 4;   // prop_table
      size += (4 + 2) * this.propTable_.Count;
      size += 4;   // stage_current_table
      size += 2 * this.stageCurrentTable_.Count;
      foreach (KeyValuePair<short, player_stage_current_info> kp in stageCurrentTable_) {
        size += Internal.Size(kp.Value);
      }
      return size;
    }

    /// <summary>
    /// Copy from instance of IObjectBase
    /// </summary>
    public void CopyFrom(IObjectBase from) {
      CopyFrom((player_stage_current_table_info)from);
    }

    /// <summary>
    /// Copy from another one of same type
    /// </summary>
    public void CopyFrom(player_stage_current_table_info from) {
      // Without this guard, Clear would empty the source before MergeFrom reads it.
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
      MergeFrom((player_stage_current_table_info)from);
    }

    /// <summary>
    /// Merge from another one of same type
    /// </summary>
    public void MergeFrom(player_stage_current_table_info from) {
      if (from == this) {
        return;
      }
      // Both tables merge entry by entry, and the source wins on key collisions.
      foreach (KeyValuePair<short, int> _kp in from.GetPropTable()) {
        SetPropTable(_kp.Key, _kp.Value);
      }
      foreach (KeyValuePair<short, player_stage_current_info> _kp in from.GetStageCurrentTable()) {
        SetStageCurrentTable(_kp.Key, _kp.Value);
      }
    }

    /// <summary>
    /// Serialize data to stream
    /// </summary>
    public bool Serialize(Stream stream) {
      // The two blocks are written back to back with no separator, so each count prefix is what
      // lets the reader find the end of the first table.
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
        uint length = (uint)stageCurrentTable_.Count;
        if (!Internal.Serialize(_w, length)) {
          return false;
        }
        foreach (KeyValuePair<short, player_stage_current_info> kp in stageCurrentTable_) {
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
        // The existing contents are not cleared. A failure in the first block returns before the
        // second table is touched.
        uint length = 0;
        if (!Internal.Deserialize(_r, out length)) {
          return false;
        }
        // A repeated key overwrites the earlier entry, so the last one read wins.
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
        // Each stage value is decoded into a fresh instance, so entries already held are replaced
        // rather than merged into.
        for (uint i = 0; i < length; i++) {
          short key;
          if (!Internal.Deserialize(_r, out key)) {
            return false;
          }
          player_stage_current_info value = new player_stage_current_info();
          if (!Internal.Deserialize(_r, value)) {
            return false;
          }
          SetStageCurrentTable(key, value);
        }
      };
      return true;
    }

    /// <summary>
    /// prop_table
    /// 道具列表
    /// </summary>
    public Dictionary<short, int> GetPropTable() {
      return propTable_;
    }

    /// <summary>
    /// prop_table
    /// 道具列表
    /// </summary>
    public bool GetPropTable(short key, out int value) {
      return propTable_.TryGetValue(key, out value);
    }

    /// <summary>
    /// prop_table
    /// 道具列表
    /// </summary>
    public int GetPropTable(short key) {
      // A missing key returns 0, the same as a stored 0.
      int _value = default(int);
      propTable_.TryGetValue(key, out _value);
      return _value;
    }

    /// <summary>
    /// prop_table
    /// 道具列表
    /// </summary>
    public void SetPropTable(short key, int value) {
      propTable_[key] = value;
    }

    /// <summary>
    /// stage_current_table
    /// 剧情模式各个关卡的通过情况
    /// </summary>
    public Dictionary<short, player_stage_current_info> GetStageCurrentTable() {
      return stageCurrentTable_;
    }

    /// <summary>
    /// stage_current_table
    /// 剧情模式各个关卡的通过情况
    /// </summary>
    public bool GetStageCurrentTable(short key, out player_stage_current_info value) {
      return stageCurrentTable_.TryGetValue(key, out value);
    }

    /// <summary>
    /// stage_current_table
    /// 剧情模式各个关卡的通过情况
    /// </summary>
    public void SetStageCurrentTable(short key, player_stage_current_info value) {
      stageCurrentTable_[key] = value;
    }
  }

  /// <summary>
  /// 全剧情关卡通过信息[类型ID(player_stage_all_current_table_info)]
  /// </summary>
  public class player_stage_all_current_table_info : IObjectBase {
    /// <summary>
    /// The outer key is written as a 2-byte short. Each value is a whole
    /// player_stage_current_table_info, held by reference.
    /// </summary>
    private Dictionary<short, player_stage_current_table_info> stageAllCurrentTable_ = new Dictionary<short, player_stage_current_table_info>();

    /// <summary>
    /// Default constructor
    /// </summary>
    public player_stage_all_current_table_info() {
    }

    /// <summary>
    /// Copy constructor
    /// </summary>
    public player_stage_all_current_table_info(player_stage_all_current_table_info from) {
      // This is a shallow copy. The nested per-mode tables are shared with the source, so changing
      // one also changes it through the other.
      this.MergeFrom(from);
    }

    /// <summary>
    /// The type id and name are fixed protocol identity for this message. Peers must agree on both.
    /// </summary>
    private static TypeInfo player_stage_all_current_table_infoTypeInfo_ = new TypeInfo(266057055, 1, "revol.protocol.player_stage_all_current_table_info");
    public static TypeInfo StaticTypeInfo() {
      return player_stage_all_current_table_infoTypeInfo_;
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
      return new player_stage_all_current_table_info();
    }

    /// <summary>
    /// Clone current instance and copy data
    /// </summary>
    public IObjectBase Clone() {
      return new player_stage_all_current_table_info(this);
    }

    /// <summary>
    /// Clear all fields
    /// </summary>
    public void Clear() {
      this.stageAllCurrentTable_.Clear();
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
      // The layout is a 4-byte count, then a 2-byte key plus the nested table's size per entry. An
      // empty table gives 4.
      size += 4;   // stage_all_current_table
      size += 2 * this.stageAllCurrentTable_.Count;
      foreach (KeyValuePair<short, player_stage_current_table_info> kp in stageAllCurrentTable_) {
        size += Internal.Size(kp.Value);
      }
      return size;
    }

    /// <summary>
    /// Copy from instance of IObjectBase
    /// </summary>
    public void CopyFrom(IObjectBase from) {
      CopyFrom((player_stage_all_current_table_info)from);
    }

    /// <summary>
    /// Copy from another one of same type
    /// </summary>
    public void CopyFrom(player_stage_all_current_table_info from) {
      // Self-copy must return here, or Clear would erase the data being copied.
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
      MergeFrom((player_stage_all_current_table_info)from);
    }

    /// <summary>
    /// Merge from another one of same type
    /// </summary>
    public void MergeFrom(player_stage_all_current_table_info from) {
      if (from == this) {
        return;
      }
      // Whole nested tables are replaced per key. Their inner entries are not merged with the ones
      // here.
      foreach (KeyValuePair<short, player_stage_current_table_info> _kp in from.GetStageAllCurrentTable()) {
        SetStageAllCurrentTable(_kp.Key, _kp.Value);
      }
    }

    /// <summary>
    /// Serialize data to stream
    /// </summary>
    public bool Serialize(Stream stream) {
      // The entries are written as a count followed by key/value pairs, and each nested table
      // writes its own two count-prefixed blocks.
      BinaryWriter _w = new BinaryWriter(stream);
      {
        uint length = (uint)stageAllCurrentTable_.Count;
        if (!Internal.Serialize(_w, length)) {
          return false;
        }
        foreach (KeyValuePair<short, player_stage_current_table_info> kp in stageAllCurrentTable_) {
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
        uint length = 0;
        if (!Internal.Deserialize(_r, out length)) {
          return false;
        }
        // Decoded entries add to or overwrite the current contents. If a read fails, the entries
        // decoded before it remain.
        for (uint i = 0; i < length; i++) {
          short key;
          if (!Internal.Deserialize(_r, out key)) {
            return false;
          }
          player_stage_current_table_info value = new player_stage_current_table_info();
          if (!Internal.Deserialize(_r, value)) {
            return false;
          }
          SetStageAllCurrentTable(key, value);
        }
      };
      return true;
    }

    /// <summary>
    /// stage_all_current_table
    /// 游戏类型<->关卡通过信息
    /// </summary>
    public Dictionary<short, player_stage_current_table_info> GetStageAllCurrentTable() {
      return stageAllCurrentTable_;
    }

    /// <summary>
    /// stage_all_current_table
    /// 游戏类型<->关卡通过信息
    /// </summary>
    public bool GetStageAllCurrentTable(short key, out player_stage_current_table_info value) {
      return stageAllCurrentTable_.TryGetValue(key, out value);
    }

    /// <summary>
    /// stage_all_current_table
    /// 游戏类型<->关卡通过信息
    /// </summary>
    public void SetStageAllCurrentTable(short key, player_stage_current_table_info value) {
      stageAllCurrentTable_[key] = value;
    }
  }
}
