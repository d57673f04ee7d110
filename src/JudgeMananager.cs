/*
 * Creates and drives the four umpire players: index 0 stands behind home and indices 1 to 3 stand
 * at the bases, each first facing the origin. Initialize must run before any other call, because
 * it fills the array and stores the AIPlayerManager whose base transforms JudgeOut and JudgeSafe
 * use. Those two calls pick a motion, turn the judge toward its base and play a sound through
 * GlobalData's sound manager. Update advances every judge's motion each time the owner calls it.
 */
using UnityEngine;

//=================================================================================
public class JudgeMananager
{
	private AIPlayer[]			m_JudgeList;
	private AIPlayerManager		m_AIPlayerManager;
	public JudgeMananager()
	{
		// Fixed size of four; every loop and index below assumes Initialize has filled all four
		// slots.
		m_JudgeList		= new AIPlayer[4];
	}
	~JudgeMananager()
	{
	}

	public void		Initialize ( AIPlayerManager aiPlayerManager )
	{
		m_AIPlayerManager	= aiPlayerManager;
		m_JudgeList[0]		= GameRule.CreateJudgePlayer ( AIPLAYER_ROLE.eAPR_JUDGE_HOME );
		// These four positions are repeated in ResetPosition, so a change must be made in both
		// places.
		m_JudgeList[0].SetPosition (new Vector3 (  0.0f , 0.0f , -2.5f ));
		m_JudgeList[0].LookAt (Vector3.zero, false);
		m_JudgeList[1]		= GameRule.CreateJudgePlayer ( AIPLAYER_ROLE.eAPR_JUDGE_1ST  );
		m_JudgeList[1].SetPosition (new Vector3 ( 22.05f, 0.0f,  20.72f ));
		m_JudgeList[1].LookAt (Vector3.zero, false);
		m_JudgeList[2]		= GameRule.CreateJudgePlayer ( AIPLAYER_ROLE.eAPR_JUDGE_2ST  );
		m_JudgeList[2].SetPosition (new Vector3 (  3.00f, 0.0f,  41.0f ));
		m_JudgeList[2].LookAt (Vector3.zero, false);
		m_JudgeList[3]		= GameRule.CreateJudgePlayer ( AIPLAYER_ROLE.eAPR_JUDGE_3ST  );
		m_JudgeList[3].SetPosition (new Vector3 (-24.77f, 0.0f, 23.23f ));
		m_JudgeList[3].LookAt (Vector3.zero, false);

	}

	public AIPlayer	GetJudgePlayer ( AIPLAYER_ROLE aiRole )
	{
		switch ( aiRole )
		{
		case AIPLAYER_ROLE.eAPR_JUDGE_HOME:		return m_JudgeList[0];
		case AIPLAYER_ROLE.eAPR_JUDGE_1ST:		return m_JudgeList[1];
		case AIPLAYER_ROLE.eAPR_JUDGE_2ST:		return m_JudgeList[2];
		case AIPLAYER_ROLE.eAPR_JUDGE_3ST:		return m_JudgeList[3];
		}
		// Any role other than the four judge roles yields null.
		return null;
	}
	public void		ApplyPJShadow ()
	{
		SHADOW_OPTION	shOption	= GlobalData.GetLevelManager().m_ShadowOption;
		ApplyShadow ( shOption );
	}
	public void		ApplyShadow ( SHADOW_OPTION shOption )
	{
		// Only the none option disables shadows; any other option has each judge apply its own
		// shadow setup.
		if ( shOption == SHADOW_OPTION.eSHO_NONE )
		{
			foreach ( AIPlayer it in m_JudgeList )
			{
				it.DisableShadow ();
			}
		}			
		else	
		{
			foreach ( AIPlayer it in m_JudgeList )
			{
				it.ApplyPJShadow ();		
			}
		}
	}

	public void		OnHit ()
	{
		// Only the home judge reacts to a hit.
		m_JudgeList[0].PlayAnimation ( PLAYER_MOTION_TYPE.ePMT_J_BASIC );
	}

