/*
 * Plain record of four public integer fields with no behaviour.
 */
using UnityEngine;

class AIBallEffectInfo
{
	public int 	uID;
	public int	state;
	public int	strID;
	public int	EffectID;
}
