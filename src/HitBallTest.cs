/*
 * Test scene controller driven by OnGUI buttons. Start caches the level manager, hands the main
 * camera to GlobalData as the LOD object, creates the ball cache, allocates nine player slots and
 * finds the StartLook, EndLook and TestPlayer objects. CREATE_PLAYER rebuilds nine box players at
 * formation positions and names each after its role. FIND NEAR then looks up one of those players
 * by that name and places a "Sphere" marker at the nearest point on the ball path. HIT, TURN and
 * LOOK fire a ball or turn the test player, and Update blends the player's rotation over 0.5 s
 * while m_Timer is active.
 */
using UnityEngine;

public class HitBallTest : MonoBehaviourExtend
{
	[HideInInspector]
	public s_LevelManager LEVEL_MANAGER; 
	
	public GameObject m_BoxPlayer;
	private GameObject[] m_PlayerList;
	public float m_fLHValue;
	public float m_fLRValue;
	public float m_fHitForce;
	
	/// <summary>
	/// Formation ID passed to FindDefShiftData when players are created.
	/// </summary>
	public uint m_FormationUID = 400001;
	
	public Vector3 m_v3HitPos = Vector3.zero;

	public GameObject m_StartLook;
	public GameObject m_EndLook;
	public GameObject m_TestPlayer;
	public bool m_bLeft = false;
	public bool m_bAction = false;
	
	private Quaternion m_StartRot = Quaternion.identity;
	private Quaternion m_MiddleRot = Quaternion.identity;
	private Quaternion m_EndRot = Quaternion.identity;
	public float m_fRotAngle = 0.0f;
	/// <summary>
	/// While Active, Update drives a 0.5 s rotation blend from m_StartRot to m_EndRot.
	/// </summary>
	private CustomTimer m_Timer = new CustomTimer();

	public override int GetClassType()
	{
		return (int)GAMEOBJECT_TYPE.GOT_TEST;
	}
	
	public override void RJoystickOnPress(RJoyStick stick)
	{
	}

	public override void RJoyStickOnRelease(RJoyStick stick)
	{

	}

	public override void RJoyStickOnChange(RJoyStick stick)
	{
	}

