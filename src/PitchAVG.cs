/*
 * Pairs an integer index with an integer RandValue field.
 */
using UnityEngine; 

public struct PitchAVG
{ 
	public int index;
	public int RandValue; 
}
