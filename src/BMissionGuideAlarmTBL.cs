/*
 * Loads guide alarm entries into a dictionary keyed by UID. Each entry ties a game scene, a UI
 * info string, an alarm type, a delete condition and a message together. FindFromTBL returns the
 * stored entry for a UID.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;

public class CGuideMissionAlarmInfo
{
	public uint m_uiUID; 
	/// <summary>
	/// These defaults hold only for a record built outside LoadData; a loaded record overwrites
	/// every field.
	/// </summary>
	public GameScene m_eGameScene = GameScene.None;
	public string m_strUIInfo = string.Empty;
	public E_GUIDE_ALARM_TYPE m_eAlarmType;
	public E_GUIDEMARK_DELETE m_eDeleteCondition;
	public string m_strMessage = string.Empty;
}

class BMissionGuideAlarmTBL : ClassObject 
{
	Dictionary<uint, CGuideMissionAlarmInfo> m_GuideAlarmInfoList;
	
	public BMissionGuideAlarmTBL()
	{
		m_GuideAlarmInfoList = new Dictionary<uint, CGuideMissionAlarmInfo>();
	}
	
	public override int GetClassType() { return 59; }
	
	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}
	
	public bool FindFromTBL(uint uiUID, out CGuideMissionAlarmInfo pGuideAlarm)
	{
		return m_GuideAlarmInfoList.TryGetValue (uiUID, out pGuideAlarm);
	}
	
	bool LoadData(string tblName)
	{
		TextAsset binFile = TBLManager.GetTextAsset(tblName);
		if(null == binFile)
		{
			return false;
		}
		
		MemoryStream stream = new MemoryStream(binFile.bytes);
		StreamReader sr = new StreamReader(stream,  System.Text.Encoding.UTF8);
		string lineText = null;
		while(sr.EndOfStream == false)
		{
			lineText = sr.ReadLine();
			string[] text = lineText.Split(',');
			CGuideMissionAlarmInfo pGuideAlarm = new CGuideMissionAlarmInfo();
			int index = 0;
			
			pGuideAlarm.m_uiUID = uint.Parse(text[index++]);
			// Numeric cells are cast to the enums without range checks, so a number with no named
			// member is kept as that raw value.
			pGuideAlarm.m_eGameScene = (GameScene)uint.Parse(text[index++]);
			// String cells cannot contain commas, since the split happens on every comma; the
			// message in column 5 is the last cell read.
			pGuideAlarm.m_strUIInfo = text[index++];
			pGuideAlarm.m_eAlarmType = (E_GUIDE_ALARM_TYPE)uint.Parse(text[index++]);
			pGuideAlarm.m_eDeleteCondition = (E_GUIDEMARK_DELETE)uint.Parse(text[index++]);
			pGuideAlarm.m_strMessage = text[index++];
			
			m_GuideAlarmInfoList.Add(pGuideAlarm.m_uiUID, pGuideAlarm);
		}
		
		Debug.LogWarning("-Player BMissionSingleTBL Data "+m_GuideAlarmInfoList.Count+" Loaded!!");
		sr.Close();
		stream.Close();
		
		return true;
	}
}
