/*
 * Loads the camera table, lets UI events switch the main camera to a table entry, and moves that
 * camera each frame while a test hit ball is in flight. ActiveCamera is the entry point. It looks
 * up the entry for the requested type and applies its pose and lens values. It then turns rotating
 * or random types into a concrete variant and starts or disables the position, rotation and FOV
 * tweens. Update reads m_currCamera, as ActiveCamera left it, to pick a per-frame routine that
 * aims the camera at the ball from GlobalData and widens its FOV with distance. Start must run
 * first so that the table and the homerun camera exist, and MakeHitBall and DestroyHitBall create
 * and remove the ball.
 */
using UnityEngine;

public class CameraTestScene : MonoBehaviourExtend
{
    /// <summary>
    /// Number of batter-start variants per side; the index switches in ActiveCamera map 0 to 3 onto
    /// them.
    /// </summary>
    const byte m_cbBSCameraCount = 4;
    /// <summary>
    /// Number of pitcher-start variants, mapped from indexes 0 to 2.
    /// </summary>
    const byte m_cbPSCameraCount = 3;

    public Camera m_MainCamera = null;
    HomerunCamera m_HomerunCam = null;
    private AIPlayerManager m_AIPlayerManager = null;
    private TBLManager m_TBLManager = null;
    private BCameraDataTBL m_CameraTBL = null;
    /// <summary>
    /// Table entry last found by ActiveCamera. The tween setup, the tracking routines and GetTBL
    /// all read it, and GetCurrCameraType needs it set.
    /// </summary>
    private BCameraData m_CurrCameraData = null;
    public AIPlayer m_PlayerBatter = null;
    public bool m_bPositionFix = false;
    /// <summary>
    /// Camera type last resolved by ActiveCamera. It can differ from the requested type when a
    /// batter, pitcher or opening variant is chosen, and Update dispatches on it.
    /// </summary>
    public eCameraType m_currCamera = eCameraType.eCT_BROADCASTCAMERA;

    public Vector3 m_targetPos = Vector3.zero;
    Vector3 m_LookAt = Vector3.zero;
    Vector3 m_OrigLook = Vector3.zero;

    /// <summary>
    /// When true, the per-frame routines aim the camera at the hit ball. ActiveCamera sets it for
    /// homerun and base cameras and clears it for every other type.
    /// </summary>
    bool m_bTraceBall = false;

    /// <summary>
    /// Rotation cursors for the variant cameras. Each advances when its base type is activated and
    /// is wrapped by its Inc helper.
    /// </summary>
    byte m_BatterStartCameraLIndex = 0;
    byte m_BatterStartCameraRIndex = 0;
    byte m_PitcherStartCameraIndex = 0;

    /// <summary>
    /// Reset to zero on each ActiveCamera call that reaches the tween setup.
    /// </summary>
    public float m_CameraPlayTime = 0f;
    /// <summary>
    /// When true, ActiveCamera stops after applying a batter- or pitcher-start entry as requested,
    /// without advancing the rotation or setting up tweens. The generic opening camera also skips
    /// its random pick.
    /// </summary>
    public bool m_bIngnoreContinue = false;

    /// <summary>
    /// Launch values for MakeHitBall: the start point, then fLR as direction, fLH as height and
    /// fHitForce as force for GlobalData.MakeSMBall.
    /// </summary>
    Vector3 HitPos = new Vector3(0.07483925f, 0.8780769f, 0.3108788f);
    float fLR = 0f;
    float fLH = 30f;
    float fHitForce = 450f;

    public GameObject goHelp;
    /// <summary>
    /// Starts true so that the toggle in Start hides the help object when the scene opens.
    /// </summary>
    bool m_bHelp = true;

    public override int GetClassType()
    {
        return 98;
    }

	void Start ()
    {
        // On failure every later step is skipped, so the camera table and homerun camera stay
        // unset and ActiveCamera cannot work.
        m_TBLManager = new TBLManager();
        bool result = m_TBLManager.Initilaize();
        if (!result)
        {
            Debug.Log("TBL Initialize Failed!!");
            return;
        }

        goHelp = GameObject.Find("help");
        // Flips m_bHelp from true to false, which hides the help object found above.
        OnClickHelp();

        m_CameraTBL = m_TBLManager.GetTable(TBL_NAME.eTN_CAMERA_TBL) as BCameraDataTBL;

        // The homerun camera is told to drive the same main camera in test-tool mode before it
        // initializes.
        m_HomerunCam = GameObject.Find("[HRCam]").GetComponent<HomerunCamera>();
        m_HomerunCam.mainCam = m_MainCamera;
        m_HomerunCam.m_bTestTool = true;
        m_HomerunCam.Initialize();
        GlobalData.CreateBallCacheManager();
    }

