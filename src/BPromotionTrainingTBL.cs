/*
 * Loads per-position training data where each line holds a position, a type, a name and five level
 * bands. Each band has a level range, a time, a gold value and an immediate-star value. Lookups
 * match rows on position and type. FindFromTBL then picks the band whose inclusive range contains
 * a level, GetDateName returns the row's name, and GetDataList gathers every row for a position.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public class BPromotionTrainingData
{
    public int	m_nPosition;
    public int	m_nType;
	public string m_szNmae = string.Empty;
    /// <summary>
    /// Five bands per row. LoadData creates each one, so after a successful load no slot is null.
    /// </summary>
    public BPromotionTrainingInfo[]   m_Info = new BPromotionTrainingInfo[5];
}

public class BPromotionTrainingInfo
{
    public int    m_nLevelMin;
    public int    m_nLevelMax;
    public int    m_nTime;
    public int    m_nGold;
    public int    m_nImmediateStar;
}


public class BPromotionTrainingTBL : ClassObject
{
    public BPromotionTrainingTBL( )
    {
        BPromotionTrainingList = new List<BPromotionTrainingData>();
    }

    ~BPromotionTrainingTBL( ) { }

    public override int GetClassType( ) { return (int)CLASSTYPE.CLASS_TBL_PROMOTION_TYPE; }

    public bool Initialize( string tblName )
    {
        return LoadData( tblName );
    }

    private bool LoadData( string tblName )
    {
        TextAsset textAsset = TBLManager.GetTextAsset(tblName);
        if( null == textAsset )
        {
            return false;
        }
        
        MemoryStream stream = new MemoryStream(textAsset.bytes);
        StreamReader reader = new StreamReader(stream,Encoding.UTF8);
        string[] columns = null;
        string readLine = null;
        
        while( !reader.EndOfStream )
        {   
            BPromotionTrainingData data = new BPromotionTrainingData();
            readLine = reader.ReadLine();
            columns = readLine.Split( ',' );
            int offset = 0;
			
            data.m_nPosition					= int.Parse( columns[offset++] );
            data.m_nType						= int.Parse( columns[offset++] );
            data.m_szNmae						= columns[offset++];

			// A line needs 3 + 5 × 5 = 28 columns. The name column is taken as raw text, so a name
			// containing a comma shifts every later column.
			for( int i = 0; i < data.m_Info.Length; i++ )
			{
				data.m_Info[ i ] = new BPromotionTrainingInfo();
				data.m_Info[ i ].m_nLevelMin	= int.Parse( columns[offset++] );
				data.m_Info[ i ].m_nLevelMax	= int.Parse( columns[offset++] );
				data.m_Info[ i ].m_nTime		= int.Parse( columns[offset++] );
				data.m_Info[ i ].m_nGold		= int.Parse( columns[offset++] );
				data.m_Info[ i ].m_nImmediateStar=int.Parse( columns[offset++] );
			}

			BPromotionTrainingList.Add(data);
        }
        
        Debug.LogWarning( "-BPromotionScheduleTBL Data " + BPromotionTrainingList.Count + " Loaded!!" );
        
        reader.Close();
        stream.Close();

		return true;
    }

	/// <summary>
	/// Bands are checked in stored order with inclusive bounds. With bands 1–10 and 11–20, a level
	/// of 10 hits the first band and 11 hits the second; where ranges overlap, the earlier band
	/// wins. If a matching row has no fitting band, later rows with the same position and type are
	/// still searched. Null is returned when nothing fits.
	/// </summary>
	public BPromotionTrainingInfo FindFromTBL(int nPosition, int nType, int nLevel)
	{
		for( int i = 0; i < BPromotionTrainingList.Count; i++ )
		{
			if( BPromotionTrainingList[ i ].m_nPosition == nPosition &&
				BPromotionTrainingList[ i ].m_nType == nType )
			{
				for( int j = 0; j < BPromotionTrainingList[ i ].m_Info.Length; j++ )
				{
					if( nLevel >= BPromotionTrainingList[ i ].m_Info[ j ].m_nLevelMin
						&& nLevel <= BPromotionTrainingList[ i ].m_Info[ j ].m_nLevelMax )
			        {
						return BPromotionTrainingList[ i ].m_Info[ j ];
			        }
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Returns the name from the first row that matches position and type, or an empty string when
	/// none does.
	/// </summary>
	public string GetDateName(int nPosition, int nType) 
	{
		for( int i = 0; i < BPromotionTrainingList.Count; i++ )
		{
			if( BPromotionTrainingList[ i ].m_nPosition == nPosition &&
				BPromotionTrainingList[ i ].m_nType == nType )
			{
				return BPromotionTrainingList[ i ].m_szNmae;
			}
		}
		return string.Empty;
	}

    /// <summary>
    /// Fills a new list with every row for the position, whatever its type. The entries are the
    /// stored objects, so changing them changes the table.
    /// </summary>
    public void GetDataList(int nPosition, out List<BPromotionTrainingData> dataList)
    {
        dataList = new List<BPromotionTrainingData>();

        for (int i = 0; i < BPromotionTrainingList.Count; i++)
        {
            if (BPromotionTrainingList[i].m_nPosition == nPosition)
            {
                dataList.Add(BPromotionTrainingList[i]);
            }
        }
    }

    List<BPromotionTrainingData> BPromotionTrainingList;
}
