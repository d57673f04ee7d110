/*
 * Holds description and result label references for a challenge achievement result view.
 */
using UnityEngine;

public class ChallengeEffectResultArchieve : MonoBehaviour {
	public	UILabel[]	uiLabelDesc;
	public	UILabel[]	uiLabelResult;
}
