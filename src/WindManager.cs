using UnityEngine;

 

 

/// <summary>
/// Holds one round's wind (direction and integer speed) and applies it to a hit's LR angle and
/// force through configured table limits.
/// </summary>
public class WindManager  {

	HDLSceneManager m_Mgr = null ;
	private int			m_nSpeed = 0;
	/// <summary>
	/// TOTAL means no direction has been rolled or set yet; CalcWindSpeed2Force leaves the hit
	/// unchanged until a real direction exists.
	/// </summary>
	private E_WIND_DIR	m_eDir = E_WIND_DIR.TOTAL;

	public WindManager(HDLSceneManager mgr) {
		m_Mgr = mgr ;
	}

	public E_WIND_DIR windDir
	{
		get {
			return m_eDir;
		}
	}

	public int windSpd
	{
		get {
			return m_nSpeed;
		}
	}

	public void SetWindDir()
	{
		int nPer = Random.Range(0, 100000);
		// Random.Range(0, 100000) yields 0..99999, so dividing by 12500 gives 0..7, eight equal
		// buckets that map onto the first eight E_WIND_DIR values; TOTAL (the initial value) is
		// never rolled here.
		m_eDir = (E_WIND_DIR)(nPer/12500);

		// Speed is rerolled on every direction roll, so one call sets both parts of the round's
		// wind.
		SetWindSpeed();

		Debug.LogWarning(string.Format("WIND DIRECTION = {0}", m_eDir) );
	}

	public void SetWindSpeed()
	{
		int nRandSpeedValue = Random.Range(0, 10000);
		// Integer division turns 0..9999 into a speed of 0..9, each with equal odds; e.g. 4321 /
		// 1000 = 4.
		m_nSpeed = nRandSpeedValue/1000;

		Debug.LogWarning(string.Format("WIND SPEED = {0}", m_nSpeed) );
	}

	/// <summary>
	/// Overwrites the rolled wind with given values without range checks, so a speed outside 0..9
	/// or a TOTAL direction passes straight into the effect math.
	/// </summary>
	public void SetWindData(E_WIND_DIR eDir , int nSpeed = 0)
	{
		m_eDir = eDir;
		m_nSpeed = nSpeed;
	}

	// 바람 처리를 담당하는 함수 
	// Param fLH -> LH
	// Param fLR -> LR 
	// Param fForce -> Force
	// return Vector3 -> x : LH, y : LR, z : Force
	public Vector3 AcceptWind2HitData(float fLH, float fLR, float fForce)
	{
		// Starts as the unchanged hit, so every early return hands back the input as is; x (LH) is
		// never altered by wind.
		Vector3 vResult = new Vector3 (fLH, fLR, fForce);

		// 공의 LH나 공의 속도가 기준 이하일 경우 바람효과를 적용하지 않음 
		if (!GlobalData.GetLevelManager().m_WindManager.EnableAcceptWind(fLH, fForce))
		{
			Debug.Log("AcceptWind2HitData Not Enable! less then fLH or fForce!");
			return vResult;
		}

		float fTotalWindEffectValue = 0.0f;
		float fTotalWindEffectDegree = 0.0f;

		// 바람이 공에 가할수 있는 최대 수치를 구한다 
		float fEffectPowerMax = 0;
		float fEffectWindPowerMax = 0;
		float fEffectWindDegreeMax = 0;
		if(    GlobalData.GetLevelManager().m_WindManager.FindFromTBL(E_GAMECONFIG_WIND.eGC_WIND_EFFECT_POWER_DEFINE_MAX, out fEffectPowerMax)
			&& GlobalData.GetLevelManager().m_WindManager.FindFromTBL(E_GAMECONFIG_WIND.eGC_WIND_POWER_DEFINE_MAX,  out fEffectWindPowerMax)
			&& GlobalData.GetLevelManager().m_WindManager.FindFromTBL(E_GAMECONFIG_WIND.eGC_WIND_EFFECT_DEGREE_DEFINE_MAX, out fEffectWindDegreeMax) )
		{
			// 바람 파워에 따른 공에 가할수있는 수치를 구합니다 
			fTotalWindEffectValue = (fEffectPowerMax / fEffectWindPowerMax) * m_nSpeed;
			// Both limits scale linearly with speed against the configured maximum wind power;
			// e.g. effect max 10, power max 9, speed 3 gives 10/9*3 ≈ 3.33. A power max of 0 would
			// yield infinity or NaN.
			fTotalWindEffectDegree = (fEffectWindDegreeMax / fEffectWindPowerMax) * m_nSpeed;
		}
		else
		{
			Debug.Log("AcceptWind2HitData WindData is Not Found Data!");
			return vResult;
		}

		// 타구 방향에 따른 공의 방향을 구한다 
		E_WIND_DIR eBallDir = GlobalData.GetLevelManager().m_WindManager.GetWindDirection(fLR);

		// Only y (LR) and z (force) are replaced; if no table keys match, the outputs keep the
		// input values.
		CalcWindSpeed2Force(eBallDir, fForce, fTotalWindEffectValue, fLR, fTotalWindEffectDegree, out vResult.y, out vResult.z);
		
		return vResult;
	}

