/*
 * Plays a homerun replay as a chain of cutaway cameras, each shot re-spawning the hit ball and
 * replaying the batter's swing and hit sound. SetBallData must run first: it stores the hit data
 * and scene owner and resets the shot index. ShowHomerunCamera then shows one camera and uses
 * Invoke to call itself one second later until the array runs out. After the last shot,
 * HideHomerunCamera restores the main view 2.5 seconds later, and ShowMainCamera switches between
 * this rig and the scene's own camera depending on game mode.
 */
using UnityEngine;

public class HomerunCamera : MonoBehaviour
{
    public bool IsProcess
    {
        get
        {
            return m_IsProcess;
        }
        set
        {
            m_IsProcess = value;
        }
    }

    public PLAYER_MOTION_TYPE HitMotion
    {
        set
        {
            m_eHitMotion = value;
        }
    }

    public GAME_SOUND HitSound
    {
        set
        {
            m_eHitSound = value;
        }
    }

    public Camera mainCam { get { return camMain; } set { camMain = value; } }
    [SerializeField]
    private Camera camMain;
    [SerializeField]
    private Camera[] camHomerun;

    private MonoBehaviourExtend m_mono;

    private AIPlayer m_Player;
    private Vector3 m_vHitPos;
    /// <summary>
    /// Along with m_fLR and m_fHitForce, stored by SetBallData and passed unchanged to
    /// GlobalData.MakeSMBall on every shot, so each cutaway replays the same flight.
    /// </summary>
    private float m_fLH;
    private float m_fLR;
    private float m_fHitForce;
    private PLAYER_MOTION_TYPE m_eHitMotion;
    private GAME_SOUND m_eHitSound;

    /// <summary>
    /// Index of the next camera to show; ShowHomerunCamera advances it and only SetBallData resets
    /// it.
    /// </summary>
    private int m_nCurrHRCamera;
    private bool m_IsProcess;

    /// <summary>
    /// When set, the final hand-off and the main-camera toggling are skipped, leaving the last shot
    /// on screen.
    /// </summary>
    public bool m_bTestTool = false;

    public void SetBallData(MonoBehaviourExtend mono, AIPlayer aiPlayer, Vector3 vHitPos, float fLH, float fLR, float fHitForce)
    {
        m_mono = mono;
        m_Player = aiPlayer;
        m_vHitPos = vHitPos;
        m_fLH = fLH;
        m_fLR = fLR;
        m_fHitForce = fHitForce;
        // Resetting the index here is what makes a new sequence start from the first shot, so call
        // this before ShowHomerunCamera.
        m_nCurrHRCamera = 0;
        m_IsProcess = true;
    }

    public bool IsEndHRCam()
    {
        // True while shots remain, that is while the index is still below the camera count.
        return (m_nCurrHRCamera < camHomerun.Length) ? true : false;
    }

    public void ShowHomerunCamera()
    {
        if (m_nCurrHRCamera < camHomerun.Length)
        {
            // Handedness skip: a right hitter jumps from shot 1 to 2, a left hitter from 2 to 3.
            // With four cameras a left hitter sees 0, 1, 3 and a right hitter sees 0, 2, 3.
            if (m_nCurrHRCamera == 1 && !m_Player.IsLeftHitter())
            {
                m_nCurrHRCamera++;
            }

            if (m_nCurrHRCamera == 2 && m_Player.IsLeftHitter())
            {
                m_nCurrHRCamera++;
            }

            // A skip can run past the end, so this falls back to the main view instead of indexing
            // out of range.
            if (m_nCurrHRCamera >= camHomerun.Length)
            {
                HideHomerunCamera();
                return;
            }
            // The old ball is destroyed and a new one launched from the stored data, so each cut
            // starts the flight again.
            GlobalData.DestroyHitBall();
            GlobalData.MakeSMBall(m_vHitPos, m_fLH, m_fLR, m_fHitForce, m_mono);

            _StopPrevCamTween();

            ShowMainCamera(false);
            if (null != m_Player)
            {
                m_Player.PlayAnimation(m_eHitMotion);
            }

            if (GlobalData.m_PlayData.mode != E_GAME_MODE.Hit)
            {
                HDLSceneManager hdlMono = (HDLSceneManager)m_mono;
                if (null != hdlMono)
                {
                    hdlMono.m_HDLHitScene.m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_HOMERUN);
                    hdlMono.m_HDLHitScene.m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_WAIT);
                }
            }

            if (null != GlobalData.GetSoundManager())
            {
                GlobalData.GetSoundManager().StopSound(m_eHitSound);
                GlobalData.GetSoundManager().PlaySound(m_eHitSound);
            }

            // Shifts the batter to x = 0.73 for left hitters and -0.73 for right hitters before
            // framing.
            if (null != m_Player)
            {
                if (m_Player.IsLeftHitter())
                {
                    m_Player.SetPosition(new Vector3(0.73f, 0.0f, 0.0f));
                }
                else
                {
                    m_Player.SetPosition(new Vector3(-0.73f, 0.0f, 0.0f));
                }
            }

