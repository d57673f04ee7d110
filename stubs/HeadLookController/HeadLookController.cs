// Stands in for HeadLookController, the Unity sample script that turns a character's head toward
// a world point. The game only sets its target (src/CursorHit.cs); no head is turned here.
using UnityEngine;

public class HeadLookController : MonoBehaviour
{
	public Vector3 target = Vector3.zero;
}