	//------------------------------------------------------------------------
	// 인자로 넘어온 방향에 대해 바람에 의해 영향을 받은 결과 값을 반환한다 
	// Param E_WIND_DIR eBallDir -> 방향 
	// Param float fForce -> 타구 속도 
	// Param float fAddForce -> 타구 속도에 감소 시킬 값 
	// Param float fLR -> 타구 방향 
	// Param float fAddLR -> 타구 방향에 증가 시킬 값 
	// Param out float fNewLR -> 바람 영향을 받은 후의 LR 값 
	// Param out float fNewForce -> 바람 영향을 받은 후의 Force 값 
	//------------------------------------------------------------------------
	private void CalcWindSpeed2Force(E_WIND_DIR eBallDir, float fForce, float fAddForce, float fLR, float fAddLR, 
		out float fNewLR, out float fNewForce)
	{
		// Outputs start as the inputs so any early return leaves the hit unaffected.
		fNewForce = fForce;
		fNewLR = fLR;
		
		E_GAMECONFIG_WIND eFORCE = E_GAMECONFIG_WIND.TOTAL;
		E_GAMECONFIG_WIND eLR = E_GAMECONFIG_WIND.TOTAL;

		// Only ball directions UL, U and UR pick table keys; any other ball direction leaves both
		// keys at TOTAL and the hit unchanged.
		switch (eBallDir)
		{
		case E_WIND_DIR.eWD_UL:
			{
				// 공이 좌측으로 향할 경우 
				switch (m_eDir)
				{
				// Key suffix 1..8 runs counter-clockwise from the top: U=1, UL=2, L=3, DL=4, D=5,
				// DR=6, R=7, UR=8, which is not the enum's order; the same mapping repeats for
				// center and right.
				case E_WIND_DIR.eWD_U :			// 바람이 상단에서 불어을 경우 
					{
						eFORCE = E_GAMECONFIG_WIND.eGC_WIND_LEFT_EFFECT_POWER_1;
						eLR = E_GAMECONFIG_WIND.eGC_WIND_LEFT_EFFECT_DEGREE_1;
					}break;
				case E_WIND_DIR.eWD_UR :		// 바람이 우측 상단에서 불어을 경우 
					{
						eFORCE = E_GAMECONFIG_WIND.eGC_WIND_LEFT_EFFECT_POWER_8;
						eLR = E_GAMECONFIG_WIND.eGC_WIND_LEFT_EFFECT_DEGREE_8;
					}break;
				case E_WIND_DIR.eWD_R :			// 바람이 우측에서 불어을 경우 
					{
						eFORCE = E_GAMECONFIG_WIND.eGC_WIND_LEFT_EFFECT_POWER_7;
						eLR = E_GAMECONFIG_WIND.eGC_WIND_LEFT_EFFECT_DEGREE_7;
					}break;						
				case E_WIND_DIR.eWD_DR :		// 바람이 우측 하단에서 불어을 경우 
					{
						eFORCE = E_GAMECONFIG_WIND.eGC_WIND_LEFT_EFFECT_POWER_6;
						eLR = E_GAMECONFIG_WIND.eGC_WIND_LEFT_EFFECT_DEGREE_6;
					}break;						
				case E_WIND_DIR.eWD_D :			// 바람이 하단에서 불어을 경우 
					{
						eFORCE = E_GAMECONFIG_WIND.eGC_WIND_LEFT_EFFECT_POWER_5;
						eLR = E_GAMECONFIG_WIND.eGC_WIND_LEFT_EFFECT_DEGREE_5;
					}break;						
				case E_WIND_DIR.eWD_DL :			// 바람이 좌측 하단에서 불어을 경우 
					{
						eFORCE = E_GAMECONFIG_WIND.eGC_WIND_LEFT_EFFECT_POWER_4;
						eLR = E_GAMECONFIG_WIND.eGC_WIND_LEFT_EFFECT_DEGREE_4;
					}break;						
				case E_WIND_DIR.eWD_L :			// 바람이 좌측에서 불어을 경우 
					{
						eFORCE = E_GAMECONFIG_WIND.eGC_WIND_LEFT_EFFECT_POWER_3;
						eLR = E_GAMECONFIG_WIND.eGC_WIND_LEFT_EFFECT_DEGREE_3;
					}break;						
				case E_WIND_DIR.eWD_UL :		// 바람이 좌측 상단에서 불어을 경우 
					{
						eFORCE = E_GAMECONFIG_WIND.eGC_WIND_LEFT_EFFECT_POWER_2;
						eLR = E_GAMECONFIG_WIND.eGC_WIND_LEFT_EFFECT_DEGREE_2;
					}break;					
				}
			}break;
		case E_WIND_DIR.eWD_U:
			{
				// 공이 중앙으로 향할 경우 
				switch (m_eDir)
				{
				case E_WIND_DIR.eWD_U :			// 바람이 상단에서 불어을 경우 
					{
						eFORCE = E_GAMECONFIG_WIND.eGC_WIND_CENTER_EFFECT_POWER_1;
						eLR = E_GAMECONFIG_WIND.eGC_WIND_CENTER_EFFECT_DEGREE_1;
					}break;
				case E_WIND_DIR.eWD_UR :		// 바람이 우측 상단에서 불어을 경우 
					{
						eFORCE = E_GAMECONFIG_WIND.eGC_WIND_CENTER_EFFECT_POWER_8;
						eLR = E_GAMECONFIG_WIND.eGC_WIND_CENTER_EFFECT_DEGREE_8;
					}break;
				case E_WIND_DIR.eWD_R :			// 바람이 우측에서 불어을 경우 
					{
						eFORCE = E_GAMECONFIG_WIND.eGC_WIND_CENTER_EFFECT_POWER_7;
						eLR = E_GAMECONFIG_WIND.eGC_WIND_CENTER_EFFECT_DEGREE_7;
					}break;						
				case E_WIND_DIR.eWD_DR :		// 바람이 우측 하단에서 불어을 경우 
					{
						eFORCE = E_GAMECONFIG_WIND.eGC_WIND_CENTER_EFFECT_POWER_6;
						eLR = E_GAMECONFIG_WIND.eGC_WIND_CENTER_EFFECT_DEGREE_6;
					}break;						
				case E_WIND_DIR.eWD_D :			// 바람이 하단에서 불어을 경우 
					{
						eFORCE = E_GAMECONFIG_WIND.eGC_WIND_CENTER_EFFECT_POWER_5;
						eLR = E_GAMECONFIG_WIND.eGC_WIND_CENTER_EFFECT_DEGREE_5;
					}break;						
				case E_WIND_DIR.eWD_DL :			// 바람이 좌측 하단에서 불어을 경우 
					{
						eFORCE = E_GAMECONFIG_WIND.eGC_WIND_CENTER_EFFECT_POWER_4;
						eLR = E_GAMECONFIG_WIND.eGC_WIND_CENTER_EFFECT_DEGREE_4;
					}break;						
				case E_WIND_DIR.eWD_L :			// 바람이 좌측에서 불어을 경우 
					{
						eFORCE = E_GAMECONFIG_WIND.eGC_WIND_CENTER_EFFECT_POWER_3;
						eLR = E_GAMECONFIG_WIND.eGC_WIND_CENTER_EFFECT_DEGREE_3;
					}break;						
				case E_WIND_DIR.eWD_UL :		// 바람이 좌측 상단에서 불어을 경우 
					{
						eFORCE = E_GAMECONFIG_WIND.eGC_WIND_CENTER_EFFECT_POWER_2;
						eLR = E_GAMECONFIG_WIND.eGC_WIND_CENTER_EFFECT_DEGREE_2;
					}break;					
				}
			}break;
		case E_WIND_DIR.eWD_UR:
			{
				switch (m_eDir)
				{
				case E_WIND_DIR.eWD_U :			// 바람이 상단에서 불어을 경우 
					{
						eFORCE = E_GAMECONFIG_WIND.eGC_WIND_RIGHT_EFFECT_POWER_1;
						eLR = E_GAMECONFIG_WIND.eGC_WIND_RIGHT_EFFECT_DEGREE_1;
					}break;
				case E_WIND_DIR.eWD_UR :		// 바람이 우측 상단에서 불어을 경우 
					{
						eFORCE = E_GAMECONFIG_WIND.eGC_WIND_RIGHT_EFFECT_POWER_8;
						eLR = E_GAMECONFIG_WIND.eGC_WIND_RIGHT_EFFECT_DEGREE_8;
					}break;
				case E_WIND_DIR.eWD_R :			// 바람이 우측에서 불어을 경우 
					{
						eFORCE = E_GAMECONFIG_WIND.eGC_WIND_RIGHT_EFFECT_POWER_7;
						eLR = E_GAMECONFIG_WIND.eGC_WIND_RIGHT_EFFECT_DEGREE_7;
					}break;						
				case E_WIND_DIR.eWD_DR :		// 바람이 우측 하단에서 불어을 경우 
					{
						eFORCE = E_GAMECONFIG_WIND.eGC_WIND_RIGHT_EFFECT_POWER_6;
						eLR = E_GAMECONFIG_WIND.eGC_WIND_RIGHT_EFFECT_DEGREE_6;
					}break;						
				case E_WIND_DIR.eWD_D :			// 바람이 하단에서 불어을 경우 
					{
						eFORCE = E_GAMECONFIG_WIND.eGC_WIND_RIGHT_EFFECT_POWER_5;
						eLR = E_GAMECONFIG_WIND.eGC_WIND_RIGHT_EFFECT_DEGREE_5;
					}break;						
				case E_WIND_DIR.eWD_DL :			// 바람이 좌측 하단에서 불어을 경우 
					{
						eFORCE = E_GAMECONFIG_WIND.eGC_WIND_RIGHT_EFFECT_POWER_4;
						eLR = E_GAMECONFIG_WIND.eGC_WIND_RIGHT_EFFECT_DEGREE_4;
					}break;						
				case E_WIND_DIR.eWD_L :			// 바람이 좌측에서 불어을 경우 
					{
						eFORCE = E_GAMECONFIG_WIND.eGC_WIND_RIGHT_EFFECT_POWER_3;
						eLR = E_GAMECONFIG_WIND.eGC_WIND_RIGHT_EFFECT_DEGREE_3;
					}break;						
				case E_WIND_DIR.eWD_UL :		// 바람이 좌측 상단에서 불어을 경우 
					{
						eFORCE = E_GAMECONFIG_WIND.eGC_WIND_RIGHT_EFFECT_POWER_2;
						eLR = E_GAMECONFIG_WIND.eGC_WIND_RIGHT_EFFECT_DEGREE_2;
					}break;					
				}
			}break;
		}

		// Also reached when m_eDir is still TOTAL, since no inner case matches it.
		if (eFORCE == E_GAMECONFIG_WIND.TOTAL || eLR == E_GAMECONFIG_WIND.TOTAL)
		{
			Debug.LogError("CalcWindSpeed2Force eFORCE or eLR Not Found Data!");
			return;
		}

		// 새로운 LR 방향을 구한다
		fNewLR = GlobalData.GetLevelManager().m_WindManager.CalcWindData(eLR, fLR, fAddLR);
		// 새로운 타구 속도를 구한다 
		fNewForce = GlobalData.GetLevelManager().m_WindManager.CalcWindData(eFORCE, fForce, fAddForce);

		// The last value logged is the incoming LR, not the new one.
		Debug.LogWarning(string.Format("CalcWindSpeed2Force : {0}/{1}/{2}/{3}", m_eDir, eBallDir, fNewForce, fLR) );
	}
}
