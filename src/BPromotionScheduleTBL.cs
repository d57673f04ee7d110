/*
 * Loads a comma-separated schedule table into a list and answers queries for every entry that
 * matches a given type and round. Each line holds a type, a round, a home team value and an away
 * team value. Initialize must run before FindFromTBL, because the list starts empty and only
 * LoadData fills it.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

// 승강 로스터 스케쥴 TBL
public class BPromotionScheduleTBL : ClassObject
{
    /// <summary>
    /// LoadData fills this in file order. A second Initialize call appends the rows again instead
    /// of replacing them.
    /// </summary>
    List<BPromotionScheduleData> m_promotionScheduleList;

    public BPromotionScheduleTBL( )
    {
        m_promotionScheduleList = new List<BPromotionScheduleData>();
    }

    ~BPromotionScheduleTBL( ) { }

    public override int GetClassType( ) { return (int)CLASSTYPE.CLASS_TBL_PROMOTION_SCHDEULE; }

    public bool Initialize( string tblName )
    {
        return LoadData( tblName );
    }

    private bool LoadData( string tblName )
    {
        // A missing asset makes Initialize return false and leaves the list unchanged.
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
            BPromotionScheduleData data = new BPromotionScheduleData();
            readLine = reader.ReadLine();
            // Columns are split on bare commas with no quoting. A blank line yields one empty
            // column, which makes Byte.Parse throw. A line with fewer than four columns throws
            // IndexOutOfRangeException. Either case aborts the whole load.
            columns = readLine.Split( ',' );
            int offset = 0;
            
            data.m_btType						= Byte.Parse( columns[offset++] );
            data.m_nRound					    = Byte.Parse( columns[offset++] );
            data.m_btTeam_Home					= Byte.Parse( columns[offset++] );
            data.m_btTeam_Away					= Byte.Parse( columns[offset++] );
            
            m_promotionScheduleList.Add(data);
        }
        
        Debug.LogWarning( "-BPromotionScheduleTBL Data " + m_promotionScheduleList.Count + " Loaded!!" );
        
        reader.Close();
        stream.Close();
		return true;
    }

    /// <summary>
    /// Always returns a new list, empty when nothing matches, with the matches in file order.
    /// </summary>
    public void FindFromTBL( byte btType, int nRound, out List<BPromotionScheduleData> dataList )
    {
        dataList = new List<BPromotionScheduleData>();
        for( int i = 0; i < m_promotionScheduleList.Count; i++ )
        {
            if( m_promotionScheduleList[i].m_btType == btType && m_promotionScheduleList[i].m_nRound == nRound )
            {
                dataList.Add(m_promotionScheduleList[i]);
            }
        }
    }

}
