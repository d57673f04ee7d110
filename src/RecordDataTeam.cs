/*
 * Holds a team identifier paired with one PlayerRecord, created with the object.
 */
using UnityEngine;
using ICSharpCode.SharpZipLib.Zip;

public class RecordDataTeam
{
	public KBO_TEAM m_TeamUID;

	public PlayerRecord m_Record = new PlayerRecord();
}
