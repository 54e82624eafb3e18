/*
 * A persistent debug screen for launching stat-test races from server files. ShowTestBedScreen
 * downloads a newline-separated list of file names and lays them out as a grid of OnGUI buttons.
 * Clicking one downloads that file and parses it: car specs go into RaceCarData, and race settings
 * go into this object's fields and GameSettings. It then builds a RaceData in StatTest mode, gives
 * it to RaceManager and moves to the race. Start sets isActive, but nothing is drawn until the
 * list is loaded.
 */
using UnityEngine;

using System.Collections.Generic;

public class TestBed : MonoBehaviour {

	////////////////////////////////////////////////////////////////
	// 인스턴스 
	
	private static TestBed m_instance = null;
	
	public static TestBed instance
	{
		get { return m_instance; }
	}

    /// <summary>
    /// Race settings are written by GetRaceDataWithServerString and read by LaunchTestRace, so a
    /// file must be parsed before its RaceData is built.
    /// </summary>
    int trackNo = 0;
    int numOfLap = 0;
    bool isReverseTrack = false;
	bool isRain = false;
	int wrongWay = 0;
	int hurdle = 0;
    int startPosition = 0;
    int solverIterationCountMax = 0;
    int solverIterationCountMin = 0;

	bool isActive = false;

	string[] testBedFileList;
	Rect[] rects;

	int numOfTestFile = 0;
	int topMargine = 0;
	int horizonMargin = 0;
	int verticalMargin = 0;
	int horizonOffset = 0;
	int verticalOffset = 0;

	int w = 0;
	int h = 0;
	int row = 0;
	int column = 0;
	bool once = false;
	
	void Awake()
	{
		if( m_instance == null )
		{
			m_instance 			= this;
			DontDestroyOnLoad( gameObject );
			
			OnAwake();
		}
		else Destroy( gameObject );
	}
	
	void Start()
	{
		if( m_instance == this )
		{
			OnStart();
		}
	}

	void OnAwake()
	{
	   
	}
	
	void OnStart()
	{
		isActive = true;
	}
	
	void OnGUI()
	{
		if (isActive == false)
			return;

		
		for (int i=0; i<numOfTestFile; i++)
		{
			if (GUI.Button(rects[i], testBedFileList[i]))
			{
				// On failure the button label gets a "bad file" prefix; on success the screen
				// hides.
				if (LaunchTestRace(testBedFileList[i]) == false)
					testBedFileList[i] = "bad file \n" + testBedFileList[i];
				else
 					isActive = false;
			}
		}
	}


	void OnLevelWasLoaded()
	{
	}
	
	public void ShowTestBedScreen()
	{
		GameSettings.instance.testBedLaunched = true;
		
		testBedFileList = GetTestBedFileList();
		numOfTestFile = testBedFileList.Length;

		SetScreenValues();

		isActive = true;
	}

	public void HideTestBedScreen()
	{
		isActive = false;
	}

	public string[] GetTestBedFileList()
	{
        string url = Config.BASE_URL + "/draco_dev_cdn/_list.txt";

        string serverString = WWWDownloader.instance.LoadServerString(url, null);

		// Each '\n'-separated piece becomes a button, including an empty one after a trailing
		// newline.
		string[] fileNames = serverString.Split('\n');

		return fileNames;
	}


	/// <summary>
	/// row is the number of buttons per row and column the number of rows. Example: 13 files on a
	/// 1280x720 screen give 3 rows, w 1200, h 560 and buttons 224x173; file 7 sits at x=2, y=1,
	/// i.e. (528, 313). With 0 files, (-1/5)+1 is 1, so nothing divides by zero.
	/// </summary>
	void SetScreenValues()
	{
		topMargine = 80;
		horizonMargin = 40;
		verticalMargin = 40;
		horizonOffset = 20;
		verticalOffset = 20;
		
		w = Screen.width - (horizonMargin * 2);
		h = Screen.height - (topMargine + (verticalMargin * 2));
			
		row = 5;
		column = ((numOfTestFile-1) / row) + 1;
			
		int btnW = (w - (horizonOffset * (row - 1))) / row;
		int btnH = (h - (verticalOffset * (column - 1))) / column;

		rects = new Rect[numOfTestFile];
		
		for (int i=0; i<numOfTestFile; i++)
		{
			int x = i%row;
			int y = i/row;

			int xBound = btnW + horizonOffset;
			int yBound = btnH + verticalOffset;
			
			rects[i] = new Rect(
					horizonMargin + (x * xBound),
					topMargine + verticalMargin + (y * yBound),
					btnW, btnH);
		}
	}

