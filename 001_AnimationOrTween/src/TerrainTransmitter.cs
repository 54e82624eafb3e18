using UnityEngine;

/// <summary>
/// Trigger that sets the entering car's road surface and restores it on exit.
/// </summary>
public class TerrainTransmitter : MonoBehaviour 
{
	public bool isBase = false;
	public bool emitOnly = false;
	public bool unPaved = false;
	
	public TerrainType terrainType;
	
	private CarBaseLogic carBaseLogic;
	
	private void OnTriggerEnter( Collider other )
	{
		// The collider must sit under a parent holding CarBaseLogic; otherwise this throws.
		carBaseLogic = other.transform.parent.GetComponent<CarBaseLogic>();
		carBaseLogic.SetTerrainType(terrainType, isBase, emitOnly, unPaved);
	}
	
	private void OnTriggerExit( Collider other )
	{
		carBaseLogic = other.transform.parent.GetComponent<CarBaseLogic>();
		carBaseLogic.RevertTerrainType();
	}
}