    /// <summary>
    /// Needs m_CurrCameraData, so it is valid only after an ActiveCamera call has found an entry.
    /// </summary>
    public eCameraType GetCurrCameraType()
    {
        return m_CurrCameraData.m_eCameraType;
    }

    public Camera GetMainCamera()
    {
        return m_MainCamera;
    }

    public Camera GetCamera(eCameraType type)
    {
        return m_MainCamera.camera;
    }

    public Camera GetCurrCamera()
    {
        return GetCamera(m_currCamera);
    }

    /// <summary>
    /// Builds a multi-line readout of the current entry. It lists the numeric and named type, pose,
    /// FOV, clip planes, tween type, tween targets and the three tween durations, and gives an
    /// empty string before any entry is found.
    /// </summary>
    public string GetTBL()
    {
        if (m_CurrCameraData == null)
        {
            return string.Empty;
        }
        
        string szTmp = string.Format("번호 : {0},\n타입 : {1}\n좌표 : {2}\n회전 : {3}\nFOV : {4}\nNEAR : {5}\nFAR : {6}\nANI_TYPE : {7}\nTWEEN POS : {8}\nTWEEN ROT : {9}\nTWEEN FOV : {10}\nTW_POS Duration : {11}\nTW_ROT Duration : {12}\nTW_FOV Duration : {13}", 
                                     ((int)(m_CurrCameraData.m_eCameraType)).ToString(), 
                                     m_CurrCameraData.m_eCameraType.ToString(), 
                                     m_CurrCameraData.m_v3Position.ToString(),
                                     m_CurrCameraData.m_v3Rotation.ToString(),
                                     m_CurrCameraData.m_fFOV.ToString(),
                                     m_CurrCameraData.m_fNear.ToString(),
                                     m_CurrCameraData.m_fFar.ToString(),
                                     m_CurrCameraData.m_eUseType.ToString(),
                                     m_CurrCameraData.m_vTWPos.ToString(),
                                     m_CurrCameraData.m_vTWRot.ToString(),
                                     m_CurrCameraData.m_fTWFov.ToString(),
                                     m_CurrCameraData.m_stTWPosData.m_fTWDuration.ToString(),
                                     m_CurrCameraData.m_stTWRotData.m_fTWDuration.ToString(), 
                                     m_CurrCameraData.m_stTWFOVData.m_fTWDuration.ToString());

        return szTmp;
    }

    //-----------------------------------------------------
    // Helper Func
    //-----------------------------------------------------
    void SetActiveCamera(GameObject go, bool bActive)
    {
        // Switches the object and its camera component on or off together.
        go.SetActive(bActive);
        go.camera.enabled = bActive;
    }

    void UpdateCameraData()
    {
        // Snaps the camera to the entry's static pose and lens settings; tweens set up later in
        // ActiveCamera may then animate away from these values.
        m_MainCamera.transform.position = m_CurrCameraData.m_v3Position;
        m_MainCamera.transform.eulerAngles = m_CurrCameraData.m_v3Rotation;
        Camera cam = m_MainCamera.camera;
        cam.fieldOfView = m_CurrCameraData.m_fFOV;
        cam.nearClipPlane = m_CurrCameraData.m_fNear;
        cam.farClipPlane = m_CurrCameraData.m_fFar;

        // Clearing the look-at target and offset keeps a target set earlier through SetLookAt from
        // overriding the new pose.
        CameraLookAt look = m_MainCamera.GetComponent<CameraLookAt>();
        look.SetDeltaPos(Vector3.zero);
        look.SetTarget(null, false);
    }

    public void SetLookAt(GameObject go, Vector3 v3DeltaPos)
    {
        // Makes the CameraLookAt component follow go at offset v3DeltaPos until UpdateCameraData
        // clears it on the next camera switch.
        CameraLookAt look = m_MainCamera.GetComponent<CameraLookAt>();
        look.SetDeltaPos(v3DeltaPos);
        look.SetTarget(go, false);
    }

