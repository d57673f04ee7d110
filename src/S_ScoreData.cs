/*
 * Holds one inning's score as a byte type, a byte number and an int score.
 */
using System.Collections;
using System.Collections.Generic; // For IList<> etc

public struct S_ScoreData
{
	public byte				btInningType;
	public byte				btInningNumber;
	public int				nInningScore;
}
