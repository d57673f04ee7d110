/*
 * Tracks a player's strength, its maximum and a throw count, and caches strength as a fraction of
 * the maximum.
 */
using UnityEngine;
//=================================================================================
public class PlayerDState
{
	private float	m_Strength;
	private float	m_Strength_Max;
	private int		m_ThrowCount;
	/// <summary>
	/// Starts at 1 and is recomputed only when strength changes, so setting STRENGTH_MAX alone
	/// leaves it unchanged.
	/// </summary>
	private float	m_CurStrengthRate	= 1.0f;
	
	public float	STRENGTH
	{
		get { return 	m_Strength;	}
		set { 	m_Strength		= value; 
			  	// Set STRENGTH_MAX first: with a maximum of 100, setting 70 gives 0.7. A maximum
			  	// of 0 makes the float division give infinity or NaN rather than throw. Unlike
			  	// DecStrength, this setter doesn't clamp.
			  	m_CurStrengthRate	= m_Strength / m_Strength_Max;
			}
	}
	public int		THROWCOUNT
	{
		get { return 	m_ThrowCount; 	}
		set { 	m_ThrowCount 	= value; 	}
	}
	public float	STRENGTH_MAX
	{
		get { return 	m_Strength_Max;	}
		set { 	m_Strength_Max 	= value; 	}
	}
	
	public float	CurStrengthRate()
	{
		return m_CurStrengthRate;
	}
	public void		DecStrength ( float value )
	{
		m_Strength 	-= value;
		// Clamped at zero, so subtracting 30 from 20 leaves 0 and a rate of 0.
		if ( m_Strength < 0.0f ) m_Strength = 0.0f;
		m_CurStrengthRate	= m_Strength / m_Strength_Max;
	}
	//===========================================================================	
	
}
//=================================================================================
