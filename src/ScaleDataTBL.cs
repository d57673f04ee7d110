/*
 * Loads bone position and scale data for a fixed list of twenty numeric table IDs from the TBL
 * asset bundle, storing one ScaleDataList per ID, and returns it by ID through GetScaleData. Each
 * text asset starts with a row count n, followed by n lines of a bone name and six numbers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using UnityEngine;
						
/// <summary>
/// Parallel arrays of length n, where entry j of each array describes the same bone.
/// </summary>
public class ScaleDataList
{
	public string[] m_szBipedName;
	public Vector3[] localPos;
	public Vector3[] localScale;

	public float[,] m_fDataValue;
}

public class ScaleDataTBL
{
	private Dictionary<int, ScaleDataList> m_BoneScaleList;
	
	public ScaleDataTBL()
	{
		m_BoneScaleList = new Dictionary<int, ScaleDataList>();
	}
	
	~ScaleDataTBL()
	{

	}
	
	//--------------------------------------------------------
    public void Initialize()
    {
		int[] TotalScaleDataTableList = {1000000,1000001,1000002,1000003,
			1100000,1100001,1100002,1100003,
			1200000,1200001,1200002,1200003,
			1300000,1300001,1300002,1300003,
			1400000,1400001,1400002,1400003};

		for(int i = 0 ; i < TotalScaleDataTableList.Length ; i++){
			// The asset path is "TBL/" plus the ID, for example TBL/1000000; a missing asset
			// leaves asset null, and the next line then throws.
			TextAsset asset = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL","TBL/"+TotalScaleDataTableList[i]) as TextAsset;
		
			System.IO.MemoryStream ms = new System.IO.MemoryStream(asset.bytes);
			System.IO.StreamReader sr = new System.IO.StreamReader(ms);

			ScaleDataList bsTBLData = new ScaleDataList();
			
			string line = sr.ReadLine();
			// The first line gives the bone count and sizes every array, so fewer rows than the
			// count makes ReadLine return null and Split throw.
			int n = int.Parse(line);

			bsTBLData.m_szBipedName	= new string[n];			
			bsTBLData.localPos	= new Vector3[n];			
			bsTBLData.localScale= new Vector3[n];		
			bsTBLData.m_fDataValue = new float[n,6];		

			string[] splittedLine = null;
			Vector3 inVec = Vector3.zero;
			Vector3 inScale = Vector3.zero;
			
			for (int j = 0; j < n; ++j) {
				line = sr.ReadLine();
				splittedLine = line.Split(',');

				bsTBLData.m_szBipedName[j] = splittedLine[0];
				// float.Parse uses the invariant culture, so these columns read the same on every
				// locale.
				bsTBLData.localPos[j].x = float.Parse(splittedLine[1], CultureInfo.InvariantCulture) ;
				bsTBLData.localPos[j].y = float.Parse(splittedLine[2], CultureInfo.InvariantCulture) ;
				bsTBLData.localPos[j].z = float.Parse(splittedLine[3], CultureInfo.InvariantCulture) ;

				bsTBLData.localScale[j].x = float.Parse(splittedLine[4], CultureInfo.InvariantCulture) ;
				bsTBLData.localScale[j].y = float.Parse(splittedLine[5], CultureInfo.InvariantCulture) ;
				bsTBLData.localScale[j].z = float.Parse(splittedLine[6], CultureInfo.InvariantCulture) ;
			}	
		        
			// Add throws if Initialize runs a second time, because the IDs are already present.
			m_BoneScaleList.Add(TotalScaleDataTableList[i],bsTBLData);
			
			sr.Close();
			ms.Close();
		}
		
		Debug.Log("ScaleDataTBL Init!" );
    }

	//-------------------------------------------------------- 
	public ScaleDataList GetScaleData(int UID)
	{
		ScaleDataList value = null;
		// Returns null for an unknown ID, or for any call made before Initialize.
		if(m_BoneScaleList.TryGetValue(UID,out value))
		{
			return value;
		}
		return null;
	}
}