    void IncBatterStartCameraL()
    {
        // Increments first, then wraps. With the index at 3 it becomes 4, and 4 % 4 gives 0, so
        // the next activation returns to the base variant.
        m_BatterStartCameraLIndex = (byte)(++m_BatterStartCameraLIndex % m_cbBSCameraCount);
    }

    void IncBatterStartCameraR()
    {
        m_BatterStartCameraRIndex = (byte)(++m_BatterStartCameraRIndex % m_cbBSCameraCount);
    }

    void IncPitcherStartCamera()
    {
        m_PitcherStartCameraIndex = (byte)(++m_PitcherStartCameraIndex % m_cbPSCameraCount);
    }

    //-----------------------------------------------------
    // UI Event
    //-----------------------------------------------------
    public void SetTraceBall(bool bTraceball)
    {
        // Lets the UI turn ball tracking on or off for the current camera; the next ActiveCamera
        // call overwrites the flag.
        m_bTraceBall = bTraceball;        
        // Keeps the camera's current forward direction, scaled to 5 units.
        m_OrigLook = m_MainCamera.transform.forward * 5f;
    }

    public void ActiveCamera(eCameraType type)
    {
        // Stores the requested type first; the rotation and opening branches below may replace it
        // with a concrete variant.
        m_currCamera = type;

        // On a missing entry nothing else changes: no pose, LOD or tween update happens.
        if( ! m_CameraTBL.FindFromTBL(m_currCamera, out m_CurrCameraData))
        {
            Debug.LogError(" Not Found Camera Type : " + m_currCamera);
            return;
        }

        // Homerun and base cameras track the ball from the start; every other type starts with
        // tracking off.
        switch(type)
        {
            case eCameraType.eCT_HOMERUNCAMERA:
            case eCameraType.eCT_HOMERUNCAMERAL:
            case eCameraType.eCT_HOMERUNCAMERA2:
            case eCameraType.eCT_1BASECAMERA:
            case eCameraType.eCT_3BASECAMERA:
                m_bTraceBall = true;
                break;
            default:
                if(m_currCamera != eCameraType.eCT_HOMERUNCAMERA && 
                   m_currCamera != eCameraType.eCT_HOMERUNCAMERAL &&
                   m_currCamera != eCameraType.eCT_HOMERUNCAMERA2)
                {
                    m_bTraceBall = false;
                }
                break;
        }

        // Applies the requested type's own entry before any variant is chosen, so that entry must
        // exist (checked above) even when a variant replaces it.
        UpdateCameraData();

        // Passes the main camera object to GlobalData.SetLODObject after its new pose is applied.
        GlobalData.SetLODObject(m_MainCamera.gameObject);

        string szAnimationName = string.Empty;
        switch(m_currCamera)
        {
            case eCameraType.eCT_BATTERSTARTCAMERA:
            {
                // With m_bIngnoreContinue set, the base entry stays applied and the method returns
                // before the rotation advances or any tween is set up.
                if(m_bIngnoreContinue)
                {
                	return;
                }

                // Example: index 2 selects eCT_BATTERSTARTCAMERA2, which is looked up and applied,
                // and the index then moves to 3. The default case only covers values outside 0 to
                // 3.
                switch(m_BatterStartCameraRIndex)
                {
                    case 0:
                        m_currCamera = eCameraType.eCT_BATTERSTARTCAMERA;
                        break;
                    case 1:
                        m_currCamera = eCameraType.eCT_BATTERSTARTCAMERA1;
                        break;
                    case 2:
                        m_currCamera = eCameraType.eCT_BATTERSTARTCAMERA2;
                        break;
                    case 3:
                        m_currCamera = eCameraType.eCT_BATTERSTARTCAMERA3;
                        break;
                    default:
                        m_currCamera = eCameraType.eCT_BATTERSTARTCAMERA;
                        break;
                }

                // A failed lookup is only logged; execution goes on with whatever FindFromTBL left
                // in m_CurrCameraData.
                if( ! m_CameraTBL.FindFromTBL(m_currCamera, out m_CurrCameraData))
                {
                    Debug.LogError(" Camera Do not Exist!! Tyep : " + m_currCamera);
                }

                UpdateCameraData();

                // Advances only after the chosen variant is applied, so the first activation uses
                // variant 0.
                IncBatterStartCameraR();
                break;
            }
            case eCameraType.eCT_BATTERSTARTCAMERAL:
            {
                if(m_bIngnoreContinue)
                {
                	return;
                }

                // Same rotation as the right-hand batter camera but with its own cursor, so the
                // left and right sequences advance independently.
                switch(m_BatterStartCameraLIndex)
                {
                    case 0:
                        m_currCamera = eCameraType.eCT_BATTERSTARTCAMERAL;
                        break;
                    case 1:
                        m_currCamera = eCameraType.eCT_BATTERSTARTCAMERA1L;
                        break;
                    case 2:
                        m_currCamera = eCameraType.eCT_BATTERSTARTCAMERA2L;
                        break;
                    case 3:
                        m_currCamera = eCameraType.eCT_BATTERSTARTCAMERA3L;
                        break;
                    default:
                        m_currCamera = eCameraType.eCT_BATTERSTARTCAMERAL;
                        break;
                }

                if( ! m_CameraTBL.FindFromTBL(m_currCamera, out m_CurrCameraData))
                {
                    Debug.LogError(" Camera Do not Exist!! Tyep : " + m_currCamera);
                }

                UpdateCameraData();

                IncBatterStartCameraL();
                break;
            }
            case eCameraType.eCT_PITCHERSTARTCAMERA:
            {
                if(m_bIngnoreContinue)
                {
                    return;
                }

                // Three pitcher variants at indexes 0, 1 and 2, wrapped by IncPitcherStartCamera
                // through m_cbPSCameraCount.
                switch(m_PitcherStartCameraIndex)
                {
                    case 0:
                        m_currCamera = eCameraType.eCT_PITCHERSTARTCAMERA;
                        break;
                    case 1:
                        m_currCamera = eCameraType.eCT_PITCHERSTARTCAMERA1;
                        break;
                    case 2:
                        m_currCamera = eCameraType.eCT_PITCHERSTARTCAMERA2;
                        break;
                    default:
                        m_currCamera = eCameraType.eCT_PITCHERSTARTCAMERA;
                        break;
                }

                if( ! m_CameraTBL.FindFromTBL(m_currCamera, out m_CurrCameraData))
                {
                    Debug.LogError(" Camera Do not Exist!! Tyep : " + m_currCamera);
                }

                UpdateCameraData();

                IncPitcherStartCamera();
                break;
            }
            //===============================================================
            case eCameraType.eCT_BROADCASTCAMERA:
                // Broadcast clears the stored look point and target position and resets
                // m_bPositionFix.
                m_LookAt = Vector3.zero;
                m_targetPos = Vector3.zero;
                m_bPositionFix = false;
                break;
            case eCameraType.eCT_FOURBALLCAMERA:
            {
                szAnimationName = "FourBallCamR";
                break;
            }
            case eCameraType.eCT_FOURBALLCAMERAL:
            {
                szAnimationName = "FourBallCamL";
                break;
            }
            //===============================================================
            case eCameraType.eCT_OPENING_CAMERA1:
            {
                szAnimationName = "OpenningCam1";
                break;
            }
            case eCameraType.eCT_OPENING_CAMERA2:
            {
                szAnimationName = "OpenningCam2";
                break;
            }
            case eCameraType.eCT_OPENING_CAMERA3:
            {
                szAnimationName = "OpenningCam3";
                break;
            }
            case eCameraType.eCT_OPENNINGCAMERA:
            {
                // With m_bIngnoreContinue false, Random.Range(0, 3) gives 0, 1 or 2 because the
                // int upper bound is exclusive, so one of the three opening variants is picked.
                // When the flag is true, the generic opening entry applied above is kept and the
                // tween setup still runs.
                if(false == m_bIngnoreContinue)
                {
                	int nRand = Random.Range(0, 3);

                    switch(nRand)
                    {
                        case 0:
                            m_currCamera = eCameraType.eCT_OPENING_CAMERA1;
                            szAnimationName = "OpenningCam1";   
                            break;
                        case 1:
                            m_currCamera = eCameraType.eCT_OPENING_CAMERA2;
                            szAnimationName = "OpenningCam2";
                            break;
                        case 2:
                            m_currCamera = eCameraType.eCT_OPENING_CAMERA3;
                            szAnimationName = "OpenningCam3";
                            break;
                        default:
                            m_currCamera = eCameraType.eCT_OPENING_CAMERA1;
                            szAnimationName = "OpenningCam1";
                            break;
                    }

                    if( ! m_CameraTBL.FindFromTBL(m_currCamera, out m_CurrCameraData))
                    {
                        Debug.LogError(" Camera Do not Exist!! Tyep : " + m_currCamera);
                    }

                    UpdateCameraData();
                }

                break;
            }
            case eCameraType.eCT_FOULCAMERA:
            {
                break;
            }
            case eCameraType.eCT_FOULCAMERAL:
            case eCameraType.eCT_FOULCAMERAR:
            {
                break;
            }
            case eCameraType.eCT_PITCHERSTARTCAMERA1:
            {
                szAnimationName = "PitcherStartCam1";
                break;
            }
            case eCameraType.eCT_PITCHERSTARTCAMERA2:
            {
                szAnimationName = "PitcherStartCam2";
                break;
            }
            case eCameraType.eCT_BATTERSTARTCAMERA4L:
            {
                szAnimationName = "BatterStartCam4L";
                break;
            }
            case eCameraType.eCT_BATTERSTARTCAMERA4:
            {
                szAnimationName = "BatterStartCam4R";
                break;
            }
            case eCameraType.eCT_PITCHERSTRIKEOUTCAMERA1L:
            {
                szAnimationName = "PitcherStrikeOutCam1L";
                break;
            }
            case eCameraType.eCT_PITCHERSTRIKEOUTCAMERA1R:
            {
                szAnimationName = "PitcherStrikeOutCam1R";
                break;
            }
            case eCameraType.eCT_PITCHERSTRIKEOUTCAMERA2L:
            {
                szAnimationName = "PitcherStrikeOutCam1R";
                break;
            }
            case eCameraType.eCT_PITCHERSTRIKEOUTCAMERA2R:
            {
                szAnimationName = "PitcherStrikeOutCam2R";
                break;
            }
            case eCameraType.eCT_PITCHERSTRIKEOUTCHANGECAMERA1L:
            {
                szAnimationName = "PitcherStrikeOutChangeCam1L";
                break;
            }
            case eCameraType.eCT_PITCHERSTRIKEOUTCHANGECAMERA1R:
            {
                szAnimationName = "PitcherStrikeOutChangeCam1R";
                break;
            }
            case eCameraType.eCT_PITCHERSTRIKEOUTCHANGECAMERA2L:
            {
                szAnimationName = "PitcherStrikeOutChangeCam2L";
                break;
            }
            case eCameraType.eCT_PITCHERSTRIKEOUTCHANGECAMERA2R:
            {
                szAnimationName = "PitcherStrikeOutChangeCam2R";
                break;
            }
            case eCameraType.eCT_CHECKOUTCAMERA1:
            {
                szAnimationName = "CheckOutCam1R";
                break;
            }
            case eCameraType.eCT_CHECKOUTCAMERA1L:
            {
                szAnimationName = "CheckOutCamL";
                break;
            }
            case eCameraType.eCT_SWINGOUTCAMERA1:
            {
                szAnimationName = "SwingOutCam1R";
                break;
            }
            case eCameraType.eCT_SWINGOUTCAMERA1L:
            {
                szAnimationName = "SwingOutCam1L";
                break;
            }
            case eCameraType.eCT_SWINGOUTCAMERA2:
            {
                szAnimationName = "SwingOutCam2R";
                break;
            }
            case eCameraType.eCT_SWINGOUTCAMERA2L:
            {
                szAnimationName = "SwingOutCam2L";
                break;
            }
            //===============================================================
            default:
            {
                break;
            }
        }

        // The shared tween setup runs for every path that did not return above.
        m_CameraPlayTime = 0f;

        bool bUse_Pos = false;
        bool bUse_Rot = false;
        bool bus_FOV = false;

        // The whole tween step is skipped while no entry is held.
        if(null != m_CurrCameraData)
        {
            // Maps the entry's use type to the channels to tween. For example, eCTT_TW_P_F tweens
            // position and FOV while rotation is snapped. eCTT_None, eCTT_Animation and unlisted
            // values tween nothing.
            switch(m_CurrCameraData.m_eUseType)
            {
            case E_CAMERA_TWEEN_TYPE.eCTT_None:
            case E_CAMERA_TWEEN_TYPE.eCTT_Animation:
                break;
            case E_CAMERA_TWEEN_TYPE.eCTT_Tween_Position:
                bUse_Pos = true;
                break;
            case E_CAMERA_TWEEN_TYPE.eCTT_Tween_Rotation:
                bUse_Rot = true;
                break;
            case E_CAMERA_TWEEN_TYPE.eCTT_Tween_FOV:
                bus_FOV = true;
                break;
            case E_CAMERA_TWEEN_TYPE.eCTT_TW_P_R:
                bUse_Pos = true;
                bUse_Rot = true;
                break;
            case E_CAMERA_TWEEN_TYPE.eCTT_TW_R_F:
                bUse_Rot = true;
                bus_FOV = true;
                break;
            case E_CAMERA_TWEEN_TYPE.eCTT_TW_P_F:
                bUse_Pos = true;
                bus_FOV = true;
                break;
            case E_CAMERA_TWEEN_TYPE.eCTT_TW_P_R_F:
                bUse_Pos = true;
                bUse_Rot = true;
                bus_FOV = true;
                break;
            }

            // Each tween component is optional. When present, it is either aimed from the entry's
            // base value to its tween target and restarted, or disabled with the base value
            // written directly, so an earlier tween cannot keep moving the camera.
            TweenPosition tweenPos = m_MainCamera.gameObject.GetComponent<TweenPosition>();
            if(null != tweenPos)
            {
                if(bUse_Pos)
                {
                     // The position tween runs from the entry's pose to m_vTWPos using the entry's
                     // position timing.
                     tweenPos.from = m_CurrCameraData.m_v3Position;
                     tweenPos.to = m_CurrCameraData.m_vTWPos;
                    _SetTweenCommonData(tweenPos, m_CurrCameraData.m_stTWPosData);
                }
                else
                {
                    tweenPos.enabled = false;
                    m_MainCamera.transform.position = m_CurrCameraData.m_v3Position;
                }
            }

            TweenRotation tweenRot = m_MainCamera.gameObject.GetComponent<TweenRotation>();
            if(null != tweenRot)
            {
                if(bUse_Rot)
                {
                     tweenRot.from = m_CurrCameraData.m_v3Rotation;
                     tweenRot.to = m_CurrCameraData.m_vTWRot;
                    _SetTweenCommonData(tweenRot, m_CurrCameraData.m_stTWRotData);
                }
                else
                {
                    tweenRot.enabled = false;
                    // Writes the same Euler angles that UpdateCameraData set, as a quaternion.
                    m_MainCamera.transform.rotation = Quaternion.Euler(m_CurrCameraData.m_v3Rotation);
                }
            }

            TweenFOV tweenFOV = m_MainCamera.gameObject.GetComponent<TweenFOV>();
            if(null != tweenFOV)
            {
                if(bus_FOV)
                {
                    tweenFOV.from = m_CurrCameraData.m_fFOV;
                    tweenFOV.to = m_CurrCameraData.m_fTWFov;
                    _SetTweenCommonData(tweenFOV, m_CurrCameraData.m_stTWFOVData);
                }
                else
                {
                    tweenFOV.enabled = false;
                    m_MainCamera.GetComponent<Camera>().fov = m_CurrCameraData.m_fFOV;
                }
            }
        }
    }

