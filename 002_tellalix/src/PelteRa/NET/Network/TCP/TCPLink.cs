using System;
using System.Net.Sockets;
using System.Threading;
using PelteRa.NET.Logging;
using PelteRa.NET.Wave;

namespace PelteRa.NET.Network.TCP
{
    /// <summary>
    /// The Link over a connected TCP socket. Both ends use it: the client's Connector builds it on
    /// the socket it connected, a server on the socket its listener accepted (set the key, add the
    /// request functions to the PacketHandler, then Start). Start receives on a background thread:
    /// each read is added to the receive buffer and handed to the PacketHandler, so dispatch
    /// functions run on that thread. The link closes when the peer closes, on a socket error, when
    /// a dispatch function throws, or on Close; the EventCallback given to Start is then called
    /// once.
    /// </summary>
    public class TCPLink : Link
    {
        private const int RECEIVE_BUFFER_SIZE = 8192;

        /// <summary>
        /// The links between Start and Close.
        /// </summary>
        private static ActiveLinkHandles activeLinks_ = new ActiveLinkHandles();

        private Socket socket_;
        private PacketHandler handler_;
        private EventCallback closed_;
        private object context_;
        private int open_ = 1;
        private object sendLock_ = new object();

        public TCPLink(Socket socket, PacketHandler handler)
        {
            socket_ = socket;
            handler_ = handler;
            socket_.NoDelay = true;
        }

        /// <summary>
        /// false once the link is closed, by either end.
        /// </summary>
        public bool Connected
        {
            get { return open_ == 1; }
        }

        /// <summary>
        /// Starts the receive thread. closed (may be null) gets this link and context when the link
        /// closes.
        /// </summary>
        public void Start(EventCallback closed, object context)
        {
            closed_ = closed;
            context_ = context;
            activeLinks_.Add(this);

            Thread thread = new Thread(ReceiveLoop);
            thread.IsBackground = true;
            thread.Start();
        }

        protected override bool Write(byte[] packet)
        {
            lock (sendLock_)
            {
                try
                {
                    socket_.Send(packet);
                    return true;
                }
                catch (Exception)
                {
                    Close();
                    return false;
                }
            }
        }

        public override void Close()
        {
            if (Interlocked.Exchange(ref open_, 0) == 0)
            {
                return;
            }
            try
            {
                socket_.Shutdown(SocketShutdown.Both);
            }
            catch (SocketException)
            {
            }
            socket_.Close();
            activeLinks_.Remove(this);

            if (closed_ != null)
            {
                closed_(this, context_);
            }
        }

        private void ReceiveLoop()
        {
            ReceiveResult result = new ReceiveResult(this);
            while (Connected)
            {
                int count;
                try
                {
                    count = socket_.Receive(result.Buffer);
                }
                catch (Exception)
                {
                    count = 0;
                }
                result.Process((uint)count);
            }
        }

        /// <summary>
        /// One receive into Buffer; Process takes the byte count, 0 meaning the peer closed.
        /// </summary>
        private class ReceiveResult : AsyncResult
        {
            private TCPLink link_;
            public byte[] Buffer = new byte[RECEIVE_BUFFER_SIZE];

            public ReceiveResult(TCPLink link) : base(link.socket_)
            {
                link_ = link;
            }

            public override void Process(uint numberOfBytesTransferred)
            {
                if (numberOfBytesTransferred == 0)
                {
                    link_.Close();
                    return;
                }
                link_.Received(Buffer, (int)numberOfBytesTransferred);
                try
                {
                    link_.handler_.ProcessReceiveStream(link_);
                }
                catch (Exception e)
                {
                    Log.Error("[TCPLink] dispatch failed: {0}", e);
                    link_.Close();
                }
            }
        }
    }
}
