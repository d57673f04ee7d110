/*
 * Turns touches on an on-screen circular pad into one of eight directions or none, moves a stick
 * texture to follow the finger, and reports press, release and direction changes through optional
 * callbacks. Update must be called every frame. It polls touches, and each touch inside the
 * backboard circle raises press on Began, moves the stick and updates the direction on Moved, and
 * raises release on Ended or Canceled. Releasing recenters the stick, which resets the direction
 * to none. AttachStick must supply both textures before the first Update.
 */
using UnityEngine;

public class RJoyStick {

	public GUITexture	m_BackBoard;
	public GUITexture	m_Stick;
	/// <summary>
	/// When set, stick movement and direction updates are skipped, while press and release still
	/// fire.
	/// </summary>
	public	bool		m_bMoveLock;
	
	private	bool m_bPress;
	private RSTICK_DIRECTION m_currentDir = RSTICK_DIRECTION.eRSD_NONE;
	
	public	delegate	void	JoystickEvent( RJoyStick stick );
	private JoystickEvent 	m_PressEvent;
	private JoystickEvent	m_ReleaseEvent;
	private JoystickEvent	m_SelectChangeEvent;

	protected int[]	activePointers;
	private int		numTouches;

	public	RJoyStick()
	{
		numTouches = 5;
		activePointers = new int[numTouches];
	}
	
	~RJoyStick()
	{
	}
	
	/// <summary>
	/// The change callback fires only when the direction actually differs, so repeated moves within
	/// one sector raise it once.
	/// </summary>
	private	void	SetDirection(RSTICK_DIRECTION stickDirection)
	{
		if (m_currentDir != stickDirection)
		{
			m_currentDir = stickDirection;
		
			if( m_SelectChangeEvent != null )
				m_SelectChangeEvent(this);
		}	
	}
	
	public	RSTICK_DIRECTION	GetDirection()
	{
		return m_currentDir;
	}
		
	public	void	AttachStick(GUITexture backBoard,GUITexture stick)
	{
		m_BackBoard = backBoard;
		m_Stick = stick;
	}
	
	public	void	SetInputPressDelegate( JoystickEvent stickEvent)
	{
		m_PressEvent = stickEvent;
	}
	
	public	void	SetInputReleaseDelegate( JoystickEvent stickEvent)
	{
		m_ReleaseEvent = stickEvent;
	}
	
	public	void	SetInputSelectChangeDelegate( JoystickEvent stickEvent)
	{
		m_SelectChangeEvent = stickEvent;
	}
		
	/// <summary>
	/// Uses strict comparisons, so a point exactly on the rectangle edge counts as outside.
	/// </summary>
	private	bool	CheckStickOnMouse( GUITexture sticBack)
	{	// 사각형으로 처리됨.
		Vector2 temppos = new Vector2(sticBack.pixelInset.x, sticBack.pixelInset.y );
		Vector2 temppos1 = new Vector2(sticBack.pixelInset.x + sticBack.pixelInset.width, sticBack.pixelInset.y + sticBack.pixelInset.height );
		
		Vector2	temppos2 = new Vector2( Input.mousePosition.x, Input.mousePosition.y);
		
		if(temppos.x < temppos2.x && temppos.y < temppos2.y && temppos1.x > temppos2.x && temppos1.y > temppos2.y)
		{
			return true;
		}
		return	false;
	}
	
	/// <summary>
	/// Uses half the rect width as the radius around the rect centre, so height does not affect the
	/// hit area, and a point exactly on the circle counts as inside.
	/// </summary>
	private bool CheckStickOnMousebyCircle( Rect sticBack, Vector2 Pos)
	{
		Vector2 temppos = new Vector2(sticBack.x, sticBack.y );
		float x = temppos.x + sticBack.width * 0.5f;
		float y = temppos.y + sticBack.height * 0.5f;
		
		float dist = Vector2.Distance( new Vector2( x, y ), new Vector2 (Pos.x, Pos.y ) );
		if(dist> sticBack.width*0.5f)
		{
			return false;
		}
		return true;
	}
	
	private	void	AdjustStickPos(Vector2 pos)
	{
		Rect tempRect = m_Stick.pixelInset;
		tempRect.x = pos.x - tempRect.width*0.5f;
		tempRect.y = pos.y - tempRect.height*0.5f;
		m_Stick.pixelInset = tempRect;
	}
	
	private	void	AdjustStickRest()
	{
		float x = m_BackBoard.pixelInset.x + (m_BackBoard.pixelInset.width * 0.5f);
		float y = m_BackBoard.pixelInset.y + (m_BackBoard.pixelInset.height * 0.5f);
		AdjustStickPos(new Vector2 (x, y ));
		SetDirection(RSTICK_DIRECTION.eRSD_NONE);
	}
	
	private	void	OnPress()
	{
		if( m_PressEvent != null )
			m_PressEvent(this);
	}
	
	private	void	OnRelease()
	{
		if( m_ReleaseEvent != null )
			m_ReleaseEvent(this);
		
		AdjustStickRest();
	}
	
