/*
 * Identifies one simulated player by card ID and team ID. SetPlayer copies both from the player's
 * card, IsPlayer matches only when both are equal, and Clear zeroes them.
 */
using UnityEngine;
using System;

public class SimulPlayerInfo
{
	public UInt32 m_PlayerUID;
	public UInt32 m_TeamUID;

	public SimulPlayerInfo()
	{
	}
	
	public void Clear()
	{
		m_PlayerUID = m_TeamUID = 0; 
	}
	
	public bool IsPlayer(AISimulationPlayer player)
	{
		if (m_PlayerUID == player.GetPlayerCardInfo().GetCardID() 
			 && m_TeamUID == player.GetPlayerCardInfo().GetTeamID())
			return true;
		
		return false;
	}
	
	public void SetPlayer(AISimulationPlayer player)
	{
		m_PlayerUID = player.GetPlayerCardInfo().GetCardID();
		m_TeamUID = player.GetPlayerCardInfo().GetTeamID();
	}
}
