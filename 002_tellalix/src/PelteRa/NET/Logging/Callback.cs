/*
 * Signature for a logging sink: a message plus variadic format arguments.
 */
namespace PelteRa.NET.Logging
{
    public delegate void Callback(string message, params object[] args);
}
