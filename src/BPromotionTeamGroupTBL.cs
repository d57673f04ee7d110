/*
 * Reads a comma-separated table where each line holds a type, a season and ten team IDs, and looks
 * up the ten IDs for a type and season pair. Initialize fills the list through LoadData.
 * FindFromTBL then copies the values out of the first matching row.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;


// 승격팀 TBL
public class BPromotionTeamGroupData
{
    public byte  m_btType;						// 승강 타입( 0 : 승강, 1 : 강등 )
    public byte  m_btSeason;					// 승강 순서 ( 1~4 )
    /// <summary>
    /// Always ten slots, matching the fixed count of team columns that LoadData reads per line.
    /// </summary>
    public int[] m_nTeam = new int[10]; // 승강 팀 ID ( 0~9 )
}
public class BPromotionTeamGroupTBL : ClassObject
{
    public BPromotionTeamGroupTBL( )
    {
        m_promotionTeamDataList = new List<BPromotionTeamGroupData>();
    }

    ~BPromotionTeamGroupTBL( ) { }

    public override int GetClassType( ) { return (int)CLASSTYPE.CLASS_TBL_PROMOTION_TEAM_DATA; }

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
            BPromotionTeamGroupData data = new BPromotionTeamGroupData();
            readLine = reader.ReadLine();
            columns = readLine.Split( ',' );
            int offset = 0;
            
            data.m_btType						= Byte.Parse( columns[offset++] );
            data.m_btSeason					    = Byte.Parse( columns[offset++] );
            // Each line needs at least twelve columns: two key values, then ten team IDs. Fewer
            // throws IndexOutOfRangeException, and extra columns are ignored.
            for( int i = 0; i < 10; i++ )
            {
                data.m_nTeam[i]					    = int.Parse( columns[offset++] );
            }
            
            m_promotionTeamDataList.Add(data);
        }
        
        Debug.LogWarning( "-BPromotionTeamGroupTBL Data " + m_promotionTeamDataList.Count + " Loaded!!" );
        
        reader.Close();
        stream.Close();
		return true;
    }

    public void FindFromTBL( byte btType, byte btSeason, out int[] nTeamList )
    {
        // The caller gets a new array, so changing it does not touch the table. If no row matches,
        // all ten entries stay 0.
        nTeamList = new int[10];
        for( int i = 0; i < m_promotionTeamDataList.Count; i++ )
        {
            if( m_promotionTeamDataList[i].m_btType == btType && m_promotionTeamDataList[i].m_btSeason == btSeason )
            {
                for( int j = 0; j < nTeamList.Length; j++ )
                {
                    nTeamList[j] = m_promotionTeamDataList[i].m_nTeam[j];
                }
                // Only the first row in file order with this type and season is used; later rows
                // with the same pair are never read.
                break;
            }
        }
    }

    List<BPromotionTeamGroupData> m_promotionTeamDataList;
}
