/*
 * Component mirror of a BALLDATA entry, so its values show as serialized public fields on a
 * GameObject.
 */
using UnityEngine;

//================================================================================
public class BallDataED : MonoBehaviour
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

	~BallDataED()
	{
	}
	
	public void	SetData( BALLDATA data )
	{
		ID			    = data.ID;
		dataname	    = data.dataname;
		count		    = data.count;
		// Arrays are copied by reference, so changing an element here changes the source
		// BALLDATA's array too; the scalar fields are independent copies.
		SPMax		    = data.SPMax;
		SPMin		    = data.SPMin;
		fInTime		    = data.fInTime;
		fOutTime	    = data.fOutTime;
		fMinSpeed	    = data.fMinSpeed;
		fMaxSpeed	    = data.fMaxSpeed;
		fThrowViewThrowRatio = data.fThrowViewThrowRatio;
		fHitViewThrowRatio = data.fHitViewThrowRatio;
	}
};
//================================================================================
