/*
 * Holds a helper that builds a new texture of the requested size by bilinearly sampling the source
 * texture, one destination pixel at a time.
 */
using UnityEngine;

public class Function : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {	

	}
	
	private Texture2D ScaleTexture(Texture2D source, int targetWidth, int targetHeight) {

		Texture2D result = new Texture2D(targetWidth, targetHeight, source.format, true);

		Color[] rpixels = result.GetPixels(0);

		// The product reduces to 1 / targetWidth, so column x samples at u = x / targetWidth; with
		// targetWidth 4, px 6 lands in column 2 at u 0.5 and row 1.
		float incX = (1.0f / (float)source.width) * ((float)source.width / (float)targetWidth);

		float incY = (1.0f / (float)source.height) * ((float)source.height / (float)targetHeight);

		for(int px = 0; px < rpixels.Length; px++) {

			rpixels[px] = source.GetPixelBilinear(incX * ((float)px % targetWidth), incY * ((float)Mathf.Floor(px / targetWidth)));

		}
		
		result.SetPixels(rpixels,0);

		result.Apply();
		
		return result;
	}
}
