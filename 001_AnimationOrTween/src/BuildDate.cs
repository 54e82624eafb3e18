/*
 * Reads the calling assembly's file header to get its build time, converted to local time.
 */
using UnityEngine;



public class BuildDate : MonoBehaviour {

	
	
	System.DateTime RetrieveLinkerTimestamp() 
	{		
		string filePath = System.Reflection.Assembly.GetCallingAssembly().Location;
		
		byte[] b = new byte[2048];
		System.IO.Stream s = null;
		try
		{
			s = new System.IO.FileStream( filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read );
			s.Read( b, 0, 2048 );
		} 
		finally 
		{
			if (s != null) s.Close();
		}
		// The int at byte 60 gives a header offset, and the int 8 bytes past that offset is taken
		// as seconds since 1970; both must lie inside the 2048 bytes read.
		int i = System.BitConverter.ToInt32(b, 60);
		int secondsSince1970 = System.BitConverter.ToInt32(b, i + 8);
		
		System.DateTime dt = new System.DateTime(1970, 1, 1, 0, 0, 0);
		
		dt = dt.AddSeconds( secondsSince1970 );
		dt = dt.AddHours( System.TimeZone.CurrentTimeZone.GetUtcOffset( dt ).Hours );
		
		return dt;
	}


	// Use this for initialization
	void Start () 
	{

	}

	// Update is called once per frame
	void Update () 
	{

	}
}
