/*
 * Loads a comma-separated league entry table from the "AssetBundle_TBL" asset bundle into a
 * dictionary keyed by league season. Initialize runs the load once, and GetSeasonData then looks
 * rows up by season byte. Each text line becomes one BLeagueEnter whose ten columns are read in a
 * fixed order.
 */
using System.Collections.Generic;
using System.IO;

using UnityEngine;

/// <summary>
/// One parsed table row. The fields are declared in the same order as the columns they are read
/// from.
/// </summary>
public class BLeagueEnter
{
    public int nID;
    public byte btLeagueSeason;
    public string strLeagueName;
    public byte btPreviousSeason;
    public byte btSetting;
    public byte btRanking;
    public byte btRankCount;
    public string strLeagueText;
    public string strLeagueInfo;
    public int nTeamRating;
}

//------------------------------------------------------------------------------
public class BLeagueEnterTBL : ClassObject
{
    //--------------------------------------------------------------------------
    Dictionary<byte, BLeagueEnter>          m_dicLeagueDataList;

    //--------------------------------------------------------------------------
    public BLeagueEnterTBL()
    {
        m_dicLeagueDataList = new Dictionary<byte, BLeagueEnter>();
    }

    //--------------------------------------------------------------------------
    ~BLeagueEnterTBL()  
    {
        m_dicLeagueDataList = null;
    }

    //--------------------------------------------------------------------------
    public override int GetClassType() { return (int)CLASS_TYPE.CLASS_TYPE_LEAGUE_ENTER; }

    //--------------------------------------------------------------------------
    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    //--------------------------------------------------------------------------
    public bool GetSeasonData(byte btLeagueSeason, out BLeagueEnter pData)
    {
        // If the season is absent, TryGetValue leaves pData null and the method returns false.
        if (m_dicLeagueDataList.TryGetValue(btLeagueSeason, out pData))
        {
            return true;
        }

        return false;
    }

    //--------------------------------------------------------------------------
    bool LoadData(string tblName)
    {
        // A missing asset is logged and reported as false, which leaves the dictionary empty.
        TextAsset txt = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;

        if (txt == null)
        {
            Debug.LogError(" BLeagueEnterTBL LoadData Resource Error!! : " + tblName);
            return false;
        }

        MemoryStream stream = new MemoryStream(txt.bytes);
        StreamReader reader = new StreamReader(stream, System.Text.Encoding.UTF8);

        string lineText = null;
        
        while (reader.EndOfStream == false)
        {
            lineText = reader.ReadLine();
            // Splits on every comma, so text columns cannot hold commas. A row with fewer than ten
            // columns throws IndexOutOfRangeException, and a non-numeric value in a number column
            // throws FormatException.
            string[] line = lineText.Split(new char[] { ',' });
            
            int columnCount = 0;

            BLeagueEnter Data = new BLeagueEnter();
            // For example, "1,3,Name,2,0,1,10,Text,Info,1500" gives nID 1, season 3, previous
            // season 2, setting 0, ranking 1, rank count 10 and team rating 1500.
            Data.nID = int.Parse(line[columnCount++]);
            Data.btLeagueSeason = byte.Parse(line[columnCount++]);
            Data.strLeagueName = line[ columnCount++ ];
            Data.btPreviousSeason = byte.Parse(line[columnCount++]);
            Data.btSetting = byte.Parse(line[columnCount++]);
            Data.btRanking = byte.Parse(line[columnCount++]);
            Data.btRankCount = byte.Parse(line[columnCount++]);
            Data.strLeagueText = line[columnCount++];
            Data.strLeagueInfo = line[ columnCount++ ];
            Data.nTeamRating   = int.Parse(line[columnCount++]);
            
            // The key is the season, not nID. A repeated season makes Add throw ArgumentException,
            // which stops the load at that row.
            m_dicLeagueDataList.Add(Data.btLeagueSeason, Data);
        }

        reader.Close();
        stream.Close();

        return true;
    }

}
