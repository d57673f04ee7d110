/*
 * Plays player motions on this object's legacy Animation component and tells the object named
 * "GameManager" when playback ends. Start caches that object's MonoBehaviourExtend. Each play,
 * queue or cross-fade call records the motion, and all but the one-argument PlayAnimation also
 * record its type. Update watches animation.isPlaying and, on the frame it turns from true to
 * false, calls OnMotionComplete, which passes this GameObject and the last recorded type to the
 * manager. If Start did not find the manager, a completion is only logged.
 */
using UnityEngine;


public class MotionEvent : MonoBehaviour
{
    private MonoBehaviourExtend m_GameManager;

    private bool m_bLastPlay = false;

    private PLAYER_MOTION2 m_completeMotion = PLAYER_MOTION2.NoMotion;
    private PLAYER_MOTION_TYPE m_CompleteMotionType = PLAYER_MOTION_TYPE.ePMT_NONE;

    void Start()
    {
        GameObject gameMgr = GameObject.Find("GameManager");

        if (null == gameMgr)
        {
            Debug.LogError("Motion Event Can't Find Game Manager...");
            return;
        }

        m_GameManager = gameMgr.GetComponent<MonoBehaviourExtend>();

        if (null == m_GameManager)
        {
            Debug.LogError("Motion Event Can't GetComponent  MonoBehaviourExtend...");
        }
    }

    /// <summary>
    /// Reads the flag that Update sets, so it can lag the Animation component by up to one frame.
    /// </summary>
    public bool IsPlaying()
    {
        return m_bLastPlay;
    }

    public void PlayAnimation(PLAYER_MOTION_TYPE aniType, PLAYER_MOTION2 animation)
    {
        gameObject.animation.Stop();
        try
        {
            // Here the clip is looked up by the enum's ToString name, while the queue and
            // cross-fade methods use MotionUtil.GetMotionName. Any exception is caught, so the
            // motion and type below are still recorded.
            gameObject.animation.Play(animation.ToString());
  
        }

        catch 
        {
            int nPlay = 0;
            nPlay++;
        }
        m_completeMotion = animation;

        m_CompleteMotionType = aniType;
    }
    public void PlayAnimation(PLAYER_MOTION2 animation)
    {
        gameObject.animation.Stop();
        gameObject.animation.Play(animation.ToString());

 
        // This overload leaves m_CompleteMotionType unchanged, so a later completion reports the
        // type from the previous typed call.
        m_completeMotion = animation;
    }


    public void QueueAnimation(PLAYER_MOTION_TYPE aniType,PLAYER_MOTION2 animation)
    {
        // The motion is recorded now, though it starts only after the current clip, so
        // GetLastMotion reports it early.
        gameObject.animation.PlayQueued(MotionUtil.GetMotionName(animation));

        m_completeMotion = animation;

        m_CompleteMotionType = aniType;
    }

    public void CrossFadeAnimation(PLAYER_MOTION_TYPE aniType, PLAYER_MOTION2 animation)
    {
        gameObject.animation.CrossFade(MotionUtil.GetMotionName(animation),0.5f);
        m_completeMotion = animation;

        m_CompleteMotionType = aniType;
    }

    public void CrossFadeQueueAnimation(PLAYER_MOTION_TYPE aniType, PLAYER_MOTION2 animation)
    {
        gameObject.animation.CrossFadeQueued(MotionUtil.GetMotionName(animation), 0.1f);
        m_completeMotion = animation;

        m_CompleteMotionType = aniType;
    }

    public PLAYER_MOTION2 GetLastMotion()
    {
        return m_completeMotion;
    }
    public PLAYER_MOTION_TYPE GetLastMotionType()
    {
        return m_CompleteMotionType;
    }

    public string RetriveCurrentAnimation()
    {
        string animationName = null;

        // Starting below zero lets any enabled state win the first comparison. Ties keep the
        // earlier state, and null comes back when no state is enabled.
        float weight = -1.0f;

        foreach (AnimationState state in gameObject.animation)
        {
            if (state.enabled && state.weight > weight)
            {
                animationName = state.name;
                weight = state.weight;
            }
        }

        return animationName;
    }

    void Update()
    {
        if (true == gameObject.animation.isPlaying)
        {
            if (false == m_bLastPlay)
            {
                m_bLastPlay = true;
            }
        }
        else if (true == m_bLastPlay)
        {
            m_bLastPlay = false;

            OnMotionComplete();
        }
    }

    void OnMotionComplete()
    {
        if (null == m_GameManager)
        {
            Debug.LogError("TestMotionEventTrigger, GameObject : " + gameObject.name 
                                + ", AnimName" + gameObject.animation.name);
            return;
        }

        m_GameManager.OnMotionComplete(gameObject,m_CompleteMotionType);
    }
}
