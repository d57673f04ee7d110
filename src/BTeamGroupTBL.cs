/*
 * Loads team groups, each a UID with exactly ten team UIDs, into a dictionary keyed by the group
 * UID. Each line needs 11 columns; fewer throws IndexOutOfRangeException, and a repeated group UID
 * throws from Add. Initialize must run before FindFromTBL or GetCount.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text;

public class BTeamGroup
{
	public int m_UID;
	public uint[] m_TeamUID;
}

public class BTeamGroupTBL : ClassObject
{
	private Dictionary <int , BTeamGroup > m_TeamGroupTBL;

	public BTeamGroupTBL()
	{
		m_TeamGroupTBL = new Dictionary <int , BTeamGroup >();
	}
	
	~BTeamGroupTBL()
	{
		
	}
	
	public override int GetClassType()
	{
		return 39;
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
			
			BTeamGroup data = new BTeamGroup();
			
			int i = 0;

			data.m_UID = int.Parse (tkn[i++]);
			
			// A fresh ten-slot array is made for each row. uint.Parse rejects negative text such
			// as "-1", so every team UID must be a non-negative whole number.
			data.m_TeamUID = new uint [10];

			for (int j = 0; j < 10; ++j)
			{
				data.m_TeamUID [j] = uint.Parse(tkn[i++]);
			}

			m_TeamGroupTBL.Add (data.m_UID, data);
		}
		
		Debug.LogWarning("-m_TeamGroupTBL Data " + m_TeamGroupTBL.Count + " Loaded!!");
		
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
	
	public bool FindFromTBL(int index, out BTeamGroup pData)
	{
		// On a miss, pData is left null.
		if (m_TeamGroupTBL.TryGetValue (index, out pData))
		{
			return true;
		}
		return false;
	}

	public int GetCount()
	{
		return m_TeamGroupTBL.Count;
	}
}
