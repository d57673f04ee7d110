using System.Collections.Generic;
using System.IO;

using UnityEngine;
//------------------------------------------------------------------------------
/**
@class BLeagueFameResult
*/
public class BLeagueFameResult
{
    public uint m_UID;
    public string m_Name;
    //보상 
    public uint m_RewardItemUID;
    public uint m_RewardItemCount;
}



public class BLeagueFameResultTBL : ClassObject
{
    //--------------------------------------------------------------------------
    Dictionary<uint, BLeagueFameResult> m_BLeagueFameResultTBL = null;
    public uint m_BeginIndex;
    public BLeagueFameResultTBL()
    {
        m_BLeagueFameResultTBL = new Dictionary<uint, BLeagueFameResult>();
    }

    //--------------------------------------------------------------------------  
    ~BLeagueFameResultTBL()
    {
    }

    //--------------------------------------------------------------------------
    public override int GetClassType() { return (int)CLASS_TYPE.CLASS_TYPE_LEAGUE_FAME_RESULT; }
    //--------------------------------------------------------------------------
    bool LoadData(string tblName)
    {
        TextAsset txt = TBLManager.GetTextAsset(tblName);
        if (null == txt)
        {
            return false;
        }

        MemoryStream stream = new MemoryStream(txt.bytes);
        StreamReader reader = new StreamReader(stream, System.Text.Encoding.UTF8);
        string lineText = null;
        while (reader.EndOfStream == false)
        {
            lineText = reader.ReadLine();
            string[] line = lineText.Split(new char[] { ',' });
            BLeagueFameResult Data = new BLeagueFameResult();
            int columnCount = 0;
            Data.m_UID = uint.Parse(line[columnCount++]);
            Data.m_Name = line[columnCount++];
            Data.m_RewardItemUID = uint.Parse(line[columnCount++]);
            Data.m_RewardItemCount = uint.Parse(line[columnCount++]);
            if(m_BeginIndex == 0)
            {
                m_BeginIndex = Data.m_UID;
            }
            m_BLeagueFameResultTBL.Add(Data.m_UID, Data);
        }

#if UNITY_DEBUG
        Debug.LogWarning("-BLeagueFameResultTBL Data " + m_BLeagueFameResultTBL.Count + " Loaded!!");
#endif
        reader.Close();
        stream.Close();

        return true;
    }

    //--------------------------------------------------------------------------
    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    //--------------------------------------------------------------------------
    public bool FindFromTBL(uint teamID, out BLeagueFameResult pData)
    {
        if (m_BLeagueFameResultTBL.TryGetValue(teamID, out pData) == true)
        {
            return true;
        }

        return false;
    }
}
