// S_ChallengeReward
public struct S_ChallengeReward
{
     /// <summary>
     /// A default instance has every field set to zero.
     /// </summary>
     public uint nUID;
     public int nReqStar; //달성시 지급되는 승리 조건 수
     public uint nRewardItemUID; //보상 아이템
     public int nRewardCount; //보상 아이템 갯수
};
