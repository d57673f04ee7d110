using UnityEngine;

/// <summary>    
/// UI 연출에 사용하는 필드    
/// </summary>
public class TeamDeckSuccessProgress
{
    // 필요 카드 수    
    public int m_nNeedCount = 0;

    
    // 현재 획득한 카드수   
    public int m_nSuccessCount = 0;
    
    // 현재 소지한 카드수 (인벤토리)   
    public int m_nInvenCount = 0;
}

/// <summary>
/// s_TeamDeckManager 에서 처리하던 성공여부를 UI를 연출하는 객체로 이동  
/// </summary>
public class TeamDeckDataElementList
{
    // 팀 덱 원본 데이터    
    public BTeamDeckData m_TeamDeckData = null;

    /// UI 연출 정보    
    public TeamDeckSuccessProgress m_successProgress = null;

    // UI 연출 출력을 위한 멤버    
    // 팀 덱 구성 가능 선수중 하나라도 '카드 성장'이 false 인 경우    

    public bool m_bAble = false;
    /// <summary>
    /// These flags are set elsewhere. This class only carries them to the UI.
    /// </summary>
    public bool m_bInvenAbleTeamDeck = false;
    public bool m_bCurMyTeamDeck = false;
}
