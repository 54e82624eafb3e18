/*
 * Keeps a list of handles under a lock on the instance itself, so Add and Remove calls from
 * different threads don't interleave. AsyncResult is a base for socket operations: it holds the
 * socket and leaves Process, which receives the number of bytes transferred, to subclasses.
 */
using System.Collections.Generic;
using System.Net.Sockets;

using PelteRa.NET.Logging;
using PelteRa.NET.Wave;
using PelteRa.NET.Network;
using SimpleCrypto;

using UnityEngine;

namespace PelteRa.NET.Network
{
	public class ActiveLinkHandles
	{
        private List<object> handles_ = new List<object>();

		public ActiveLinkHandles()
		{
		}

		~ActiveLinkHandles()
		{
			lock (this)
			{
				handles_.Clear();
			}
		}

		public void Add(object handle)
		{
			lock (this)
			{
				handles_.Add(handle);
			}
		}

		public void Remove(object handle)
		{
			lock (this)
			{
				// List.Remove drops only the first matching entry, so a handle added twice stays
				// listed once.
				handles_.Remove(handle);
			}
		}

		public void Wait()
		{
		}
	}

	abstract public class AsyncResult
	{
		private Socket handle_;
		
		public AsyncResult(Socket handle)
		{
			handle_ = handle;
		}

		public Socket Handle
		{
			get
			{
				return handle_;
			}
		}

		abstract public void Process(uint numberOfBytesTransferred);
	}
}
