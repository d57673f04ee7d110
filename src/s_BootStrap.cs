/*
 * Creates the persistent manager objects once per run. For each one it looks up an object by a
 * fixed name and, only if none exists, instantiates the prefab, gives it that name and marks it to
 * survive scene loads. Later lookups use the same names, so running this again in a reloaded scene
 * finds the kept copies and creates nothing. The bootstrap object then destroys itself.
 */
using UnityEngine;

public class s_BootStrap : MonoBehaviour 
{

	public GameObject	prefabNetWork;
	public GameObject	prefabPatchManager;
	public GameObject	prefabRalratiaiOSListener;
	public GameObject	prefabLM;
	public GameObject	prefabPlayerCacheManager;

	private void Awake()
	{	
		GameObject goLevelManager = GameObject.Find("LevelManager");
		if( goLevelManager == null )
		{
			// Unlike the other prefabs, this one is not null-checked, so it must be assigned.
			GameObject go = GameObject.Instantiate(prefabLM) as GameObject;
			go.name = "LevelManager";
			GameObject.DontDestroyOnLoad(go);
		}
		
		GameObject goNetManager = GameObject.Find("NetManager");
		if( goNetManager == null && prefabNetWork != null)
		{
			GameObject go = GameObject.Instantiate(prefabNetWork) as GameObject;
			go.name = "NetManager";
			GameObject.DontDestroyOnLoad(go);
		}
		
		GameObject goPatch = GameObject.Find("PatchManager");
		if( goPatch == null && prefabPatchManager != null )
		{
			GameObject go = GameObject.Instantiate(prefabPatchManager) as GameObject;
			go.name = "PatchManager";
			GameObject.DontDestroyOnLoad(go);
		}
		
		GameObject goRalratiaiOSListener = GameObject.Find("RalratiaiOSListener");
		if( goRalratiaiOSListener == null && prefabRalratiaiOSListener != null )
		{
			GameObject go = GameObject.Instantiate(prefabRalratiaiOSListener) as GameObject;
			go.name = "RalratiaiOSListener";
			GameObject.DontDestroyOnLoad(go);
		}
		
		GameObject goPlayerCacheManager = GameObject.Find("PlayerCacheManager");
		if( goPlayerCacheManager == null && prefabPlayerCacheManager != null )
		{
			GameObject go = GameObject.Instantiate(prefabPlayerCacheManager) as GameObject;
			go.name = "PlayerCacheManager";
			GameObject.DontDestroyOnLoad(go);
		}
		
		Destroy(gameObject);

	}
	

}
