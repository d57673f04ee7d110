/*
 * Counts frame time toward a deadline. Init sets the end time and a starting total, and each
 * Update call adds Time.deltaTime to the total and returns true once the total is greater than the
 * end time.
 */
using UnityEngine;

class CTimeAccumulator
{
	float m_fAccumulateTime;
	float m_fEndTime;
	float m_fElapsedTime;
	
	public CTimeAccumulator()
	{
		m_fAccumulateTime = 0.0f;
		m_fEndTime = 0.0f;
		m_fElapsedTime = 0.0f;
	}
	
	public void Init()
	{
		m_fAccumulateTime = 0.0f;
		m_fElapsedTime = 0.0f;
	}
	
	public void Init( float fEndTime, float fAccumulateTime = 0.0f )
	{
		m_fAccumulateTime = fAccumulateTime;
		m_fEndTime = fEndTime;
		m_fElapsedTime = 0.0f;
	}
	
	public bool Update()
	{
		bool isEnd = false;
		
		// An end time of zero or less turns counting off, so Update returns false and leaves both
		// totals unchanged.
		if( m_fEndTime > 0.0f )
		{
			m_fElapsedTime = (Time.deltaTime) - m_fElapsedTime;
			
			m_fAccumulateTime = m_fAccumulateTime + Time.deltaTime;
			
			if( m_fAccumulateTime > m_fEndTime )
			{
				isEnd = true;
			}
		}
		
		return isEnd;
	}
	
	public float GetElapsedTime()
	{
		return m_fElapsedTime;
	}
	
	public float GetAccumulateTime()
	{
		return m_fAccumulateTime;
	}
}
