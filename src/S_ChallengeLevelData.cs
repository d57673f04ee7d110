// S_ChallengeLevelData
public struct S_ChallengeLevelData
{
      public int nLevel; //해당 챌린지 단계(초급/중급/고급/특급/레전드)
      public int nClearStage; //현재 클리어한 스테이지
      public int nLevelStarCount; //총 획득한 스타 수(전체 단계의 스테이지 클리어별 스타갯수로 자동 계산됨)
      /// <summary>
      /// Array field: a default instance leaves it null until it is assigned.
      /// </summary>
      public int[] nStageStarCount; // 스테이지별 획득한 스타 수
};