	public void		JudgeOut ( AIPLAYER_ROLE aiRole , AIPlayer aiOuter )
	{
		switch ( aiRole )
		{
		case AIPLAYER_ROLE.eAPR_JUDGE_HOME:
			float distToHome	= Vector3.Distance ( m_AIPlayerManager.m_BaseHome.transform.position , aiOuter.GetPosition() );
			// More than 3 units from the base plays OUT1, otherwise OUT2: an out 4.2 units away
			// gets OUT1, and one 1.5 units away gets OUT2.
			if ( distToHome > 3.0f )
			{
				m_JudgeList[0].PlayAnimation ( PLAYER_MOTION_TYPE.ePMT_J_OUT1 );
			}
			else
			{
				m_JudgeList[0].PlayAnimation ( PLAYER_MOTION_TYPE.ePMT_J_OUT2 );
			}
			m_JudgeList[0].LookAt ( m_AIPlayerManager.m_BaseHome.transform.position , false );

			// Home uses its own out sound; the three base judges share the plain one.
			GlobalData.GetSoundManager().PlaySound ( GAME_SOUND.eGS_HOMEOUT );
			break;
		case AIPLAYER_ROLE.eAPR_JUDGE_1ST:
			float dist1st		= Vector3.Distance ( m_AIPlayerManager.m_Base1st.transform.position , aiOuter.GetPosition() );
			if ( dist1st > 3.0f )
			{
				m_JudgeList[1].PlayAnimation ( PLAYER_MOTION_TYPE.ePMT_J_OUT1 );
			}
			else
			{
				m_JudgeList[1].PlayAnimation ( PLAYER_MOTION_TYPE.ePMT_J_OUT2 );
			}
			m_JudgeList[1].LookAt (  m_AIPlayerManager.m_Base1st.transform.position , false );

			GlobalData.GetSoundManager().PlaySound ( GAME_SOUND.eGS_OUT );
			break;
		case AIPLAYER_ROLE.eAPR_JUDGE_2ST:
			float dist2st		= Vector3.Distance ( m_AIPlayerManager.m_Base2st.transform.position , aiOuter.GetPosition() );
			if ( dist2st > 3.0f )
			{
				m_JudgeList[2].PlayAnimation ( PLAYER_MOTION_TYPE.ePMT_J_OUT1 );
			}
			else
			{
				m_JudgeList[2].PlayAnimation ( PLAYER_MOTION_TYPE.ePMT_J_OUT2 );
			}

			m_JudgeList[2].LookAt (  m_AIPlayerManager.m_Base2st.transform.position , false );
			GlobalData.GetSoundManager().PlaySound ( GAME_SOUND.eGS_OUT );

			break;
		case AIPLAYER_ROLE.eAPR_JUDGE_3ST:
			float dist3st		= Vector3.Distance ( m_AIPlayerManager.m_Base3st.transform.position , aiOuter.GetPosition() );
			if ( dist3st > 3.0f )
			{
				m_JudgeList[3].PlayAnimation ( PLAYER_MOTION_TYPE.ePMT_J_OUT1 );
			}
			else
			{
				m_JudgeList[3].PlayAnimation ( PLAYER_MOTION_TYPE.ePMT_J_OUT2 );
			}
			m_JudgeList[3].LookAt (  m_AIPlayerManager.m_Base3st.transform.position , false );
			GlobalData.GetSoundManager().PlaySound ( GAME_SOUND.eGS_OUT );

			break;
		}
	}
	public void		JudgeSafe ( AIPLAYER_ROLE aiRole )
	{
		switch ( aiRole )
		{
		case AIPLAYER_ROLE.eAPR_JUDGE_HOME:
			// Random.Range on ints excludes 10 and gives 0 to 9, so values 5 to 9 pick SAFE1 and
			// each motion has even odds; the base cases below use the same split.
			if ( Random.Range ( 0 , 10 ) > 4 )
			{
				m_JudgeList[0].PlayAnimation ( PLAYER_MOTION_TYPE.ePMT_J_SAFE1 );
			}
			else
			{
				m_JudgeList[0].PlayAnimation ( PLAYER_MOTION_TYPE.ePMT_J_SAFE2 );
			}
			m_JudgeList[0].LookAt (  m_AIPlayerManager.m_BaseHome.transform.position , false );
			GlobalData.GetSoundManager().PlaySound ( GAME_SOUND.eGS_HOMESAFE );
			break;
		case AIPLAYER_ROLE.eAPR_JUDGE_1ST:
			if ( Random.Range ( 0 , 10 ) > 4 )
			{
				m_JudgeList[1].PlayAnimation ( PLAYER_MOTION_TYPE.ePMT_J_SAFE1 );
			}
			else
			{
				m_JudgeList[1].PlayAnimation ( PLAYER_MOTION_TYPE.ePMT_J_SAFE2 );
			}
			m_JudgeList[1].LookAt (  m_AIPlayerManager.m_Base1st.transform.position , false );
			GlobalData.GetSoundManager().PlaySound ( GAME_SOUND.eGS_SAFE );
			break;
		case AIPLAYER_ROLE.eAPR_JUDGE_2ST:
			if ( Random.Range ( 0 , 10 ) > 4 )
			{
				m_JudgeList[2].PlayAnimation ( PLAYER_MOTION_TYPE.ePMT_J_SAFE1 );
			}
			else
			{
				m_JudgeList[2].PlayAnimation ( PLAYER_MOTION_TYPE.ePMT_J_SAFE2 );
			}
			m_JudgeList[2].LookAt (  m_AIPlayerManager.m_Base2st.transform.position , false );
			GlobalData.GetSoundManager().PlaySound ( GAME_SOUND.eGS_SAFE );
			break;
		case AIPLAYER_ROLE.eAPR_JUDGE_3ST:
			if ( Random.Range ( 0 , 10 ) > 4 )
			{
				m_JudgeList[3].PlayAnimation ( PLAYER_MOTION_TYPE.ePMT_J_SAFE1 );
			}
			else
			{
				m_JudgeList[3].PlayAnimation ( PLAYER_MOTION_TYPE.ePMT_J_SAFE2 );
			}
			m_JudgeList[3].LookAt (  m_AIPlayerManager.m_Base3st.transform.position , false );
			GlobalData.GetSoundManager().PlaySound ( GAME_SOUND.eGS_SAFE );
			break;
		}
	}
	public void		ResetPosition ()
	{
		// Each judge's root dummy is repositioned before the judge is moved back to its Initialize
		// spot and turned to face the origin.
		m_JudgeList[0].RepositionObjectRootDummy ();
		m_JudgeList[0].SetPosition ( new Vector3 (  0.0f , 0.0f , -2.5f ) );
		m_JudgeList[0].LookAt (Vector3.zero, false);
		m_JudgeList[1].RepositionObjectRootDummy ();
		m_JudgeList[1].SetPosition ( new Vector3 ( 22.05f, 0.0f,  20.72f ) );
		m_JudgeList[1].LookAt (Vector3.zero, false);
		m_JudgeList[2].RepositionObjectRootDummy ();
		m_JudgeList[2].SetPosition ( new Vector3 (  3.00f, 0.0f,  41.0f ) );
		m_JudgeList[2].LookAt (Vector3.zero, false);
		m_JudgeList[3].RepositionObjectRootDummy ();
		m_JudgeList[3].SetPosition ( new Vector3 (-24.77f, 0.0f, 23.23f ) );
		m_JudgeList[3].LookAt (Vector3.zero, false);

	}

