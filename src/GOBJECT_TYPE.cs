/*
 * Scene object indexes: two hit bases fixed at 0 and 1, three cameras, then eGOT_MAX as the count.
 */
using UnityEngine;

public enum GOBJECT_TYPE
{
	HitLBase	=	0,
	HitRBase	=	1,
	BatterCamera	,
	BroadcastCamera	,
	PitcherCamera	,
	
	eGOT_MAX			,
};
