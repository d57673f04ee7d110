/*
 * Loads a two-column table of UID and ranking type into a dictionary keyed by UID. It serves
 * lookups by key and can also hand out the whole dictionary.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public class BRanking
{
	public uint m_UID;		// 기본 정보
	public byte m_Type;		// Ranking 형태
}

public class BRankingTBL : ClassObject
{
	public BRankingTBL() 
	{
		m_RankingTBL = new Dictionary<uint, BRanking>();
	}

	~BRankingTBL() { }

	public override int GetClassType() { return (int)CLASSTYPE.CLASS_TBL_RANKING; }

	bool LoadData( string tblName )
	{
        TextAsset textAsset = TBLManager.GetTextAsset(tblName);
		if( null == textAsset )
		{
			return false;
		}
		
		MemoryStream stream = new MemoryStream(textAsset.bytes);
		StreamReader reader = new StreamReader(stream,Encoding.UTF8);
		string[] columns = null;
		string readLine = null;
		
		while( !reader.EndOfStream )
		{
            readLine = reader.ReadLine();
			columns = readLine.Split( ',' );
			int offset = 0;

            BRanking data = new BRanking();
            data.m_UID  = uint.Parse(columns[offset++]);
			data.m_Type = byte.Parse(columns[offset++]);

			// Dictionary.Add throws ArgumentException on a repeated UID, which ends the load.
			// Calling Initialize twice on the same table fails the same way.
			m_RankingTBL.Add(data.m_UID, data);
		}
		
		Debug.LogWarning( "-BRankingTBL Data " + m_RankingTBL.Count + " Loaded!!" );
		
		reader.Close();
		stream.Close();

		return true;
	}

	public bool Initialize( string tblName )
	{
		return LoadData( tblName );
	}

	public bool FindFromTBL( uint groundID, out BRanking pData )
	{
		if( m_RankingTBL.TryGetValue( groundID, out pData ) )
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Returns the live dictionary, not a copy, so callers that add or remove entries change what
	/// FindFromTBL sees.
	/// </summary>
	public Dictionary<uint, BRanking> GetTBL()
	{
		return m_RankingTBL;
	}

	Dictionary<uint, BRanking> m_RankingTBL;
}
