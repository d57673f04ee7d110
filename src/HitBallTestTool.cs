/*
 * Stand-alone tuning tool for hit balls. Start creates the ball cache, finds the main camera and a
 * ball-position marker, loads the first of seven stadium prefabs from Resources, and builds a
 * translucent label background. OnGUI buttons switch stadiums, adjust the three hit values, fire a
 * ball or quit, and the labels show the current settings. Each frame, Update aims the camera at
 * the active ball and narrows its field of view as the ball travels past z = 38. With no ball, it
 * resets the aim and FOV.
 */
using UnityEngine;

public class HitBallTestTool : MonoBehaviour
{		
	public GameObject m_BoxPlayer;
	
	private GameObject[] m_PlayerList;
	
	public float m_fLHValue;
	
	public float m_fLRValue;
	
	public float m_fHitForce;


	public uint m_FormationUID = 400001;
	
	public Vector3 m_v3HitPos = Vector3.zero;

	public GameObject m_MainCamera;
	public GameObject m_BallPosIndicator;
	public GameObject m_StadiumObject;

	public bool m_bLeft = false;
	public bool m_bAction = false;
	
	private Quaternion m_StartRot = Quaternion.identity;
	private Quaternion m_MiddleRot = Quaternion.identity;
	private Quaternion m_EndRot = Quaternion.identity;
	public float m_fRotAngle = 0.0f;
	private CustomTimer m_Timer = new CustomTimer();


	string[] m_StadiumFileName;

	/// <summary>
	/// Index into m_StadiumFileName, clamped to 0..6 by the +/- buttons; it starts at 0.
	/// </summary>
	int m_StatiumIndex;

	/// <summary>
	/// Static so the GUIStyle built in OnGUI can reach it; Start rebuilds it.
	/// </summary>
	private static Texture2D m_Texture2D = null;
 	// Use this for initialization
	void Start ()
	{		
		m_PlayerList = new GameObject[9];

		GlobalData.CreateBallCacheManager();

		m_MainCamera = GameObject.Find("Main Camera");
		m_BallPosIndicator = GameObject.Find("BallPos");
		// The clamp bounds in IncStadiumIndex and DecStadiumIndex assume exactly seven names.
		m_StadiumFileName = new string[7];
		

		m_StadiumFileName[0] = "stadium_hanbat";
		m_StadiumFileName[1] = "stadium_jamsil";
		m_StadiumFileName[2] = "stadium_mokdong";
		m_StadiumFileName[3] = "stadium_mudeng";
		m_StadiumFileName[4] = "stadium_munhak";  
		m_StadiumFileName[5] = "stadium_sajik";  
		m_StadiumFileName[6] = "stadium_simin";  


		string szStadium = "Stadium/" + m_StadiumFileName[m_StatiumIndex];
		// Loads "Stadium/<name>" from a Resources folder and keeps the copy so a later switch can
		// destroy it.
		m_StadiumObject = Instantiate(Resources.Load(szStadium)) as GameObject;
		
		// A 600 by 1 half-transparent black texture, stretched by GUI as the label background.
		m_Texture2D = MakeTex(600,1,new Color(0,0,0,0.5f));
	}

	/// <summary>
	/// Fills all width*height pixels with one colour; Apply pushes the pixels to the texture before
	/// use.
	/// </summary>
	static private Texture2D MakeTex( int width, int height, Color col )
	{
		Color[] tmp = new Color[width * height];
		for (int i = 0; i < tmp.Length;++i )
		{
			tmp[i] = col;
		}
		
		Texture2D result = new Texture2D(width,height);
		result.SetPixels(tmp);
		result.Apply();
		return result;
	}



	void IncStadiumIndex()
	{
		m_StatiumIndex++;
		// At the last stadium, pressing + again reloads the same one.
		if ( m_StatiumIndex > 6 )
		{
			m_StatiumIndex = 6;
		}
		
	}

	void DecStadiumIndex()
	{
		m_StatiumIndex--;
		if ( m_StatiumIndex < 0 )
		{
			m_StatiumIndex = 0;
		}		
	}

	private void DestoryPlayer()
	{

		foreach ( GameObject go in m_PlayerList)
		{
			if ( go != null )
			{
				GameObject.Destroy(go);
			}
		}	
	}

 
	void OnHit()
	{
		GlobalData.DestroyAllBall();
		GlobalData.MakeSMBall(m_v3HitPos,m_fLHValue,m_fLRValue,m_fHitForce,null);
	}

	/// <summary>
	/// Raises the second angle by 360 when it is not larger, e.g. (350, 10) becomes (350, 370).
	/// </summary>
	private void ChangeAngle( float fAngle1, float fAngle2, out float f1, out float f2 )
	{
		if (fAngle1 < fAngle2)
		{
			f1 = fAngle1;
			f2 = fAngle2;
		}
		else
		{
			f1 = fAngle1;
			f2 = fAngle2 + 360.0f;
		}
	}
		
	/// <summary>
	/// Halfway yaw on the upward span, or that yaw plus 180 when bLeft is false.
	/// </summary>
	private void CalcMidRotPosition( Quaternion qStart, Quaternion qEnd, bool bLeft )
	{

		float fA1 = qStart.eulerAngles.y;
		float fA2 = qEnd.eulerAngles.y;
		
		float fLeft = 0.0f;
		float fRight = 0.0f;
		
		ChangeAngle(fA1,fA2, out fLeft, out fRight);
		
		if ( bLeft == true )
		{

			float fA = (fRight - fLeft) * 0.5f;
			fA2 = fLeft + fA;
		}
		else
		{
			float fA = (fRight - fLeft) * 0.5f;
			fA2 = fLeft + fA + 180.0f;			
		}

		Vector3 v3StartPosition = new Vector3(0.0f,0.0f,1.0f);

	}



