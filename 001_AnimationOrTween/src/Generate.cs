/*
 * Rebuilds the Android bundle manifest. Start reads Resources_Packaged/Android/bundle.json, then
 * Down loads each packaged .unity3d file in turn and recovers each file's CRC from the load error
 * text into generateCrcList. For every "bundle_list" entry whose key matches a file name and whose
 * stored "crc" differs, it increments "ver" and stores the new CRC. It then writes the result to
 * newbundle.json beside the original. Files are processed one at a time, because each DownLoad
 * coroutine is awaited before the next starts.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;
using UnityEngine;

public class Generate : MonoBehaviour {

	private Dictionary<string, object> dict = null;
	private string platform = "Win";

	private Dictionary<string, string> generateCrcList = new Dictionary<string, string>();

	void Start () {

		// The platform field's "Win" default is replaced here, so every path below points at the
		// Android folder.
		platform = "Android";

		FileStream jsonFS = File.OpenRead(Application.dataPath + "/Resources_Packaged/" +platform+"/bundle.json");
		byte[] jsonByte = new byte[jsonFS.Length];
		jsonFS.Read(jsonByte, 0, (int)jsonFS.Length);
		jsonFS.Close();
        
		string json = Encoding.UTF8.GetString (jsonByte);
		
		dict = Json.Deserialize(json) as Dictionary<string, object>;
		
		
		StartCoroutine (Down ());



	}

	void Update()
	{
	}


	IEnumerator Down()
	{

		FileInfo fileStringTable = new FileInfo (Application.dataPath + "/Resources_Packaged/" +platform+"/StringTable.unity3d");
		yield return StartCoroutine (DownLoad (fileStringTable));
		FileInfo fileMusic = new FileInfo (Application.dataPath + "/Resources_Packaged/" +platform+"/Music.unity3d");
		yield return StartCoroutine (DownLoad (fileMusic));
		FileInfo fileSoundEffect = new FileInfo (Application.dataPath + "/Resources_Packaged/" +platform+"/SoundEffect.unity3d");
		yield return StartCoroutine (DownLoad (fileSoundEffect));
		FileInfo fileAtlasTexture = new FileInfo (Application.dataPath + "/Resources_Packaged/" +platform+"/UIAtlasTexture.unity3d");
		yield return StartCoroutine (DownLoad (fileAtlasTexture));
		FileInfo fileTrackThumbnail = new FileInfo (Application.dataPath + "/Resources_Packaged/" +platform+"/TrackThumbnail.unity3d");
		yield return StartCoroutine (DownLoad (fileTrackThumbnail));
		FileInfo fileCrewIcon = new FileInfo (Application.dataPath + "/Resources_Packaged/" +platform+"/CrewIcon.unity3d");
		yield return StartCoroutine (DownLoad (fileCrewIcon));
		
		DirectoryInfo dir = new DirectoryInfo (Application.dataPath + "/Resources_Packaged/" +platform+"/Track");
		// Track bundles are found recursively, but keys are bare file names, so two same-named
		// files in different folders share one key.
		FileInfo[] info = dir.GetFiles ("*.unity3d", SearchOption.AllDirectories);
		foreach (FileInfo f in info) {
			yield return StartCoroutine (DownLoad (f));
		}
        

		Dictionary<string, object> bundleList = dict ["bundle_list"] as Dictionary<string, object>;
		
		foreach (KeyValuePair<string, object> bundle in bundleList) {


			string createdCrc	= string.Empty;
			// Entries with no recovered CRC keep their existing "ver" and "crc".
			if(generateCrcList.TryGetValue(bundle.Key, out createdCrc))
			{
				string oldCrc = ((Dictionary<string, object>)(bundle.Value))["crc"] as string;
	            if (createdCrc != oldCrc) {
					((Dictionary<string, object>)(bundle.Value))["ver"] = (long)((Dictionary<string, object>)(bundle.Value))["ver"] +1;
					((Dictionary<string, object>)(bundle.Value))["crc"] = createdCrc;
	            }
			}
		}

		string tmpFilePath = Application.dataPath + "/Resources_Packaged/" +platform+"/newbundle.json";
		StreamWriter tmpJson = File.CreateText(tmpFilePath);
		tmpJson.Write(Json.Serialize(dict));
		tmpJson.Close();
	}
	
	IEnumerator DownLoad(FileInfo f)
	{
		while(!Caching.ready){
			yield return null;
		}

		// Version 1 and CRC 1 are passed, and the error text is then read for the file's CRC
		// between "got " and ". Will ".
		using(WWW www  = WWW.LoadFromCacheOrDownload("file://"+f.ToString(),1,1)) {
			while (!www.isDone)
			{
				yield return new WaitForEndOfFrame();
			}
			
			if (www.error != null) {
				try
				{
					// A missing marker can make Substring throw, and Add throws on a repeated file
					// name. The empty catch swallows both, so such a file gets no new entry and
					// the first same-named file wins.
					int start	= www.error.IndexOf("got ") + 4;
					int end		= www.error.IndexOf(". Will ");
					string crc		= www.error.Substring(start, end-start);
					
					generateCrcList.Add(f.Name, crc);
					www.Dispose();

				}
				catch(Exception)
				{
				}
			}
		}
	}

}