    public void Update()
    {
        // Per-frame dispatch on the resolved type. Broadcast, foul and the two plain homerun
        // cameras are not moved here; base cameras and HOMERUNCAMERA2 have their own routines;
        // every other type uses UpdateCamera.
        switch(m_currCamera)
        {
            case eCameraType.eCT_BROADCASTCAMERA:
            {
                break;
            }
            case eCameraType.eCT_FOULCAMERA:
            case eCameraType.eCT_FOULCAMERAL:
            case eCameraType.eCT_FOULCAMERAR:
            {
                break;
            }
            case eCameraType.eCT_1BASECAMERA:
            case eCameraType.eCT_3BASECAMERA:
            {
                UpdateBaseCamera();
                break;
            }
            case eCameraType.eCT_HOMERUNCAMERA2:
            {
                UpdateHomeRun2Camera();
                break;
            }
            case eCameraType.eCT_HOMERUNCAMERAL:
            case eCameraType.eCT_HOMERUNCAMERA:
            {
                break;
            }
            default:
            {
                UpdateCamera();
                break;
            }
        }
    }

    private void UpdateCamera()
    {
        // ActiveCamera clears tracking for every type that reaches this routine, so it acts only
        // after SetTraceBall(true) or a direct change of m_currCamera. It also does nothing while
        // no hit ball exists.
        if(m_bTraceBall)
        {
            GameObject goHitBall = GlobalData.GetSMHitBall();
            if(goHitBall != null)
            {
                float fDist = 0f;
                // The pitcher camera widens its FOV by up to 5 degrees as the ball travels from
                // the origin to 30 units. At 15 units the rate is 0.5 and the FOV is base plus
                // 2.5; past 30 units it stays at base plus 5.
                if(m_currCamera == eCameraType.eCT_PITCHERCAMERA)
                {
                    fDist = Vector3.Distance(Vector3.zero, goHitBall.transform.position);
                    float fRate = fDist / 30f;
                    if(fRate > 1.0f)
                    {
                        fRate = 1.0f;
                    }

                    m_MainCamera.camera.fieldOfView = Mathf.Lerp(m_CurrCameraData.m_fFOV, m_CurrCameraData.m_fFOV + 5f, fRate);
                    m_MainCamera.camera.nearClipPlane = 1f;
                }
                else
                {
                    // Other cameras widen by up to 10 degrees over 60 units, and Mathf.Lerp clamps
                    // its factor to 0..1. At 30 units the FOV is base plus 5, and beyond 60 it
                    // stays at base plus 10.
                    fDist = Vector3.Distance(Vector3.zero, goHitBall.transform.position);
                    Vector3 vForward = m_MainCamera.transform.forward * 5.0f;
                    Vector3 vPosition = goHitBall.transform.position;

                    m_MainCamera.camera.fieldOfView = Mathf.Lerp(m_CurrCameraData.m_fFOV, m_CurrCameraData.m_fFOV + 10f, fDist / 60f);
                    m_MainCamera.camera.nearClipPlane = 2f;

                    // Aims one unit below the ball, with a 2-unit near plane.
                    m_MainCamera.transform.LookAt(new Vector3(vPosition.x, vPosition.y - 1f, vPosition.z));
                }
            }
        }
    }

