/*
 * Tests whether this object's position projects inside the screen and lies in front of the LOD
 * camera.
 */
using UnityEngine;

public class CameraView : MonoBehaviour {

	bool CheckInView()
	{
        Camera t_mainCamera = GlobalData.g_LODObject.camera;
        Vector3 t_target = gameObject.transform.position;
        
        // A camera-space z above 0 excludes points behind the camera, which can still project
        // inside the screen bounds.
        Vector3 viewPos = t_mainCamera.transform.InverseTransformPoint( t_target );
        
        Vector3 v3ScreenPos = t_mainCamera.WorldToScreenPoint( t_target );
        if( v3ScreenPos.x > 0 &&
            v3ScreenPos.x < Screen.width &&
            v3ScreenPos.y > 0 &&
            v3ScreenPos.y < Screen.height &&
            viewPos.z > 0 )
        {
            return true;
        }
        else
        {
            return false;
        }
    }

	void Update () 
	{
	}
}
