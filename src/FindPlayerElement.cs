/*
 * Groups a time, ball reach time, AI player, catch type and two positions.
 */
using UnityEngine;

public struct FindPlayerElement
{
	public float fTime;
	public float fBallReachTime;
	public AIPlayer aiPlayer;
	public DEFENDER_CATCH_TYPE catchType;
	public Vector3 rPos;
	public Vector3 rBPos;
}
