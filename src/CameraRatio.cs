/*
 * At Start, gives this camera the left or right 400 by 480 pixel half of an 800-pixel-wide layout.
 */
using UnityEngine;

public class CameraRatio : MonoBehaviour
{
	public bool bleft = false;

	void Start ()
	{
		if( bleft == true )
		{
			camera.pixelRect = new Rect( 0.0f, 0.0f, 400.0f, 480.0f );
		}
		else
		{
			camera.pixelRect = new Rect( 400.0f, 0.0f, 400.0f, 480.0f );
		}
	}
}
