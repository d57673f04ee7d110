/*
 * Loads a UID-to-text table and serves display strings from it. Initialize must fill the
 * dictionary through LoadData before GetString can return anything but its fallback.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class BMissionStringTBL : ClassObject
{
	Dictionary<uint, string> m_CommonStringTBL;
	
	public BMissionStringTBL()
	{
		m_CommonStringTBL = new Dictionary<uint, string>();
	}
	
	public override int GetClassType() { return 24; }
	
	bool LoadData(string tblName)
	{
		TextAsset binFile = TBLManager.GetTextAsset(tblName);
		if(null == binFile)
		{
			return false;
		}

		MemoryStream stream = new MemoryStream(binFile.bytes);
		StreamReader sr = new StreamReader(stream, System.Text.Encoding.UTF8);
		string lineText = null;
		while(sr.EndOfStream == false)
		{
			lineText = sr.ReadLine();
			string[] text = lineText.Split(',');
			int index = 0;

			uint UID = uint.Parse(text[index++]);
			// Only the text up to the next comma is kept, and any later cells are dropped.
			string strValue = text[index++];
			
			// A repeated UID makes Add throw and stops loading.
			m_CommonStringTBL.Add(UID, strValue);
		}
		
		Debug.LogWarning("-Player m_CommonStringTBL Data "+m_CommonStringTBL.Count+" Loaded!!");
		sr.Close();
		stream.Close();
		
		return true;
	}

	//# Common String
	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}

	/// <summary>
	/// Each "^&amp;" in the stored text becomes the platform newline. An unknown UID returns the
	/// literal "None", never null.
	/// </summary>
	public string GetString(uint stringUID)
	{
		string findString;
		
		if(m_CommonStringTBL.TryGetValue(stringUID, out findString) == true)
		{
			return findString.Replace("^&", System.Environment.NewLine);
		}
		
		return "None";
	}
}
