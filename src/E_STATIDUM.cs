/*
 * Thirteen stadiums numbered 200001 to 200013; TOTAL is 200014, not a count.
 */
using UnityEngine;

public enum E_STATIDUM
{
	eJamsil		= 200001,
	eSajik,
	eMudeng,
	eMokdong,
	eMunhak,
	eHanbat,
	eSimin,
	eMasan,
	ePohang,
	eChampions,
	eMunsu,
	eSuwon,
	ePractice,
	TOTAL
}
