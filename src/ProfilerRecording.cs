/*
 * Sums real elapsed time over paired Start and Stop calls under an id and counts the starts.
 * Seconds and Count expose the totals until Reset clears them.
 */
using UnityEngine;

class ProfilerRecording
{
	private int count;
	private float startTime;
	private float accumulatedTime;
	private bool started;

	public string id;

	public ProfilerRecording(string id)
	{
		this.id = id;
	}

	public void Start()
	{
		// A second Start without a Stop calls BalanceError and then restarts the timer, so the
		// unfinished interval is never added.
		if (started)
		{
			BalanceError();
		}

		count ++;
		started = true;
		startTime = Time.realtimeSinceStartup;
	}

	public void Stop()
	{
		float endTime = Time.realtimeSinceStartup;
		if (!started)
		{
			BalanceError();
		}

		started = false;

		float delta = endTime - startTime;
		accumulatedTime += delta;
	}

	public void Reset()
	{
		accumulatedTime = 0;
		count = 0;
		started = false;
	}

	private void BalanceError()
	{

	}
	#region property
	public float Seconds
	{
		get {return accumulatedTime; }
	}

	public int Count
	{
		get {return count; }
	}
	#endregion
}
