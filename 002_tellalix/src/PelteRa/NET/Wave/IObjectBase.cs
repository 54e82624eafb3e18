/*
 * Contract for wire objects: type identity, creation and cloning, reset and size, copy or merge
 * from another instance, and Stream serialization that reports success as bool.
 */
using System.IO;

namespace PelteRa.NET.Wave
{
    public interface IObjectBase
    {
        TypeInfo RuntimeTypeInfo();
        
        IObjectBase NewInstance();
        IObjectBase Clone();
        
        void Clear();
        bool Initialized();
        int Size();

        void CopyFrom(IObjectBase from);
        void MergeFrom(IObjectBase from);

        bool Serialize(Stream stream);
        bool Deserialize(Stream stream);
    }
}