	public bool LaunchTestRace(string fileName)
	{
		// Null or empty car data means the file could not be used, so false is returned and no
		// race starts.
		RaceCarData[] raceCarData = GetRaceCarDataFromServer(fileName);

		int numOfCar = 2;

		if (raceCarData != null  && raceCarData.Length > 0)
			numOfCar = raceCarData.Length;
		else
			return false;

		RaceData raceData = new RaceData(numOfCar);
		raceData.trackNo = trackNo;
		raceData.numOfLap = numOfLap;
		raceData.isReverseTrack = isReverseTrack;
	    raceData.weather = (isRain == true)? 2 : 1;
		raceData.raceMode = RaceMode.StatTest;
		raceData.wrongWay = wrongWay;
		raceData.allowAINitro = true;
		raceData.raceCarData = raceCarData;
		raceData.obstacles = hurdle;
		raceData.startPosition[0] = startPosition;
		
		// Car 0 takes startPosition; the other cars fill the remaining slots in order, skipping
		// it. Example: startPosition 2 with 4 cars gives 2, 0, 1, 3.
		int pos = (startPosition == 0)? 1 : 0;

		for (int i=1; i<numOfCar; i++)
		{
			if (pos == startPosition)
				pos++;

			raceData.startPosition[i] = pos;
			pos++;
		}

		for (int i=0; i<numOfCar; i++)
		{
			raceData.finishedPosition[i] = -1;
			raceData.raceTime[i]._Value = 0f;
			raceData.bestLapTime[i] = 0f;
		}

		raceData.solverIterationCountMin = solverIterationCountMin;
		raceData.solverIterationCountMax = solverIterationCountMax;

		RaceManager.instance.raceData = raceData;

		TransitionManager.instance.TransitionInitialToRace();

		return true;
	}

	/// <summary>
	/// Returns null when the download gives null; otherwise it returns the parse result, which may
	/// also be null.
	/// </summary>
	RaceCarData[] GetRaceCarDataFromServer(string fileName)
	{
		string url = Config.BASE_URL + "/draco_dev_cdn/" + fileName;

        string serverString = WWWDownloader.instance.LoadServerString(url, null);

		if (serverString == null)
			return null;

        RaceCarData[] raceData = GetRaceDataWithServerString(serverString);
	
		return raceData;
	}

