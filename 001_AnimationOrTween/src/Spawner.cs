/*
 * Creates the race cars at named spawn points and builds them from asset bundle data. Awake counts
 * the regular cars, takes the car prefab from GameSettings and looks up eight forward and eight
 * reverse spawn children. SpawnCars instantiates each car at its start position, sets its id and
 * race position, then waits for its mesh and then its metadata to finish before starting the next
 * car; in league, challenge and clan modes it may then add a ghost car with its own material.
 * AtlasGameObjectTextures reads the carGO entries that SpawnCars stores, packs every car's skin
 * into one texture and remaps body and wheel UVs so all cars share one material.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Responsible for spawning the race cars at their starting positions.
/// </summary>
public class Spawner : MonoBehaviour {
	private Transform[] spawnPoints;
	private Transform[] reverseSpawnPoints;
	private GameObject carPrefab;
	private int totalCars;
	private int thisTexture;
	private Material atlasMaterial;
	private Texture2D textureAtlas;
	
	// Use this for initialization
	void Awake () {
		// A set ghost car number takes one slot from the player count, because the ghost is
		// created separately by SpawnGhostCars.
		totalCars = RaceManager.instance.raceData.numOfPlayer;
		if(RaceManager.instance.raceData.ghostCarNo > 0)
		{			
			totalCars--;
		}
		
		// If no mockup prefab is configured, carPrefab stays null.
		if(GameSettings.instance.carMockupPrefab != null)
		{
			carPrefab = GameSettings.instance.carMockupPrefab;
		}
		// Exactly eight slots, so start positions must index 0 to 7; a missing child leaves its
		// slot null.
		spawnPoints = new Transform[8];
		reverseSpawnPoints = new Transform[8];
		for(int ii = 0; ii < 8; ii++){
			spawnPoints[ii] = transform.Find("RaceSpawn" + (ii+1));
			reverseSpawnPoints[ii] = transform.Find("RaceSpawn_Reverse" + (ii+1));
		}
	}
	
	public IEnumerator SpawnCars(){
		// Captured by the load callbacks below; the loops poll it every 0.01 s, so each car's mesh
		// and metadata load strictly one after another.
		bool isBundleLoading = false;
		// player cars
		for(int ii = 0; ii < totalCars; ii++){
			// Start positions are zero-based here, unlike the ghost position.
			int startPosition = RaceManager.instance.raceData.startPosition[ii];
			Transform trInitSpawn;
			
			// Without wrongWay every car uses the spawn set matching the track direction; with
			// wrongWay 1, car 0 keeps that set and the rest use the other, mirroring the waypoint
			// choice in CarControllerAI.
			if(RaceManager.instance.raceData.isReverseTrack)
			{
				if(RaceManager.instance.raceData.wrongWay == 1)
				{
					trInitSpawn = (ii == 0)
									? reverseSpawnPoints[startPosition]
									: spawnPoints[startPosition];
				}
				else
				{
					trInitSpawn = reverseSpawnPoints[startPosition];
				}
			}
			else
			{
				if(RaceManager.instance.raceData.wrongWay == 1)
				{
					trInitSpawn = (ii == 0)
									? spawnPoints[startPosition]
									: reverseSpawnPoints[startPosition];
				}
				else
				{
					trInitSpawn = spawnPoints[startPosition];
				}
			}
			
			// Instantiate the car
			GameObject carGO = (GameObject) Instantiate(carPrefab, trInitSpawn.position, trInitSpawn.rotation);
			CarBaseLogic carBaseLogic = carGO.GetComponent<CarBaseLogic>();
			// Apply race position
			carBaseLogic.racePosition = ii;
			// The loop index becomes both race position and car id, so the first car is the one
			// the AI treats as car 0.
			carBaseLogic.SetCarId(ii);		
			carBaseLogic.SetInitRespawnPoint(trInitSpawn);
			carBaseLogic.OnGenerated();
			// Stored so AtlasGameObjectTextures can find each car by index.
			RaceManager.instance.raceData.raceCarData[ii].carGO = carGO;
			carGO.name = "Car" + ii;
						
			string carName = RaceManager.instance.raceData.raceCarData[ii].carNo.ToString();
			CarGenerator carGenerator = carGO.GetComponent<CarGenerator>();
			
			// Load bundle mesh
			isBundleLoading = true;
			// The flag clears only after the meshes are initialised, not merely loaded.
			StartCoroutine(AssetBundleManager.instance.LoadCarMeshData(carName, delegate(Transform meshTransfrom) {
				carGenerator.InitialiseCarMeshes(meshTransfrom, delegate() 
				{
					isBundleLoading = false;
				});
			}));
			
			while(isBundleLoading)
			{
				yield return new WaitForSeconds(0.01f);
			}
			
			// Load bundle meta
			isBundleLoading = true;
			// Metadata loads only after the mesh step has finished.
			StartCoroutine(AssetBundleManager.instance.LoadCarMetaData(carName, delegate(CarPrefabData metaData) {
				carGenerator.InitialiseCarMataData(metaData, delegate() 
				{
					isBundleLoading = false;
				});
			}));
			
			while(isBundleLoading)
			{
				yield return new WaitForSeconds(0.01f);
			}
		}
		
		// Ghost cars appear only in these modes, and only with a positive ghost position and a car
		// number the garage data accepts.
		if(GameManager.isPlayLeague || GameManager.isPlayChallenge ||
			RaceManager.instance.raceData.raceMode == RaceMode.ClanAttack || RaceManager.instance.raceData.raceMode == RaceMode.ClanDefence ||
			RaceManager.instance.raceData.raceMode == RaceMode.ClanRecord)
		{		
			// Ghost player cars
			if(RaceManager.instance.raceData.ghostPosition > 0)
			{
				if(GarageDataManager.instance.IsValidCarCard((short)RaceManager.instance.raceData.ghostCarNo))
				{
					// Waiting on the spawn coroutine ensures the ghost exists before its material
					// is built.
					yield return StartCoroutine(SpawnGhostCars());
					yield return StartCoroutine(AtlasGhostCarTextures());
				}
			}
		}
		
		yield break;
	}
	
	public IEnumerator SpawnGhostCars()
	{
		bool isBundleLoading = false;
		int startPosition = RaceManager.instance.raceData.ghostPosition;
		Transform trInitSpawn;
		
		if(RaceManager.instance.raceData.isReverseTrack)
		{
			// The ghost position is one-based, so position 1 uses spawn index 0.
			trInitSpawn = reverseSpawnPoints[startPosition-1];
		}
		else
		{
			trInitSpawn = spawnPoints[startPosition-1];
		}
		
		// Instantiate the car
		GameObject carGO = (GameObject) Instantiate(carPrefab, trInitSpawn.position, trInitSpawn.rotation);
		CarBaseLogic carBaseLogic = carGO.GetComponent<CarBaseLogic>();			
		// Car logic and body roll are turned off and the rigidbody made kinematic, so physics
		// forces do not move it.
		carBaseLogic.enabled = false;
		carGO.GetComponent<CarBodyRoll>().enabled = false;
		// Apply race position
		carBaseLogic.racePosition = startPosition;
		// Takes the id just after the last regular car.
		carBaseLogic.SetCarId(totalCars);
		carBaseLogic.isGhostPlayer = true;
		carGO.layer = 13;
		carGO.rigidbody.isKinematic = true;
		carGO.tag = "GhostCar";
		
		RaceManager.instance.raceData.ghostCarGo = carGO;
		
		carGO.name = "GhostCar";
					
		string carName = RaceManager.instance.raceData.ghostCarNo.ToString();
		CarGenerator carGenerator = carGO.GetComponent<CarGenerator>();
		
		// Load bundle mesh
		isBundleLoading = true;
		StartCoroutine(AssetBundleManager.instance.LoadCarMeshData(carName, delegate(Transform meshTransfrom) {
			carGenerator.InitialiseCarMeshes(meshTransfrom, delegate() 
			{
				isBundleLoading = false;
			});
		}));
		
		while(isBundleLoading)
		{
			yield return new WaitForSeconds(0.01f);
		}
		
		// Load bundle meta
		isBundleLoading = true;
		StartCoroutine(AssetBundleManager.instance.LoadCarMetaData(carName, delegate(CarPrefabData metaData) {
			carGenerator.InitialiseCarMataData(metaData, delegate() 
			{
				isBundleLoading = false;
			});
		}));
		
		while(isBundleLoading)
		{
			yield return new WaitForSeconds(0.01f);
		}
		
		yield break;
	}

	/// <summary>
	/// Must run after SpawnCars, since it reads each car's carGO.
	/// </summary>
	public IEnumerator AtlasGameObjectTextures()
	{
		const int textureSize = 1024;
		Texture2D[] texturesToPack = new Texture2D[totalCars];
		for(int thisCar = 0; thisCar < totalCars; thisCar++)
		{
			// Each awaited load writes into the slot given by the thisTexture field, which is
			// advanced after each load so slots follow car order.
			yield return StartCoroutine(AssetBundleManager.instance.LoadTexture(RaceManager.instance.raceData.raceCarData[thisCar].carNo.ToString(), "Skin", delegate(Texture2D texture) {
				texturesToPack[thisTexture] = texture;
			}));		
			thisTexture++;
		}
		
		textureAtlas = new Texture2D(textureSize, textureSize);
		// PackTextures returns one rectangle per input in input order, in normalised 0..1 units,
		// which is why the car index picks its rectangle below; the final true makes the atlas
		// unreadable from script.
		Rect[] atlasUVs = textureAtlas.PackTextures(texturesToPack, 0, textureSize, true);
		atlasMaterial = new Material(GameSettings.instance.carShader);
		atlasMaterial.mainTexture = textureAtlas;
		atlasMaterial.SetColor("_Color",new Color32(128,128,128,255));
		atlasMaterial.SetColor("_SpecColor",new Color32(128,128,128,255));
		atlasMaterial.SetColor("_ReflectColor",new Color32(0,0,0,128));
		
		CarShader carShader = GameObject.Find("CarShader").GetComponent<CarShader>();
		// Lighting values come from the scene's CarShader object.
		atlasMaterial.SetFloat("_CustomAmbientLight", carShader._CustomAmbientLight);
		atlasMaterial.SetFloat("_Shininess",GameObject.Find("CarShader").GetComponent<CarShader>()._Shininess);
		atlasMaterial.SetFloat("_RimColor",0.237f);
		atlasMaterial.SetFloat("_RimPower",6.3f);
		atlasMaterial.SetFloat("_EmissionLM",0f);
		
		// Drops the array references so the unload at the end can release the source textures.
		for(thisTexture = 0; thisTexture < texturesToPack.Length; thisTexture++)
		{
			texturesToPack[thisTexture] = null;
		}
		texturesToPack = null;
		
		for(int thisCar = 0; thisCar < totalCars; thisCar++)
		{
			GameObject carGO = RaceManager.instance.raceData.raceCarData[thisCar].carGO;
			GameObject thisCarBody = carGO.transform.Find("CarBody").gameObject;
			
			thisCarBody.renderer.material = atlasMaterial;
			
			Vector2[] originalUV =  thisCarBody.GetComponent<MeshFilter>().mesh.uv;
			Vector2[] newUV = new Vector2[originalUV.Length];
			int thisCarTextureIndex = thisCar;
			float atlasUVsForThisCar_Width = atlasUVs[thisCarTextureIndex].width;
			float atlasUVsForThisCar_Height = atlasUVs[thisCarTextureIndex].height;
			float atlasUVsForThisCar_XOffset = atlasUVs[thisCarTextureIndex].x;
			float atlasUVsForThisCar_YOffset = atlasUVs[thisCarTextureIndex].y;
		    
			for(int i = 0; i < originalUV.Length; i++)
			{
		        // Scales each UV into the car's rectangle and offsets it: with rectangle x 0.5, y
		        // 0, width 0.5, height 0.5, UV (0.2, 0.4) becomes (0.6, 0.2).
		        newUV[i] = new Vector2(originalUV[i].x * atlasUVsForThisCar_Width + atlasUVsForThisCar_XOffset, originalUV[i].y * atlasUVsForThisCar_Height + atlasUVsForThisCar_YOffset);
		    }
			
			thisCarBody.GetComponent<MeshFilter>().sharedMesh.uv = newUV;
			
			CarGenerator carGenerator = carGO.GetComponent<CarGenerator>();
			// Front wheels are found by name under the steering pivots, rear wheels are referenced
			// directly; all four use the body's rectangle, so wheel UVs are expected to map into
			// the same skin.
			for(int wheelNum = 0; wheelNum < 4; wheelNum++)
			{
				Transform thisCarWheel = null;
				switch(wheelNum)
				{
				case 0:
					thisCarWheel = carGenerator.steerPivotLeft.Find("WheelFrontLeft");
					break;
				case 1:
					thisCarWheel = carGenerator.steerPivotRight.Find("WheelFrontRight");
					break;
				case 2:
					thisCarWheel = carGenerator.wheelReerLeft;
					break;
				case 3:
					thisCarWheel = carGenerator.wheelReerRight;
					break;
				}
				
				thisCarWheel.renderer.material = atlasMaterial;
				
				Vector2[] originalWheelUV =  thisCarWheel.GetComponent<MeshFilter>().mesh.uv;
				Vector2[] newWheelUV = new Vector2[originalWheelUV.Length];
				for(int i = 0; i < originalWheelUV.Length; i++)
				{
					newWheelUV[i] = new Vector2(originalWheelUV[i].x * atlasUVsForThisCar_Width + atlasUVsForThisCar_XOffset, originalWheelUV[i].y * atlasUVsForThisCar_Height + atlasUVsForThisCar_YOffset);
			    }
				
				thisCarWheel.GetComponent<MeshFilter>().mesh.uv = newWheelUV;
			}
		}
		
		// Frees assets nothing references any more, then forces a garbage collection.
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
		
		yield break;
	}

	public IEnumerator AtlasGhostCarTextures()
	{
		// Placeholder that the load callback replaces with the ghost's skin.
		Texture2D texturesToPack = new Texture2D(256, 256);
		yield return StartCoroutine(AssetBundleManager.instance.LoadTexture(
			RaceManager.instance.raceData.ghostCarNo.ToString(), "Skin", delegate(Texture2D texture) {
			texturesToPack = texture;
		}));		
		
		Shader shader = GameSettings.instance.ghostCarShader;
		
		// Overwrites the shared material field with a ghost-specific material.
		atlasMaterial = new Material(shader);
		atlasMaterial.mainTexture = texturesToPack;
		
		atlasMaterial.SetColor("_Color",new Color(0.5f, 0.5f, 0.5f, 0.0f));
		
		CarShader carShader = GameObject.Find("CarShader").GetComponent<CarShader>();
		
		atlasMaterial.SetFloat("_CustomAmbientLight", carShader._CustomAmbientLight);
		atlasMaterial.SetFloat("_Shininess",GameObject.Find("CarShader").GetComponent<CarShader>()._Shininess);
		atlasMaterial.SetFloat("_RimColor",0.237f);
		atlasMaterial.SetFloat("_RimPower",6.3f);
		atlasMaterial.SetFloat("_EmissionLM",0f);
		
		GameObject carGO = RaceManager.instance.raceData.ghostCarGo;
		
		GameObject thisCarBody = carGO.transform.Find("CarBody").gameObject;
		
		// UVs stay unchanged here because this skin is used whole rather than packed into an
		// atlas.
		thisCarBody.renderer.material = atlasMaterial;
		
		CarGenerator carGenerator = carGO.GetComponent<CarGenerator>();
		for(int wheelNum = 0; wheelNum < 4; wheelNum++)
		{
			Transform thisCarWheel = null;
			switch(wheelNum)
			{
			case 0:
				thisCarWheel = carGenerator.steerPivotLeft.Find("WheelFrontLeft");
				break;
			case 1:
				thisCarWheel = carGenerator.steerPivotRight.Find("WheelFrontRight");
				break;
			case 2:
				thisCarWheel = carGenerator.wheelReerLeft;
				break;
			case 3:
				thisCarWheel = carGenerator.wheelReerRight;
				break;
			}
			
			thisCarWheel.renderer.material = atlasMaterial;
		}
		
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
	}
}
