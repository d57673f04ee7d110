/*
 * Finds the scene light named Light_sajik and applies the configured intensity and colour to it.
 */
using UnityEngine;

public class CameraLight : MonoBehaviour
{
	public Light m_LightObject;

	public float fLightIntensity = 0.4f;
	public Color cLightColor = Color.white;

	void Start ()
	{
		m_LightObject = GameObject.Find( "Light_sajik" ).GetComponent< Light >();
	}

	/// <summary>
	/// Unity calls OnEnable before Start on the first enable, so the light changes only then if
	/// m_LightObject was already assigned in the inspector.
	/// </summary>
	void OnEnable()
	{
		if( m_LightObject != null )
		{
			m_LightObject.intensity = fLightIntensity;
			m_LightObject.color = cLightColor;
		}
	}
}