	RaceCarData[] GetRaceDataWithServerString(string fullStr)
	{
		List<string> carList = new List<string>();

		string[] carStr = fullStr.Split('\n');

		for (int i=1; i<carStr.Length; i++)
		{
			if (carStr[i].Contains("---"))
				break;

			carList.Add(carStr[i]);
		}

		int numOfCar = carList.Count;
		RaceCarData[] raceCarData = new RaceCarData[numOfCar];

		if (carStr.Length < numOfCar + 6)
			return null;
		
		// GameSettings are written before any car line is checked, so a file rejected below has
		// already changed them; float.Parse throws on malformed text, and nothing here catches it.
		string[] trackData = carStr[numOfCar + 5].Split('\t');

		
		GameSettings.instance.topSliderSensitivityMin = float.Parse(trackData[0]);
		GameSettings.instance.topSlidersensitivityMax = float.Parse(trackData[1]);
		GameSettings.instance.topArrowSensitivityMin = float.Parse(trackData[2]);
		GameSettings.instance.topArrowSensitivityMax = float.Parse(trackData[3]);

		GameSettings.instance.topSliderSensitivityMin  = float.Parse(trackData[4]);
		GameSettings.instance.topSlidersensitivityMax  = float.Parse(trackData[5]);

		GameSettings.instance.behindSliderSensitivityMin  = float.Parse(trackData[6]);
		GameSettings.instance.behindSlidersensitivityMax  = float.Parse(trackData[7]);
		
		GameSettings.instance.sliderControllerSensitivity = float.Parse(trackData[8]);
		GameSettings.instance.sliderControllerSensitivityEdge10 = float.Parse(trackData[9]);
		
		string[] etc = carStr[numOfCar + 3].Split('\t');

		for (int i=0; i<numOfCar; i++)
		{
			string[] carSpec = carList[i].Split('\t');
			int numOfSpec = 35;

			// Every car line needs exactly 35 tab-separated fields. Field 0 is the car number and
			// fields 1 to 34 are specs, with 19 and 20 forming centerOfMass x and z, and 25 and 26
			// cast to PhysicMaterialCombine.
			if (carSpec.Length != numOfSpec)
				return null;

            int carNo = int.Parse(carSpec[0]);

            raceCarData[i] = new RaceCarData(carNo, null, null, 0, 0/*current_money*/, string.Empty, 1, 1, /*win_count*/ 100); ;
            raceCarData[i].speedP1 = float.Parse(carSpec[1]);
            raceCarData[i].speedP2 = float.Parse(carSpec[2]);
            raceCarData[i].speedP3 = float.Parse(carSpec[3]);
            raceCarData[i].accelP1 = float.Parse(carSpec[4]);
            raceCarData[i].accelP2 = float.Parse(carSpec[5]);
            raceCarData[i].accelP3 = float.Parse(carSpec[6]);
            raceCarData[i].gripP1 = float.Parse(carSpec[7]);
            raceCarData[i].gripP2 = float.Parse(carSpec[8]);
            raceCarData[i].gripP3 = float.Parse(carSpec[9]);
            raceCarData[i].nitroCharge = float.Parse(carSpec[10]);
            raceCarData[i].nitroPower = float.Parse(carSpec[11]);
            raceCarData[i].nitroVol = float.Parse(carSpec[12]);
            raceCarData[i].nitroSpeed = float.Parse(carSpec[13]);
            raceCarData[i].balance = float.Parse(carSpec[14]);
            raceCarData[i].steer = float.Parse(carSpec[15]);
            raceCarData[i].drag = float.Parse(carSpec[16]);
            raceCarData[i].angularDrag = float.Parse(carSpec[17]);
            raceCarData[i].mass = float.Parse(carSpec[18]);
            raceCarData[i].centerOfMass = new Vector3(float.Parse(carSpec[19]), 0,float.Parse(carSpec[20]));
            raceCarData[i].bounciness = float.Parse(carSpec[21]);
            raceCarData[i].staticFriction = float.Parse(carSpec[22]);
            raceCarData[i].staticFriction2 = float.Parse(carSpec[23]);
            raceCarData[i].dynamicFriction2 = float.Parse(carSpec[24]);
            raceCarData[i].dirctionFriction = new Vector3(1,0,0);
            raceCarData[i].frictionCombine = (PhysicMaterialCombine)int.Parse(carSpec[25]);
            raceCarData[i].bounceCombine = (PhysicMaterialCombine)int.Parse(carSpec[26]);
            raceCarData[i].penaltyGrip = float.Parse(carSpec[27]);
            raceCarData[i].penaltyDynamicFriction = float.Parse(carSpec[28]);
            raceCarData[i].brakePower = float.Parse(carSpec[29]);
			raceCarData[i].penaltyRainOffGrip = float.Parse(carSpec[30]);
			raceCarData[i].penaltyRainOffDynamicFriction = float.Parse(carSpec[31]);
			raceCarData[i].penaltyRainOnGrip = float.Parse(carSpec[32]);

			raceCarData[i].edgeRoadGrip = float.Parse(carSpec[33]);
			raceCarData[i].edgeRoadDynamicFriction2 = float.Parse(carSpec[34]);
        }

        
		// These fields change only after all car lines parse. Field 6 is not read.
		trackNo = int.Parse(etc[0]);
        isReverseTrack = bool.Parse(etc[1]);
        numOfLap = int.Parse(etc[2]);
        // The file gives a 1-based position, so "3" becomes index 2.
        startPosition = int.Parse(etc[3]) - 1;

        solverIterationCountMax = int.Parse(etc[4]);
        solverIterationCountMin = int.Parse(etc[5]);

	    // bool.Parse accepts "True" or "False" in any letter case.
	    isRain = bool.Parse(etc[7]);

	    wrongWay = int.Parse(etc[8]);
	    hurdle = int.Parse(etc[9]);

		return raceCarData;
	}
}
