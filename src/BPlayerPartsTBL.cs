/*
 * Loads player appearance settings, one row per UID, into a dictionary that FindFromTBL reads.
 * Each row gives body type, motion file, form values, texture, clothing styles, and attack and
 * defence equipment for each slot. Initialize must run first, and LoadData returns false only when
 * TBLManager finds no asset.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public class BPlayerParts
{
    public uint m_UID;
    public uint m_BodyType;
    public string m_MotionFileNmae;

    // 투수손이나 타자손구분 ATattack - 0:attack 1:preparation or throw
    public int m_FormHit;
    public int m_FormHit2;
    public int m_FormThrow;
    public int m_FormDefence;

    public string m_PartsNameTexture;
    public byte m_bShirtsStyle;
    public byte m_bPantsStyle;
    public byte m_bCapStyle;

    /// <summary>
    /// Indexed by ITEM_EQUIP. LoadData fills the slots from eIE_BODY upward, so any slot below
    /// eIE_BODY stays 0.
    /// </summary>
    public int[] m_AtkEquip = new int[(int)ITEM_EQUIP.eIE_MAX];
    public int[] m_defEquip = new int[(int)ITEM_EQUIP.eIE_MAX];

};

public class BPlayerPartsTBL : ClassObject
{

    private Dictionary<uint, BPlayerParts> m_PlayerPartsTBL;

    public BPlayerPartsTBL()
    {
        m_PlayerPartsTBL = new Dictionary<uint, BPlayerParts>();
    }

    ~BPlayerPartsTBL()
    {
    }

    public override int GetClassType()
    {
        return (int)TBL_NAME.eTN_PLAYER_PARTS_TBL;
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

            BPlayerParts playerPartsData = new BPlayerParts();

            int wordCnt = 0;

            // Column order is UID, body type, motion file, four form values, texture, shirt, pants
            // and cap styles, then one attack value per slot and one defence value per slot. A
            // line therefore needs 11 columns plus two for each slot from eIE_BODY to eIE_MAX.
            playerPartsData.m_UID = uint.Parse(words[wordCnt++]);
            playerPartsData.m_BodyType = uint.Parse(words[wordCnt++]);
            playerPartsData.m_MotionFileNmae = words[wordCnt++];
            playerPartsData.m_FormHit = int.Parse(words[wordCnt++]);
            playerPartsData.m_FormHit2 = int.Parse(words[wordCnt++]);
            playerPartsData.m_FormThrow = int.Parse(words[wordCnt++]);
            playerPartsData.m_FormDefence = int.Parse(words[wordCnt++]);
            playerPartsData.m_PartsNameTexture = words[wordCnt++];
            // The styles are bytes, so a value outside 0 to 255 makes byte.Parse throw.
            playerPartsData.m_bShirtsStyle = byte.Parse(words[wordCnt++]);
            playerPartsData.m_bPantsStyle = byte.Parse(words[wordCnt++]);
            playerPartsData.m_bCapStyle = byte.Parse(words[wordCnt++]);

            for (ITEM_EQUIP i = ITEM_EQUIP.eIE_BODY; i < ITEM_EQUIP.eIE_MAX; i++)
            {
                playerPartsData.m_AtkEquip[(int)i] = int.Parse(words[wordCnt++]);
            }

            for (ITEM_EQUIP i = ITEM_EQUIP.eIE_BODY; i < ITEM_EQUIP.eIE_MAX; i++)
            {
                playerPartsData.m_defEquip[(int)i] = int.Parse(words[wordCnt++]);
            }

            // A repeated UID makes Add throw and stops the load.
            m_PlayerPartsTBL.Add(playerPartsData.m_UID, playerPartsData);
        }


        Debug.LogWarning("-Player m_PlayerPartsTBL Data " + m_PlayerPartsTBL.Count.ToString() + " Loaded!!");

        readerData.Close();
        mem.Close();

        return true;
    }



    public bool Initialize(string tblName)
    {
        return this.LoadData(tblName);
    }

    /// <summary>
    /// pData is null when the UID is absent.
    /// </summary>
    public bool FindFromTBL(uint playerID, out BPlayerParts pData)
    {
        return this.m_PlayerPartsTBL.TryGetValue(playerID, out pData);
    }

}
