/*
 * Loads one comma-separated list of numbers from the AssetBundle_TBL bundle, keyed by position as
 * wind config values. These numbers serve as bounds for bucketing a left-right value into a
 * direction, as minimums for accepting wind, and as effect codes for adjusting a value. Before
 * Initialize, each query returns its default.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 풍속 세팅 관련
/// </summary>
public class WindManagerTBL : ClassObject
{
	// TBL 정보 저장
    Dictionary<E_GAMECONFIG_WIND, float> hash;

	public WindManagerTBL()          
	{  
		hash = new Dictionary<E_GAMECONFIG_WIND, float>();      
	}

    ~WindManagerTBL()         
	{
        hash.Clear();       hash = null;
	}	
	
    public override int GetClassType()      { return 100; }

    public bool Initialize()                { return LoadData(); }    

    // 데이터 읽기
    private bool LoadData()
    {
        string szPath = "TBL/BWiindManagerTBL";

        TextAsset objAsset = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", szPath) as TextAsset;      
        if ( objAsset == null )
        {
            Debug.Log("BWiindManagerTBL Data Load Failed!!");            

            return false;
        }

        // The i-th number becomes the value for enum ordinal i; the invariant culture keeps the
        // dot as the decimal separator, a non-numeric entry throws, and a second Initialize throws
        // on the repeated keys.
        string[] values = objAsset.text.Split(","[0]);
        for ( int i = 0; i < values.Length; ++i)
        {
            hash.Add((E_GAMECONFIG_WIND)i, float.Parse(values[i], System.Globalization.CultureInfo.InvariantCulture));
        }

        return true;
    }


	/// <summary>
	/// TBL 정보를 읽어온다.
	/// </summary>
	public bool FindFromTBL(E_GAMECONFIG_WIND eType, out float fValue)   
	{       
		// 해당하는 정보를 얻어온다.
        return hash.TryGetValue(eType, out fValue); 
	}

	/// <summary>
	/// 볼의 방향을 알아온다.
	/// </summary>
	public E_WIND_DIR	GetWindDirection(float fLR)
	{
		E_WIND_DIR	eRet = E_WIND_DIR.TOTAL; 

		float fUL_Min;
		float fU_Min;
		float fU_Max;
		float fUR_Max;

		if ( hash.TryGetValue(E_GAMECONFIG_WIND.eGC_GROUND_LEFT_DEGREE_DEFINE_MIN, out fUL_Min) == true &&
				hash.TryGetValue(E_GAMECONFIG_WIND.eGC_GROUND_CENTER_DEGREE_DEFINE_MIN, out fU_Min) == true &&
				hash.TryGetValue(E_GAMECONFIG_WIND.eGC_GROUND_CENTER_DEGREE_DEFINE_MAX, out fU_Max) == true &&
				hash.TryGetValue(E_GAMECONFIG_WIND.eGC_GROUND_RIGHT_DEGREE_DEFINE_MAX, out fUR_Max) == true )
		{
			// Example with bounds -30, -10, 10 and 30: fLR -20 gives UL, 20 gives UR, and 0 or
			// anything outside -30..30 gives U. A missing bound leaves TOTAL.
			if ( fUL_Min <= fLR &&
				fLR < fU_Min )
			{
				eRet = E_WIND_DIR.eWD_UL;
			}
			else if ( fU_Max < fLR &&
				fLR <= fUR_Max )
			{
				eRet = E_WIND_DIR.eWD_UR;
			}
			else
			{
				eRet = E_WIND_DIR.eWD_U;
			}
		}

		return eRet;
	}

	// LH와 타격력이 어느정도 되었을 때에만 바람을 적용시킨다.
	public bool	EnableAcceptWind(float fLH, float fForce)
	{
		bool	bRet = false;

		float fLH_Min;
		float fWind_Force_Min;

		if ( hash.TryGetValue(E_GAMECONFIG_WIND.eGC_WIND_HITPos_LH_DEFINE_MIN, out fLH_Min) == true &&
			 hash.TryGetValue(E_GAMECONFIG_WIND.eGC_WIND_HITPos_FORCE_DEFINE_MIN, out fWind_Force_Min) == true )
		{
			// Both minimums are inclusive, and a missing one returns false.
			bRet = (fLH_Min <= fLH) && (fWind_Force_Min <= fForce); 
		}

		return bRet;
	}

	// 풍속 값이 변경되었다면, 그 값에 대한 풍속을 변경한다.
	public float	CalcWindData(E_GAMECONFIG_WIND eType, float fValue, float fAddValue)
	{
		float	fWind_Effect_Type;
		if ( hash.TryGetValue(eType, out fWind_Effect_Type) == false )		fWind_Effect_Type = -1f;

		// The table number is truncated to an integer effect code. With fValue 10 and fAddValue 4,
		// VERY_SMALL gives 8, SMALL 6, LARGE 12 and VERY_LARGE 14, and a code matching none of
		// these returns 10 unchanged.
		switch ( (E_WIND_EFFECT)fWind_Effect_Type )
		{
		case E_WIND_EFFECT.eWE_VERY_SMALL:		return fValue - (fAddValue * 0.5f);
		case E_WIND_EFFECT.eWE_SMALL:			return fValue - fAddValue;
		case E_WIND_EFFECT.eWE_LARGE:			return fValue + (fAddValue * 0.5f);
		case E_WIND_EFFECT.eWE_VERY_LARGE:		return fValue + fAddValue;
		}

		return fValue;
	}
}
