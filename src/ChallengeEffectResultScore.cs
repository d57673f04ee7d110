/*
 * Holds home and away sprites plus score sprite arrays for each side of a challenge result.
 */
using UnityEngine;

public class ChallengeEffectResultScore : MonoBehaviour {
	public	UISprite	uiSprHome;
	public	UISprite	uiSprAway;
	public	UISprite[]	uiSprScoreAway;
	public	UISprite[]	uiSprScoreHome;	
}
