using UnityEngine;

public enum AIBASE_PLAYER_ROLE	
{
	eABPR_NONE = -1,	
	
	/// <summary>
	/// The bases start at 0, in the order first, second, third, home, and MAX is the count.
	/// </summary>
	eABPR_1STBASE = 0,
	eABPR_2STBASE,
	eABPR_3STBASE,
	eABPR_HOME,

	eABPR_MAX,
	eABPR_PITCHER,	// not a base: no player is given this role
}
