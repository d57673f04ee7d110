using UnityEngine;

/// <summary>
/// Serializable so arrays of it can be set in the Unity inspector.
/// </summary>
[System.Serializable]
public class NonAffectedJoints
{
	public Transform joint;		// A bone affected by the dynamic bone
	public float effect;		// The weight of the effect of addition rotation
}
