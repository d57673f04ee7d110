/*
 * Draws a minimap of the ball field and keeps a marker on it for each tracked player. Markers are
 * copies of one template object, kept in a fixed pool that is filled when Initialize runs.
 * AddPlayer, DeletePlayer and ClearAllPlayer move markers between that pool and the active player
 * list. UpdatePosition maps each player's world position onto the map, and UpdatePosition_Small
 * fills three base slots from the current base runners. The defence-formation overlay is shown by
 * ShopFormationMinimap and hidden again after one second, but only while UpdatePosition keeps
 * being called to advance that timer.
 */
using System.Collections.Generic;
using UnityEngine;

#region MinimapItem

/// <summary>
/// Pairs a player with the marker object that shows it; m_AIPlayer is set back to null whenever the
/// marker returns to the pool.
/// </summary>
public class MinimapItem
{
	// 현재 사용하는것만 있음
    public AIPlayer     m_AIPlayer;
    public GameObject   m_MM_BaseGroup;
}

/// <summary>
/// Holds a steal-signal icon and its timer; the constructor creates the timer, so m_StealSignTime
/// is never null after construction.
/// </summary>
public class StealSign
{
    public GameObject   m_StealIcon;			// 도루 신호대기 오브젝트
    public CustomTimer  m_StealSignTime;        // 도루 신호 시간

    public StealSign()
    {
        m_StealSignTime = new CustomTimer();
    }
}
#endregion

public class Minimap : MonoBehaviour
{
	AIPlayerManager     m_AIPlayerManager = null;
    
    //---------------------Minimap
    [SerializeField] private GameObject     MM_Minimap              = null;
    //---------------------Minimap_LOGO
    [SerializeField] private GameObject     MML_Minimap_LGroup      = null;
    [SerializeField] private GameObject     MML_BaseGroup           = null;
    //---------------------Minimap_LOGO_BackGround
    [SerializeField] private GameObject     MML_Minimap_L_BG        = null; 
    //---------------------Minimap_Small
    [SerializeField] private GameObject     MMS_Minimap_Group       = null;
    [SerializeField] private GameObject[]   MMS_Base                = null;
    [SerializeField] private UILabel[]      MM_Base_Name            = null;
    [SerializeField] private UILabel[]      MM_Base_Value           = null;

	// minimap
	private GameObject      m_MinimapGroup			= null;
	private UIButton        m_BaseBackBoard			= null;
	private UIButton        m_BaseRunnerUnit		= null;
	private UIButton        m_BaseRunnerNameTag		= null;

    private List< MinimapItem > m_PlayerList;

    // 수비 Simulation
    private GameObject  m_MM_MinimapNormal              = null;     // 전면나카다
    private GameObject  m_MM_MinimapBunt                = null;     // 전면번트
    private GameObject  m_MM_MinimapInfield             = null;     // 전면내야
    private GameObject  m_MM_MinimapOutfield            = null;     // 전면외야
    private GameObject  m_DefenceFormationGroup         = null;     // 4종의 버튼을 클릭했을 때 미니맵의 변경되는 포지션 정보
    private GameObject  m_Formation1Button              = null;     // 전면나카다
    private GameObject  m_Formation2Button              = null;     // 전면번트
    private GameObject  m_Formation3Button              = null;     // 전면내야
    private GameObject  m_Formation4Button              = null;     // 전면외야
    private GameObject  m_FormationSelectButton         = null;     // 수비형태 변경
    private bool        m_bFormationMap                 = false;
    private float       m_fFormationMapElapsedTime      = 0.0f;

	// 방송 연출
	private GameObject      m_MinimapBroadCastGroup			= null;

    private GameObject      m_MinimapFormationGroup         = null;     // 수비 형태가 바뀔때 미니맵에 포지션 추가 표시