	/// <summary>
	/// Returns 0 to 360 degrees counterclockwise from the positive x axis; Vector2.Angle alone
	/// gives 0 to 180, and the cross product's z equals minus the offset's y, so a point below the
	/// centre flips to 360 minus the angle, e.g. straight down gives 360 - 90 = 270.
	/// </summary>
	private	float	Vector2Angle( Vector2 pos1, Vector2 pos2)
	{
		Vector2		newpos = pos2 - pos1;
		Vector2     unitpos = new Vector2( 1, 0);
		
		float angle = Vector2.Angle(newpos, unitpos);
		
		Vector3	dotpos = Vector3.Cross(newpos, unitpos);
		
		if(dotpos.z > 0)	angle = 360 - angle;
		
		return angle;
	}
	
	private	void	OnStickPosUpdate(Vector2 mousePos)
	{
		if(m_bMoveLock)
			return;
		
		Vector2	start = new Vector2(m_BackBoard.pixelInset.x, m_BackBoard.pixelInset.y );
		float width = m_BackBoard.pixelInset.width * 0.5f;
		float height = m_BackBoard.pixelInset.height * 0.5f;
		
		width = start.x + width;
		height = start.y + height;
		
		Vector2 startCenter = new Vector2( width, height);
		float angle = Vector2Angle(startCenter, mousePos);
		
		AdjustStickPos(mousePos);
		
		// Offsets up to 2.5% of the backboard width count as centred, so a 200-pixel board has a
		// 5-pixel dead zone.
		float dist = Vector2.Distance(startCenter, mousePos);
		if( dist > m_BackBoard.pixelInset.width*0.025f)
		{
			// Eight 45-degree sectors are centred on 0, 45 and so on up to 315; the right sector
			// wraps around 0, hence the or test, and 30 degrees falls in right-up.
			if( angle > 337.5f || angle < 22.5f)
			{
				SetDirection(RSTICK_DIRECTION.eRSD_RIGHT);		// Change to eRSD_RIGHT
			}
			else if( angle >= 22.5f && angle < 67.5f)
			{
				SetDirection(RSTICK_DIRECTION.eRSD_RIGHT_UP);	// Change to eRSD_RIGHT_UP
			}
			else if( angle >= 67.5f && angle < 112.5f)
			{
				SetDirection(RSTICK_DIRECTION.eRSD_UP);			// Change to eRSD_UP
			}
			else if( angle >= 112.5f && angle < 157.5f)
			{
				SetDirection(RSTICK_DIRECTION.eRSD_LEFT_UP);	// Change to eRSD_LEFT_UP
			}
			else if( angle >= 157.5f && angle < 202.5f)
			{
				SetDirection(RSTICK_DIRECTION.eRSD_LEFT);		// Change to eRSD_LEFT
			}
			else if( angle >= 202.5f && angle < 247.5f)
			{
				SetDirection(RSTICK_DIRECTION.eRSD_LEFT_DOWN);	// Change to eRSD_LEFT_DOWN
			}
			else if( angle >= 247.5f && angle < 292.5f)
			{
				SetDirection(RSTICK_DIRECTION.eRSD_DOWN);		// Change to eRSD_DOWN
			}
			else if( angle >= 292.5f && angle < 337.5f)
			{
				SetDirection(RSTICK_DIRECTION.eRSD_RIGHT_DOWN);	// Change to eRSD_RIGHT_DOWN
			}
		}
		else
		{
			SetDirection(RSTICK_DIRECTION.eRSD_NONE);
		}
	}
	
	protected void PollTouchpad()
	{
		// At most numTouches (five) touches are examined per frame.
		int touchPads = Mathf.Min(numTouches, Input.touchCount);
		
		bool bTouchinStick = false;
		
		for(int i = 0; i < touchPads; i++)
		{
			Touch touch = Input.GetTouch(i);
			if(CheckStickOnMousebyCircle(m_BackBoard.pixelInset, touch.position))
			{
				switch( touch.phase )
				{
				case TouchPhase.Moved:
					OnStickPosUpdate(touch.position);
					break;
				case TouchPhase.Began:
					OnPress();
					m_bPress = true;
					break;
				case TouchPhase.Canceled:
				case TouchPhase.Ended:
					m_bPress = false;
					OnRelease();
					break;
					
				}
				
				bTouchinStick = true;
			}
		}
		
		// If a press was active but no touch is inside the circle this frame, for example because
		// the finger slid out, release is raised once here.
		if(!bTouchinStick)
		{
			if(m_bPress)
			{
				m_bPress = false;
				OnRelease();
			}
		}
	}
		
	private	void		PollMouse()
	{
		if (Input.GetMouseButton(0))
		{
			Vector2 temppos = new Vector2( Input.mousePosition.x, Input.mousePosition.y);
			if(CheckStickOnMousebyCircle( m_BackBoard.pixelInset, temppos) == true)
			{	// Input.mouse is in range of stickback
				if (!m_bPress)
				{
					m_bPress = true;
					OnPress();
				}
	
				OnStickPosUpdate(temppos);
			}
		}
		else
		{
			if (m_bPress)
			{
				m_bPress = false;
				OnRelease();
			}
		}
	}
	
	/// <summary>
	/// Only touch input is polled here.
	/// </summary>
	public	void	Update()
	{
		PollTouchpad();
	}
}
