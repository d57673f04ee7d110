/*
 * Loads team definitions into a dictionary keyed by UID: name, uniforms, home ground, four rating
 * bytes, lineups and up to five cheer texts. Each row reads 53 fixed columns, then cheer texts
 * until a "-" column or five texts, so row length varies. Lookups go by UID through FindFromTBL or
 * by team number through GetFromTBL.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text;

public class BTeam
{
	public uint m_UID;
	public short m_Year;
	public byte m_Team;
	public string m_Name;
	public string m_Gallery;
	public string m_Flag;
	public uint m_HomeUniform;
	public uint m_AwayUniform;
	public uint m_HomeGround;

	public byte m_State_Batting;
	public byte m_State_Pitching;
	public byte m_State_Defence;
	public byte m_State_Running;
	/// <summary>
	/// Holds the position of the "-" entry in m_TeamCheer, and stays 0 when none of the five texts
	/// is "-".
	/// </summary>
	public byte m_TeamCheerCount;
	
	public uint[]	m_StartingBatterLineUp = new uint[9];
	public BPLAYER_DEF_POSITION[] m_BatterPosition = new BPLAYER_DEF_POSITION [9];
	public uint[] m_StartingPitcher = new uint[5];
	public uint[] m_PitcherPosition = new uint [5];
	public uint[] m_SubBatter = new uint [6];
	public uint[] m_SubPitcher = new uint[6];
	
	public string[] m_TeamCheer = new string[5];
}

public class BTeamTBL : ClassObject
{
	private Dictionary<uint , BTeam> m_TeamTBL;
	
	public BTeamTBL()
	{
		m_TeamTBL = new Dictionary<uint, BTeam> ();
	}
	
	~BTeamTBL()
	{
		
	}
	
	public override int GetClassType()
	{
		return 14;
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
			line = reader.ReadLine();

			string[] tkn = line.Split(","[0]);
			
			BTeam data = new BTeam();
			
			int i = 0;
			data.m_UID = uint.Parse (tkn[i++]);
			data.m_Year = short.Parse (tkn[i++]);
			data.m_Team = byte.Parse (tkn[i++]);
			data.m_Name = tkn[i++];
			data.m_Gallery = tkn[i++];
			data.m_Flag = tkn[i++];
			data.m_HomeUniform = uint.Parse (tkn[i++]);
			data.m_AwayUniform = uint.Parse (tkn[i++]);
			data.m_HomeGround = uint.Parse (tkn[i++]);
			data.m_State_Batting = byte.Parse (tkn[i++]);
			data.m_State_Pitching = byte.Parse (tkn[i++]);
			data.m_State_Defence = byte.Parse (tkn[i++]);
			data.m_State_Running = byte.Parse (tkn[i++]);

			// Batter j and position j are read as adjacent columns, so the lineup takes 18 tokens.
			for(int j = 0; j<9; ++j)
			{
				data.m_StartingBatterLineUp[j] = uint.Parse (tkn[i++]);
				// The number is cast to the enum with no range check.
				data.m_BatterPosition[j] = (BPLAYER_DEF_POSITION) uint.Parse (tkn[i++]);
			}

			for(int j = 0; j<5; ++j)
			{
				data.m_StartingPitcher[j] = uint.Parse (tkn[i++]);
				data.m_PitcherPosition[j] = uint.Parse (tkn[i++]);
			}
			int temp = 0;
			for(int j = 0; j<6; ++j)
			{
				temp = int.Parse (tkn[i++]);
				if( -1 == temp )
				{// -1은 서버쪽에서 처리가 안되므로  0(""공백)처리.
					temp = 0;
				}
				// Only -1 is remapped. Any other negative value, such as -2, wraps to 4294967294
				// in the uint cast.
				data.m_SubBatter[j] = (uint) temp;
			}
			for(int j = 0; j<6; ++j)
			{
				temp = int.Parse (tkn[i++]);
				if( -1 == temp )
				{// -1은 서버쪽에서 처리가 안되므로  0(""공백)처리.
					temp = 0;
				}
				data.m_SubPitcher[j] = (uint) temp;
			}

			for( int j = 0; j < 5; ++j)
			{
				data.m_TeamCheer[j] = tkn[i++];

				// Example: "A","B","-" sets the count to 2, stores "-" in slot 2, leaves slots 3
				// and 4 null and stops reading. Five texts without a "-" leave the count at 0.
				if(data.m_TeamCheer[j] == "-")
				{
					data.m_TeamCheerCount = (byte)j;
					break;
				}
			}
			
			// A repeated UID throws ArgumentException.
			m_TeamTBL.Add (data.m_UID, data);
		}
		
		Debug.LogWarning("-Player m_TeamTBL Data " + m_TeamTBL.Count + " Loaded!!");
		
		reader.Close();
		file.Close();
		return true;
	}
	
	public bool Initialize(string tblName)
	{
		if(LoadData(tblName) == false)
		{
			return false;
		}
		return true;
	}
	
	public bool FindFromTBL(uint teamID, out BTeam pData)
	{
		if (m_TeamTBL.TryGetValue (teamID, out pData))
		{
			return true;
		}
		return false;
	}

	public BTeam GetFromTBL( KBO_TEAM teamID )
	{
		BTeam pData = null;

		// Returns the first team, in dictionary enumeration order, whose m_Team equals the enum
		// value, or null when none does. Rows for different years can share m_Team, and this code
		// does not fix which of them comes back.
		foreach (KeyValuePair<uint, BTeam> pair in m_TeamTBL) 
		{
			if( pair.Value.m_Team == (byte) teamID )
			{
				pData = pair.Value;
				break;
			}
		}

		return pData;
	}
}