	/// <summary>
	/// Set from the first-base object's world x in Initialize and added to every marker x, so that
	/// map x starts near zero on the third-base side.
	/// </summary>
	private float						m_fHalfWidth = 0.0f;			// 1루 x 위치 (가로 간격의 반)
	private float						m_fXRatio = 0.0f;				// 1루수 포지션 x값 비율
	private float						m_fYRatio = 0.0f;				// 2루수 포지션 z값 비율

	private float						m_BaseWidth = 0;		//미니 1루 헬멧의 가로/세로 사이즈
	private float						m_BaseHeight = 0;		//미니 1루 헬멧의 가로/세로 사이즈
	private float						m_BaseNameTagWidth = 0; //미니 1루 헬멧의 가로/세로 사이즈
	private float						m_BaseNameTagHeight= 0; //미니 1루 헬멧의 가로/세로 사이즈

	/// <summary>
	/// The pool of marker objects that are not in use; markers in it are inactive and have no
	/// player.
	/// </summary>
	private Queue<MinimapItem>			m_MinimapCacheList;
	/// <summary>
	/// Left-bottom offset that every mapped marker position is added to.
	/// </summary>
	private Vector3						m_v3LB = Vector3.zero;
	
	
	/// <summary>
	/// Builds four marker copies of MML_BaseGroup under the map background at unit scale and pushes
	/// each into the pool, which deactivates it. Nothing adds markers after this, so at most four
	/// players can be shown at once, and a fifth AddPlayer would dequeue from an empty queue. The
	/// template and the large-map group are hidden once the copies exist.
	/// </summary>
	private void CreateMinimapItemCache()
	{
		m_MinimapCacheList = new Queue<MinimapItem>();
		MinimapItem item = null;

		// 캐시에 사용될 오브젝트 원본
		MML_BaseGroup.SetActive( true );

		const int numCache = 4;
		for( int i=0; i < numCache; ++i )
		{
			item = new MinimapItem();

			// 그룹 오브젝트 복사
			item.m_MM_BaseGroup = Instantiate( MML_BaseGroup ) as GameObject; 
			// 게임에 배치
			item.m_MM_BaseGroup.transform.parent = MML_Minimap_L_BG.transform;
			item.m_MM_BaseGroup.transform.localScale = Vector3.one;
			// 캐시에 등록
			PushMinimapItem2Cache( item );
		}
			
		MML_BaseGroup.SetActive( false );
		MML_Minimap_LGroup.SetActive( false );
	}

	/// <summary>
	/// Empties the pool, destroying each marker's object; it dequeues before checking the count, so
	/// the pool must hold at least one marker when this is called.
	/// </summary>
	private void DestroyMinimapItemCache()
	{
		MinimapItem item = null;
		do
		{
			item = m_MinimapCacheList.Dequeue();
			item.m_AIPlayer = null;
			Destroy( item.m_MM_BaseGroup );
			item = null;
		}
		while( m_MinimapCacheList.Count != 0 );
		m_MinimapCacheList.Clear();
	}

	/// <summary>
	/// Hands out the next pooled marker, active and with no player attached; the caller must attach
	/// the player.
	/// </summary>
	private MinimapItem PopMinimapItemFromCache()
	{
		MinimapItem item = m_MinimapCacheList.Dequeue();
		item.m_AIPlayer             = null;
		// 오브젝트 활성화 시키기
		item.m_MM_BaseGroup.SetActive( true );
		return item;
	}

	/// <summary>
	/// Detaches the player and deactivates the marker before queuing it, so no hidden marker keeps
	/// a player reference.
	/// </summary>
	private void PushMinimapItem2Cache( MinimapItem item )
	{
		item.m_AIPlayer = null;
		// 오브젝트 비활성화 시키기
		item.m_MM_BaseGroup.SetActive( false );
		m_MinimapCacheList.Enqueue( item );
	}

