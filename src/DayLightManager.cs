/*
 * Switches the stadium between noon, sunset and night looks. SetDayLight finds any scene objects
 * still missing and builds two skybox material sets from the stadium table on first use. For each
 * state it then picks a material set, toggles the light ray objects and the lens flare, and sets
 * the sky tree colour target. For sunset and night it starts the timer, and Update ramps the
 * "_Blend" value and the tree colour from 0 to 1 over m_fCrossfadeTime.
 */
using System;
using UnityEngine;
using ICSharpCode.SharpZipLib.Zip;

public class DayLightManager : MonoBehaviour
{
	private GameObject				m_WorldSkyBox;
	private GameObject				m_StadiumLightRay_ON;
	private GameObject				m_StadiumLightRay_OFF;
	private GameObject				m_WorldTree;
	private GameObject				m_LensFlare;

	/// <summary>
	/// Set 1 is built from the "…0_" header and used for noon and sunset; set 2 from the "…1_"
	/// header for night.
	/// </summary>
	private Material[]				m_MaterialList1;
	private Material[]				m_MaterialList2;

	/// <summary>
	/// Starts at NONE, so the first SetDayLight call is never skipped as a repeat.
	/// </summary>
	private DAY_LIGHT_STATE 		m_State = DAY_LIGHT_STATE.eDLS_NONE;
	private CustomTimer 			m_Timer = new CustomTimer();

	/// <summary>
	/// Length of the sunset and night fade in seconds.
	/// </summary>
	public	float					m_fCrossfadeTime = 1.0f;

	// 기본 ID
	private	string m_strMat1Head = "SKB0_";
	/// <summary>
	/// Placeholders that BuildWorldSkyBox overwrites before any material is loaded.
	/// </summary>
	private	string m_strMat2Head = "SKB1_";

	void Start()
	{
		// Cached here; SetDayLight searches again for any that are still null.
		m_WorldSkyBox			=	GameObject.Find ("WORLD_SKY_BOX");
		m_StadiumLightRay_ON	=	GameObject.Find ("LIGHT_RAY_ON");
		m_StadiumLightRay_OFF	=	GameObject.Find ("LIGHT_RAY_OFF");
		m_LensFlare				=	GameObject.Find ("LENS_FLARE");
		m_WorldTree				=	GameObject.Find ("WORLD_SKY_TREE");
	}

	//월드 스카이 박스에 마테리얼을 설정 한다..
	bool BuildWorldSkyBox(GameObject  skybox , string cstr)
	{
		//cstr 과 합쳐서 마테리얼을 만들어준다..
		//걔내들의 Skybox_Mat는 SKB0_4 이런식으로 구성 되어 있다...
		m_strMat1Head = cstr.Substring(0,2) + "0_";			// ID 설정
		// Only the first two characters are used: "SKB0_4" gives "SK0_" and "SK1_". A string
		// shorter than two characters throws here, outside the try block.
		m_strMat2Head = cstr.Substring(0,2) + "1_";			// ID 설정
		
		Debug.LogWarning( " World SkyBox Header1 : " + m_strMat1Head + ", Header2 : " + m_strMat2Head);
		
		try
		{
			string strPath;
			// Removes "stadium" from the ground name; for example, "stadium_xx" gives folder
			// "Material/Material_xx" and the first path "Material/Material_xx/SK0_0".
			string d_LevelInfo = GlobalData.g_groundFileName.Replace("stadium", string.Empty);
			
			// 1세트
			strPath = "Material/Material" + d_LevelInfo + "/" + m_strMat1Head + "0";
			Material material_1 = AssetBundleManager.LoadAssetBundleDataNew2( "AssetBundle_SkyBox_" + m_strMat1Head + "0", strPath, true ) as Material;

			strPath = "Material/Material" + d_LevelInfo + "/" + m_strMat1Head + "1";
			Material material_2 = AssetBundleManager.LoadAssetBundleDataNew2( "AssetBundle_SkyBox_" + m_strMat1Head + "1", strPath, true ) as Material;


			strPath = "Material/Material" + d_LevelInfo + "/" + m_strMat2Head + "0";
			Material material_3 = AssetBundleManager.LoadAssetBundleDataNew2( "AssetBundle_SkyBox_" + m_strMat2Head + "0", strPath, true ) as Material;

			strPath = "Material/Material" + d_LevelInfo + "/" + m_strMat2Head + "1";
			Material material_4 = AssetBundleManager.LoadAssetBundleDataNew2( "AssetBundle_SkyBox_" + m_strMat2Head + "1", strPath, true ) as Material;

			// These ground names use two materials per set, and all others use three; a load that
			// yields no Material leaves a null slot.
			if (GlobalData.g_groundFileName == "_us" || GlobalData.g_groundFileName == "_mudeng")
			{
				m_MaterialList1  = new Material[2];
				m_MaterialList2	 = new Material[2];
				
				m_MaterialList1[0] = material_1;
				m_MaterialList1[1] = material_2;
				
				m_MaterialList2[0] = material_3;
				m_MaterialList2[1] = material_4;
			}
			else
			{
				strPath = "Material/Material" + d_LevelInfo + "/" + m_strMat1Head + "2";
				Material material_5 = AssetBundleManager.LoadAssetBundleDataNew2( "AssetBundle_SkyBox_" + m_strMat1Head + "2", strPath, true ) as Material;

				strPath = "Material/Material" + d_LevelInfo + "/" + m_strMat2Head + "2";
				Material material_6 = AssetBundleManager.LoadAssetBundleDataNew2( "AssetBundle_SkyBox_" + m_strMat2Head + "2", strPath, true ) as Material;
				
				m_MaterialList1  = new Material[3];
				m_MaterialList2	 = new Material[3];
				
				if (GlobalData.g_groundFileName == "_hanbat" || GlobalData.g_groundFileName == "_mokdong")
				{
					m_MaterialList1[0] = material_1;
					m_MaterialList1[1] = material_2;
					m_MaterialList1[2] = material_5;

					m_MaterialList2[0] = material_3;
					m_MaterialList2[1] = material_4;
					m_MaterialList2[2] = material_6;
				}
				else	
				{
					m_MaterialList1[0] = material_1;
					m_MaterialList1[1] = material_2;
					m_MaterialList1[2] = material_5;
					
					m_MaterialList2[0] = material_3;
					m_MaterialList2[1] = material_4;
					m_MaterialList2[2] = material_6;
				}
			}
		}
		catch( System.Exception e)
		{
			// Any exception makes the build fail, and SetDayLight then clears m_WorldSkyBox so the
			// next call searches and builds again.
			UnityEngine.Debug.LogError("BuildWorldSkyBox 3!!" + e.StackTrace);
			return false;
		}

		// Stops any running fade and zeroes the timer.
		m_Timer.Active = false;
		return true;
	}