    private void UpdateBaseCamera()
    {
        if(m_bTraceBall)
        {
            GameObject goHitBall = GlobalData.GetSMHitBall();
            if(goHitBall != null)
            {
                 // Base cameras only re-aim; position and FOV keep the values ActiveCamera set.
                 Vector3 vPosition = goHitBall.transform.position;

                // 임시 보정값
                m_MainCamera.transform.LookAt(new Vector3(vPosition.x, vPosition.y + 1f, vPosition.z));
            }
        }
    }

    private void UpdateHomeRun2Camera()
    {
        if(m_bTraceBall)
        {
            GameObject goHitBall = GlobalData.GetSMHitBall();
            if(goHitBall != null)
            {
                Vector3 vPosition = goHitBall.transform.position;
                // Starts from the camera-to-ball distance minus a 10-unit dead zone, scaled over
                // the next 70 units and clamped to 0..1; this sets how far below the ball to aim,
                // up to 15 units. Example: a ball 45 units away gives (45 − 10) / 70 = 0.5 and an
                // aim point 7.5 units below it.
                float fDist = Vector3.Distance(m_MainCamera.transform.position, vPosition) - 10f;
                if(fDist < 0f)
                {
                    fDist = 0f;
                }

                fDist /= 70f;
                if(fDist > 1f)
                {
                    fDist = 1f;
                }

                float fRate = Mathf.Lerp(0f, 15f, fDist);
                // Inside the 10-unit zone the factor is exactly 0, so the camera aims at the ball
                // itself with a fixed 30-degree FOV. Farther out, the entry's FOV is restored.
                if(fDist == 0)
                {
                    m_MainCamera.transform.LookAt(new Vector3(vPosition.x, vPosition.y - fRate, vPosition.z));
                    m_MainCamera.camera.fieldOfView = 30f;
                }
                else
                {
                    m_MainCamera.transform.LookAt(new Vector3(vPosition.x, vPosition.y - fRate, vPosition.z));
                    m_MainCamera.camera.fieldOfView = m_CurrCameraData.m_fFOV;
                }
            }
        }
    }

