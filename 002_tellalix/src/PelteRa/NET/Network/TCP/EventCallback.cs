/*
 * Signature for TCP link events, passing the link and an untyped context object.
 */
namespace PelteRa.NET.Network.TCP
{
    public delegate void EventCallback(TCPLink link, object context);
}
