/*
 * Maps each team to a locker-room object name and a logo name, loaded from three-column lines into
 * a dictionary keyed by team. Initialize must run before FindFromTBL.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text;

public class BTeamLockerRoom
{
	public KBO_TEAM	eTeam;
	public string	szObject;
	public string   szLogo;
}

public class BTeamLockerRoomTBL : ClassObject
{
	private Dictionary<KBO_TEAM, BTeamLockerRoom>	hash;

	public BTeamLockerRoomTBL()
	{
		hash = new Dictionary<KBO_TEAM, BTeamLockerRoom> ();
	}
	
	~BTeamLockerRoomTBL()
	{
		hash.Clear();
		hash = null;
	}
	
	public override int GetClassType()
	{
		return 121;
	}

	private bool LoadData(string tblName)
	{
		TextAsset textAsset = TBLManager.GetTextAsset (tblName);
		if (null == textAsset) {
			return false;
		}

		MemoryStream file = new MemoryStream(((TextAsset)textAsset).bytes);
		StreamReader reader = new StreamReader(file, Encoding.UTF8);

		string line = null;

		while (reader.EndOfStream == false)
		{
			int i = 0;;
			line = reader.ReadLine();
			string[] tkn = line.Split(","[0]);

			BTeamLockerRoom kInfo = new BTeamLockerRoom();
			// The number is cast to KBO_TEAM without checking that it is a declared member, so any
			// integer loads. A second line for the same team throws from Add.
			kInfo.eTeam = (KBO_TEAM)int.Parse (tkn[i++]);
			kInfo.szObject = tkn[i++];
			kInfo.szLogo  = tkn[i++];

			hash.Add (kInfo.eTeam, kInfo);
		}
		
		Debug.LogWarning("-Player BTeamLockerRoomTBL Data " + hash.Count + " Loaded!!");
		
		reader.Close();
		file.Close();
		return true;
	}

	public bool Initialize(string tblName)
	{
		return LoadData (tblName);
	}
	
	public bool FindFromTBL(KBO_TEAM eTeam, out BTeamLockerRoom pData)
	{
		// Returns false with pData null when the team has no row.
		return hash.TryGetValue (eTeam, out pData);
	}
}
