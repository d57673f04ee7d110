/*
 * Keeps a single match play count, which Init resets to zero.
 */
using UnityEngine;

public class MatchResultStorage {

	public int		m_matchPlayCount;

	public MatchResultStorage() {

	}

	public void Init() {
		m_matchPlayCount = 0;		
	}
}
