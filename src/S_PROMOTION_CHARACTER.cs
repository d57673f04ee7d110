/*
 * Holds the data of one character for promotion; stat and value arrays are sized from the MAX
 * members of their enums.
 */
using UnityEngine;

public class S_PROMOTION_CHARACTER 
{
	public int nSlot;
	public uint nPlayerCardUID;

	/// <summary>
	/// Unlike the arrays below, this one is not allocated here.
	/// </summary>
	public uint[] nPartsUID;

	public uint nExPartsUID;
	public uint nExPartsReverseUID;
	
	public uint nMotionUID;
	public uint nBodyUID;

	public string szName;

	public int nBackNumber;

	public int nPosition;

	public int nHand;

	public int nShirtStyle;
	public int nPantsStyle;

	public bool bBatter;
	public int nRace;

	public int[] nAddStat = new int[(int)ePlayerBodyValue.ePBV_AC_MAX];
	public int[] nAddItemStat = new int[(int)ePlayerBodyValue.ePBV_AC_MAX];

	public byte[]	btPositionValue = new byte[(int)eBatPosPointType.eBPPT_MAX];

	public byte[] btPitchValue = new byte[ (int)ePlayerPitchValue.ePPV_MAX ];

}