	public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go)
	{

	}
	
 	// Use this for initialization
	void Start ()
	{		
		AttachingLevelManager();
		
		GlobalData.SetLODObject(GameObject.Find("Main Camera"));
		
		// One slot per role index 0..8, cast to AIDEF_PLAYER_ROLE2 in CreatePlayer.
		m_PlayerList = new GameObject[9];

		GlobalData.CreateBallCacheManager();
        
		m_StartLook = GameObject.Find("StartLook");
		m_EndLook = GameObject.Find("EndLook");	
		
		m_TestPlayer = GameObject.Find("TestPlayer");	
		
	}

	/// <summary>
	/// Returns true when the manager is already cached or is found by name; otherwise it returns
	/// false and leaves LEVEL_MANAGER null.
	/// </summary>
	private bool AttachingLevelManager()
	{
		if ( LEVEL_MANAGER != null ) return true;
		GameObject	go_level_manager = GameObject.Find("LevelManager");
		if( go_level_manager )	
		{
			LEVEL_MANAGER = go_level_manager.GetComponent<s_LevelManager>();
			return true;
		}
		return false;
	}
 
	/// <summary>
	/// Destroy takes effect at the end of the frame; the array keeps the references until
	/// CreatePlayer overwrites them.
	/// </summary>
	private void DestoryPlayer()
	{

		for (int i = 0; i < 9; ++i )
		{
			if ( m_PlayerList[i] != null )
			{
				GameObject.Destroy(m_PlayerList[i]);
			}
		}	
	}

	private void CreatePlayer()
	{
		// Clears the previous set first so repeated clicks do not stack players.
		DestoryPlayer();
		
		FormationData FormationData = null;
		
		// FormationData 를 얻지 못했을 경우.
		if ( !LEVEL_MANAGER.m_FormationDataManager.FindDefShiftData(m_FormationUID, out FormationData) ) return;
 
		Vector3 v3Position = Vector3.zero;
 
		for ( int i = 0 ; i < 9 ; ++i )
		{		
			m_PlayerList[i] = Instantiate(m_BoxPlayer ,Vector3.zero, Quaternion.identity) as GameObject;
 
			v3Position = FormationData.GetPosition((AIDEF_PLAYER_ROLE2)i);
			// The height is forced to 0.9 whatever y the formation gives.
			v3Position.y = 0.9f;
			m_PlayerList[i].transform.position = v3Position;
			// Naming each box after its role lets OnFindNear find it with GameObject.Find.
			m_PlayerList[i].name = ((AIDEF_PLAYER_ROLE2)i).ToString();
		}
	}
	
	void OnHit()
	{
		// Removes earlier balls so only the new hit is simulated.
		GlobalData.DestroyAllBall();
		GlobalData.MakeSMBall(m_v3HitPos,m_fLHValue,m_fLRValue,m_fHitForce,null);
	}


	public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion)
	{

	}

	public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion)
	{
		Debug.Log(" motion : " + motion);
	}

	/// <summary>
	/// Returns the pair with the second angle raised by 360 when it is not larger, so the span runs
	/// upward: (350, 10) becomes (350, 370).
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
	/// Finds the yaw halfway between start and end along the upward span, or the opposite heading
	/// when bLeft is false: for 350 and 10 the midpoint is 360, and the other side is 540.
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

	private void OnTurn()
	{
		// Facing the start point first gives the Rotator a known starting heading.
		m_TestPlayer.transform.LookAt(m_StartLook.transform.position);
		

		Rotator cRotator = m_TestPlayer.GetComponent<Rotator>();
		cRotator.SetSpeed(1.0f);
		// Turns toward the end point at speed 1, with m_bLeft choosing the turn direction.
		cRotator.LookAt(m_StartLook.transform.position,m_EndLook.transform.position, m_bLeft);
	}

	// Update is called once per frame
	void Update () 
	{
		if ( !m_Timer.Active ) return;

		m_Timer.Time += Time.deltaTime;


		float fRatio = 1.0f;
		
		if ( m_Timer.Time < 0.5f )
		{
			// Linear ratio over 0.5 s: at 0.25 s the rotation is halfway between start and end.
			fRatio = m_Timer.Time / 0.5f;
			m_TestPlayer.transform.rotation = Quaternion.Lerp(m_StartRot, m_EndRot, fRatio); 
		}
		else
		{
			// Snaps to the exact end rotation and stops the timer so later frames do nothing.
			m_TestPlayer.transform.rotation = m_EndRot;
			m_Timer.Active = false;
		}
	}
	
	
	void OnLook()
	{
		m_TestPlayer.transform.LookAt(m_StartLook.transform.position);
	}
	
	void OnFindNear()
	{
		BallPhysics3 BallPhysic = GlobalData.GetBallPhysic();

		// Works only after CREATE_PLAYER has named the boxes and a ball has been hit.
		GameObject go = GameObject.Find(AIDEF_PLAYER_ROLE2.eADPR_SBMAN.ToString());
 

		float fTime = 0.0f;
		Vector3 v3Result = Vector3.zero;
 

		// When a nearest point exists, moves the marker there and logs it beside the ball position
		// computed for the same time, so the two can be compared.
		if ( PhysicsUtil.GetNearestPosition(BallPhysic,go.transform.position, out v3Result, out fTime) )
		{
			GameObject.Find("Sphere").transform.position = v3Result;
			
			Vector3 v3Calc = BallPhysic.GetPosition(fTime);

			Debug.Log("Ball ReachTime = " + fTime + " , CalcPos = " + v3Result + ", BallPos = " + v3Calc);
		}
	}
 
	void OnGUI()
	{
		int nLeftPos = 10;
		

		// Buttons are 200 by 30, stacked at y = 10, 50, 90, 130 and 170.
		if ( GUI.Button ( new Rect( nLeftPos, 10, 200, 30) ,"CREATE_PLAYER" ) )
		{
			CreatePlayer();
		}

		if ( GUI.Button ( new Rect( nLeftPos, 10 * 5, 200, 30) ,"HIT" ) )
		{
			OnHit();
		}


		if ( GUI.Button ( new Rect( nLeftPos, 10 * 9, 200, 30) ,"TURN" ) )
		{
			OnTurn();
		}

		if ( GUI.Button ( new Rect( nLeftPos, 10 * 13, 200, 30) ,"LOOK" ) )
		{
			OnLook();
		}
		
		if ( GUI.Button ( new Rect( nLeftPos, 10 * 17, 200, 30) ,"FIND NEAR" ) )
		{
			OnFindNear();
		}
		
		
		
		
	}

}