	private void SetMaterialList1( float  fBlend )
	{
		if (null == m_WorldSkyBox)
		{
			return;
		}

		// Swaps in the whole set, then gives every slot the same blend.
		m_WorldSkyBox.renderer.materials = m_MaterialList1;

		for (int i = 0; i < m_WorldSkyBox.renderer.materials.Length; ++i )
		{
			m_WorldSkyBox.renderer.materials[i].SetFloat("_Blend", fBlend );
		}
	}

	private void SetMaterialList2( float  fBlend )
	{
		if (null == m_WorldSkyBox)
		{
			return;
		}

		m_WorldSkyBox.renderer.materials = m_MaterialList2;

		for (int i = 0; i < m_WorldSkyBox.renderer.materials.Length; ++i )
		{
			m_WorldSkyBox.renderer.materials[i].SetFloat("_Blend",  fBlend  );
		}
	}

	void SetSkyTreeBlend(float fBlend)
	{
		if( null == m_WorldTree )
		{
			return;
		}
		
		// Noon forces start and end to the same colour, so there is nothing to fade.
		if (skyTreeStrColor == skyTreeEndColor )
		{
			return;
		}
 
		MeshRenderer renderer = m_WorldTree.GetComponent<MeshRenderer>();
		if( renderer != null  )
		{
			// Fading from 150/255 grey to 47/255 at a blend of 0.5 gives 98.5/255 in each channel.
			renderer.material.color = Color.Lerp (skyTreeStrColor, skyTreeEndColor, fBlend);
		}
	}

	private void SetBlend( float  fBlend )
	{
		if (null == m_WorldSkyBox)
		{
			return;
		}

		for (int i = 0; i < m_WorldSkyBox.renderer.sharedMaterials.Length; ++i )
		{
			// Writes the blend to every slot without changing which material set is active.
			m_WorldSkyBox.renderer.materials[i].SetFloat("_Blend",  fBlend  );
		}
	}

