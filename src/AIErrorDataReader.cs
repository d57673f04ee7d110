/*
 * Loads the "TBL/AIErrorManager" table of comma-separated floats and uses it for value lookups and
 * banded random success checks. isSuccess picks a band by comparing a value against five threshold
 * entries, then rolls against that band's percentage entry.
 */
using UnityEngine;

//=================================================================================
public class AIErrorDataReader
{
	private float[]	m_Data;
	public AIErrorDataReader()
	{
	}
	~AIErrorDataReader()
	{
		m_Data	= null;
	}

	public bool Initialize()
	{
		return LoadData();
	}

	public bool		isSuccess ( 	float fValue , 
									AI_ERROR_DATA Range0, 	AI_ERROR_DATA Range1, AI_ERROR_DATA Range2, AI_ERROR_DATA Range3, AI_ERROR_DATA Range4,
									AI_ERROR_DATA Probability0, AI_ERROR_DATA Probability1, AI_ERROR_DATA Probability2, AI_ERROR_DATA Probability3, AI_ERROR_DATA Probability4 )
	{
		// One roll between 0 and 100 is drawn before any band is tested, so Probability entries
		// act as percentages and a probability of 0 never succeeds.
		float	fRandOmValue	= Random.Range ( 0.0f , 100.0f );
		
		// Bands are tested from Range0 down, so thresholds must descend. With 80, 60, 40, 20 and
		// 0, a value of 65 fails the first test and rolls against Probability1. A value below
		// Range4 returns false without using the roll.
		if ( fValue > GetData( Range0 ) )
		{
			if ( fRandOmValue < GetData( Probability0 ) )
			{
				return true;
			}
		}
		else if ( fValue > GetData ( Range1 ) )
		{
			if ( fRandOmValue < GetData ( Probability1 ) )
			{
				return true;
			}			
		}
		else if ( fValue > GetData ( Range2 ) )
		{
			if ( fRandOmValue < GetData ( Probability2) )
			{
				return true;
			}			
		}
		else if ( fValue > GetData ( Range3 ) )
		{
			if ( fRandOmValue < GetData ( Probability3 ) )
			{
				return true;
			}			
		}
		else if ( fValue >= GetData ( Range4 ) )
		{
			if ( fRandOmValue < GetData ( Probability4 ) )
			{
				return true;
			}			
		}
		return false;
	}

	public float	GetData ( AI_ERROR_DATA DATA )
	{
		return m_Data[(int)DATA];
	}

	public int		GetDataInt ( AI_ERROR_DATA DATA )
	{
	// The cast truncates toward zero, so 2.9 gives 2 and -1.5 gives -1.
	return (int)m_Data[(int)DATA];
	}
	//===========================================================================
	public bool		LoadData()
	{
		TextAsset asset = AssetBundleManager.LoadAssetBundleData( "AssetBundle_TBL" , "TBL/AIErrorManager" ) as TextAsset;
		if ( asset == null )
		{
			return false;
		}

		string[] arr	 = asset.text.Split (new char [] {','});
		m_Data	= new float[ arr.Length ];
		for ( int i = 0 ; i < arr.Length ; i ++ )
		{
			m_Data[i] = float.Parse ( arr[i] , System.Globalization.CultureInfo.InvariantCulture );
		}
		return true;
	}

}
//=================================================================================
