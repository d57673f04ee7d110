/*
 * Draws a circle outline of the given radius in local space with a LineRenderer, placing segments
 * + 1 points so the last point closes the loop.
 */
using UnityEngine;

public class Circle : MonoBehaviour
{
	public int    segments;
	public float  radius;

	private LineRenderer line;

	void Start ()
	{
		line = gameObject.GetComponent<LineRenderer>();
		line.SetVertexCount(segments + 1);
		line.useWorldSpace = false;

		CreatePoints ();
	}

	void CreatePoints ()
	{
        float x, y;
		float z = 0f;
		float angle = 0f;

		for (int i = 0; i < (segments + 1); i++) {
            x = Mathf.Sin(Mathf.Deg2Rad * angle);
			y = Mathf.Cos(Mathf.Deg2Rad * angle);
			line.SetPosition (i, new Vector3(x, y, z) * radius);
			angle += (360f / segments);
		}
	}
}
