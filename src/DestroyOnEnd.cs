/*
 * Destroys its GameObject on the first frame its Animation isn't playing.
 */
using UnityEngine;

public class DestroyOnEnd : MonoBehaviour
{
	void Update ()
	{

		if(!gameObject.animation.isPlaying)
		{
			Destroy(gameObject);
		}
	
	}
}
