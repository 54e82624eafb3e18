using System.Collections.Generic;
using System.IO;
using PelteRa.NET.Network.TCP;

namespace PelteRa.NET.Wave
{
    /// <summary>
    /// stream is null when the packet carried no payload bytes.
    /// </summary>
    public delegate void DispatchFunction(Link link, Stream stream);

    /// <summary>
    /// Message type id to the function that handles it. Functions are added and removed on the
    /// game's thread and called on the link's receive thread, so the table is locked; a function
    /// may remove itself.
    /// </summary>
    public class Dispatcher
    {
        private Dictionary<uint, DispatchFunction> functions_ = new Dictionary<uint, DispatchFunction>();

        /// <summary>
        /// A function already added for the key is replaced, so the latest request gets its answer.
        /// </summary>
        public bool Add(uint key, DispatchFunction func)
        {
            lock (functions_)
            {
                functions_[key] = func;
            }
            return true;
        }

        public void Remove(uint key)
        {
            lock (functions_)
            {
                functions_.Remove(key);
            }
        }

        public void RemoveAll()
        {
            lock (functions_)
            {
                functions_.Clear();
            }
        }

        /// <summary>
        /// Reports the received message, then calls its function; false when no function is added
        /// for the id.
        /// </summary>
        public bool Dispatch(uint id, Link link, Stream stream)
        {
            Logging.Log.Debug("[Wave.Dispatcher] received {0:X8}", id);

            DispatchFunction func;
            lock (functions_)
            {
                if (!functions_.TryGetValue(id, out func))
                {
                    return false;
                }
            }
            func(link, stream);
            return true;
        }
    }
}