    public void MakeHitBall()
    {
        // Copies the configured launch values and hands them to GlobalData.MakeSMBall together
        // with this scene object.
        Vector3 v3Start = new Vector3(HitPos.x, HitPos.y, HitPos.z);
        float fDir = fLR;
        float fHeight = fLH;
        float fForce = fHitForce;

        GlobalData.MakeSMBall(v3Start, fHeight, fDir, fForce, this);
    }

    public void DestroyHitBall()
    {
        GlobalData.DestroyHitBall();

        // DestroyImmediate is needed here because Destroy defers removal to the end of the frame,
        // so GameObject.Find would keep returning the same object and the loop would not end. The
        // loop removes every active object named BALL_HT.
        for(GameObject go = GameObject.Find("BALL_HT"); go != null; go = GameObject.Find("BALL_HT"))
        {
            DestroyImmediate(go);
        }
    }

    bool AddBatter()
    {
        // Looks up a fixed team ID in the team table and returns false when it is absent.
        uint dwMyTeamID = 20000001;
        BTeamTBL teamTBL = m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
        BTeam team = null;
        if( ! teamTBL.FindFromTBL(dwMyTeamID, out team))
        {
            Debug.LogError("BTeamTBL ID not Exist!! ID : " + dwMyTeamID);
            return false;
        }

        uint[] stBatterOrder = null;
        GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetStartingBatterList(out stBatterOrder);

        BPlayerCardBaseInfo batterBase = new BPlayerCardBaseInfo();
        batterBase.initialize(4, true);

        // Default team data is loaded when the card manager has none, so that the equipped batter
        // in slot 4 can be read.
        if( ! GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.IsLoaded())
        {
            GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.SetDefaultMyTeamData(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID);
        }

        PlayerCard batterCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, 4);
        // The batter gets a new AIPlayer and an AISimulationPlayer built from the same card. It is
        // then built as a hitter through m_AIPlayerManager before Initialize.
        m_PlayerBatter = GameRule.CreateAIPlayer(GameRule.GetUniformID(false), batterCard, batterBase);
        
