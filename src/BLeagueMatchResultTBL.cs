/*
 * Defines per-UID match result settings (reward, result bonuses, experience factors and
 * difficulty) and loads them from a comma-separated text asset into a dictionary. Initialize must
 * succeed before FindFromTBL can return anything, since the dictionary starts empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class BLeagueMatchResult
{
	/// <summary>
	/// Parsed from the last column as an int and cast, so a value other than 0, 1 or 2 is stored
	/// without any check.
	/// </summary>
	public enum eLEAGUE_DIFFICULTY
	{
		eLD_NORMAL = 0,
		eLD_HEAD = 1,
		eLD_VERY_HARD = 2,
	};

	public uint m_UID;
	public int  m_Reward;											// º¸»ó	

	public int  m_WinBonus;											// ½Â¸®ºÀ¼Ó
	public int  m_DrawBonus;										// °ËµåÈ®·ü
	public int  m_LoseBonus;										// ÆĞ¹èÈ®·ü
	public int  m_SweepBonus;										// ½º¾îÇÁºÀ¼Ó
	public int  m_SweepWinningSeries;								// 3½á·Î¼Ó¾È°¡Àü½Â

	public int  m_DirectPlayBonus;									// ´ëÁøÇ¥ÁøÇà½Ã ½Â¸®È¿°ú

	public int  m_EventType;										// ÀÌº¥Æ® Á¾·ù
	
	/// <summary>
	/// Four experience factors, parsed with the invariant culture.
	/// </summary>
	public float m_fExpGamePlay_Pa;		
	public float m_fExpGamePlay_Inning;	
	public float m_fExpGamePlay_WinBonus;	
	public float m_fExpMainPlayerBonus;	
	public eLEAGUE_DIFFICULTY m_eHeadMode;
}

public class BLeagueMatchResultTBL : ClassObject
{
	public BLeagueMatchResultTBL()
	{
		m_BLeagueMatchResultTBL = new Dictionary<uint, BLeagueMatchResult>();
	}

	public override int GetClassType()
	{
		return 31;
	}
	
	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}

	/// <summary>
	/// The argument is looked up as the row UID; returns false with pData null when it is absent.
	/// </summary>
	public bool FindFromTBL(uint uiSeasonNum, out BLeagueMatchResult pData)
	{
		if (m_BLeagueMatchResultTBL.TryGetValue(uiSeasonNum, out pData))
		{
			return true;
		}

		return false;
	}
	
	/// <summary>
	/// Each line must hold 14 fields in the order assigned below. A short line or bad number
	/// throws, a repeated UID throws from Dictionary.Add, and only a missing asset returns false.
	/// </summary>
	private bool LoadData(string tblName)
	{
		TextAsset binAsset = TBLManager.GetTextAsset(tblName); 
		
		if (null == binAsset)
		{
			return false;
		}
		
		MemoryStream stream = new MemoryStream(binAsset.bytes);  
		StreamReader reader = new StreamReader(stream, System.Text.Encoding.UTF8);
		
		string line = null;
		while(false == reader.EndOfStream)
		{
			line = reader.ReadLine();

			string[] values = line.Split(","[0]);            
			
			BLeagueMatchResult data = new BLeagueMatchResult();
			int index = 0;
			
			data.m_UID = uint.Parse(values[index++]);
			data.m_Reward = int.Parse(values[index++]);
			
			data.m_WinBonus = int.Parse(values[index++]);
			data.m_DrawBonus = int.Parse(values[index++]);
			data.m_LoseBonus = int.Parse(values[index++]);
			data.m_SweepBonus = int.Parse(values[index++]);
			data.m_SweepWinningSeries = int.Parse(values[index++]);

			data.m_DirectPlayBonus = int.Parse(values[index++]);
			
			data.m_EventType = int.Parse(values[index++]);

			// The invariant culture keeps the decimal separator a period whatever the device
			// locale.
			data.m_fExpGamePlay_Pa = float.Parse(values[index++], System.Globalization.CultureInfo.InvariantCulture);			
			data.m_fExpGamePlay_Inning = float.Parse(values[index++], System.Globalization.CultureInfo.InvariantCulture);
			data.m_fExpGamePlay_WinBonus = float.Parse(values[index++], System.Globalization.CultureInfo.InvariantCulture);
			data.m_fExpMainPlayerBonus = float.Parse(values[index++], System.Globalization.CultureInfo.InvariantCulture);

			data.m_eHeadMode = (BLeagueMatchResult.eLEAGUE_DIFFICULTY)int.Parse(values[index++]);

			// Rows are keyed by m_UID, the first column.
			m_BLeagueMatchResultTBL.Add(data.m_UID, data);
		}
		
		Debug.LogWarning("-BLeagueMatchResultTBL Data " + m_BLeagueMatchResultTBL.Count + " Loaded!!");
		reader.Close();
		stream.Close();
		
		return true;
	}
	
	private	Dictionary<uint, BLeagueMatchResult> m_BLeagueMatchResultTBL;
}