	void OnFindNear()
	{
		BallPhysics3 BallPhysic = GlobalData.GetBallPhysic();

		GameObject go = GameObject.Find(AIDEF_PLAYER_ROLE2.eADPR_SBMAN.ToString());
 

		float fTime = 0.0f;
		Vector3 v3Result = Vector3.zero;
 

		// Needs a player object named after the SBMAN role and an object named "Sphere" in the
		// scene.
		if ( PhysicsUtil.GetNearestPosition(BallPhysic,go.transform.position, out v3Result, out fTime) )
		{
			GameObject.Find("Sphere").transform.position = v3Result;
			
			Vector3 v3Calc = BallPhysic.GetPosition(fTime);

			Debug.Log("Ball ReachTime = " + fTime + " , CalcPos = " + v3Result + ", BallPos = " + v3Calc);
		}
	}

	void Update () 
	{
		BallPhysics3 physics =  GlobalData.GetBallPhysic();
		if( physics != null)
		{
			Vector3 v = physics.transform.position;
			// The camera aims at the ball every frame, even before it passes z = 38.
			m_MainCamera.transform.LookAt(v);
			
			if( v.z > 38f )
			{
				// Zoom is based on distance from (0,0,38) plus 38. Ball at (0,0,70): 32 + 38 = 70,
				// rate 70/130 ≈ 0.54, FOV ≈ 40 - 36.3 * 0.54 ≈ 20.4. Lerp clamps the rate, so past
				// 130 the FOV stays at 3.7.
				float oDistance = Vector3.Distance(new Vector3(0f,0f,38f), v); // origin distance
				float fOrigin = 38f; 
				float fDistance = oDistance + fOrigin;
				float fRate = fDistance/(102.0f+28.0f); // max mDistance
				m_MainCamera.camera.fieldOfView = Mathf.Lerp( 40.0f, 3.7f, fRate );
				
				// The marker follows the ball at height 0.2, only while the ball is beyond z = 38.
				m_BallPosIndicator.transform.position = new Vector3(v.x,0.2f,v.z);
			}
		}
		else
		{
			// With no ball, the camera returns to the default aim point and FOV.
			Vector3 lookat = new Vector3(0f,0f,38f); 
			m_MainCamera.transform.LookAt(lookat);
			m_MainCamera.camera.fieldOfView = 40.0f;
		}
		
	}
	
	void OnGUI()
	{
		int nLeftPos = 10;
		
		GUIStyle style = new GUIStyle();
		// The style is rebuilt on every OnGUI call around the shared static texture.
		style.normal.background = HitBallTestTool.m_Texture2D;
		style.normal.textColor = Color.white;
		
		

		if ( GUI.Button ( new Rect( Screen.width - 120, 20, 100, 30) ,"HIT" ) )
		{
			GlobalData.DestroyAllBall();
			OnHit();
		}
		if ( GUI.Button ( new Rect( nLeftPos, 20, 100, 30) ,"STADIUM-" ) )
		{
			// Destroys the current stadium, then loads the one at the clamped new index.
			DecStadiumIndex();
			GameObject.Destroy(m_StadiumObject);
			m_StadiumObject = null;
			string szStadium = "Stadium/" + m_StadiumFileName[m_StatiumIndex];
			m_StadiumObject = Instantiate(Resources.Load(szStadium)) as GameObject;
		}
		
		if ( GUI.Button ( new Rect( nLeftPos + 110, 20, 100, 30) ,"STADIUM+" ) )
		{
			IncStadiumIndex();
			GameObject.Destroy(m_StadiumObject);
			m_StadiumObject = null;
			string szStadium = "Stadium/" + m_StadiumFileName[m_StatiumIndex];
			m_StadiumObject = Instantiate(Resources.Load(szStadium)) as GameObject;
		}

		GUI.Label( new Rect( nLeftPos + 240, 20, 300, 30) ,"STADIUM = " + m_StadiumFileName[m_StatiumIndex], style); 

		 
		// Steps are LH ±1, LR ±5 and hit force ±10; the next HIT reads these values.
		if ( GUI.Button ( new Rect( nLeftPos, 60, 100, 30) ,"LHValue+" ) )
		{
			m_fLHValue+=1;
		}

		if ( GUI.Button ( new Rect( nLeftPos + 110, 60, 100, 30) ,"LHValue-" ) )
		{
			m_fLHValue-=1;
		}
		
		GUI.Label( new Rect( nLeftPos + 240, 60, 300, 30) ,"LHValue = " + m_fLHValue, style); 
 
		if ( GUI.Button ( new Rect( nLeftPos, 110, 100, 30) ,"LRValue+" ) )
		{
			m_fLRValue+=5;
		}

		if ( GUI.Button ( new Rect( nLeftPos + 110, 110, 100, 30) ,"LRValue-" ) )
		{
			m_fLRValue-=5;
		}
		
		GUI.Label( new Rect( nLeftPos + 240, 110, 300, 30) ,"LRValue = " + m_fLRValue, style); 
 
		if ( GUI.Button ( new Rect( nLeftPos, 150, 100, 30) ,"HitValue+" ) )
		{
			m_fHitForce+=10;
		}

		if ( GUI.Button ( new Rect( nLeftPos + 110, 150, 100, 30) ,"HitValue-" ) )
		{
			m_fHitForce-=10;
		}
		
		GUI.Label( new Rect( nLeftPos + 240, 150, 300, 30) ,"HitValue = " + m_fHitForce, style); 
 
		if ( GUI.Button ( new Rect( nLeftPos, 400, 100, 30) ,"Quit" ) )
		{
			// Application.Quit has no effect in the editor, only in a built player.
			Application.Quit();
		}
		
	}
}
