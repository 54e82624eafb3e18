// WWW over HTTP (and file:// URLs): the request runs in the background from the constructor on; a coroutine
// may yield the WWW (IPendingOperation) and goes on once it is done. LoadFromCacheOrDownload keeps what it
// downloads under Application.persistentDataPath (Caching), so the same url and version is taken from there
// the second time, without HTTP.
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public sealed class WWW : IDisposable, IPendingOperation
	{
		static readonly HttpClient http = new HttpClient();
		volatile bool done;
		byte[] data;
		string failure;
		AssetBundle bundle;

		public WWW(string url) : this(url, w => w.Fetch()) { }
		WWW(string url, Func<WWW, byte[]> job)
		{
			this.url = url;
			Task.Run(() =>
			{
				try { data = job(this); }
				catch (Exception e) { failure = e.Message; }
				done = true;
			});
		}

		public string url { get; private set; }
		public bool isDone { get { return done; } }
		/// <summary>
		/// Progress jumps from 0 straight to 1 when the job ends in this stub, unlike Unity's WWW,
		/// which reports the download's progress in between.
		/// </summary>
		public float progress { get { return done ? 1f : 0f; } }
		public string error { get { return done ? failure : null; } }
		public byte[] bytes { get { return done && data != null ? data : new byte[0]; } }
		public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
		/// <summary>
		/// This stub gives a blank 2x2 texture named after the url's last segment and never decodes
		/// the bytes, unlike Unity, which builds the texture from the downloaded image data.
		/// </summary>
		public Texture2D texture { get { return new Texture2D(2, 2) { name = url.Substring(url.LastIndexOf('/') + 1) }; } }
		public AssetBundle assetBundle
		{
			get
			{
				if (bundle == null && done && failure == null && data != null) bundle = new AssetBundle(data) { name = url };
				return bundle;
			}
		}
		/// <summary>
		/// Does nothing here, unlike Unity's Dispose, which aborts a download in progress.
		/// </summary>
		public void Dispose() { }

		public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }

		public static WWW LoadFromCacheOrDownload(string url, int version) { return LoadFromCacheOrDownload(url, version, 0); }
		public static WWW LoadFromCacheOrDownload(string url, int version, uint crc)
		{
			return new WWW(url, w =>
			{
				string file = Caching.PathOf(url, version);
				bool cached = File.Exists(file);
				byte[] d = cached ? File.ReadAllBytes(file) : w.Fetch();
				if (w.failure != null) return d;
				uint got = Crc32(d);
				if (crc != 0 && got != crc) w.failure = "CRC Mismatch. Expected " + crc + ", got " + got + ". Will not load AssetBundle";
				else if (!cached) { Directory.CreateDirectory(Path.GetDirectoryName(file)); File.WriteAllBytes(file, d); }
				return d;
			});
		}

		byte[] Fetch()
		{
			Uri uri = new Uri(url);
			if (uri.IsFile) return File.ReadAllBytes(uri.LocalPath);
			using (HttpResponseMessage response = http.Send(new HttpRequestMessage(HttpMethod.Get, uri)))
			{
				MemoryStream body = new MemoryStream();
				response.Content.ReadAsStream().CopyTo(body);
				if (!response.IsSuccessStatusCode) failure = (int)response.StatusCode + " " + response.ReasonPhrase;
				return body.ToArray();
			}
		}

		static uint Crc32(byte[] d)
		{
			uint c = 0xFFFFFFFF;
			foreach (byte b in d)
			{
				c ^= b;
				for (int k = 0; k < 8; k++) c = (c >> 1) ^ (0xEDB88320 & (uint)-(int)(c & 1));
			}
			return ~c;
		}
	}

	/// <summary>The cache of LoadFromCacheOrDownload: one file a url and version, under the persistent data path.</summary>
	public sealed class Caching
	{
		static string Folder { get { return Path.Combine(Application.persistentDataPath, "UnityCache"); } }
		internal static string PathOf(string url, int version)
		{
			string key = Convert.ToHexString(System.Security.Cryptography.SHA1.HashData(System.Text.Encoding.UTF8.GetBytes(url)));
			return Path.Combine(Folder, key, version.ToString());
		}
		public static bool ready { get { return true; } }
		public static bool IsVersionCached(string url, int version) { return File.Exists(PathOf(url, version)); }
		public static bool CleanCache()
		{
			if (Directory.Exists(Folder)) Directory.Delete(Folder, true);
			return true;
		}
	}
}
