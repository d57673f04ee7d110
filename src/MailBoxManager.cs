using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds an AIPlayer reference on a GameObject so other scripts can reach it through GetComponent.
/// </summary>
public class LinkData : MonoBehaviour
{

    private AIPlayer m_AIPlayer;

    public void SetAIPlayer(AIPlayer aiPlayer) { m_AIPlayer = aiPlayer; }
    public AIPlayer GetAIPlayer() { return m_AIPlayer; }
}

// Mail desc.
public class MailDesc
{
    public uint     MailID;     // 메일번호
    public byte     MailType;   // 메일타입
    public string   strTitle;   // 메일 타이틀
    public ushort   usRemainHour; // 남은 시간 (단위 시간)
    public uint     ItemCode;   // 아이템 코드
    public int      nItemCount; // 아이템 수
    public bool     bCheck;     // 체크 여부
    public GameObject mailObj;
}


/// <summary>
/// Keeps mail entries in arrival order; Initialize must run before AddMailData or GetList, since
/// the list is only created there.
/// </summary>
public class MailBoxManager
{
    List<MailDesc> m_MailList;
    
    // Constructor
    public MailBoxManager()
    { 
    }
    
    //Public member function part
    public bool Initialize()
    {
        m_MailList = new List<MailDesc>();
        return true;
    }
    /// <summary>
    /// Duplicates are not filtered, and the call always reports true.
    /// </summary>
    public bool AddMailData(MailDesc desc) { m_MailList.Add(desc); return true; }
    public List<MailDesc> GetList() { return m_MailList; }

}
