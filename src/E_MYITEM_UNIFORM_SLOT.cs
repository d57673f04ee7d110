/*
 * Home and away uniform slots as 0 and 1; E_UNIFORM_MAX is 2.
 */
using UnityEngine;

public enum E_MYITEM_UNIFORM_SLOT
{
	E_UNIFORM_HOME,
	E_UNIFORM_AWAY,
	E_UNIFORM_MAX,
}