        AISimulationPlayer aiPlayer = new AISimulationPlayer();
        aiPlayer.Init();
        aiPlayer.SetPlayerCardInfo(batterCard, true);
        m_PlayerBatter.m_AIPlayerData = aiPlayer;

        GameRule.BuildAIPlayer(m_AIPlayerManager, m_PlayerBatter, AIPLAYER_ROLE.eAPR_HITTER, GameRule.GetUniformID(false));
        m_PlayerBatter.Initialize(m_AIPlayerManager);
        // Left-handed hitters stand at x = 0.73 and right-handed ones at x = -0.73, on opposite
        // sides of the origin.
        if(m_PlayerBatter.IsLeftHitter())
        {
            m_PlayerBatter.SetPosition(new Vector3(0.73f, 0f, 0f));
        }
        else
        {
            m_PlayerBatter.SetPosition(new Vector3(-0.73f, 0f, 0f));
        }

        m_PlayerBatter.ApplyRTPJShadow();
        m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_WAIT);

        return true;
    }

    public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go)
	{
        // On any object report, checks whether the ball cleared the fence and, for a zero-impact
        // status, measures the impact point's distance from the origin.
        BallPhysics3 physic = GlobalData.GetBallPhysic();

        BALL_PHYSICS_STATUS status = BALL_PHYSICS_STATUS.eBPS_NONE;
        if(physic.IsOverFence(out status))
        {
            if(status == BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT)
            {
                float fDist = Vector3.Distance(Vector3.zero, physic.GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT));
            }
        }
    }

    //------------------------------------
    // TweenData Common
    //------------------------------------
    private void _SetTweenCommonData(UITweener tween, BCamera_Common_Tween_Data stData)
    {
        // A null tween is ignored. Timing, easing method, a two-key curve and the ping-pong limit
        // all come from the entry's tween record.
        if(null != tween)
        {
            tween.duration = stData.m_fTWDuration;
            tween.delay = stData.m_fTWStartDelay;
            tween.method = stData.m_eAnimationCurveMethodType;
            tween.animationCurve = new AnimationCurve(stData.m_kfStart, stData.m_kfEnd);
            tween.bPingpongCountLimit = stData.m_bUseLimitPingPong;
            tween.nPingpongCount = stData.m_nLimitPingPongCount;
            // Resetting before enabling and calling PlayForward restarts the tween from its from
            // value on each camera switch, instead of resuming an earlier run.
            tween.ResetToBeginning();
            tween.enabled = true;
            tween.PlayForward();
        }
    }

    public void OnClickHelp()
    {
        // Each call flips visibility; Start calls it once, so the user's first click shows the
        // help.
        m_bHelp = !m_bHelp;
        goHelp.SetActive(m_bHelp);
    }
}
