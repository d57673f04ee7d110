/*
 * Server scenes from global at 0 to promotion at 11; eGS_MAX is 12.
 */
using UnityEngine;

public enum E_SERVER_GAME_SCENE
{
	eGS_GLOBAL		= 0,
	eGS_SHOP,
	eGS_MYITEM,
	eGS_MYCARD,
	eGS_HOMERUN,
	eGS_MAIL,
	eGS_RANKING,
	eGS_BATTLE,
	eGS_LEAGUE,
	eGS_CHALLENGE,
	eGS_FRIENDLY,
	eGS_PROMOTION,

	eGS_MAX
}
