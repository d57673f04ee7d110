/*
 * Holds one ball data entry as AIBallDataReader loads and saves it, with count giving the length
 * of both SPMax and SPMin.
 */
using UnityEngine;

//=================================================================================
public class BALLDATA
{
    public int			ID		    = 0;
	public string 		dataname;
	public int 			count;

	public Vector3[]	SPMax;
	public Vector3[]	SPMin;
	public float		fInTime;
	public float		fOutTime;
	public float		fMinSpeed;
	public float		fMaxSpeed;

	public float		fThrowViewThrowRatio;
	public float		fHitViewThrowRatio;

	~BALLDATA()
	{
	}

	public float GetZeroPosTime( float fRatio )
	{
		// Mathf.Lerp clamps the ratio to 0..1, so 0 gives fOutTime and 1 gives fInTime; with out
		// 2, in 1 and a ratio of 0.25 the result is 1.75.
		return Mathf.Lerp( fOutTime , fInTime , fRatio );
	}

};

//=================================================================================
