/*
 * Loads, for each UID, one short value per BPLAYER_POSITION from a text asset and returns them by
 * UID. Unlike the other tables, it reads the asset from the AssetBundle_TBL bundle through
 * AssetBundleManager. Initialize must run first.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public class BPlayerPosition
{
    public uint m_UID;
    public short[] m_Position = new short[(int)BPLAYER_POSITION.eBPP_MAX];

};

public class BPlayerPositionTBL : ClassObject
{
    private Dictionary<uint, BPlayerPosition> m_PlayerPositionTBL;

    public BPlayerPositionTBL()
    {
        m_PlayerPositionTBL = new Dictionary<uint, BPlayerPosition>();
    }

    ~BPlayerPositionTBL()
    {
    }

    public override int GetClassType()
    {
        return (int)TBL_NAME.eTN_PLAYER_POSITION_TBL;
    }

    private bool LoadData(string tblName)
    {
        // The as cast yields null both when nothing is loaded and when the asset is not a
        // TextAsset, so either case logs an error and returns false.
        TextAsset textAsset = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
        if (textAsset == null)
        {
            Debug.LogError(" BPlayerPositionTBL LoadData Resource Error!!");
            return false;
        }


        MemoryStream mem = new MemoryStream(textAsset.bytes);
        StreamReader readerData = new StreamReader(mem, Encoding.UTF8);

        string read = null;

        while (!readerData.EndOfStream)
        {
            read = readerData.ReadLine();

            string[] words = read.Split(',');

            BPlayerPosition playerPositionData = new BPlayerPosition();

            int wordCnt = 0;

            playerPositionData.m_UID = uint.Parse(words[wordCnt++]);

            // Values fill the slots from eBPP_CATCHER to eBPP_MAX, so a line needs one UID column
            // plus one column per slot. Slots below eBPP_CATCHER stay 0, and a repeated UID makes
            // Add throw.
            for (BPLAYER_POSITION i = BPLAYER_POSITION.eBPP_CATCHER; i < BPLAYER_POSITION.eBPP_MAX; i++)
            {
                playerPositionData.m_Position[(int)i] = short.Parse(words[wordCnt++]);
            }

            m_PlayerPositionTBL.Add(playerPositionData.m_UID, playerPositionData);
        }


        Debug.LogWarning("-Player m_PlayerPosition Data " + m_PlayerPositionTBL.Count.ToString() + " Loaded!!");

        readerData.Close();
        mem.Close();

        return true;
    }



    public bool Initialize(string tblName)
    {
        return this.LoadData(tblName);
    }


    public bool FindFromTBL(uint playerID, out BPlayerPosition pData)
    {
        if (this.m_PlayerPositionTBL.TryGetValue(playerID, out pData))
        {
            return true;
        }
        return false;

    }
}
