using System.Collections.Generic;
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix.protocol {
  /// <summary>
  /// 关卡信息[类型ID(player_stage_table_info)]
  /// </summary>
  public class player_stage_table_info : IObjectBase {
    /// <summary>
    /// Keyed by short and written as a 2-byte key before each value. Values are stored by
    /// reference, so copies made through MergeFrom share the same player_stage_info objects.
    /// </summary>
    private Dictionary<short, player_stage_info> stageTable_ = new Dictionary<short, player_stage_info>();

    /// <summary>
    /// Default constructor
    /// </summary>
    public player_stage_table_info() {
    }

    /// <summary>
    /// Copy constructor
    /// </summary>
    public player_stage_table_info(player_stage_table_info from) {
      // Merging into an empty table gives a shallow copy: keys are copied, but each
      // player_stage_info value is the same object as in the source.
      this.MergeFrom(from);
    }

    /// <summary>
    /// The numeric id and the name identify this type to the PelteRa.NET.Wave type system.
    /// Changing either breaks matching with peers that use the current values.
    /// </summary>
    private static TypeInfo player_stage_table_infoTypeInfo_ = new TypeInfo(265457023, 1, "revol.protocol.player_stage_table_info");
    public static TypeInfo StaticTypeInfo() {
      return player_stage_table_infoTypeInfo_;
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
      return new player_stage_table_info();
    }

    /// <summary>
    /// Clone current instance and copy data
    /// </summary>
    public IObjectBase Clone() {
      return new player_stage_table_info(this);
    }

    /// <summary>
    /// Clear all fields
    /// </summary>
    public void Clear() {
      this.stageTable_.Clear();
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
      // The layout is a 4-byte entry count, then a 2-byte key plus the value's own size per entry.
      // An empty table gives 4. Two entries whose values are 10 bytes each give 4 + 2*2 + 20 = 28.
      int size = 0;
      size += 4;   // stage_table
      size += 2 * this.stageTable_.Count;
      foreach (KeyValuePair<short, player_stage_info> kp in stageTable_) {
        size += Internal.Size(kp.Value);
      }
      return size;
    }

    /// <summary>
    /// Copy from instance of IObjectBase
    /// </summary>
    public void CopyFrom(IObjectBase from) {
      CopyFrom((player_stage_table_info)from);
    }

    /// <summary>
    /// Copy from another one of same type
    /// </summary>
    public void CopyFrom(player_stage_table_info from) {
      // Returning early on self-copy matters, because Clear would empty the source before
      // MergeFrom could read it.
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
      MergeFrom((player_stage_table_info)from);
    }

    /// <summary>
    /// Merge from another one of same type
    /// </summary>
    public void MergeFrom(player_stage_table_info from) {
      if (from == this) {
        return;
      }
      // Keys already present are overwritten by the source's value. Keys that exist only here are
      // kept.
      foreach (KeyValuePair<short, player_stage_info> _kp in from.GetStageTable()) {
        SetStageTable(_kp.Key, _kp.Value);
      }
    }

    /// <summary>
    /// Serialize data to stream
    /// </summary>
    public bool Serialize(Stream stream) {
      BinaryWriter _w = new BinaryWriter(stream);
      {
        // The count goes out as uint, so it must match the number of key/value pairs written
        // below. Entries are written in dictionary enumeration order, which the reader does not
        // depend on.
        uint length = (uint)stageTable_.Count;
        if (!Internal.Serialize(_w, length)) {
          return false;
        }
        foreach (KeyValuePair<short, player_stage_info> kp in stageTable_) {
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
      // The reader is not disposed here, so the caller's stream stays open.
      BinaryReader _r = new BinaryReader(stream);
      {
        uint length = 0;
        if (!Internal.Deserialize(_r, out length)) {
          return false;
        }
        // The table is not cleared first, so decoded entries are merged into what is already here,
        // and a repeated key keeps the last value read. If decoding fails partway, the entries
        // read so far stay in the table.
        for (uint i = 0; i < length; i++) {
          short key;
          if (!Internal.Deserialize(_r, out key)) {
            return false;
          }
          player_stage_info value = new player_stage_info();
          if (!Internal.Deserialize(_r, value)) {
            return false;
          }
          SetStageTable(key, value);
        }
      };
      return true;
    }

    /// <summary>
    /// stage_table
    /// Table of player_stage_info
    /// </summary>
    public Dictionary<short, player_stage_info> GetStageTable() {
      return stageTable_;
    }

    /// <summary>
    /// stage_table
    /// Table of player_stage_info
    /// </summary>
    public bool GetStageTable(short key, out player_stage_info value) {
      return stageTable_.TryGetValue(key, out value);
    }

    /// <summary>
    /// stage_table
    /// Table of player_stage_info
    /// </summary>
    public void SetStageTable(short key, player_stage_info value) {
      stageTable_[key] = value;
    }
  }
}