	public void SetDayLight( DAY_LIGHT_STATE  dlState )
	{
		// A repeated state does nothing, so calling again does not restart a running fade.
		if ( dlState == m_State ) 
		{
			return;
		}

		if( null == m_WorldSkyBox )
		{
			m_WorldSkyBox		=	GameObject.Find( "WORLD_SKY_BOX" );

			if (null != m_WorldSkyBox)
			{
				BStadiumAdTBL table = GlobalData.GetTable(TBL_NAME.eTN_STADIUM_AD_TBL) as BStadiumAdTBL;
				BStadiumAd info = null;
				// The table key is "stadium" plus the ground name; a missed lookup counts as a
				// failed build.
				if ( table.FindFromTBL("stadium" + GlobalData.g_groundFileName, out info) == false
					|| BuildWorldSkyBox( m_WorldSkyBox, info.m_StadiumSkyBox_Mat) == false )
				{
					// Clearing the reference makes the next call retry the search and the build.
					m_WorldSkyBox = null;
					return;
				}
			}
		}

		// Both light ray objects and the lens flare are required: if one is missing, the method
		// returns before m_State changes, so the next call retries. The tree is optional.
		if( null == m_StadiumLightRay_ON )
		{
			m_StadiumLightRay_ON	=	GameObject.Find( "LIGHT_RAY_ON" );
			
			if( null == m_StadiumLightRay_ON )
			{
				Debug.LogError( "LIGHT_RAY ON를 찾을수 없음^^" );
				return;
			}
		}

		if( null == m_StadiumLightRay_OFF )
		{
			m_StadiumLightRay_OFF	=	GameObject.Find( "LIGHT_RAY_OFF" );
			
			if( null == m_StadiumLightRay_OFF )
			{
				Debug.LogError( "LIGHT_RAY OFF를 찾을수 없음^^" );
				return;
			}
		}

		if( null == m_WorldTree )
		{
			m_WorldTree	= GameObject.Find( "WORLD_SKY_TREE" );
			if( null == m_WorldTree )
			{
				Debug.LogWarning( "WORLD_SKY_TREE 를 찾을수 없음^^" );
			}
		}
		
		if( null == m_LensFlare )
		{
			m_LensFlare	=	GameObject.Find( "LENS_FLARE" );

			if( null == m_LensFlare )
			{
				Debug.LogError( "LENS_FLARE를 찾을수 없음^^" );
				return;
			}
		}




		// Any other state changes nothing here, but it is still stored as the current state.
		switch( dlState )
		{
		case DAY_LIGHT_STATE.eDLS_NOON:
			// Noon shows set 1 at a blend of 0 with no fade, and the tree colour is applied at
			// once.
			SetMaterialList1( 0.0f );
			m_Timer.Active = false;
			
			if( null != m_StadiumLightRay_OFF )
				m_StadiumLightRay_OFF.SetActive( true );
			if( null != m_StadiumLightRay_ON )
				m_StadiumLightRay_ON.SetActive( false );
			
			Color offcolor = new Color(150.0f/255.0f, 150.0f/255.0f,  150.0f/255.0f,1);
			ApplySkyTree(offcolor, true);
			Debug.LogWarning( " SetDayLight : " + dlState );
			
			m_LensFlare.SetActive( true );
			break;
			
		case DAY_LIGHT_STATE.eDLS_SUNSET:
			// The 1.0 written here is replaced on the next Update, which ramps "_Blend" from near
			// 0 up to 1.
			SetMaterialList1( 1.0f );
			m_Timer.Active = true;
			
			if( null != m_StadiumLightRay_OFF )
				m_StadiumLightRay_OFF.SetActive( false );
			if( null != m_StadiumLightRay_ON )
				m_StadiumLightRay_ON.SetActive( true );

			Color noncolor = new Color(141.0f/255.0f, 105.0f/255.0f,  105.0f/255.0f,1);
			ApplySkyTree(noncolor, false);
			Debug.LogWarning( " SetDayLight : " + dlState );
			
			m_LensFlare.SetActive( false );
			break;
			
		case DAY_LIGHT_STATE.eDLS_NIGHT:
			// Night uses set 2 with the same fade as sunset, toward a darker tree colour.
			SetMaterialList2( 1.0f );
			m_Timer.Active = true;
			
			if( null != m_StadiumLightRay_OFF )
				m_StadiumLightRay_OFF.SetActive( false );
			if( null != m_StadiumLightRay_ON )
				m_StadiumLightRay_ON.SetActive( true );
			
			Debug.LogWarning( " SetDayLight : " + dlState );

			Color nightColor = new Color(47.0f/255.0f, 47.0f/255.0f,  47.0f/255.0f,1);
			ApplySkyTree(nightColor, false);

			m_LensFlare.SetActive( false );
			break;
		}
		
		m_State = dlState;
	}

	/// <summary>
	/// Endpoints of the tree colour fade that SetSkyTreeBlend interpolates between.
	/// </summary>
	private Color skyTreeStrColor { get; set; }
	private Color skyTreeEndColor { get; set; }

	void ApplySkyTree(Color color, bool isForce)
	{
		if( null == m_WorldTree )
		{
			m_WorldTree	= GameObject.Find( "WORLD_SKY_TREE" );
			if( null == m_WorldTree )
			{
				return;
			}
		}
		
		MeshRenderer renderer = m_WorldTree.GetComponent<MeshRenderer>();
		if( renderer != null  )
		{
			// A forced colour sets both endpoints equal, which turns the fade off; otherwise the
			// fade starts from the tree's current colour.
			if (isForce)
			{
				skyTreeStrColor = color;
				skyTreeEndColor = color;
				renderer.material.color = color;	
			}
			else 
			{
				skyTreeStrColor = renderer.material.color;
				skyTreeEndColor = color;
			}
		}
	}

	
	void Update()
	{
		if( m_Timer.Active == false )
			return;

		m_Timer.Time += Time.deltaTime;
		
		// With a fade time of 1.0 and 0.25 seconds elapsed, the ratio is 0.25. Once the time
		// passes the fade length, the timer stops and values stop changing.
		if( m_Timer.Time <= m_fCrossfadeTime )
		{
			float fratio = m_Timer.Time / m_fCrossfadeTime;
			SetBlend( fratio );
			SetSkyTreeBlend (fratio);
		}
		else
		{
			m_Timer.Active = false;
		}
	}

}
