/*
 * Loads a comma-separated text table of parts items into a dictionary keyed by UID and answers
 * lookups by that UID. Initialize must run first. It forwards to LoadData, which gets the asset
 * through TBLManager.GetTextAsset and returns false when there is none. Each line is split on
 * plain commas with no quoting, so text fields must not contain commas.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public class BPartsItemTBL : ClassObject
{

    /// <summary>
    /// Filled only by LoadData; a repeated UID makes Dictionary.Add throw and stops the load.
    /// </summary>
    private Dictionary<uint, BPartsItem> m_PlayerItemTBL = new Dictionary<uint, BPartsItem>();

    public BPartsItemTBL()
    {
    }

    ~BPartsItemTBL()
    {
    }

    public override int GetClassType()
    {
        return (int)TBL_NAME.eTN_PLAYER_PARTSITEM_TBL;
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

            BPartsItem playerItemData = new BPartsItem();

            int wordCnt = 0;

            // Columns are UID, name, equip type as an int cast to ITEM_EQUIP, mesh name and
            // texture name. Extra columns are ignored, a short line throws
            // IndexOutOfRangeException, and an empty line fails uint.Parse.
            playerItemData.m_UID = uint.Parse(words[wordCnt++]);
            playerItemData.m_Name = words[wordCnt++];
            playerItemData.m_EquipType = (ITEM_EQUIP)int.Parse(words[wordCnt++]);
            playerItemData.m_MeshName = words[wordCnt++];
            playerItemData.m_textureName = words[wordCnt++];


            m_PlayerItemTBL.Add(playerItemData.m_UID, playerItemData);
        }


        Debug.LogWarning("-Player m_PlayerItemTBL Data " + m_PlayerItemTBL.Count.ToString() + " Loaded!!");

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
    public bool FindFromTBL(uint playerID, out BPartsItem pData)
    {
        if (this.m_PlayerItemTBL.TryGetValue(playerID, out pData))
        {
            return true;
        }
        return false;
    }

}
