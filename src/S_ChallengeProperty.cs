//S_ChallengeProperty
public struct S_ChallengeProperty
{
  public uint nUID;
  public uint nEnemyTeamUID; //수련생(AI)이 사용하는 팀(선수카드)
    
  public int nLevel;  //해당 군 (초급/중급/고급/특급/레전드)
  public int nStage;  //해당 군 내 단계 (1~10)
    
  //승리조건
  public E_CHALLENGE_TYPE eMainType;     //주 승리조건의 타입 (1>4>9>7>5...)
  public int nMainQualify;      //주 승리조건을 만족하기 위한 각 타입별 수치
  public int nSubCount;      //종 승리조건 갯수 (2~3)
  /// <summary>
  /// eSubType and nSubQualify are separate arrays, and entries at the same index go together,
  /// nSubCount of them.
  /// </summary>
  public E_CHALLENGE_TYPE[] eSubType;     //종 승리조건
  public int[] nSubQualify;       //종 승리조건을 만족하기 위한 각 타입별 수치
    
  //승리보상
  public int[] nRewardID;      //승리조건 달성시 지급될 아이템 정보
  public int[] nRewardCount;     //승리조건 달성시 지급될 아이템 갯수 
    
  public uint nDescUID;        //문구팁(UID)
  public uint nGamesettingUID;     //게임세팅(UID)
};
