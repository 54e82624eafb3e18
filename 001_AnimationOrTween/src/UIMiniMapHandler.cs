/*
 * Shows a marker for each linked car on a minimap HUD and turns the local player's marker to match
 * its heading. Initialise must run first: it copies the minimap texture, finds the map and scene
 * corner transforms, sizes the car list from race data, hides the markers and measures the map.
 * LinkCarToMiniMap then fills the cars slots; marker and markerTrans are indexed the same way, and
 * numOfPlayer counts the linked cars. Each frame, Update turns each car's world X and Z into a 0-1
 * fraction between the scene corners, then into a marker position inside the map rectangle.
 */
using UnityEngine;

public class UIMiniMapHandler : MonoBehaviour
{
	
	private GameObject minimapGO;
	
	private Mesh Mesh__MiniMap;
		private Vector2[] uvs;
		private Vector2[] uvs_default_MiniMap;
	private float uvs_MiniMap_Vsize;
	
	private Transform[] cars;
	public GameObject[] marker;
	public Transform[] markerTrans;
	
	private Transform mapCorner_TL;
	private Transform mapCorner_BR;
	private Transform sceneCorner_TL;
	private Transform sceneCorner_BR;
	
	private int numOfPlayer;
	private bool localPlayerMarked;
	
	public float mapWidth;
	public float mapHeight;
		
	private MiniMapData mapData;
	
	void Awake()
	{
		mapData = GameObject.Find("MiniMapTexture").GetComponent<MiniMapData>();
	}

	// Use this for initialization
	void Start ()
	{
		mapData = GameObject.Find("MiniMapTexture").GetComponent<MiniMapData>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(numOfPlayer == 0)
			return;
		
		float carPosX = 0;
		float carPosZ = 0;
		
		for(int i = 0; i < numOfPlayer; i++)
		{
			if(marker[i].activeSelf)
			{
				// A destroyed car reads as null. Hiding its marker means later frames skip it,
				// because only active markers are processed.
				if(cars[i] == null)
				{
					marker[i].SetActive(false);
					continue;
				}
				
				// MarkerBasis picks which world axis drives map X. Any other value swaps X and Z.
				if(mapData.MarkerBasis == Vector3.right)
				{
					// Set Marker Position
					carPosX = (cars[i].position.x - sceneCorner_TL.position.x) / (sceneCorner_BR.position.x - sceneCorner_TL.position.x);
					carPosZ = (cars[i].position.z - sceneCorner_TL.position.z) / (sceneCorner_BR.position.z - sceneCorner_TL.position.z);
				}
				else
				{
					// Set Marker Position
					carPosX = (cars[i].position.z - sceneCorner_TL.position.z) / (sceneCorner_BR.position.z - sceneCorner_TL.position.z);
					carPosZ = (cars[i].position.x - sceneCorner_TL.position.x) / (sceneCorner_BR.position.x - sceneCorner_TL.position.x);	
				}
				
				Vector3 temp = markerTrans[i].localPosition;
				// Example: scene corners at x 0 and 100 and a car at x 25 give carPosX 0.25. With
				// mapWidth 200, the marker x is 100 - 50 = 50.
				temp.x = mapWidth * 0.5f - carPosX * mapWidth;
				temp.y = mapHeight * -0.5f + carPosZ * mapHeight;
				markerTrans[i].localPosition = temp;
			}
		}
		
		// Calculate Direction
		if(marker[0].activeSelf)
		{		
			// Vector3.Angle only returns 0-180. Testing the flattened right vector against world Z
			// as well separates the two halves into a 0-360 heading.
			float angle = Vector3.Angle(Vector3.Scale(cars[0].right,new Vector3(1,0,1)), new Vector3(1,0,0));
			
			if(Vector3.Angle(Vector3.Scale(cars[0].right,new Vector3(1,0,1)), new Vector3(0,0,1)) < 90)
				angle = 360 - angle;
			
			// Example: a right vector along +Z gives 90. Its angle to Z is 0, so it becomes 270,
			// then 180 - 270 = -90, and the marker's z rotation is 90 plus the map offset.
			angle = 180 - angle;
			
			float offset = mapData.MarkerDirectionAngle;
			
			Vector3 temp = markerTrans[0].localEulerAngles;
			temp.z = 0 - angle + offset;
			markerTrans[0].localEulerAngles = temp;					
		}
	}
	
