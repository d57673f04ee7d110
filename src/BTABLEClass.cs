/*
 * Declares the plain row classes that the table loaders fill: ball-effect rows, achievement rows
 * with three ID slots, battle grade rows, and camera setups with their tween settings. Field
 * initialisers supply defaults that stay in place for any value a loader does not set.
 */
using UnityEngine;

public class AIBallEffectInfo
{
    public int uID;

    public int strID;

    public int EffectID;
    public int state;

}

public class BAchievement
{
    public int m_nUID;
    /// <summary>
    /// Fixed at three, matching the three ID columns BAchievementTBL reads; a loader that wrote a
    /// fourth index would throw.
    /// </summary>
    public string[] m_AchievemenID = new string[3];
}

public class BBattleGradeData
{
    public int nIndex;      //등급
    public string szName;   //계급명    
    public int nPointMin;   //최소점수
    public int nPointMax;   //최대점수
    public int nRankCondition1;//승급조건개수-시작
    public int nRankCondition2;//승급조건개수-끝
    public int nMatchingGroup;//한계급중에 매칭에 사용할 그룹번호

    public int nRewardItem1;//order1 rewardUID
    public int nRewardItemCount1;//order1 개수
    public int nRewardItem2;//order2 랭킹 등급 rewardUID
    public int nRewardItemCount2;//order2 개수
}

public class BCameraData
{
    public string           m_strPrefabName;
    public E_CAMERA_TWEEN_TYPE m_eUseType;
            
    public eCameraType      m_eCameraType = eCameraType.eCT_NONE;
    public Vector3          m_v3Position = Vector3.zero; 
    public Vector3          m_v3Rotation = Vector3.zero;
    public float            m_fFOV = 20;
    public float            m_fNear = 3;
    public float            m_fFar = 300;

    public Vector3 m_vTWPos = Vector3.zero;
    public Vector3 m_vTWRot = Vector3.zero;
    public float m_fTWFov = 0;

    public BCamera_Common_Tween_Data m_stTWPosData;
    public BCamera_Common_Tween_Data m_stTWRotData;
    public BCamera_Common_Tween_Data m_stTWFOVData;
}

public class BCamera_Common_Tween_Data
{
    public float m_fTWDuration = 1.0f;
    public float m_fTWStartDelay = 0.0f;
    public UITweener.Method     m_eAnimationCurveMethodType = UITweener.Method.Linear;  
    /// <summary>
    /// Start at time 0 with value 0 and end at time 1 with value 1, a rising curve that applies
    /// until a loader assigns its own keyframes.
    /// </summary>
    public Keyframe             m_kfStart = new Keyframe(0, 0, 0, 1);
    public Keyframe             m_kfEnd = new Keyframe(1, 1, 1, 0);
    public bool                 m_bUseLimitPingPong = false;
    public int                  m_nLimitPingPongCount = 1;
}