	/// <summary>
	/// Looks up the four defence-shift formations. If any lookup fails it returns early, and the
	/// marker pool is then never built. It reads the first-base x as half the base-line width and
	/// the second-base z.
	/// </summary>
	public void Initialize( AIPlayerManager aiPlayerManager )
	{
		m_AIPlayerManager = aiPlayerManager;

        m_PlayerList = new List< MinimapItem >();

        FormationData def = null;
        s_LevelManager manager = GlobalData.GetLevelManager();
        if (!manager.m_FormationDataManager.FindDefShiftData((uint)DEF_FORMATION.eMMDF_NORMAL, out def)) return;
        if (!manager.m_FormationDataManager.FindDefShiftData((uint)DEF_FORMATION.eMMDF_BUNT, out def)) return;
        if (!manager.m_FormationDataManager.FindDefShiftData((uint)DEF_FORMATION.eMMDF_OUTFIELD, out def)) return;
        if (!manager.m_FormationDataManager.FindDefShiftData((uint)DEF_FORMATION.eMMDF_INFIELD, out def)) return;
		GameObject find2b = GameObject.Find("1stBase");	// 안전적인것 같아서 이름을 변경 하지 않겠슴.
		m_fHalfWidth = find2b.transform.position.x; //x-간격/2
		float width = m_fHalfWidth + m_fHalfWidth; //x-간격
		find2b = GameObject.Find("2stBase");
		float height = find2b.transform.position.z; // 2루 z-간격
	
		MML_BaseGroup.SetActive( false );
		CreateMinimapItemCache();
    }

	/// <summary>
	/// Also toggles every marker in use; pooled markers stay hidden.
	/// </summary>
	public void ShowMinimapGroup( bool bShow )
	{
		m_MinimapGroup.SetActive( bShow );
		ShowMinimapItem( bShow );
	}

	private void ShowMinimapItem( bool bShow )
	{
        foreach (var item in m_PlayerList)
        {
			item.m_MM_BaseGroup.SetActive( bShow );
        }
	}


    /// <summary>
    /// Takes a pooled marker and writes the player's name and speed to its two labels. The speed is
    /// truncated to an int, so 7.9 shows as 7. It then lists the marker and refreshes both maps.
    /// </summary>
    public void AddPlayer(AIPlayer player)
    {// 벤치는 추가하지 않음

        MinimapItem item = PopMinimapItemFromCache();
        item.m_AIPlayer = player;

        int con = (int)player.m_AIPlayerData.CommonSpeed( player.GetAIRole(), true);

        GameObject temp = item.m_MM_BaseGroup.transform.FindChild( "MML_BaseName" ).gameObject;
        temp.GetComponent<UILabel>().text = player.GetCardBaseInfo().GetName();
        temp = item.m_MM_BaseGroup.transform.FindChild( "MML_BaseValue" ).gameObject;
        temp.GetComponent<UILabel>().text = con.ToString();

		// List
        m_PlayerList.Add(item);

		UpdatePosition();
		UpdatePosition_Small();
    }

    /// <summary>
    /// Moves the first marker whose player matches over to newPlayer and rewrites its name and
    /// speed labels; if no marker matches, nothing changes.
    /// </summary>
    public void ChangePlayer(AIPlayer player, AIPlayer newPlayer)
    {
        foreach (var item in m_PlayerList)
        {
            if (item.m_AIPlayer == player)
            {
                item.m_AIPlayer = newPlayer;

                int con = (int)item.m_AIPlayer.m_AIPlayerData.CommonSpeed( item.m_AIPlayer.GetAIRole(), true);
                string text = string.Format("{0}\n\r{1}", item.m_AIPlayer.GetCardBaseInfo().GetName(), con);
                GameObject temp = item.m_MM_BaseGroup.transform.FindChild( "MML_BaseName" ).gameObject;
                temp.GetComponent<UILabel>().text = item.m_AIPlayer.GetCardBaseInfo().GetName();
                temp = item.m_MM_BaseGroup.transform.FindChild( "MML_BaseValue" ).gameObject;
                temp.GetComponent<UILabel>().text = con.ToString();
                return;
            }
        }
    }

