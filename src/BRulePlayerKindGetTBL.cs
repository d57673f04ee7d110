/*
 * Loads player-kind rules from the "AssetBundle_TBL" bundle into a dictionary keyed by UID. Each
 * line holds a name, five filter values, batter and pitcher weights with their values, and nine
 * probabilities. GetRulePlayerKindData returns the rule for a UID, or null.
 */
using System;
using System.IO;
using System.Globalization;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public class BRulePlayerKindGetData
{
    public int    m_UID;
	public string m_szName = string.Empty;

    public int    m_nFilter_Year;
    public int    m_nFilter_Team;
    public int    m_nFilter_Position;
    public int    m_nFilter_PlayerGroup;
    public int    m_nFilter_Check;
    public float  m_fBatter;
    public float  m_fBatter_Value;
    public float  m_fPitcher;
    public float  m_fPitcher_Value;
    /// <summary>
    /// Nine probability values, each parsed as a float. The array length sets how many trailing
    /// columns LoadData reads.
    /// </summary>
    public float[] m_nProbability = new float[9];
}

public class BRulePlayerKindGetTBL : ClassObject
{
	public BRulePlayerKindGetTBL()
	{
		RulePlayerKindGetList = new Dictionary<int, BRulePlayerKindGetData>();
	}

	~BRulePlayerKindGetTBL() { }

	public override int GetClassType( ) { return (int)CLASSTYPE.CLASS_TBL_RULE_PLAYER_KIND_GET; }

	public bool Initialize( string tblName )
	{
		return LoadData( tblName );
	}

	/// <summary>
	/// Returns false and logs an error when the asset is missing. A malformed number throws from
	/// the parse and leaves the rows read before it in the dictionary.
	/// </summary>
	private bool LoadData( string tblName )
	{
		TextAsset textAsset = AssetBundleManager.LoadAssetBundleData( "AssetBundle_TBL", tblName ) as TextAsset;
		if( null == textAsset )
		{
			Debug.LogError( " BRulePlayerKindGetTBL LoadData Resource Error!! : " + tblName );
			return false;
		}

		MemoryStream stream = new MemoryStream(textAsset.bytes);
		StreamReader reader = new StreamReader(stream,Encoding.UTF8);
		string[] columns = null;
		string readLine = null;
		
		while( !reader.EndOfStream )
		{
            BRulePlayerKindGetData Data = new BRulePlayerKindGetData();
			readLine = reader.ReadLine();
			columns = readLine.Split( ',' );
			int offset = 0;
			
			// A line needs 1 + 1 + 5 + 4 + 9 = 20 columns. The name is raw text, so a comma inside
			// it shifts every later field.
			Data.m_UID						= int.Parse( columns[offset++] );
			Data.m_szName				    = columns[offset++];
			Data.m_nFilter_Year				= int.Parse( columns[offset++] );
			Data.m_nFilter_Team				= int.Parse( columns[offset++] );
			Data.m_nFilter_Position			= int.Parse( columns[offset++] );
			Data.m_nFilter_PlayerGroup		= int.Parse( columns[offset++] );
			Data.m_nFilter_Check				= int.Parse( columns[offset++] );
			// float.Parse uses the invariant culture, so the file's decimal separator is a dot
			// on every device.
			Data.m_fBatter					= float.Parse( columns[offset++], CultureInfo.InvariantCulture );
			Data.m_fBatter_Value				= float.Parse( columns[offset++], CultureInfo.InvariantCulture );
			Data.m_fPitcher					= float.Parse( columns[offset++], CultureInfo.InvariantCulture );
			Data.m_fPitcher_Value			= float.Parse( columns[offset++], CultureInfo.InvariantCulture );
            for( int i = 0; i < Data.m_nProbability.Length; i++ )
            {
                Data.m_nProbability[i]		= float.Parse( columns[offset++], CultureInfo.InvariantCulture );
            }

			// A repeated UID makes Dictionary.Add throw and ends the load. A second Initialize
			// call on the same table fails the same way.
			RulePlayerKindGetList.Add( Data.m_UID, Data );
		}
		
		Debug.LogWarning( "-LoadData " + tblName + " Loaded!!" );
		
		reader.Close();
		stream.Close();

		return true;
	}

	/// <summary>
	/// Returns null for an unknown UID, so callers must check the result before reading any field.
	/// </summary>
	public BRulePlayerKindGetData		GetRulePlayerKindData( int nUID )
	{
		BRulePlayerKindGetData data = null;
		if( RulePlayerKindGetList.TryGetValue( nUID, out data ))
		{
			return data;
		}

		return null;
	}

	Dictionary<int, BRulePlayerKindGetData> RulePlayerKindGetList;
}
