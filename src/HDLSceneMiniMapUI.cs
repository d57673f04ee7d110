/*
 * Places runner markers on a small minimap by scaling the runners' world positions, and shows each
 * runner's name and speed. Initialize must run first: it finds the four base objects in the scene
 * and derives the scale factor that Update uses every frame to turn each runner's world x and z
 * into the marker's local x and y. UpdateSmallMinimap fills the text labels for each role index.
 * ShowHitter decides whether the marker at index 3 is shown, and SetEnableRunState toggles the
 * effect objects for each role.
 */
using UnityEngine;

public class HDLSceneMiniMapUI : MonoBehaviour
{
    public HDLSceneManager m_Mgr;
	
    //小地图
    [SerializeField]
    private GameObject goSmallMiniMapGroup;
    [SerializeField]
    private GameObject[] goSmallRunner;
    [SerializeField]
    private UILabel[] uiLabelSmallName;
    [SerializeField]
    private UILabel[] uiLabelSmallStat;
    [SerializeField]
    private UISprite[] uiSprNameBG;
    [SerializeField]
    private UISprite[] uiSprStatBG;
    [SerializeField]
    private GameObject[] goSprSmallRunnerEff;

    //大地图
    [SerializeField]
    private GameObject goLargeMiniMapGroup;
    [SerializeField]
    private GameObject[] goLargeRunner;
    [SerializeField]
    private UILabel[] uiLabelLargeName;
    [SerializeField]
    private UILabel[] uiLabelLargeStat;
   
    /// <summary>
    /// Scale from world units to minimap UI units, set in Initialize and read every frame in
    /// Update.
    /// </summary>
    float m_fMiniMapRate;
    /// <summary>
    /// Whether the marker at index 3 is shown; false after Initialize until ShowHitter changes it.
    /// </summary>
    bool m_bShowHitter;

    
    public void Initialize()
    {
        // A base that is not found in the scene keeps a zero vector at its index.
        Vector3[] MiniMapPosition = new Vector3[4];
        GameObject goPosition = GameObject.Find("HomeBase");
        if (null != goPosition)
            MiniMapPosition[0] = goPosition.transform.position;
        goPosition = GameObject.Find("1stBase");
        if (null != goPosition)
            MiniMapPosition[1] = goPosition.transform.position;
        goPosition = GameObject.Find("2stBase");
        if (null != goPosition)
            MiniMapPosition[2] = goPosition.transform.position;
        goPosition = GameObject.Find("3stBase");
        if (null != goPosition)
            MiniMapPosition[3] = goPosition.transform.position;

        Vector3[] UIPosition = new Vector3[4];
        UIPosition[0] = new Vector3(30, 202, 0);
        UIPosition[1] = new Vector3(0, 232, 0);
        UIPosition[2] = new Vector3(-30, 202, 0);
        UIPosition[3] = new Vector3(0, 172, 0);

        Rect r1 = new Rect(MiniMapPosition[3].x, MiniMapPosition[2].z, MiniMapPosition[1].x - MiniMapPosition[3].x, MiniMapPosition[2].z - MiniMapPosition[0].z);
        Rect r2 = new Rect(UIPosition[2].x, UIPosition[1].y, UIPosition[0].x - UIPosition[2].x, UIPosition[1].y - UIPosition[3].y);
        // Only the left edges are compared: the UI's third-base x of -30 over the world third-base
        // x, so a third base at world x -20 gives a rate of 1.5.
        m_fMiniMapRate = r2.x / r1.x;

        goLargeMiniMapGroup.SetActive(false);
        m_bShowHitter = false;
    }

    public void ShowHitter(bool bShow)
    {
        m_bShowHitter = bShow;
    }

    public void UpdateSmallMinimap()
    {
        // Indices 0 to 3 are cast to runner roles, so each label array needs at least four
        // entries.
        for (int i = 0; i < 4; ++i)
        {
            AIPlayer ai = m_Mgr.m_AIPlayerManager.m_BaseRunnerManager.GetPlayer((AIATK_PLAYER_ROLE)i);
            if (ai != null)
            {
                BPlayerCardBaseInfo info = ai.GetCardBaseInfo();
                //名字
                uiLabelSmallName[i].text = info.GetName();
                //速度
                if(i == 3)
                {
                    // Index 3 reads its speed as the hitter role.
                    uiLabelSmallStat[i].text = ((int)ai.m_AIPlayerData.CommonSpeed((AIPLAYER_ROLE)AIPLAYER_ROLE.eAPR_HITTER, true)).ToString();
                }
                else
                {
                    // Indices 0 to 2 map to role values 10 to 12.
                    uiLabelSmallStat[i].text = ((int)ai.m_AIPlayerData.CommonSpeed((AIPLAYER_ROLE)(10 + i), true)).ToString();
                }
                
            }
        }
    }

    public void UpdateLargeMiniMap()
    {
    }

    void Update()
    {
        // A runner missing from the manager has its marker hidden instead of leaving it at its
        // last position.
        for (int i = 0; i < goSmallRunner.Length; ++i)
        {
            AIPlayer aiPlayer = m_Mgr.m_AIPlayerManager.m_BaseRunnerManager.GetPlayer((AIATK_PLAYER_ROLE)i);
            if (aiPlayer != null)
            {
                if (i == 3)
                {
                    // The marker at index 3 follows m_bShowHitter even when that runner exists.
                    goSmallRunner[i].SetActive(m_bShowHitter);
                }
                else
                {
                    goSmallRunner[i].SetActive(true);
                }

                // After scaling, world z becomes UI y. With a rate of 1.5, a runner at (10, 0, 20)
                // lands at (15, 202, 0) once the 172 offset, the bottom point of the UI diamond in
                // Initialize, is added.
                Vector3 vTrans = aiPlayer.m_ObjectRootDummy.transform.position * m_fMiniMapRate;
                vTrans.y = vTrans.z;
                vTrans.z = 0.0f;
                goSmallRunner[i].transform.localPosition = vTrans + new Vector3(0, 172, 0);
            }
            else
            {
                goSmallRunner[i].SetActive(false);
            }
        }
    }

    public void UpdateMinimap()
    {
        UpdateSmallMinimap();
        UpdateLargeMiniMap();
    }
    
    public void SetActiveSmallMiniMap(bool bActive)
    {
        goSmallMiniMapGroup.SetActive(bActive);
    }
    
    public void SetActiveLargeMiniMap(bool bActive)
    {
    }
    /// <summary>
    /// A role of eAAPR_NONE with bEnable false turns every effect off, and with bEnable true it
    /// changes nothing; any other role is used directly as an index into the effect array.
    /// </summary>
    public void SetEnableRunState(bool bEnable, AIATK_PLAYER_ROLE eRole = AIATK_PLAYER_ROLE.eAAPR_NONE)
    {
        if (eRole == AIATK_PLAYER_ROLE.eAAPR_NONE)
        {
            if (!bEnable)
            {
                for (int i = 0; i < goSprSmallRunnerEff.Length; i++)
                {
                    goSprSmallRunnerEff[i].SetActive(false);
                }
            }
            return;
        }

        goSprSmallRunnerEff[(int)eRole].SetActive(bEnable);
    }
}
