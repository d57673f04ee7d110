/*
 * Loads team-management tutorial rows into a list in file order and looks them up by tutorial type
 * or by ID with linear scans. Each line has seven columns: ID, tutorial type, category, page, play
 * type, box position and description. Repeated IDs or types are kept, and each lookup returns the
 * first match in file order.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text;

public class BTeamManagemenTutorialData
{
    public int m_ID;
    public int m_nTutorialType;
    public int m_nCategory;
    public int m_nPage;
    public int m_nPlayType;
    public int m_nBoxPosition;
    public string m_szDesc;
}

public class BTeamManagemenTutorialTBL : ClassObject
{
    private List<BTeamManagemenTutorialData> m_BTeamManagemenTutorialList;                        // 리스트

    public BTeamManagemenTutorialTBL()
    {
        m_BTeamManagemenTutorialList = new List<BTeamManagemenTutorialData>();
    }

    ~BTeamManagemenTutorialTBL()
    {

    }

    public override int GetClassType()
    {
        return 103;
    }

    public bool Initialize(string tblName)
    {
        if (LoadData(tblName) == false) return false;

        return true;
    }

    private bool LoadData(string tblName)
    {
        TextAsset textAsset = TBLManager.GetTextAsset(tblName);

        if (null == textAsset) return false;

        MemoryStream file = new MemoryStream(((TextAsset)textAsset).bytes);
        StreamReader reader = new StreamReader(file, Encoding.UTF8);

        string line = null;

        while (reader.EndOfStream == false)
        {
            line = reader.ReadLine();

            string[] tkn = line.Split(","[0]);
            BTeamManagemenTutorialData data = new BTeamManagemenTutorialData();

            int i = 0;

            data.m_ID = int.Parse(tkn[i++]);
            data.m_nTutorialType = int.Parse(tkn[i++]);
            data.m_nCategory = int.Parse(tkn[i++]);
            data.m_nPage = int.Parse(tkn[i++]);
            data.m_nPlayType = int.Parse(tkn[i++]);
            data.m_nBoxPosition = int.Parse(tkn[i++]);
            // Only token 6 is read, so text after an extra comma in the description is dropped.
            data.m_szDesc = tkn[i++];

            m_BTeamManagemenTutorialList.Add(data);
        }

        Debug.LogWarning("-Player BMissionSingleTBL Data " + m_BTeamManagemenTutorialList.Count + " Loaded!!");

        reader.Close();
        file.Close();
        return true;
    }

    /// <summary>
    /// Example: rows (ID 5, type 2) and (ID 6, type 2) make type 2 return 5. An unknown type
    /// returns -1.
    /// </summary>
    public int GetIDFromTutorialType(int nType)
    {
        for(int i = 0; i < m_BTeamManagemenTutorialList.Count; i++)
        {
            if(m_BTeamManagemenTutorialList[i].m_nTutorialType == nType)
            {
                return m_BTeamManagemenTutorialList[i].m_ID;
            }
        }

        return -1;
    }

    /// <summary>
    /// Returns null when no row has nID.
    /// </summary>
    public BTeamManagemenTutorialData FindFromTeamManagementTutorialTBL(int nID)
    {
        for (int i = 0; i < m_BTeamManagemenTutorialList.Count; i++)
        {
            if (m_BTeamManagemenTutorialList[i].m_ID == nID)
            {
                return m_BTeamManagemenTutorialList[i];
            }
        }

        return null;
    }
};
