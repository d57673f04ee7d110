using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

public class BPlayerHitParam
{
    public uint m_UID;
    public float[] m_afParam;

    public BPlayerHitParam()
    {
        m_afParam = new float[(int)HIT_PARAM.eHP_MAX];
    }

    ~BPlayerHitParam()
    {
        m_afParam = null;
    }

    /// <summary>
    /// Indexes by the enum value directly; eHP_MAX or larger throws.
    /// </summary>
    public float GetParam(HIT_PARAM hitParam)
    {
        return this.m_afParam[(int)hitParam];
    }

};

public class BPlayerHitParamTBL : ClassObject
{

    private Dictionary<uint, BPlayerHitParam> m_PlayerHitParamTBL;

    public BPlayerHitParamTBL()
    {
        m_PlayerHitParamTBL = new Dictionary<uint, BPlayerHitParam>();
    }

    ~BPlayerHitParamTBL()
    {
    }

    public override int GetClassType()
    {
        return (int)TBL_NAME.eTN_PLAYER_HIT_PARAM_TBL;
    }

    private bool LoadData(string tblName)
    {
        TextAsset textAsset = TBLManager.GetTextAsset(tblName);

        if (null == textAsset) return false;

        MemoryStream mem = new MemoryStream(textAsset.bytes);
        StreamReader readerData = new StreamReader(mem, Encoding.UTF8);

        string read = null;

        while (!readerData.EndOfStream)
        {
            read = readerData.ReadLine();

            string[] words = read.Split(',');

            BPlayerHitParam playerHitData = new BPlayerHitParam();

            int wordCnt = 0;

            playerHitData.m_UID = uint.Parse(words[wordCnt++]);

            // Reads one float per HIT_PARAM from eHP_START to eHP_MAX. If eHP_START is above 0,
            // the lower slots stay 0. float.Parse uses the invariant culture, so decimal separators
            // do not depend on the device locale.
            for (HIT_PARAM i = HIT_PARAM.eHP_START; i < HIT_PARAM.eHP_MAX; i++)
            {
                playerHitData.m_afParam[(int)i] = float.Parse(words[wordCnt++], CultureInfo.InvariantCulture);
            }

            m_PlayerHitParamTBL.Add(playerHitData.m_UID, playerHitData);
        }


        Debug.LogWarning("-Player m_PlayerHitParamTBL Data " + m_PlayerHitParamTBL.Count.ToString() + " Loaded!!");

        readerData.Close();
        mem.Close();

        return true;
    }



    public bool Initialize(string tblName)
    {
        return this.LoadData(tblName);
    }

    /// <summary>
    /// Returns true if the id was found; otherwise returns false and pData is null.
    /// </summary>
    public bool FindFromTBL(uint paramID, out BPlayerHitParam pData)
    {
        if (this.m_PlayerHitParamTBL.TryGetValue(paramID, out pData))
        {
            return true;
        }
        return false;

    }

}
