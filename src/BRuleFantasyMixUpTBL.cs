/*
 * Loads mixing rules keyed by star count and returns the rule for a given star count. Each line
 * holds the star value, two mix chances and three costs. Initialize must run first, since the
 * dictionary starts empty.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// All values come from one line of the table. The field initializers of 0 hold only until
/// LoadRuleData overwrites them.
/// </summary>
public class BRuleFantasy
{
	public int		m_nStar						= 0;	
	
	public float	m_fGoldMixChance			= 0;
	public float	m_fStarMixChance			= 0;
	
	public float	m_fCostGold					= 0;
	public float	m_fCostStar					= 0;
	public float	m_fMaterialCostStar			= 0;
}

public class BRuleFantasyMixUpTBL : ClassObject
{
    public BRuleFantasyMixUpTBL( )
    {
		m_RuleFantasyData		= new Dictionary<int, BRuleFantasy>();
    }

    ~BRuleFantasyMixUpTBL( ) { }

    public override int GetClassType( ) { return (int)CLASSTYPE.CLASS_TBL_RULE_FANTASY; }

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
		int					i			= 0;

        while( !reader.EndOfStream )
        {
			readLine						= reader.ReadLine();
			
			BRuleFantasy data				= new BRuleFantasy();
			
			// Each line needs six columns; fewer throws IndexOutOfRangeException. A star value
			// that repeats makes Dictionary.Add throw, which ends the load.
			sValues							= readLine.Split(',');
			int	offset						= 0;
			
			//mix data.
			data.m_nStar					= int.Parse(sValues[offset++]);
			
			// float.Parse uses the invariant culture, so the file's decimal separator is
			// read the same on every device.
			data.m_fGoldMixChance			= float.Parse(sValues[offset++], CultureInfo.InvariantCulture);
			data.m_fStarMixChance			= float.Parse(sValues[offset++], CultureInfo.InvariantCulture);
			
			data.m_fCostGold				= float.Parse(sValues[offset++], CultureInfo.InvariantCulture);
			data.m_fCostStar				= float.Parse(sValues[offset++], CultureInfo.InvariantCulture);
			data.m_fMaterialCostStar		= float.Parse(sValues[offset++], CultureInfo.InvariantCulture);
			
			// The star value is both the key and a stored field, so GetRuleFantasyData(star)
			// returns the object whose m_nStar equals star.
			m_RuleFantasyData.Add( data.m_nStar, data );
        }
        
        Debug.LogWarning( "-LoadRuleMixData " + tblName + " Loaded!!" );
        
        reader.Close();
        stream.Close();
        return true;
    }

	/// <summary>
	/// Returns null when the star count has no row, so callers must check the result before reading
	/// costs.
	/// </summary>
	public BRuleFantasy GetRuleFantasyData( int star )
	{
		BRuleFantasy data = null;
		if( m_RuleFantasyData.TryGetValue(star, out data ) == true )
		{
			return data;
		}

		return null;
	}

    Dictionary<int, BRuleFantasy> m_RuleFantasyData;
}
