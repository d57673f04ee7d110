/*
 * Turns its GameObject smoothly to face a point, taking a fixed time for each leg of the turn.
 * LookAt records the start and end rotations and arms the timer. Update then interpolates once per
 * frame until it switches the timer off. A turn wider than 120 degrees is split into two legs
 * through a middle rotation on the side bLeft picks, so the caller chooses the turn direction
 * instead of leaving it to Lerp's shortest path. GetActive reports whether a turn is still
 * running, and SetActive can stop or resume one.
 */
using UnityEngine;

public class Rotator : MonoBehaviour {

    /// <summary>
    /// Angle above which a turn is split into two legs; at or below it, a single Lerp covers the
    /// whole turn.
    /// </summary>
    private const float m_cfTurnAngleLimit = 120.0f;

    enum ROT_SEQ
    {
        eRD_1STMODE = 0,
        eRD_HALFMODE    ,
        eRD_ENDMODE     ,
    };
    ROT_SEQ m_RotSequance;

    /// <summary>
    /// Despite its name, this is the duration in seconds of each leg, so a split turn takes twice
    /// as long and a larger value turns more slowly.
    /// </summary>
    public float m_fSpeed = 0.200f;

    Quaternion  m_qStart   = Quaternion.identity ;
    Quaternion  m_qMiddle  = Quaternion.identity ;
    Quaternion  m_qEnd     = Quaternion.identity ; 

    CustomTimer m_Timer = new CustomTimer();    

    public void SetSpeed( float fSpeed )
    {
        m_fSpeed = fSpeed ;
    }


    public void LookAt( Vector3 v3Pos , bool bLeft)
    {        
        // The turn starts from the current facing, so calling LookAt again mid-turn continues from
        // wherever the object points now.
        m_qStart = Quaternion.LookRotation( transform.forward ) ;

        Vector3 v3Dir = v3Pos - transform.position ;
        v3Dir.Normalize();

        m_qEnd = Quaternion.LookRotation( v3Dir );

        if( PhysicsUtil.CalcDgreeDiff( m_qStart, m_qEnd ) > m_cfTurnAngleLimit ) 
        {        
            // 절반 
            Vector3 v3Mid = PhysicsUtil.CalcMidRotPosition( m_qStart , m_qEnd , bLeft ) ;

            m_qMiddle = Quaternion.LookRotation( v3Mid ) ;

            m_RotSequance = ROT_SEQ.eRD_HALFMODE ;
        }
        else
        {
            m_RotSequance = ROT_SEQ.eRD_1STMODE ;
        }

        m_Timer.Time = 0.0f ;
        m_Timer.Active = true ;
    }

	/// <summary>
	/// Unlike the overload above, the start rotation faces v3StartPos, so on the first frame the
	/// object can jump to that direction instead of turning from its current facing.
	/// </summary>
	public void LookAt( Vector3 v3StartPos , Vector3 v3EndPos , bool bLeft)
    {        
        Vector3 v3Dir = v3StartPos - transform.position ;
        v3Dir.Normalize();

        m_qStart = Quaternion.LookRotation( v3Dir ) ;

        v3Dir = v3EndPos - transform.position ;
        v3Dir.Normalize();

        m_qEnd = Quaternion.LookRotation( v3Dir );

        if( PhysicsUtil.CalcDgreeDiff( m_qStart, m_qEnd ) > m_cfTurnAngleLimit ) 
        {        
            // 절반 
            Vector3 v3Mid = PhysicsUtil.CalcMidRotPosition( m_qStart , m_qEnd , bLeft ) ;

            m_qMiddle = Quaternion.LookRotation( v3Mid ) ;

            m_RotSequance = ROT_SEQ.eRD_HALFMODE ;
        }
        else
        {
            m_RotSequance = ROT_SEQ.eRD_1STMODE ;
        }

        m_Timer.Time = 0.0f ;
        m_Timer.Active = true ;
    }

	public bool GetActive()
	{
		return m_Timer.Active;
	}

	public void SetActive(bool bActive)
	{
		m_Timer.Active = bActive;
	}


    /// <summary>
    /// The timer drives every leg; the first leg ending re-arms it (setting Active resets the time),
    /// so the second leg starts from zero.
    /// </summary>
    void Update()
    {
        if ( m_Timer.Active == false )
            return ;

        m_Timer.Time += Time.deltaTime ;
        float fRatePer = 1.0f ;

        if( m_RotSequance == ROT_SEQ.eRD_1STMODE )
        {
            if( m_Timer.Time < m_fSpeed )
            {
                // Progress through the leg is linear: with m_fSpeed at 0.2 and 0.05 s elapsed, the
                // rate is 0.25.
                fRatePer = m_Timer.Time / m_fSpeed ;

                transform.rotation = Quaternion.Lerp( m_qStart , m_qEnd , fRatePer ) ;
            }
            else
            {
                // The last frame lands exactly on m_qEnd, even though Time has overshot m_fSpeed.
                transform.rotation = Quaternion.Lerp( m_qStart , m_qEnd , 1.0f) ;
                m_Timer.Active = false ;
            }
        }
        else if( m_RotSequance == ROT_SEQ.eRD_HALFMODE  )
        {
            if( m_Timer.Time < m_fSpeed )
            {
                fRatePer = m_Timer.Time / m_fSpeed ;

                transform.rotation = Quaternion.Lerp( m_qStart , m_qMiddle , fRatePer ) ;
            }
            else
            {
                // Setting Active resets the time, so the end leg runs its full m_fSpeed from the
                // middle rotation.
                transform.rotation = m_qMiddle ;
                m_Timer.Active = true ;
                m_RotSequance = ROT_SEQ.eRD_ENDMODE ;
            }
        }
        else
        {
            if( m_Timer.Time < m_fSpeed )
            {
                fRatePer = m_Timer.Time / m_fSpeed ;

                transform.rotation = Quaternion.Lerp( m_qMiddle , m_qEnd , fRatePer ) ;
            }
            else
            {
                // Snapping to m_qEnd removes whatever fraction the last partial frame left, and
                // turning the timer off stops Update until LookAt arms it again.
                transform.rotation = m_qEnd ;
                m_Timer.Active = false ;
                m_RotSequance = ROT_SEQ.eRD_ENDMODE ;
            }
        }
    }
}
