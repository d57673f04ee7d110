/*
 * Loads enchant costs into a fixed array of 45 integers, one per line in file order. A card kind
 * plus the current enchant level is mapped to an index into that array.
 */
using System;
using System.IO;
using System.Text;
using UnityEngine;

public class BRuleEnchantTBL : ClassObject
{
    public BRuleEnchantTBL( )
    {
        // The capacity is fixed. A file with more than 45 lines throws IndexOutOfRangeException,
        // and unused slots stay 0. A second load starts again at slot 0 and overwrites.
        m_RuleEnchantDataList = new int[45];
    }

    ~BRuleEnchantTBL( ) { }

    public override int GetClassType( ) { return (int)CLASSTYPE.CLASS_TBL_RULE_ENCHANT; }

    public bool Initialize( string tblName )
    {
        return LoadRuleData( tblName );
    }

    bool LoadRuleData( string tblName )
    {
		TextAsset		textAsset	= AssetBundleManager.LoadAssetBundleData( "AssetBundle_TBL", tblName ) as TextAsset;
        if( null == textAsset )
        {
            Debug.LogError( " BRuleEnchantTBL LoadData Resource Error!! : " + tblName );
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

			// The first three columns are skipped and only the fourth is read, so each line needs
			// at least four columns.
			++offset;
			++offset;
			++offset;

			m_RuleEnchantDataList[cnt] = int.Parse(sValues[offset++]);

            ++cnt;
        }
        
        Debug.LogWarning( "-LoadRuleEnchantData " + tblName + " Loaded!!" );
        
        reader.Close();
        stream.Close();

        return true;
    }

    /// <summary>
    /// Each kind starts at a fixed base index of 0, 2, 5, 10, 15, 20 or 25; for example, GOLDEN
    /// with curEnchant 3 reads slot 8. curEnchant is not range-checked, so a negative result or one
    /// past slot 44 throws. Kinds not listed return 0.
    /// </summary>
    public int GetEnchantCost( PLAYERCARD_KIND kind, int curEnchant )
    {
        switch ( kind )
        {
        case PLAYERCARD_KIND.REGULAR: 
            return m_RuleEnchantDataList[0+curEnchant];
        case PLAYERCARD_KIND.STAR: 
            return m_RuleEnchantDataList[2+curEnchant];
        case PLAYERCARD_KIND.GOLDEN: 
            return m_RuleEnchantDataList[5+curEnchant];
        case PLAYERCARD_KIND.LEGEND: 
            return m_RuleEnchantDataList[10+curEnchant];
        case PLAYERCARD_KIND.PLATINUM: 
            return m_RuleEnchantDataList[15+curEnchant];
        case PLAYERCARD_KIND.LIMITED:
            return m_RuleEnchantDataList[20+curEnchant];        
        case PLAYERCARD_KIND.ELITE:
            return m_RuleEnchantDataList[25+curEnchant];            
        }
        return 0;
    }

    int[] m_RuleEnchantDataList;
}
