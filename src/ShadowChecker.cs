/*
 * Switches its own GameObject off at start when the game manager reports class type 6 and global
 * shadows are disabled.
 */
using UnityEngine;

public class ShadowChecker : MonoBehaviour
{
    public ShadowChecker() { }

    // Use this for initialization
    void Start ()
    {
		MonoBehaviourExtend gameManager = GlobalData.GetGameManager() ;

        if (gameManager != null && gameManager.GetClassType() == 6 && GlobalData.g_bUseShadow == false)
        {
            gameObject.SetActive(false);
        }        
	}
	
}
