/*
 * Turns this object each frame to face the target's position plus a delta and an offset. It can
 * hold the aim height at the target's Y as captured by SetTarget. SetLookatOff starts a short
 * timer, after which the component disables itself and can set the pitch to a given angle.
 */
using UnityEngine;

public class CameraLookAt : MonoBehaviour
{
	public GameObject m_Target;

	public Vector3 m_v3Offset = Vector3.zero;
	Vector3 m_v3Delta = Vector3.zero;
	float m_fLockY = 0.0f;
	public bool m_bAxisYPosLock = false;

	bool 		m_bEndLookatOff = false;
	float		m_fLookatOffTick = 0.0f;
	float		m_fAfterLookatOffXPos = -1.0f;

	/// 현재 Target Object 설정
	public void SetTarget( GameObject targetObj, bool bAxisYPosLock = false )
	{ 
		m_bAxisYPosLock = bAxisYPosLock;
		m_Target = targetObj;
		// The locked height is captured once here, so later vertical movement of the target is
		// ignored while the lock is on.
		if( true == bAxisYPosLock && null != m_Target )
		{
			m_fLockY = m_Target.transform.position.y;
		}
		m_bEndLookatOff = false;
	}

	public void SetLookatOff( bool bOff, float fAfterLookatOffXPos = -1.0f )
	{
		m_bEndLookatOff = bOff;
		m_fLookatOffTick = 0.0f;
		m_fAfterLookatOffXPos = fAfterLookatOffXPos;
	}

	public void SetDeltaPos(Vector3  v3Delta)
	{
		m_v3Delta = v3Delta;
	}

	void Update ()
	{
		if( m_Target != null )
		{
			Vector3 v_targetPos = m_Target.transform.position;    
			v_targetPos += m_v3Delta;
			if( m_bAxisYPosLock == false )
			{
				transform.LookAt( v_targetPos + m_v3Offset ); 
			}
			else
			{
				transform.LookAt( new Vector3( v_targetPos.x + m_v3Offset.x, m_fLockY + m_v3Offset.y, v_targetPos.z + m_v3Offset.z ) );
			}
		}

		if( m_bEndLookatOff == true )
		{
			// At timeScale 1 and 60 fps, the tick passes 0.2 after about 13 frames.
			m_fLookatOffTick += Time.deltaTime * Time.timeScale;
			if( m_fLookatOffTick > 0.2f )
			{
				m_bEndLookatOff = false;
				m_fLookatOffTick = 0.0f;
				// The component ends up disabled, so Update stops running until something enables
				// it again.
				enabled = true;
				enabled = false;
				// -1 means no pitch override. Any other value replaces only the X Euler angle.
				if( m_fAfterLookatOffXPos != -1.0f )
				{
					Vector3 v3Angle = transform.rotation.eulerAngles;
					v3Angle.x = m_fAfterLookatOffXPos;
					transform.rotation = Quaternion.Euler( v3Angle );
				}
			}
		}
	}
	
	void OnDrawGizmos()
	{
	}
}
