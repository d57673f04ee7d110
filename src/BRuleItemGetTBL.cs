/*
 * Loads item-get rules keyed by UID and hands a rule to callers through FindFromTBL. Each rule
 * holds a name and eighteen item slots, and each slot has an ID and a count. Lines must follow the
 * column layout that LoadRuleData reads, or the whole load throws.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public class ItemGetRule
{
	public enum E_ITEM_GET
	{
		E_MAX_PROBABILITY		= 18,
		E_MAX_RATIO				= 10000,
	}

	public uint UID;
	public string RuleName;
	/// <summary>
	/// Eighteen slots, all filled by LoadRuleData. Slots 0–9 and slots 10–17 come from two column
	/// groups with different shapes.
	/// </summary>
	public GetItem[] arrProbability = new GetItem[(int)E_ITEM_GET.E_MAX_PROBABILITY];

	public class GetItem
	{
		public uint ItemUID;
		public uint ItemCount;
	}
}

public class BRuleItemGetTBL : ClassObject
{
    public BRuleItemGetTBL( )
    {
		m_dicRuleList = new Dictionary<uint, ItemGetRule>();
    }

    ~BRuleItemGetTBL( ) { m_dicRuleList = null; }

    public override int GetClassType( ) { return (int)CLASSTYPE.CLASS_TBL_RULE_ITEM_GET; }

    public bool Initialize( string tblName )
    {
        return LoadRuleData( tblName );
    }

    bool LoadRuleData( string tblName )
    {
		TextAsset		textAsset	= AssetBundleManager.LoadAssetBundleData( "AssetBundle_TBL", tblName ) as TextAsset;
        if( null == textAsset )
        {
            Debug.LogError( " BRuleItemGetTBL LoadData Resource Error!! : " + tblName );
            return false;
        }

        MemoryStream		stream		= new MemoryStream( textAsset.bytes );
		StreamReader		reader		= new StreamReader( stream, Encoding.UTF8 );
		string[]			sValues		= null;
		string				readLine	= null;

        while( !reader.EndOfStream )
        {
			readLine            = reader.ReadLine();
            sValues             = readLine.Split(',');
			int offset			= 0;

			ItemGetRule rule	= new ItemGetRule();

            rule.UID			= uint.Parse(sValues[offset++]);
            rule.RuleName       = sValues[offset++];

			//등급별 카드 (10)
			for( int i = 0; i < 10; ++i )
			{
				ItemGetRule.GetItem item = new ItemGetRule.GetItem();

				item.ItemUID			= uint.Parse(sValues[offset++]);
				item.ItemCount			= uint.Parse(sValues[offset++]);
				++offset;
				++offset;

				rule.arrProbability[i]	= item;
			}

			//정해진 아이템 (8)
			for( int i = 10; i < 18; ++i )
			{
				ItemGetRule.GetItem item = new ItemGetRule.GetItem();

				item.ItemUID			= uint.Parse(sValues[offset++]);
				item.ItemCount			= uint.Parse(sValues[offset++]);
				
				rule.arrProbability[i]	= item;				
			}

			// A repeated UID makes Dictionary.Add throw and stops the load.
			m_dicRuleList.Add(rule.UID,rule);
        }
        
        Debug.LogWarning( "-LoadItemGetRuleData " + tblName + " Loaded!!" );
        
        reader.Close();
        stream.Close();

        return true;
    }

	/// <summary>
	/// Returns false and a null pData when the rule ID was not loaded.
	/// </summary>
	public bool FindFromTBL( uint RuleID, out ItemGetRule pData )
	{
		if( m_dicRuleList.TryGetValue( RuleID, out pData ) )
		{
			return true;
		}
		return false;
	}


    Dictionary<uint, ItemGetRule>	m_dicRuleList;
}
