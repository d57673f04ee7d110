/*
 * Reads a reward table from the "AssetBundle_TBL" bundle into a dictionary keyed by reward UID,
 * with each line giving three item ID and count pairs. GetRewardData answers lookups by UID once
 * Initialize has run.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public class BRewardTBL : ClassObject
{
    public BRewardTBL( )
    {
		m_dicRewardDataList = new Dictionary<uint, RewardInfo>();
    }

    ~BRewardTBL( ) { m_dicRewardDataList = null; }

    public override int GetClassType( ) { return (int)CLASSTYPE.CLASS_TBL_REWARD; }

    public bool Initialize( string tblName )
    {
        return LoadMissionData( tblName );
    }

	/// <summary>
	/// Returns false, with pData left at its default, when the UID was not loaded.
	/// </summary>
	public bool GetRewardData( uint rewardID, out RewardInfo pData )
	{
		if( m_dicRewardDataList.TryGetValue( rewardID, out pData ) )
		{
			return true;
		}
		return false;
	}

    bool LoadMissionData( string tblName )
    {
		// When the asset is missing, an error naming the table is logged and Initialize returns
		// false.
		TextAsset		textAsset	= AssetBundleManager.LoadAssetBundleData( "AssetBundle_TBL", tblName ) as TextAsset;
        if( null == textAsset )
        {
            Debug.LogError( " BRewardTBL LoadData Resource Error!! : " + tblName );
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

			RewardInfo reward	= new RewardInfo();

			// Each line needs seven columns: the UID, then an item and a count for each of three
			// slots. A repeated UID makes Dictionary.Add throw and ends the load.
			reward.UID				= uint.Parse(sValues[offset++]);
			reward.RewardItemID1	= uint.Parse(sValues[offset++]);
			reward.RewardCount1		= uint.Parse(sValues[offset++]);
			reward.RewardItemID2	= uint.Parse(sValues[offset++]);
			reward.RewardCount2		= uint.Parse(sValues[offset++]);
			reward.RewardItemID3	= uint.Parse(sValues[offset++]);
			reward.RewardCount3		= uint.Parse(sValues[offset++]);

			m_dicRewardDataList.Add(reward.UID, reward);
        }
        
        Debug.LogWarning( "-LoadRewardData " + tblName + " Loaded!!" );
        
        reader.Close();
        stream.Close();

        return true;
    }

    Dictionary<uint, RewardInfo>	m_dicRewardDataList;
}
