using System.IO;
using PelteRa.NET.Network.TCP;

namespace PelteRa.NET.Wave
{
    /// <summary>
    /// stream is null when the packet carried no payload bytes.
    /// </summary>
    public delegate void DispatchFunction(Link link, Stream stream);
}
