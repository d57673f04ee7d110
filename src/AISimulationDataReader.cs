/*
 * Loads the "TBL/AutoPlayManager" table the same way as the other AI tables. Its comma-separated
 * floats go into an array indexed by AI_SIMULATION_DATA values, and GetDataInt returns a truncated
 * int.
 */
using UnityEngine;
using System.Globalization;

//=================================================================================
public class AISimulationDataReader
{
	private float[]	m_Data;
	public AISimulationDataReader()
	{
	}
	~AISimulationDataReader()
	{
		m_Data	= null;
	}

	public bool Initialize()
	{
		return LoadData();
	}

	public float	GetData ( AI_SIMULATION_DATA DATA )
	{
		return m_Data[(int)DATA];
	}

	public int		GetDataInt ( AI_SIMULATION_DATA DATA )
	{
	return (int)m_Data[(int)DATA];
	}
	//===========================================================================
	public bool		LoadData()
	{
		// Returns false only when the asset is missing; a field that isn't a number throws from
		// float.Parse.
		TextAsset asset = AssetBundleManager.LoadAssetBundleData( "AssetBundle_TBL" , "TBL/AutoPlayManager" ) as TextAsset;
		if ( asset == null )
		{
			return false;
		}

		string[] arr	 = asset.text.Split (new char [] {','});
		m_Data	= new float[arr.Length];
		for ( int i = 0 ; i < arr.Length ; i ++ )
		{
			m_Data[i] = float.Parse ( arr[i], CultureInfo.InvariantCulture );
		}
		return true;
	}

}
//=================================================================================
