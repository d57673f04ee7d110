/*
 * Holds player-get rules in a dictionary keyed by rule ID and answers lookups by that ID through
 * FindFromTBL.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerGetRule
{
	public enum E_RATIO
	{
		E_MAX_RATIO_COUNT		= 10,
		E_MAX_RATIO				= 10000,
	}

	public uint RuleID;
	public string RuleName;
	public ushort RuleYear;
	public ushort RuleTeam;
	public ushort RulePosition;
	public uint[] arrRuleRatio = new uint[(int)E_RATIO.E_MAX_RATIO_COUNT];
}

public class BRulePlayerGetTBL : ClassObject
{
    public BRulePlayerGetTBL( )
    {
		m_dicRuleList = new Dictionary<uint, PlayerGetRule>();
    }

    ~BRulePlayerGetTBL( ) { m_dicRuleList = null; }

    public override int GetClassType( ) { return (int)CLASSTYPE.CLASS_TBL_RULE_PLAYER_GET; }

    public bool Initialize( string tblName )
    {
        return LoadRuleData( tblName );
    }

    bool LoadRuleData( string tblName )
    {
		return true;
	}

	/// <summary>
	/// Returns false and a null pData when no rule with that ID is stored. Callers must check the
	/// result before reading the rule.
	/// </summary>
	public bool FindFromTBL( uint RuleID, out PlayerGetRule pData )
	{
		if( m_dicRuleList.TryGetValue( RuleID, out pData ) )
		{
			return true;
		}
		return false;
	}

	Dictionary<uint, PlayerGetRule>		m_dicRuleList;
}
