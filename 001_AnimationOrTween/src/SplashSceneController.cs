/*
 * A persistent singleton whose first instance loads the "Initial" scene 0.2 seconds after Start;
 * duplicates destroy themselves in Awake and skip OnStart. DestroySplash clears the guiTexture and
 * the static instance before destroying the object, so a later instance can take over.
 */
using UnityEngine;
using System.Collections;

public class SplashSceneController : MonoBehaviour {


	public static SplashSceneController m_instance = null;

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
	


	public static SplashSceneController instance
	{
		get { return m_instance; }
	}

	void OnAwake()
	{
	}

	void OnStart()
	{
		StartCoroutine( LoadInitialScene() );
	}

	IEnumerator LoadInitialScene()
	{
		yield return new WaitForSeconds(0.2f);

		Application.LoadLevel("Initial");

	}

	public void DestroySplash()
	{				
		
		gameObject.guiTexture.texture = null;					
		m_instance = null;
		Destroy( gameObject );
	}
}