	// Ensures that the map materials and corners are set properly for the map it is using
	public void Initialise(int map)
	{
		// Values 6-19 are renumbered through a fixed table, e.g. 10 becomes 13. Values 0-5 and
		// values above 19 are left as they are.
		if (map > 5)
		{
			switch (map)
			{
			case 6:
				map = 7;
				break;
			case 7:
				map = 8;
				break;
			case 8:
				map = 9;
				break;
			case 9:
				map = 10;
				break;
			case 10:
				map = 13;
				break;
			case 11:
				map = 12;
				break;
			case 12:
				map = 14;
				break;
			case 13:
				map = 15;
				break;
			case 14:
				map = 16;
				break;
			case 15:
				map = 19;
				break;
			case 16:
				map = 20;
				break;
			case 17:
				map = 21;
				break;
			case 18:
				map = 22;
				break;
			case 19:
				map = 11;
				break;
			}
		}

		UITexture miniMapData = GameObject.Find("MiniMapTexture").GetComponent<UITexture>();
		UITexture miniMapUI = transform.Find("Map").GetComponent<UITexture>();
		miniMapUI.mainTexture = miniMapData.mainTexture;

		// Marker Basis Setup
		mapCorner_TL = transform.Find("UI_hud_MiniMap_ExtentsTopLeft");
		mapCorner_BR = transform.Find("UI_hud_MiniMap_ExtentsBottomRight");
		
		// Scene Corner Setup
		sceneCorner_TL = GameObject.Find("SceneTopLeft").transform;
		sceneCorner_BR = GameObject.Find("SceneBottomRight").transform;

		// The ghost adds one extra slot only when ghostCarNo is nonzero.
		int AIOpponents = RaceManager.instance.raceData.numOfPlayer;
		int ghost = 0;

		if(RaceManager.instance.raceData.ghostCarNo == 0)
			ghost = 0;
		else
			ghost = 1;

		cars = new Transform[AIOpponents + ghost];

		// This hides the first eight markers whatever the car count, so marker needs at least
		// eight entries.
		for(int i = 0; i < 8; i++)
		{
			marker[i].SetActive(false);
		}

		localPlayerMarked = false;
		
		// Extra Marker Map Orientation
		float tempOrientation = mapData.MarkerMapOrientation;
		if(tempOrientation != 0)
			transform.Find("UI_hud_MiniMap_MarkerMapOrientation").Rotate(Vector3.forward * tempOrientation);
		
		// Setup size
		mapWidth = mapCorner_BR.position.x - mapCorner_TL.position.x;
		mapHeight = mapCorner_BR.position.y - mapCorner_TL.position.y;
	}
	
	// Links up a car, local player or AI, to the map
	public void LinkCarToMiniMap(int car, Transform tf, bool localPlayer)
	{
		if(localPlayer == true)
		{
			cars[0] = tf;
		    marker[0].SetActive(true);
			localPlayerMarked = true;
		}
		else if(localPlayerMarked == true)
		{
			cars[numOfPlayer] = tf;
			marker[numOfPlayer].SetActive(true);
		}
		else
		{
			// Until the local player links, slot 0 is kept free. For example, two AI cars take
			// slots 1 and 2, the local player then takes 0 with numOfPlayer at 3, and the next car
			// goes to slot 3.
			cars[numOfPlayer + 1] = tf;
			marker[numOfPlayer + 1].SetActive(true);
		}
		
		numOfPlayer++;
	}
}
