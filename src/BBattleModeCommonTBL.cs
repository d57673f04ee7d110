/*
 * Loads 21 integer settings from the "AssetBundle_TBL" bundle into a fixed array, which
 * GetBattleModeCommonData indexes with a BATTLEMODE_COMMON value. Initialize must run first; until
 * then every slot reads 0.
 */
using UnityEngine;
using System.IO;
public class BBattleModeCommonTBL: ClassObject
{
    /// <summary>
    /// Slots 0 to 20 map one-to-one to the first 21 columns of a row.
    /// </summary>
    int[] BattleModeCommonData;

    public BBattleModeCommonTBL()
    {
        BattleModeCommonData = new int[21];
    }

    ~BBattleModeCommonTBL()
    {

    }
    //-------------------------------------------------------------------------------------------------
    public override System.Int32 GetClassType()
    {
        return (System.Int32)TBL_NAME.eTN_BATTLEMODE_COMMON_TBL;
    }

    bool LoadData(string tblName)
    {
        TextAsset ta = (TextAsset)AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName);
        if (ta == null)
        {
            Debug.LogError(" BBattleModeCommonTBL LoadData Resource Error!! : " + tblName);

            return false;
        }

        MemoryStream ms = new MemoryStream(ta.bytes);
        StreamReader sr = new StreamReader(ms, System.Text.Encoding.UTF8);
        string stfLine = null;

        // Every row overwrites all 21 slots, so when the file has several rows only the last row's
        // values survive.
        while(!sr.EndOfStream)
        {
            stfLine = sr.ReadLine();
            // A row with fewer than 21 fields throws IndexOutOfRangeException; fields after the
            // 21st are ignored.
            string[] strList = stfLine.Split(","[0]);

            int i = 0;
            BattleModeCommonData[0] = int.Parse(strList[i++]);
            BattleModeCommonData[1] = int.Parse(strList[i++]);
            BattleModeCommonData[2] = int.Parse(strList[i++]);
            BattleModeCommonData[3] = int.Parse(strList[i++]);
            BattleModeCommonData[4] = int.Parse(strList[i++]);
            BattleModeCommonData[5] = int.Parse(strList[i++]);
            BattleModeCommonData[6] = int.Parse(strList[i++]);
            BattleModeCommonData[7] = int.Parse(strList[i++]);
            BattleModeCommonData[8] = int.Parse(strList[i++]);
            BattleModeCommonData[9] = int.Parse(strList[i++]);
            BattleModeCommonData[10] = int.Parse(strList[i++]);

			BattleModeCommonData[11] = int.Parse(strList[i++]);
			BattleModeCommonData[12] = int.Parse(strList[i++]);

			BattleModeCommonData[13] = int.Parse(strList[i++]);
			BattleModeCommonData[14] = int.Parse(strList[i++]);
			BattleModeCommonData[15] = int.Parse(strList[i++]);
			BattleModeCommonData[16] = int.Parse(strList[i++]);
			BattleModeCommonData[17] = int.Parse(strList[i++]);
			BattleModeCommonData[18] = int.Parse(strList[i++]);
			BattleModeCommonData[19] = int.Parse(strList[i++]);
			BattleModeCommonData[20] = int.Parse(strList[i++]);
        }

        Debug.LogWarning("-BBattleModeCommonTBL Data Loaded!!");
        sr.Close();
        ms.Close();
        return true;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    public int GetBattleModeCommonData(BATTLEMODE_COMMON type)
    {

        // The enum value is used directly as the array index, so a value outside 0 to 20 throws
        // IndexOutOfRangeException.
        return BattleModeCommonData[(int)type];
    }
}
