/*
 * Holds batting reward tiers in a fixed ten-slot array, fills them four rows at a time from a
 * comma-separated table, and hands out tiers by slot position.
 */
using System.IO;
using System.Text;
using UnityEngine;

public class BattingRewardData
{
    public int nGrade;
    public int nRankMin;
    public int nRankMax;
    public int nRewardItemUID;
    public int nRewardItemAmount;
}

public class BBattingRewardTBL : ClassObject
{ 
    /// <summary>
    /// LoadData only ever fills slots 0 to 3, so slots 4 to 9 stay null.
    /// </summary>
    BattingRewardData[] Data = new BattingRewardData[10];

    public BBattingRewardTBL()
    {
    }
    ~BBattingRewardTBL()
    {
    }
    public override int GetClassType()
    {
        return (int)CLASS_TYPE.CT_BATTINGREWARD_TBL;
    }
    bool LoadData(string tblName)
    {
        TextAsset _strTx = TBLManager.GetTextAsset(tblName);
        if (null == _strTx) return false;
        MemoryStream _stm = new MemoryStream(_strTx.bytes);
        StreamReader _srStreamReader = new StreamReader(_stm, Encoding.UTF8);
        string _buffer = null;
        while (!_srStreamReader.EndOfStream)
        {

            // Each pass of the outer loop reads the next four lines into slots 0 to 3, so a file
            // of eight lines leaves only the second four. nGrade is simply the slot number.
            for (int i = 0; i < 4; i++)
            {
                _buffer = _srStreamReader.ReadLine(); // read one line and split by ","
                string[] _sLine = _buffer.Split(new char[] { ',' });
                Data[i] = new BattingRewardData();
                Data[i].nGrade = i;
                Data[i].nRankMin = int.Parse(_sLine[0]);
                Data[i].nRankMax = int.Parse(_sLine[1]);
                Data[i].nRewardItemUID = int.Parse(_sLine[2]);
                Data[i].nRewardItemAmount = int.Parse(_sLine[3]);
            }
        }
        Debug.LogWarning("-BBattleModeRewardTBL Data Loaded!!");
        _srStreamReader.Close();
        _stm.Close();
        return true;
    }
    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }
    /// <summary>
    /// Both lookups index the array directly: 0 to 3 give a tier, 4 to 9 give null, and any other
    /// index throws IndexOutOfRangeException.
    /// </summary>
    public BattingRewardData FindFromTBL(int nGroup)
    {

        return Data[nGroup];
    }
    public BattingRewardData GetRankRewardData(int range)
    {
        return Data[range];
    }
    
}
