/*
 * Draws a fading text box next to the mouse with Unity's immediate-mode GUI while bShowTooltip is
 * true. Each OnGUI call adds Time.deltaTime to a delay counter and draws nothing until the counter
 * reaches coolTime. After that, each call raises the shared alpha for background and text by
 * Time.deltaTime times 5, capped at 1.
 */
using UnityEngine;

public class UIToolTip : MonoBehaviour {

	public float coolTime;
	public string text;
	public Color textColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);

	public float windowWidth;
	public float windowHeight;

	private bool bShowTooltip = false;
	private float coolTimeElapsed = 0f;
	private float alphaValue = 0f;

	// Use this for initialization
	void Start () {
	}

	void OnGUI () {
		if (bShowTooltip)
		{
			coolTimeElapsed += Time.deltaTime;
			if (coolTimeElapsed < coolTime) return;

			alphaValue += Time.deltaTime * 5;
			if (alphaValue > 1.0) alphaValue = 1.0f;
			GUI.backgroundColor = new Color(GUI.backgroundColor.r,
											GUI.backgroundColor.g,
											GUI.backgroundColor.b,
											alphaValue);
			GUI.contentColor = new Color(textColor.r,
										 textColor.g,
										 textColor.b,
										 alphaValue);

			// Input.mousePosition counts y from the bottom while GUI rects count from the top,
			// hence Screen.height - y. The box sits up and to the right of the cursor, and flips
			// left or down near an edge. On a 1920x1080 screen with the mouse at (1850, 100) and a
			// 200x50 box, x is 1650 and y is 930.
			if (Input.mousePosition.x + windowWidth > Screen.width)
			{
				if (Input.mousePosition.y + windowHeight > Screen.height)
				{
					GUI.Label( new Rect(Input.mousePosition.x - windowWidth, Screen.height - Input.mousePosition.y, windowWidth, windowHeight), text, "button");
				}
				else
				{
					GUI.Label( new Rect(Input.mousePosition.x - windowWidth, Screen.height - Input.mousePosition.y - windowHeight, windowWidth, windowHeight), text, "button");
				}
			}
			else
			{
				if (Input.mousePosition.y + windowHeight > Screen.height)
				{
					GUI.Label( new Rect(Input.mousePosition.x, Screen.height - Input.mousePosition.y, windowWidth, windowHeight), text, "button");
				}
				else
				{
					GUI.Label( new Rect(Input.mousePosition.x, Screen.height - Input.mousePosition.y - windowHeight, windowWidth, windowHeight), text, "button");
				}
			}
		}
	}
}
