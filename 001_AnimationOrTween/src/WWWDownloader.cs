/*
 * Persistent singleton that fetches text over the network. LanguageDownload fetches one XML file
 * per language name into BundleData.languageFiles, retrying each until it succeeds, then calls the
 * completion callback. LoadLocalFileString and LoadServerString are blocking request helpers that
 * return the body text, or null on a WebException.
 */
using System;
using UnityEngine;
using System.IO;
using System.Net;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

public class WWWDownloader : MonoBehaviour
{
    public delegate void OnDownloadComplete(string languages);

    public static WWWDownloader m_instance = null;
    public static WWWDownloader instance
    {
        get
        {
            return m_instance;
        }
    }


    void Awake ()
    {
        // The first instance is kept across scene loads, and any later copy destroys its own
        // GameObject.
        if(m_instance == null){
            m_instance = this;
            DontDestroyOnLoad(gameObject);
        } 
        else
            Destroy(gameObject);
    }

    public string GetLanguage(List<object> languages, OnDownloadComplete onDownloaded)
    {
        // Results arrive only through BundleData.languageFiles and the callback; the return value
        // is null.
        StartCoroutine(LanguageDownload(languages, onDownloaded));
        return null;
    }
    
    
    private IEnumerator LanguageDownload(List<object> languages, OnDownloadComplete onDownloaded)
    {
        // Each element is cast to string, so a non-string entry throws; files are fetched one
        // after another, each waiting for DownloadUntilSuccess.
        foreach( string item in languages)
        {
            string downloadData = null;
            
            yield return StartCoroutine(DownloadUntilSuccess(Config.LANGUAGE_URL+item+".xml" , delegate(string value) {
                downloadData = value;
            }));
            
            BundleData.languageFiles[item] = downloadData;
        }
        
        if(onDownloaded != null)
            onDownloaded("");
    }

	private IEnumerator DownloadUntilSuccess(string url, Action<string> downloadData)
    {
        string contents = null;

        while (true)
        {
            // LoadLocalFileString blocks until its request finishes. A failure returns null, and
            // the loop tries again after the end of the frame with no limit on attempts.
            contents = LoadLocalFileString (url);
        
            yield return new WaitForEndOfFrame();
            if (contents != null)
                break;
        }

		downloadData(contents);
		
	}
		
	public string LoadLocalFileString(string versionURL)
	{
		System.Net.WebRequest webRequest = null;
		System.Net.WebResponse webResponse = null;
		System.IO.StreamReader streamReader = null;
		
		try {
			
			webRequest = System.Net.WebRequest.Create(versionURL);
			webResponse = (System.Net.WebResponse)webRequest.GetResponse();
			
			System.IO.Stream stream = webResponse.GetResponseStream();

			
			
			streamReader = new System.IO.StreamReader(stream);
			return streamReader.ReadToEnd();
			
		
		} catch (System.Net.WebException) {
			// Only WebException becomes null; other exceptions propagate to the caller.
			return null;
		} finally {
			if (webResponse != null) webResponse.Close();
			if (streamReader != null) streamReader.Close();
		}

	}
	
	public string LoadServerString(string versionURL,Dictionary<string,string> headers = null)
	{
		System.Net.HttpWebRequest httpWebRequest = null;
		System.Net.HttpWebResponse httpWebResponse = null;
		System.IO.StreamReader streamReader = null;
		
		try {
			
			httpWebRequest = System.Net.WebRequest.Create(versionURL) as System.Net.HttpWebRequest;

			// 50000 milliseconds, a 50-second timeout.
			httpWebRequest.Timeout = 50000;
			System.Net.Cache.HttpRequestCachePolicy policy = new System.Net.Cache.HttpRequestCachePolicy(System.Net.Cache.HttpRequestCacheLevel.NoCacheNoStore);
    		httpWebRequest.CachePolicy = policy;

			// This may work around the problem where some downloads would not complete.
			httpWebRequest.ServicePoint.BindIPEndPointDelegate = delegate(ServicePoint servicePoint, IPEndPoint remoteEndPoint, int retryCount) {
				// Binds the outgoing socket to any local address of the remote endpoint's address
				// family, with port 0 so the operating system picks the port.
				if (remoteEndPoint.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6)
					return new IPEndPoint(IPAddress.IPv6Any, 0);
				else
					return new IPEndPoint(IPAddress.Any, 0);
			};

			if(headers != null)
			{
				foreach(KeyValuePair<string,string> header in headers)
				{
					// Assigning by key replaces any existing header of the same name.
					httpWebRequest.Headers[header.Key] = header.Value; 
				}
			}

			httpWebResponse = httpWebRequest.GetResponse() as System.Net.HttpWebResponse;
			
			// Only a 200 response with a positive Content-Length returns a body; an unknown length
			// is reported as -1, so such responses also give null.
			if(httpWebResponse.StatusCode ==HttpStatusCode.OK && httpWebResponse.ContentLength >0)
			{
				
				System.IO.Stream stream = httpWebResponse.GetResponseStream();
				streamReader = new System.IO.StreamReader(stream,System.Text.Encoding.UTF8);

				return streamReader.ReadToEnd();
			}
		
		} catch (System.Net.WebException) {
			return null;
		} finally {

			if (httpWebResponse != null) httpWebResponse.Close();
			if (streamReader != null) streamReader.Close();
		}
		return null;

	}

}
