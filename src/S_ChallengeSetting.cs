public struct S_ChallengeSetting
{
    public uint nUID;
    public eGAME_PLAY_TYPE ePlayType; //게임진행방식
    public  GLOBAL_CONST_LEVEL eLevel; //게임난이도
    public  int nStartIninning; //플레이시작이닝
    public  bool bTop; //TOP/BOTTOM여부
    public bool bHome; //HOME/AWAY여부
    public int nLimitInning; //종료이닝
    public  int nBall; //볼갯수
    public  int nStrike; //스트라이크갯수
    public  int nOut; //아웃갯수
    
    /// <summary>
    /// Three independent flags, one per base, so any combination can be set, including all three.
    /// </summary>
    public bool b1Base; //1루주자있음
    public bool b2Base; //2루주자있음
    public bool b3Base; //3루주자있음
    
    public int nMyScore; //나의득점
    public int nAIScore; //상대의득점
    
    public uint nAILineupUID; //AI유저라인업
    public uint nMyLineupUID;   //내라인업 UID
    
    /// <summary>
    /// Pitcher type and stamina come in pairs, one pair for the AI and one for the player.
    /// </summary>
    public E_PITCHER_TYPE eAIPitcher; //AI투수종류(LEFT,RIGHT)
    public float fAIStamina;    //AI투수 체력
    public E_PITCHER_TYPE eMyPitcher; //나의 투수종류(LEFT,RIGHT)
    public float fMyStamina;    //나의 투수 체력
    
    public bool bEnableChange; //선수교체 가능여부
};
