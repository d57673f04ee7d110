/*
 * Holds an on/off flag and an elapsed time in seconds that the owner advances itself, as
 * DayLightManager.Update does, along with an optional GameObject reference.
 */
using UnityEngine;

public class CustomTimer : ClassObject
{
	protected bool bActive;
	protected float fTime;
	[HideInInspector] public GameObject m_GameObject;
	
	// Constructor
	public CustomTimer() {}

	// Destructor
	~CustomTimer() {}

	public override int GetClassType()
	{
		return (10000);
	}


	public bool  Active
	{
		get { return bActive; }
		// Switching it on or off always restarts the count at zero.
		set { bActive = value; Time = 0.0f; }
	}
	
	public void SetGameObject( GameObject go )
	{
		m_GameObject = go;
	}

	public GameObject   GetGameObject()
	{
		return m_GameObject;
	}

	public float  Time
	{
		get { return fTime; }
		set { fTime = value; }
	}
}
