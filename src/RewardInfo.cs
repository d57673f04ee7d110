/*
 * Holds a UID and three reward item ID and count pairs, all stored as uint.
 */
using System.Collections;
using System.Collections.Generic; // For IList<> etc

public struct RewardInfo
{
	public uint UID;
	public uint RewardItemID1;
	public uint RewardCount1;
	public uint RewardItemID2;
	public uint RewardCount2;
	public uint RewardItemID3;
	public uint RewardCount3;
}
