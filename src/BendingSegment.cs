using UnityEngine;

/// <summary>
/// Serializable so Unity can edit it in the inspector; Unity serializes only the public fields, so
/// the internal ones are not saved with it.
/// </summary>
[System.Serializable]
public class BendingSegment
{
	public Transform firstTransform;				// The first bone in the segment
	public Transform lastTransform;				// The last bone in the segment
	
	public float bendingMultiplier = 0.6f;		// The amount the segment should bend
	public float maxAngleDifference = 30.0f;	// The maximum angle difference of a bend - The original idea was to have this be 180, but it ended up being prone to odd behaviours for some reason
	public float maxBendingAngle = 80.0f;		// The maximum angle the segment is allowed to bend
	public float thresholdAngleDifference;		// If the angle difference is less than this the segment won't bend
	public float responsiveness = 5.0f;			// How quickly the segment adjusts to new angles
	
	// Internal variables - please ignore
	
	internal float angleH;
	internal float angleV;
	internal Vector3 dirUp;
	internal Vector3 referenceLookDir;
	internal Vector3 referenceUpDir;
	internal int chainLength;
	internal Quaternion[] origRotations;
}
