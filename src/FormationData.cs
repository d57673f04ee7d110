/*
 * Holds one named set of fielder positions, one Vector3 for each AIDEF_PLAYER_ROLE2 value, read by
 * casting the role to an array index.
 */
using UnityEngine;

//=================================================================================
// @brief : 수비 시프트 하나 ( 아홉 수비수의 위치 )
//=================================================================================
public class FormationData
{
	public string		m_Name;
	public Vector3[]	m_Position	= new Vector3[ (int)AIDEF_PLAYER_ROLE2.eADPR_MAX ];

	public Vector3 GetPosition( AIDEF_PLAYER_ROLE2 eRole )
	{
		return m_Position[ (int)eRole ];
	}
}
