/*
 * Caps the frame rate by sleeping the main thread each Update, moving the sleep one millisecond
 * per frame toward the goal.
 */
using UnityEngine;
using System.Threading;
 
public class TargetFPS : MonoBehaviour 
{
    public float m_GoalFPS = 30;
	private int m_MillisecondsToWait;
 
	void Update () 
	{
		// Positive when the last frame came in under budget.
		float time = 1 / m_GoalFPS - Time.deltaTime;
 
		if(time > 0) 
			m_MillisecondsToWait++;
		else
			m_MillisecondsToWait--;
 
		// The sleep stays between 0 and the whole frame budget, which is 33 ms at 30 FPS.
		m_MillisecondsToWait = Mathf.Clamp(m_MillisecondsToWait,0, (int)(1.0f / m_GoalFPS * 1000));
		Thread.Sleep(m_MillisecondsToWait);
	}
}
