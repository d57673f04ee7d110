/*
 * Debug helper that nudges Unity's global Time.timeScale up or down by 0.01 or sets it to a fixed
 * 1.25, logging each new value as an error. Update copies the current scale into m_fTimeScale
 * every frame.
 */
using UnityEngine;

public class TimeScale : MonoBehaviour {
    private float m_fTimeScale = 1f; 

	public TimeScale() {}

	void Start () 
	{
            m_fTimeScale = Time.timeScale;
	}
	
	// for test~!!
    public void IncTimeScale() 
    {
        Time.timeScale += 0.01f;
        Debug.LogError(" IncTimeScale TimeScale = " + Time.timeScale);
    }

    public void DecTimeScale() 
    {
        Time.timeScale -= 0.01f;
        Debug.LogError(" DecTimeScale TimeScale = " + Time.timeScale);
    }

    public void ResetTimeScale() 
    {
        Time.timeScale = 1.25f;
        Debug.LogError(" ResetTimeScale TimeScale = " + Time.timeScale);
    }

	void Update () 
	{
            if (m_fTimeScale != Time.timeScale)
            {
                m_fTimeScale = Time.timeScale;
            }
	}
}
