/*
 * Loads the first-charge bonus table from a text asset into a dictionary keyed by UID, then
 * answers single lookups from it. Initialize must run before GetFirstChargeDataByUID, which only
 * reads the dictionary that LoadData fills. A missing asset leaves the dictionary empty and makes
 * Initialize return false. Each line is one comma-separated record whose columns map in order to
 * the BCommonFirstCharge fields.
 */
using UnityEngine;
using System.IO;
using System.Text;
using System;
using System.Collections.Generic;

public class BCommonFirstChargeTBL : ClassObject
{
    #region Member Specifics
    /// <summary>
    /// Filled only by LoadData, with one entry per file line keyed by that line's first column.
    /// </summary>
    Dictionary<UInt32, BCommonFirstCharge> m_FirstChargeList;
    #endregion

    #region Constructor Destructor
    public BCommonFirstChargeTBL()
    {
        m_FirstChargeList = new Dictionary<uint, BCommonFirstCharge>();
    }

    ~BCommonFirstChargeTBL(){}
    #endregion

    public override int GetClassType()
    {
        return 42;
    }

    private bool LoadData(string tblName)
    {
        TextAsset file = TBLManager.GetTextAsset(tblName);
        // False is returned only when the asset is missing; a malformed line throws instead of
        // returning false.
        if (null == file)
            return false;

        MemoryStream btStream = new MemoryStream(file.bytes);
        // Bytes are decoded as UTF-8 and split into records by line and into fields by comma, so a
        // field can hold neither a comma nor a line break.
        StreamReader stReader = new StreamReader(btStream, System.Text.Encoding.UTF8);

        string strLine = null;

        while (!stReader.EndOfStream)
        {
            strLine = stReader.ReadLine();
            string[] strTokens = strLine.Split(new char[] { ',' });

            BCommonFirstCharge BCommonFirstChargeData = new BCommonFirstCharge();

            // iToken advances once per read, so the file's nine columns must follow the order of
            // the assignments below.
            int iToken = 0;

            //Raw Data
            BCommonFirstChargeData.m_UID = uint.Parse(strTokens[iToken++]);
			BCommonFirstChargeData.m_Name = strTokens[iToken++];
            BCommonFirstChargeData.m_szPopupImg = strTokens[iToken++];
			BCommonFirstChargeData.m_nChargeStarBonus = int.Parse(strTokens[iToken++]);
            BCommonFirstChargeData.m_nChargeGoldBonus = int.Parse(strTokens[iToken++]);
			BCommonFirstChargeData.m_nBonusIconType = int.Parse(strTokens[iToken++]);
			BCommonFirstChargeData.m_BonusValue = strTokens[iToken++];
			BCommonFirstChargeData.m_nAddItem = int.Parse(strTokens[iToken++]);
            BCommonFirstChargeData.m_AddItemValue = strTokens[iToken++];

            // Add throws on a UID that is already present, and so does every row if Initialize is
            // called a second time.
            m_FirstChargeList.Add(BCommonFirstChargeData.m_UID, BCommonFirstChargeData);
        }

        Debug.LogWarning("-BCommonFirstChargeTBL Data " + m_FirstChargeList.Count + " Loaded!!");

		stReader.Close();
        btStream.Close();

		return true;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }


    /// <summary>
    /// Returns null rather than throwing when the UID is absent.
    /// </summary>
    public BCommonFirstCharge GetFirstChargeDataByUID( uint UID)
    {
		BCommonFirstCharge data = null;
        if (m_FirstChargeList.TryGetValue(UID, out data))
        {
            return data;
        }
        return null;
    }
}
