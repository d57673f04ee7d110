/*
 * Loads mix rules into seven parallel five-slot arrays, one slot per line in file order, and
 * answers cost and fail-point queries by card kind. Line n of the file fills index n of every
 * array. Each getter maps REGULAR, STAR, GOLDEN, LEGEND and PLATINUM to indices 0 to 4, and any
 * other kind yields 0. Until Initialize has loaded the table, every getter returns 0.
 */
using System;
using System.IO;
using System.Text;
using UnityEngine;

public class BRuleMixUpTBL : ClassObject
{
    public BRuleMixUpTBL( )
    {
		// Five slots each, one per line. A file with more than five lines throws
		// IndexOutOfRangeException, and missing lines leave their slots at 0. A second load starts
		// again at slot 0 and overwrites.
		m_RuleMixDataList_Gold			= new int[5];
		m_RuleMixDataList_Cash			= new int[5];
		m_RuleMixDataList_KeyPlayer_Gold	= new int[5];
		m_RuleMixDataList_KeyPlayer_Cash = new int[5];
		m_RuleMixDataList_AddCostCash	= new int[5];
		m_RuleMixDataList_FailPoint_Gold = new int[5];
		m_RuleMixDataList_FailPoint_Star = new int[5];
    }

    ~BRuleMixUpTBL( ) { }

    public override int GetClassType( ) { return (int)CLASSTYPE.CLASS_TBL_RULE_MIX; }

    public bool Initialize( string tblName )
    {
        return LoadRuleData( tblName );
    }

    bool LoadRuleData( string tblName )
    {
		TextAsset		textAsset	= AssetBundleManager.LoadAssetBundleData( "AssetBundle_TBL", tblName ) as TextAsset;
        if( null == textAsset )
        {
            Debug.LogError( " BRuleMixTBL LoadData Resource Error!! : " + tblName );
            return false;
        }

        MemoryStream		stream		= new MemoryStream( textAsset.bytes );
		StreamReader		reader		= new StreamReader( stream, Encoding.UTF8 );
		string[]			sValues		= null;
		string				readLine	= null;
        int cnt = 0;
        while( !reader.EndOfStream )
        {
			readLine					= reader.ReadLine();

			sValues						= readLine.Split( ',' );

			int offset = 0;

			// The first three columns are skipped and the seven values after them fill the arrays,
			// so each line needs at least ten columns.
			++offset;
			++offset;
			++offset;

			// The column order is gold cost, cash cost, key-player gold, key-player cash,
			// additional cash cost, gold fail point and star fail point. Every getter depends on
			// this order.
			m_RuleMixDataList_Gold[cnt] = int.Parse(sValues[offset++]);
			m_RuleMixDataList_Cash[cnt] = int.Parse(sValues[offset++]);

			m_RuleMixDataList_KeyPlayer_Gold[cnt] = int.Parse(sValues[offset++]);
			m_RuleMixDataList_KeyPlayer_Cash[cnt] = int.Parse(sValues[offset++]);

			m_RuleMixDataList_AddCostCash [cnt] = int.Parse(sValues[offset++]);
			
			m_RuleMixDataList_FailPoint_Gold[cnt] = int.Parse(sValues[offset++]);
			m_RuleMixDataList_FailPoint_Star[cnt] = int.Parse(sValues[offset++]);

            ++cnt;
        }
        
        Debug.LogWarning( "-LoadRuleMixData " + tblName + " Loaded!!" );
        
        reader.Close();
        stream.Close();

        return true;
    }

	/// <summary>
	/// REGULAR reads the gold cost from the first line. PLATINUM, for example, reads the value from
	/// the fifth line.
	/// </summary>
	public int GetMixCost_Gold( PLAYERCARD_KIND kind)
	{
		
		switch ( kind )
		{
		case PLAYERCARD_KIND.REGULAR: 
			return m_RuleMixDataList_Gold[0];			
		case PLAYERCARD_KIND.STAR: 
			return m_RuleMixDataList_Gold[1];			
		case PLAYERCARD_KIND.GOLDEN: 
			return m_RuleMixDataList_Gold[2];			
		case PLAYERCARD_KIND.LEGEND: 
			return m_RuleMixDataList_Gold[3];			
		case PLAYERCARD_KIND.PLATINUM: 
			return m_RuleMixDataList_Gold[4];			
		}		
		return 0;
	}

