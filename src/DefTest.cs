/*
 * Debug harness for the ball physics. Start registers the scene's LevelManager and creates the
 * ball cache. The F key fires a fixed ball through GlobalData and spawns a second prefab that
 * Update moves along z at a constant rate. Alpha5 logs a box-inside test, and in the editor F5, F6
 * and F7 set the time scale to 0.1, 0.5 and 1. OnGUI shows the distance from the origin to the
 * ball's zero-impact point while a hit ball exists. The joystick, report and motion overrides do
 * nothing here.
 */
using UnityEngine;

public class DefTest : MonoBehaviourExtend
{
	private GameObject m_THBall;
	private float	m_fStartTime;
	private float  m_fSecPerMeter;
	public override int GetClassType()
	{
		return (int)GAMEOBJECT_TYPE.GOT_DEBUG;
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

	public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion)
	{

	}

	public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion)
	{

	}

	// Use this for initialization
	void Start ()
	{
		// Requires an object named "LevelManager" in the scene.
		GlobalData.SetLevelManager(GameObject.Find("LevelManager").GetComponent<s_LevelManager>());		
		GlobalData.CreateBallCacheManager();
	}

	private void OnHit()
	{
		
		Vector3 v3HitPos = new Vector3(0,1.5f,0);
		float fLHValue = 15;
		float fLRValue = 15;
		float fHitForce = 500;
		
		GlobalData.MakeSMBall(v3HitPos,fLHValue,fLRValue,fHitForce,this);

        // This value is only logged and does not feed into anything else.
        float fVelocity = fHitForce * 0.149f;
        Debug.Log("Velocity : " + fVelocity);

		m_fSecPerMeter = 38.88889f;
		
		Debug.Log("fSecPrtMeter : " + m_fSecPerMeter);


		m_THBall = GlobalData.MakeTHPrefab().gameObject;
		m_THBall.transform.position = v3HitPos;
		
		m_THBall.transform.LookAt(new Vector3(0,1.5f,0));
		// Resetting the clock restarts the movement in Update from z = 18.44.
		m_fStartTime = 0f;

	}

	void FixedUpdate()
	{
	}

	// Update is called once per frame
	void Update () 
	{	
		if ( m_THBall != null )
		{
			m_fStartTime += Time.deltaTime;
			// The z position drops linearly with elapsed time: after 0.1 s, z = 18.44 - 38.88889 *
			// 0.1 ≈ 14.55; it keeps decreasing with no stop.
			m_THBall.transform.position = new Vector3(0,1,18.44f - (m_fSecPerMeter * m_fStartTime));
		}
		
		if ( Input.GetKeyUp(KeyCode.Alpha5))
		{			
			Vector2 v2BoxPos = new Vector2(0,0);
			float fSize = 1.0f;
			Vector2 v2CheckPos = new Vector2(0.5f,0);

			// Tests the point (0.5, 0) against a box centred at the origin with size 1 and logs
			// the result.
			bool bInside = GameRule.CheckBoxInside(v2CheckPos,v2BoxPos,fSize);


			Debug.Log(" Check Box Indside : " + bInside);
		}
		
		if ( Input.GetKeyUp(KeyCode.F))
		{			
			OnHit();
		}
			 
		if( Application.isEditor )
		{
			if ( Input.GetKeyUp(KeyCode.F5))
			{
				// Time-scale keys work only in the editor; F7 restores normal speed.
				Time.timeScale = 0.1f;
			}
			 
			if ( Input.GetKeyUp(KeyCode.F6))
			{
				Time.timeScale = 0.5f;
			}
			 
			if ( Input.GetKeyUp(KeyCode.F7))
			{
				Time.timeScale = 1.0f;
			}
		}

		
	}
	
	void OnGUI()
	{
		if ( GlobalData.GetSMHitBall() != null )

		{

			// Read only after a hit ball exists, since the impact position comes from the current
			// ball physics.
			Vector3 vImpact = GlobalData.GetBallPhysic().GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);
	
			string szTest = "Zero Impact : " + Vector3.Distance(Vector3.zero,vImpact);
			
			GUI.Button(new Rect(10,10,200,30),szTest);
		}
		
	}
}
