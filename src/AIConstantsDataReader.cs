/*
 * Loads the comma-separated floats of the "TBL/AIConstantsManager" asset into an array and serves
 * each one by the integer value of an AI_CONSTATNTS member.
 */
using UnityEngine;

//=================================================================================
public class AIConstantsDataReader
{
	public AIConstantsDataReader()
	{
	}
	~AIConstantsDataReader()
	{
		m_ConfigData	= null;
	}

	public bool Initialize()
	{
		return LoadData();
	}

	public float	GetData ( AI_CONSTATNTS configValue )
	{
		// The enum's integer value is the field's position in the file, so the enum order must
		// match the table.
		return m_ConfigData[(int)configValue];
	}
	//===========================================================================
	private float[]	m_ConfigData;
	public bool		LoadData()
	{
		TextAsset asset = AssetBundleManager.LoadAssetBundleData( "AssetBundle_TBL" , "TBL/AIConstantsManager" ) as TextAsset;
		if ( asset == null )
		{
			return false;
		}

		// Each field must parse as a number in the invariant culture; float.Parse accepts
		// surrounding whitespace but throws on an empty field.
		string[] arr	 = asset.text.Split (new char [] {','});
		m_ConfigData = new float[arr.Length];
		for ( int i = 0 ; i < arr.Length ; i ++ )
		{
			m_ConfigData[i]	= float.Parse ( arr[i], System.Globalization.CultureInfo.InvariantCulture );
		}
		return true;
	}
}
//=================================================================================