	public void		JudgeMotionforAll ( PLAYER_MOTION_TYPE ePMType )
	{
		m_JudgeList[0].PlayAnimation ( ePMType );
		m_JudgeList[1].PlayAnimation ( ePMType );
		m_JudgeList[2].PlayAnimation ( ePMType );
		m_JudgeList[3].PlayAnimation ( ePMType );
	}

	public void		JudgeMotionforBase ( PLAYER_MOTION_TYPE ePMType )
	{
		// Leaves out index 0, so the home judge keeps its current motion.
		m_JudgeList[1].PlayAnimation ( ePMType );
		m_JudgeList[2].PlayAnimation ( ePMType );
		m_JudgeList[3].PlayAnimation ( ePMType );
	}

	public void		RepositionHomeJudge ()
	{
		m_JudgeList[0].RepositionObjectRootDummy ();
		// Moves the home judge 2.5 units toward negative x from its usual spot; ResetPosition puts
		// it back.
		m_JudgeList[0].SetPosition ( new Vector3 (  -2.5f , 0.0f , -2.5f ) );
		m_JudgeList[0].LookAt ( Vector3.zero, false );
	}

	public void			Update()
	{
		// The class isn't a component, so this only runs when the owner calls it; judges are
		// updated in array order.
		for ( int i = 0 ; i < m_JudgeList.Length ; i ++ )
		{
			m_JudgeList[i].UpdateWithMotion();
		}
	}
}
//=================================================================================
