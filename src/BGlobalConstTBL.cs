using System;
using System.IO;
using System.Text;

using UnityEngine;

public class BGlobalConstTBL : ClassObject
{
    //--------------------------------------------------------------------------
    private float[] m_GlobalConstDataNormalList = null;
    private float[] m_GlobalConstDataHardList = null;
    private float[] m_GlobalConstDataVeryHardList = null;
    GLOBAL_CONST_LEVEL m_Level;

    public BGlobalConstTBL()
    {
        m_GlobalConstDataNormalList = new float[(int)GLOBAL_CONST_TYPE.cMax];
        m_GlobalConstDataHardList = new float[(int)GLOBAL_CONST_TYPE.cMax];
        m_GlobalConstDataVeryHardList = new float[(int)GLOBAL_CONST_TYPE.cMax];
    }
   
	~BGlobalConstTBL() 
	{
	}
    
    //--------------------------------------------------------------------------
    public override int GetClassType()		{	return (int) CLASS_TYPE.CLASS_TYPE_GLOBALCONST	;	}
	//--------------------------------------------------------------------------
	bool LoadData( string tblName)
	{
		TextAsset txt = TBLManager.GetTextAsset(tblName);
		if(null == txt)
		{
			return false;
		}
		
		MemoryStream stream = new MemoryStream( txt.bytes ); 
		StreamReader reader = new StreamReader( stream, System.Text.Encoding.UTF8);
        int i = 0;
		string lineText = null;
        
		while(reader.EndOfStream == false) {

			lineText = reader.ReadLine();

			string[] line = lineText.Split(new char[] { ',' }); 

            int columnCount = 0;
			m_GlobalConstDataNormalList[i] = float.Parse(line[columnCount++], System.Globalization.CultureInfo.InvariantCulture);
            m_GlobalConstDataHardList[i] = float.Parse(line[columnCount++], System.Globalization.CultureInfo.InvariantCulture);
            m_GlobalConstDataVeryHardList[i] = float.Parse(line[columnCount++], System.Globalization.CultureInfo.InvariantCulture);
            i++;
        }

#if UNITY_DEBUG
        Debug.LogWarning("-Player m_CommonTipStringTBL Data " + m_GlobalConstDataNormalList.Length + " Loaded!!");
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
    public void SetLevel(GLOBAL_CONST_LEVEL level)
    {
        m_Level = level;
    }

    //--------------------------------------------------------------------------
    public float GetGlobalconstValue(GLOBAL_CONST_TYPE type)
    {
        switch (m_Level)
        {
            case GLOBAL_CONST_LEVEL.eGCL_NORMAL:
                return m_GlobalConstDataNormalList[(int)type];
            case GLOBAL_CONST_LEVEL.eGCL_HARD:
                return m_GlobalConstDataHardList[(int)type];
            case GLOBAL_CONST_LEVEL.eGCL_VERY_HARD:
                return m_GlobalConstDataVeryHardList[(int)type];
        }
        return m_GlobalConstDataHardList[(int)type];
    }
}
