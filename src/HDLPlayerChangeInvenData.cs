/*
 * Plain holder pairing an inventory GameObject with its AIPlayer.
 */
using UnityEngine;

public class HDLPlayerChangeInvenData 
{
	public GameObject InvenObject;

	public AIPlayer InvenAIPlayer;
}
