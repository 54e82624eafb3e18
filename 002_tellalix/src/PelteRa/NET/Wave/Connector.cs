using System;
using System.Net.Sockets;
using PelteRa.NET.Network.TCP;

namespace PelteRa.NET.Wave
{
    /// <summary>
    /// Client end of a Wave connection. Connect opens a TCPLink to the server; each message that
    /// arrives is handed, on the link's receive thread, to the function added for its type id.
    /// The functions stay across reconnects of the same Connector.
    /// </summary>
    public class Connector
    {
        private PacketHandler handler_ = new PacketHandler();
        private TCPLink link_ = null;

        /// <summary>
        /// false before Connect, after Close, and once the server has closed the link.
        /// </summary>
        public bool Connected
        {
            get { return link_ != null && link_.Connected; }
        }

        /// <summary>
        /// null until the first successful Connect; after Close it is the closed link.
        /// </summary>
        public Link Link
        {
            get { return link_; }
        }

        /// <summary>
        /// Connects synchronously, waiting at most timeout milliseconds; false when the server
        /// cannot be reached in that time.
        /// </summary>
        public bool Connect(string ip, int port, int timeout)
        {
            Close();

            Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            try
            {
                IAsyncResult result = socket.BeginConnect(ip, port, null, null);
                if (!result.AsyncWaitHandle.WaitOne(timeout))
                {
                    socket.Close();
                    return false;
                }
                socket.EndConnect(result);
            }
            catch (SocketException)
            {
                socket.Close();
                return false;
            }

            link_ = new TCPLink(socket, handler_);
            link_.Start(null, null);
            return true;
        }

        public void Close()
        {
            if (link_ != null)
            {
                link_.Close();
            }
        }

        public bool AddDispatcher(uint typeId, DispatchFunction func)
        {
            return handler_.AddDispatcher(typeId, func);
        }

        public void RemoveDispatcher(uint typeId)
        {
            handler_.RemoveDispatcher(typeId);
        }
    }
}
