/*
 * On Start, writes "Build Version : " followed by a fixed version string and BundleData.serverName
 * into this object's UILabel.
 */
using UnityEngine;

public class BuildVersion : MonoBehaviour
{
	public bool ShowVersionInformation;

	string version;
	
	public string Version
	{
		get
		{     		
			version = "1.1.1(39) " + BundleData.serverName;
			return version;
		}
	}

	void Start()
	{
		ShowVersion();
	}

	public void ShowVersion()
	{
		gameObject.GetComponent<UILabel>().text = "Build Version : " + Version; 
	}
}