            CameraLookAt camLookAt = camHomerun[m_nCurrHRCamera].GetComponent<CameraLookAt>();
            if (null != camLookAt)
            {
                if (m_nCurrHRCamera == camHomerun.Length - 1)
                {
                    camLookAt.SetTarget(GlobalData.GetSMHitBall(), false);
                }
                else
                {
                    if (null != m_Player)
                    {
                        // Non-final shots frame the batter's upper spine bone found by this
                        // hierarchy path; if it is not found the look-at target is left as it was.
                        Transform objBody = m_Player.GetGameObject().transform.FindChild("Root_Dummy/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2");
                        if (null != objBody)
                        {
                            camLookAt.SetTarget(objBody.gameObject, false);
                        }
                    }
                }
            }

            // The camera is enabled before its tweens restart, so they animate a visible camera
            // from their start pose.
            camHomerun[m_nCurrHRCamera].enabled = true;

            TweenPosition camTweenPos = camHomerun[m_nCurrHRCamera].gameObject.GetComponent<TweenPosition>();
            if (null != camTweenPos)
            {
                camTweenPos.ResetToBeginning();
                camTweenPos.enabled = true;
                camTweenPos.PlayForward();
            }

            TweenRotation camTweenRot = camHomerun[m_nCurrHRCamera].gameObject.GetComponent<TweenRotation>();
            if (null != camTweenRot)
            {
                camTweenRot.ResetToBeginning();
                camTweenRot.enabled = true;
                camTweenRot.PlayForward();
            }

            UITweenTimeScale camTweenTime = camHomerun[m_nCurrHRCamera].gameObject.GetComponent<UITweenTimeScale>();
            if (null != camTweenTime)
            {
                camTweenTime.enabled = true;
                camTweenTime.Begin();
            }

            // The index advances first; while shots remain, the next one is queued one second out,
            // which forms the whole sequencing loop.
            m_nCurrHRCamera++;
            if (m_nCurrHRCamera < camHomerun.Length)
            {
                Invoke("ShowHomerunCamera", 1.0f);
            }
            else
            {
                if (true == m_bTestTool)
                    return;

                // Outside Hit mode the scene's camera manager is told to activate
                // eCT_HOMERUNCAMERA2, and the rig is hidden 2.5 seconds later. IsProcess drops to
                // false right away, before that hide runs.
                if (GlobalData.m_PlayData.mode != E_GAME_MODE.Hit)
                {
                    HDLSceneManager hdlMono = (HDLSceneManager)m_mono;
                    if (null != hdlMono)
                    {
                        hdlMono.m_HDLHitScene.m_CameraManager.ActiveCamera(eCameraType.eCT_HOMERUNCAMERA2, null, true);
                    }
                }
                Invoke("HideHomerunCamera", 2.5f);
                m_IsProcess = false;
            }
        }
        else
        {
            HideHomerunCamera();
        }
    }

    public void HideHomerunCamera()
    {
        // Ends the sequence by clearing IsProcess, restoring the main view and disabling every
        // homerun camera. This is also the early-exit path when a skip runs past the end.
        IsProcess = false;
        ShowMainCamera(true);
        for (int i = 0; i < camHomerun.Length; i++)
        {
            camHomerun[i].enabled = false;
        }
    }

    public void Initialize()
    {
        // Disables every homerun camera so none renders until a sequence starts.
        for (int i = 0; i < camHomerun.Length; i++)
        {
            camHomerun[i].enabled = false;
        }
    }

    /// <summary>
    /// In Hit mode, m_mono is cast to HLSceneManager and the spline camera is shown on the ball
    /// whatever bShow says. In other modes it is cast to HDLSceneManager and bShow toggles camMain.
    /// Both are direct casts, so m_mono must be of the matching type or null.
    /// </summary>
    public void ShowMainCamera(bool bShow)
    {
        if (true == m_bTestTool)
            return;

        E_GAME_MODE eMode = GlobalData.m_PlayData.mode;
        switch (eMode)
        {
            case E_GAME_MODE.Hit:
                {
                    HLSceneManager hlMono = (HLSceneManager)m_mono;
                    if (null != hlMono) hlMono.ShowSplineCamera( GlobalData.GetSMHitBall() , true);
                }
                break;
            default:
                {
                    HDLSceneManager hdlMono = (HDLSceneManager)m_mono;
                    if (null != hdlMono) camMain.enabled = bShow;
                }
                break;
        }
    }

    private void _StopPrevCamTween()
    {
        // Runs only from the second shot on: it re-enables the previous camera and switches off
        // the tweens on the camera at the current index before ShowHomerunCamera restarts them.
        if (0 < m_nCurrHRCamera)
        {
            camHomerun[m_nCurrHRCamera - 1].enabled = true;

            TweenPosition camTweenPos = camHomerun[m_nCurrHRCamera].gameObject.GetComponent<TweenPosition>();
            if (null != camTweenPos)
            {
                camTweenPos.enabled = false;
            }

            TweenRotation camTweenRot = camHomerun[m_nCurrHRCamera].gameObject.GetComponent<TweenRotation>();
            if (null != camTweenRot)
            {
                camTweenRot.enabled = false;
            }

            UITweenTimeScale camTweenTime = camHomerun[m_nCurrHRCamera].gameObject.GetComponent<UITweenTimeScale>();
            if (null != camTweenTime)
            {
                camTweenTime.enabled = false;
            }
        }

    }
}
