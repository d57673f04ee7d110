/*
 * Holds star sprite references and a reward label for a challenge star result view.
 */
using UnityEngine;

public class ChallengeEffectResultStar : MonoBehaviour {
	public	UISprite[]	uiSprStar;
	public	UILabel		uiLabelReward;
}
