/*
 * Loads a comma-separated table from the "AssetBundle_TBL" asset bundle into a dictionary keyed by
 * the third column, and looks up an effect ID by that key. Initialize must run before
 * GetBallEffect. GetBallEffectG reaches the instance that GlobalData holds under the AI ball
 * effect table name.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;

internal class AIBallEffectTBL : ClassObject
{
    /// <summary>
    /// Keyed by strID, not uID, so two rows that share a strID make Dictionary.Add throw during
    /// loading.
    /// </summary>
    Dictionary<int, AIBallEffectInfo> m_TBL;

    public AIBallEffectTBL()
    {
        m_TBL = new Dictionary<int, AIBallEffectInfo>();
    }

    ~AIBallEffectTBL()
    {

    }

    public override int GetClassType()
    {
        return 0;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);

    }

    bool LoadData(string tblName)
    {
        TextAsset ta = (TextAsset)AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName);
        if (ta == null)
        {
            Debug.LogError(" BShopTBL LoadData Resource Error!! : " + tblName);

            return false;
        }

        MemoryStream ms = new MemoryStream(ta.bytes);
        StreamReader sr = new StreamReader(ms, System.Text.Encoding.UTF8);
        string stfLine = null;

        while(!sr.EndOfStream)
        {
 
            stfLine = sr.ReadLine();
            // Columns are read in the order uID, state, strID, EffectID. A blank or non-numeric
            // field makes int.Parse throw out of LoadData.
            string[] strList = stfLine.Split(","[0]);
            int i = 0;

            AIBallEffectInfo info = new AIBallEffectInfo();
            info.uID = int.Parse(strList[i++]);
            info.state = int.Parse(strList[i++]);
            info.strID = int.Parse(strList[i++]);
            info.EffectID = int.Parse(strList[i++]);
    
            m_TBL.Add(info.strID,info);



        }

        Debug.LogWarning("-LoadRewardData " + tblName + " Loaded!!");
        sr.Close();
        ms.Close();
        return true;
    }

    public int GetBallEffect(int strID)
    {
        AIBallEffectInfo info;
        if (!m_TBL.TryGetValue(strID, out info))
        {
            // -1 means no row has this strID.
            return -1;
        }
        return info.EffectID;
    }

    public static int GetBallEffectG(int strID)
    {
        AIBallEffectTBL TBL = (AIBallEffectTBL)GlobalData.GetTable(TBL_NAME.eTN_AIBALL_EFFECT_TBL);
        return TBL.GetBallEffect(strID);
    }
}
