/*
 * Immutable identity of a serializable type: an id, a one-byte protocol version and a name. All
 * three are fixed in the constructor and exposed through read-only properties, and
 * IObjectBase.RuntimeTypeInfo returns one.
 */
namespace PelteRa.NET.Wave
{
    /// <summary>
    /// 型の識別情報
    /// </summary>    
    public class TypeInfo
    {
        private uint id_;
        private string name_;
        /// <summary>
        /// One byte, the same width as the version field ProtocolParser reads from each packet
        /// header.
        /// </summary>
        private byte protocol_version_;
        
        //-------------------------------------------------------------
        /// <summary>
        /// [コンストラクタ]
        /// </summary>
        /// <param name="id">型を識別するID</param>
        /// <param name="protocol_version">プロトコルバージョン</param>
        /// <param name="name">型の名前</param>
        public TypeInfo(uint id, byte protocol_version, string name)
        {
            id_ = id;
            protocol_version_ = protocol_version;
            // Stored as given; a null name is not rejected.
            name_ = name;
        }       

        //-------------------------------------------------------------
        /// <summary>
        /// [プロパティ] データタイプのID （読み出し専用）
        /// </summary>
        public uint Id
        {
            get { return id_; }
        }

        //-------------------------------------------------------------
        /// <summary>
        /// [プロパティ] プロトコルのバージョン（読み出し専用）
        /// </summary>
        public byte Protocol_version
        {
            get { return protocol_version_; }
        }
        
        //-------------------------------------------------------------
        /// <summary>
        /// [プロパティ] データタイプの名前（読み出し専用）
        /// </summary>        
        public string Name
        {
            get { return name_; }
        }
    }
}
