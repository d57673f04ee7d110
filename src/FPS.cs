/*
 * Measures frame rate as the average of Time.timeScale / Time.deltaTime over each updateInterval
 * seconds, and draws it on screen when bGUI is set.
 */
using UnityEngine;

public class FPS : MonoBehaviour
{
	public bool bGUI = false;

	public float updateInterval = 0.5f;

	private float accum 	= 0f;
	private	int frames 		= 0;

	private float  timeleft;

	private float fps = 0.0f;

	public float FrameRate
	{
		get { return fps; }
		set { fps = value; }
	}

	void Start()
	{
		timeleft = updateInterval;
	}

	void Update()
	{
		timeleft -= Time.deltaTime;
		// Each frame adds its instantaneous rate. At a steady 60 fps with timeScale 1, about 30
		// samples of 60 accumulate in 0.5 s, and their average is 60.
		accum += Time.timeScale/Time.deltaTime;
		++frames;

		// Interval ended - update GUI text and start new interval
		if( timeleft <= 0.0 )
		{
			fps = (accum/frames);
			timeleft = updateInterval;
			accum = 0.0f;
			frames = 0;

			int nFpsCount = (int)fps;
		}
	}

    void OnGUI()
    {
        if( bGUI == true )
        {
            GUI.Label( new Rect( 10, 90, 400, 30 ), "FPS : " + fps.ToString() );
        }
    }
}
