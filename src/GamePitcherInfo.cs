/*
 * Records a game's decisive pitchers and current scoring batter and runner; Init must run first,
 * since SavePitcher reads the hold list it creates.
 */
using System.Collections.Generic;

public class GamePitcherInfo
{
	public AIPlayer	            m_HomeStartPitcher;
	public AIPlayer	            m_AwayStartPitcher;
	public AIPlayer	            m_WinPitcher;
	public AIPlayer	            m_LosePitcher;
	public List<AIPlayer>	    m_HoldPitcher;
	public AIPlayer             m_currRBIBatter;
	public AIPlayer             m_currRunRunner;
	public GamePitcherInfo()
	{
	}
	public void Init()
	{
		m_HoldPitcher = new List<AIPlayer>();
	}
	/// <summary>
	/// Returns the most recently added hold pitcher, or null if none.
	/// </summary>
	public AIPlayer SavePitcher()
	{
		if(m_HoldPitcher.Count == 0)
			return null;
		
		return m_HoldPitcher[m_HoldPitcher.Count-1];
	}
}
