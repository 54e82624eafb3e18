// gc_as.c.cs and gc_as.p.cs import PelteRa.NET.Wave.Rpc and use nothing from it; the namespace is
// declared so the import resolves.
namespace PelteRa.NET.Wave.Rpc
{
}