	/// <summary>
	/// Uses the same kind-to-index mapping as GetMixCost_Gold, reading the key-player gold column.
	/// </summary>
	public int GetMixCost_Gold_KeyPlayer( PLAYERCARD_KIND kind)
	{
		
		switch ( kind )
		{
		case PLAYERCARD_KIND.REGULAR: 
			return m_RuleMixDataList_KeyPlayer_Gold[0];			
		case PLAYERCARD_KIND.STAR: 
			return m_RuleMixDataList_KeyPlayer_Gold[1];			
		case PLAYERCARD_KIND.GOLDEN: 
			return m_RuleMixDataList_KeyPlayer_Gold[2];			
		case PLAYERCARD_KIND.LEGEND: 
			return m_RuleMixDataList_KeyPlayer_Gold[3];			
		case PLAYERCARD_KIND.PLATINUM: 
			return m_RuleMixDataList_KeyPlayer_Gold[4];			
		}		
		return 0;
	}
	/// <summary>
	/// Reads the cash column using the same mapping.
	/// </summary>
	public int GetMixCost_Cash( PLAYERCARD_KIND kind)
	{
		
		switch ( kind )
		{
		case PLAYERCARD_KIND.REGULAR: 
			return m_RuleMixDataList_Cash[0];			
		case PLAYERCARD_KIND.STAR: 
			return m_RuleMixDataList_Cash[1];			
		case PLAYERCARD_KIND.GOLDEN: 
			return m_RuleMixDataList_Cash[2];			
		case PLAYERCARD_KIND.LEGEND: 
			return m_RuleMixDataList_Cash[3];			
		case PLAYERCARD_KIND.PLATINUM: 
			return m_RuleMixDataList_Cash[4];			
		}		
		return 0;
	}
	/// <summary>
	/// Reads the key-player cash column using the same mapping.
	/// </summary>
	public int GetMixCost_Cash_KeyPlayer( PLAYERCARD_KIND kind)
	{
		
		switch ( kind )
		{
		case PLAYERCARD_KIND.REGULAR: 
			return m_RuleMixDataList_KeyPlayer_Cash[0];			
		case PLAYERCARD_KIND.STAR: 
			return m_RuleMixDataList_KeyPlayer_Cash[1];			
		case PLAYERCARD_KIND.GOLDEN: 
			return m_RuleMixDataList_KeyPlayer_Cash[2];			
		case PLAYERCARD_KIND.LEGEND: 
			return m_RuleMixDataList_KeyPlayer_Cash[3];			
		case PLAYERCARD_KIND.PLATINUM: 
			return m_RuleMixDataList_KeyPlayer_Cash[4];			
		}		
		return 0;
	}

	/// <summary>
	/// Reads the additional cash cost column using the same mapping.
	/// </summary>
	public int GetMixCost_AddCostCach( PLAYERCARD_KIND kind)
	{
		
		switch ( kind )
		{
		case PLAYERCARD_KIND.REGULAR: 
			return m_RuleMixDataList_AddCostCash[0];			
		case PLAYERCARD_KIND.STAR: 
			return m_RuleMixDataList_AddCostCash[1];			
		case PLAYERCARD_KIND.GOLDEN: 
			return m_RuleMixDataList_AddCostCash[2];			
		case PLAYERCARD_KIND.LEGEND: 
			return m_RuleMixDataList_AddCostCash[3];			
		case PLAYERCARD_KIND.PLATINUM: 
			return m_RuleMixDataList_AddCostCash[4];			
		}		
		return 0;
	}

	/// <summary>
	/// Reads the gold fail-point column using the same mapping.
	/// </summary>
	public int GetFailPoint_Gold( PLAYERCARD_KIND kind )
	{
		switch( kind )
		{
		case PLAYERCARD_KIND.REGULAR:
			return m_RuleMixDataList_FailPoint_Gold[0];
		case PLAYERCARD_KIND.STAR:
			return m_RuleMixDataList_FailPoint_Gold[1];
		case PLAYERCARD_KIND.GOLDEN:
			return m_RuleMixDataList_FailPoint_Gold[2];
		case PLAYERCARD_KIND.LEGEND:
			return m_RuleMixDataList_FailPoint_Gold[3];
		case PLAYERCARD_KIND.PLATINUM:
			return m_RuleMixDataList_FailPoint_Gold[4];
		}
		return 0;
	}

	/// <summary>
	/// Reads the star fail-point column using the same mapping; kinds other than the five listed
	/// return 0.
	/// </summary>
	public int GetFailPoint_Star( PLAYERCARD_KIND kind )
	{
		switch( kind )
		{
		case PLAYERCARD_KIND.REGULAR:
			return m_RuleMixDataList_FailPoint_Star[0];
		case PLAYERCARD_KIND.STAR:
			return m_RuleMixDataList_FailPoint_Star[1];
		case PLAYERCARD_KIND.GOLDEN:
			return m_RuleMixDataList_FailPoint_Star[2];
		case PLAYERCARD_KIND.LEGEND:
			return m_RuleMixDataList_FailPoint_Star[3];
		case PLAYERCARD_KIND.PLATINUM:
			return m_RuleMixDataList_FailPoint_Star[4];
		}
		return 0;
	}

    /// <summary>
    /// Index n of every array comes from line n of the table, so all seven arrays stay aligned by
    /// card kind.
    /// </summary>
    int[]					m_RuleMixDataList_Gold;
	int[]					m_RuleMixDataList_Cash;
	int[]					m_RuleMixDataList_KeyPlayer_Gold;
	int[]					m_RuleMixDataList_KeyPlayer_Cash;
	int[]					m_RuleMixDataList_AddCostCash;
	
	int[]					m_RuleMixDataList_FailPoint_Gold;
	int[]					m_RuleMixDataList_FailPoint_Star;
}