    public void UpdatePlayerInfo()
    {
        foreach (var item in m_PlayerList)
        {
            if (item.m_AIPlayer != null)
            {
                int con = (int)item.m_AIPlayer.m_AIPlayerData.CommonSpeed( item.m_AIPlayer.GetAIRole(), true);
                string text = string.Format("{0}\n\r{1}", item.m_AIPlayer.GetCardBaseInfo().GetName(), con);
            }
        }
    }

    /// <summary>
    /// Returns the player's marker to the pool and removes it from the list. The immediate return
    /// means the foreach never continues over the list it just changed.
    /// </summary>
    public void DeletePlayer(AIPlayer aiPlayer)
    {
        foreach (var item in m_PlayerList)
        {
            if (item.m_AIPlayer == aiPlayer)
            {
                PushMinimapItem2Cache( item );
                m_PlayerList.Remove(item);
                return;
            }
        }
    }

    public void ClearAllPlayer()
    {
        // Markers are returned to the pool so they can be reused by AddPlayer.
        foreach (var item in m_PlayerList)
		{
            item.m_AIPlayer = null;
			PushMinimapItem2Cache( item );
		}
        m_PlayerList.Clear();
    }

    /// <summary>
    /// For each listed marker, a leading runner uses the foot position and every other player uses
    /// the root position. x and z are scaled by 0.95, x is shifted by m_fHalfWidth, and then the
    /// ratios are applied. With m_fHalfWidth 20, world x 20 becomes 39 and world x -20 becomes 1
    /// before the ratio. World z becomes map y.
    /// </summary>
    public void UpdatePosition()
    {
		Vector3 v3 = Vector3.zero;
		Vector3 v3LL = Vector3.zero;
		MinimapItem item = null;

		// List
        for (int i = 0; i < m_PlayerList.Count; i++ )
        {
			item = m_PlayerList[ i ];

			//주루의 발포지션
			v3 = item.m_AIPlayer.GetObjectRootDummyPos();
			if( item.m_AIPlayer.GetAttackerActionStatus() == AI_ACTION_STATUS.eAAS_A_LEAD)
			{
				v3 = item.m_AIPlayer.GetFootPos();
			}
            v3.x *= 0.95f;
            v3.z *= 0.95f;
			v3.x += m_fHalfWidth; // 쪽수의 반을 추가해준다(쪽수로 더하고 x2로 나누어 주는 것과 같다.)
			v3.x *= m_fXRatio;
			v3.z *= m_fYRatio;

			v3LL.x = m_v3LB.x + v3.x; // 카메라 Left&Bottom
			v3LL.y = m_v3LB.y + v3.z;
			item.m_MM_BaseGroup.transform.localPosition = v3LL;
        }


        //---------------------
        // 수비 형태 변경상태
        //---------------------
        if (m_bFormationMap)
        {
            // 1초 후에 미니맵에 표시 된 포지션을 사라지게한다
            m_fFormationMapElapsedTime += Time.deltaTime;

            // The formation overlay stays up for one second of accumulated frame time, counted
            // only on frames when this method runs.
            if(m_fFormationMapElapsedTime >= 1.0f)
            {
                m_fFormationMapElapsedTime = 0.0f;
                m_bFormationMap = false;

                // 맵을 비활성화 한다
                m_MinimapFormationGroup.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Hides every small-map base slot, then shows slot n only when the runner-manager has a player
    /// for role n (0 to 2), filling in that slot's speed and name. MMS_Base, MM_Base_Value and
    /// MM_Base_Name must each have at least three entries.
    /// </summary>
    public void UpdatePosition_Small()
    {
        AISimulationManager simulator = GlobalData.m_PlayData.AIsimulator;
        for (int nRun = 0; nRun < MMS_Base.Length; ++nRun)
        {
            MMS_Base[ nRun ].SetActive(false);
        }

		AIPlayer aiPlayer = null;
		for( int nRun = 0; nRun < 3; ++nRun )
		{
			aiPlayer = m_AIPlayerManager.m_BaseRunnerManager.GetPlayer( (AIATK_PLAYER_ROLE)nRun );
			if( aiPlayer == null )
				continue;
			
            MMS_Base[ nRun ].SetActive( true );

			// Update Text
			int nSpeed = (int)aiPlayer.m_AIPlayerData.CommonSpeed( aiPlayer.GetAIRole(), true );
            MM_Base_Value[ nRun ].text = nSpeed.ToString();
			MM_Base_Name[ nRun ].text = aiPlayer.GetCardBaseInfo().GetName();
		}
    }

    /// <summary>
    /// Showing only toggles the button group. Hiding also hides the four formation buttons and the
    /// overlay, and stops the pending one-second timer.
    /// </summary>
    public void ShowDefenceFormationList(bool show)
    {
        m_DefenceFormationGroup.SetActive(show);

        if(!show)
        {
            m_Formation1Button.SetActive(false);
            m_Formation2Button.SetActive(false);
            m_Formation3Button.SetActive(false);
            m_Formation4Button.SetActive(false);		

            m_MinimapFormationGroup.SetActive(false);
            m_bFormationMap = false;

            Debug.Log("m_MinimapFormationGroup false");
        }
    }

    public void OpenDefenceFormationList()
    {
    }

    // 수비 형태 맵표시
    public void ShopFormationMinimap()
    {
        // Restarts the one-second overlay timer that UpdatePosition advances.
        m_bFormationMap = true;
        m_fFormationMapElapsedTime = 0.0f;
        m_MinimapFormationGroup.SetActive(true);
    }

    // 수비 형태를 표시하는 미니맵의 테이블을 결정
    public void SelectDefenceFormationList(DEF_FORMATION def)
    {
        // Leaves exactly one of the four formation tables active; a value outside these four cases
        // leaves them as they are. The formation buttons are hidden in every case.
        switch( def )
        {
            case DEF_FORMATION.eMMDF_NORMAL:
                {
                    m_MM_MinimapNormal.        SetActive(true);
                    m_MM_MinimapBunt.          SetActive(false);
                    m_MM_MinimapInfield.       SetActive(false);
                    m_MM_MinimapOutfield.      SetActive(false);
                }
                break;
            case DEF_FORMATION.eMMDF_BUNT:
                {
                    m_MM_MinimapNormal.        SetActive(false);
                    m_MM_MinimapBunt.          SetActive(true);
                    m_MM_MinimapInfield.       SetActive(false);
                    m_MM_MinimapOutfield.      SetActive(false);
                }
                break;
            case DEF_FORMATION.eMMDF_INFIELD:
                {
                    m_MM_MinimapNormal.        SetActive(false);
                    m_MM_MinimapBunt.          SetActive(false);
                    m_MM_MinimapInfield.       SetActive(true);
                    m_MM_MinimapOutfield.      SetActive(false);
                }
                break;
            case DEF_FORMATION.eMMDF_OUTFIELD:
                {
                    m_MM_MinimapNormal.        SetActive(false);
                    m_MM_MinimapBunt.          SetActive(false);
                    m_MM_MinimapInfield.       SetActive(false);
                    m_MM_MinimapOutfield.      SetActive(true);
                }
                break;
        }

        m_Formation1Button.SetActive(false);
        m_Formation2Button.SetActive(false);
        m_Formation3Button.SetActive(false);
        m_Formation4Button.SetActive(false);

        FormationData def2 = null;
        s_LevelManager manager = GlobalData.GetLevelManager();
        if (!manager.m_FormationDataManager.FindDefShiftData((uint)def, out def2)) return;
    }

	public void ActiveBroadCastMinimap( bool active )
	{
		if( active )
		{
			m_MinimapBroadCastGroup.SetActive( true );
		}
		else
		{
			m_MinimapBroadCastGroup.SetActive( false );
		}
	}
}
