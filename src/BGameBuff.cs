using System;
using System.Collections.Generic;
using System.IO;

using UnityEngine;
//------------------------------------------------------------------------------
/**
@class BGameBuff
*/
public class BGameBuff
{
	//--------------------------------------------------------------------------

	//연승기금 용 구조 
	public UInt32 m_UID;
	public Byte m_InningType;
	public string m_Name;
	public Byte m_Type;
	public Byte m_ValueType;
	public Byte m_Value;
	public Byte m_CostType;
	public int m_Cost;

}



public class BGameBuffTBL : ClassObject
{
	//--------------------------------------------------------------------------
	private Dictionary<uint, BGameBuff> m_buffTBL = null;

	//--------------------------------------------------------------------------
	public   BGameBuffTBL()
	{
		m_buffTBL = new Dictionary<uint, BGameBuff>();
	}
   
    //--------------------------------------------------------------------------  
	~BGameBuffTBL() 
	{
	}
    
    //--------------------------------------------------------------------------
    public override int GetClassType()		{	return (int) CLASS_TYPE.CLASS_TYPE_WINING_BUFF_DATA	;	}
	//--------------------------------------------------------------------------
	bool LoadData( string tblName )
	{
		TextAsset txt = TBLManager.GetTextAsset(tblName);
		if(null == txt)
		{
			return false;
		}
		
		MemoryStream stream = new MemoryStream( txt.bytes ); 
		StreamReader reader = new StreamReader( stream, System.Text.Encoding.UTF8);
		string lineText = null;
		while(reader.EndOfStream == false)
		{
			lineText = reader.ReadLine();
			string[] line = lineText.Split(new char[] { ',' }); 
			BGameBuff Data = new BGameBuff();
            int columnCount = 0;
			Data.m_UID = UInt32.Parse(line[columnCount++]);
			Data.m_InningType = Byte.Parse(line[columnCount++]);
			Data.m_Name = line[columnCount++];
			Data.m_Type = Byte.Parse(line[columnCount++]);
			Data.m_ValueType = Byte.Parse(line[columnCount++]);
			Data.m_Value = Byte.Parse(line[columnCount++]);
			Data.m_CostType = Byte.Parse(line[columnCount++]);
			Data.m_Cost = int.Parse(line[columnCount++]);
			
			m_buffTBL.Add(Data.m_UID, Data);
		}

#if UNITY_DEBUG
        Debug.LogWarning("-BGameBuffTBL Data " + m_buffTBL.Count + " Loaded!!");
#endif
		reader.Close();
		stream.Close();

        return true;
    }

	//--------------------------------------------------------------------------
	public bool Initialize( string tblName)
    {
		return LoadData(tblName);
	}

	//--------------------------------------------------------------------------
	public bool FindFromTBL(UInt32 ID, out BGameBuff pData)
	{
		if(m_buffTBL.TryGetValue(ID, out pData)  == true)
		{
			return true;
		}
		
		return false;
	}
}
