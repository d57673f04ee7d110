/// <summary>
/// Tuning values read by batting, bunting, base-running and pitching AI code; most are percentages
/// on a 0 to 100 scale, and changing one shifts game balance rather than behavior.
/// </summary>
public class GlobalConst
{
	//
	// 상수 정의
	//
	public const float cfSCatcherTHPowerMinusValue		= 10.0f;
	/// <summary>
	/// Catcher throw power adjustments; the minus and plus values are separate and not mirrored, so
	/// they are not a symmetric range.
	/// </summary>
	public const float cfSCatcherTHPowerPlusValue		= 20.0f;
	//대타 라운드수 보정치 
	//공격주자 1루 90이상 일경우
	public const float cfSCase1_1STRunner90RandValue				= 30.0f;	//1,2루
	/// <summary>
	/// Each group of four runs from the highest stat tier (90) down to 70; the values fall as the
	/// tier falls, and later cases use larger values than earlier ones.
	/// </summary>
	public const float cfSCase1_1STRunner80RandValue				= 10.0f;	//1,3루
	public const float cfSCase1_1STRunner71RandValue				= 5.0f;		//1루,2,3루
	public const float cfSCase1_1STRunner70RandValue				= 2.0f;		//1,2,3루
	//공격주자 1루 70이상 일경우
	public const float cfSCase1_2STRunner90RandValue				= 10.0f;	//1,2루
	public const float cfSCase1_2STRunner80RandValue				= 5.0f;		//1,3루
	public const float cfSCase1_2STRunner71RandValue				= 2.0f;		//1루,2,3루
	public const float cfSCase1_2STRunner70RandValue				= 1.0f;		//1,2,3루
	//공격주자 1루 90이상 조건 2번상황
	public const float cfSCase2_1STRunner90RandValue				= 40.0f;	//1,2루
	public const float cfSCase2_1STRunner80RandValue				= 20.0f;	//1,3루
	public const float cfSCase2_1STRunner71RandValue				= 10.0f;	//1루,2,3루
	public const float cfSCase2_1STRunner70RandValue				= 3.0f;		//1,2,3루
	//공격주자 1루 70이상 2번상황
	public const float cfSCase2_2STRunner90RandValue				= 20.0f;	//1,2루
	public const float cfSCase2_2STRunner80RandValue				= 10.0f;	//1,3루
	public const float cfSCase2_2STRunner71RandValue				= 3.0f;		//1루,2,3루
	public const float cfSCase2_2STRunner70RandValue				= 2.0f;		//1,2,3루
	//공격주자 1루 90이상 조건 3번상황
	public const float cfSCase3_1STRunner90RandValue				= 50.0f;	//1,2루
	public const float cfSCase3_1STRunner80RandValue				= 30.0f;	//1,3루
	public const float cfSCase3_1STRunner71RandValue				= 15.0f;	//1루,2,3루
	public const float cfSCase3_1STRunner70RandValue				= 5.0f;		//1,2,3루
	//공격주자 1루 70이상 3번상황
	public const float cfSCase3_2STRunner90RandValue				= 40.0f;	//1,2루
	public const float cfSCase3_2STRunner80RandValue				= 20.0f;	//1,3루
	public const float cfSCase3_2STRunner71RandValue				= 5.0f;		//1루,2,3루
	public const float cfSCase3_2STRunner70RandValue				= 2.0f;		//1,2,3루
	//버팅:노아웃 번트성공 확률 수비 보정치
	//출루주자:1루
	public const float cfBCase1_0Out1B = 60.0f;
	//출루주자:2루
	public const float cfBCase1_0Out2B = 80.0f;
	//출루주자:3루
	public const float cfBCase1_0Out3B = 10.0f;
	//출루주자:1,2루
	public const float cfBCase1_0Out12B = 90.0f;
	//출루주자:1,3루
	public const float cfBCase1_0Out13B = 10.0f;
	//출루주자:2,3루
	public const float cfBCase1_0Out23B = 10.0f;
	//출루주자:1,2,3루
	public const float cfBCase1_0Out123B = 10.0f;
	//버팅:원아웃 번트성공 확률 수비 보정치
	//출루주자:1루
	public const float cfBCase1_1Out1B = 10.0f;
	//출루주자:2루
	public const float cfBCase1_1Out2B = 0.0f;
	//출루주자:3루
	public const float cfBCase1_1Out3B = 30.0f;
	//출루주자:1,2루
	public const float cfBCase1_1Out12B = 10.0f;
	//출루주자:1,3루
	public const float cfBCase1_1Out13B = 30.0f;
	//출루주자:2,3루
	public const float cfBCase1_1Out23B = 30.0f;
	//출루주자:1,2,3루
	public const float cfBCase1_1Out123B = 30.0f;
	//버팅:노아웃 스퀴즈번트 성공률 수비 보정치
	//출루주자:1루
	public const float cfBCase2_0Out1B = 0.0f;
	//출루주자:2루
	public const float cfBCase2_0Out2B = 0.0f;
	//출루주자:3루
	public const float cfBCase2_0Out3B = 20.0f;
	//출루주자:1,2루
	public const float cfBCase2_0Out12B = 70.0f;
	//출루주자:1,3루
	public const float cfBCase2_0Out13B = 20.0f;
	//출루주자:2,3루
	public const float cfBCase2_0Out23B = 20.0f;
	//출루주자:1,2,3루
	public const float cfBCase2_0Out123B = 20.0f;
	//버팅:원아웃 스퀴즈 번트성공 확률 수비 보정치
	//출루주자:1루
	public const float cfBCase2_1Out1B = 0.0f;
	//출루주자:2루
	public const float cfBCase2_1Out2B = 0.0f;
	//출루주자:3루
	public const float cfBCase2_1Out3B = 20.0f;
	//출루주자:1,2루
	public const float cfBCase2_1Out12B = 10.0f;
	//출루주자:1,3루
	public const float cfBCase2_1Out13B = 10.0f;
	//출루주자:2,3루
	public const float cfBCase2_1Out23B = 10.0f;
	//출루주자:1,2,3루
	public const float cfBCase2_1Out123B = 10.0f;

	/// <summary>
	/// Timing multipliers rise from BAD to PERFECT; PERFECT is above 1.0, so a perfect hit
	/// amplifies rather than merely preserves the result.
	/// </summary>
	public const float cfHit_Timming_BAD      = 0.4f;
	public const float cfHit_Timming_NORMAL   = 0.6f;
	public const float cfHit_Timming_GOOD     = 0.9f;
	public const float cfHit_Timming_PERFECT  = 1.2f;

	//스윙판정에서 사용
	public const float cfSwing_NORMAL_01STK_CASE1 = 100.0f;
	public const float cfSwing_NORMAL_01STK_CASE2 = 20.0f;
	public const float cfSwing_NORMAL_01STK_CASE3 = 20.0f;
	public const float cfSwing_NORMAL_01STK_CASE4 = 0.0f;
	public const float cfSwing_NORMAL_2STK_CASE1 = 100.0f;
	public const float cfSwing_NORMAL_2STK_CASE2 = 70.0f;
	public const float cfSwing_NORMAL_2STK_CASE3 = 50.0f;
	public const float cfSwing_NORMAL_2STK_CASE4 = 0.0f;
	public const float cfSwing_GOOD_01STK_CASE1 = 90.0f;
	public const float cfSwing_GOOD_01STK_CASE2 = 10.0f;
	public const float cfSwing_GOOD_01STK_CASE3 = 30.0f;
	public const float cfSwing_GOOD_01STK_CASE4 = 0.0f;
	public const float cfSwing_GOOD_2STK_CASE1 = 100.0f;
	public const float cfSwing_GOOD_2STK_CASE2 = 40.0f;
	public const float cfSwing_GOOD_2STK_CASE3 = 80.0f;
	public const float cfSwing_GOOD_2STK_CASE4 = 0.0f;
	public const float cfSwing_PERFECT_01STK_CASE1 = 70.0f;
	public const float cfSwing_PERFECT_01STK_CASE2 = 0.0f;
	public const float cfSwing_PERFECT_01STK_CASE3 = 40.0f;
	public const float cfSwing_PERFECT_01STK_CASE4 = 0.0f;
	public const float cfSwing_PERFECT_2STK_CASE1 = 100.0f;
	public const float cfSwing_PERFECT_2STK_CASE2 = 20.0f;
	public const float cfSwing_PERFECT_2STK_CASE3 = 100.0f;
	public const float cfSwing_PERFECT_2STK_CASE4 = 0.0f;

	/// <summary>
	/// Focus values grow with the hit grade, from 0.03 at BAD to 0.15 at PERFECT, five times wider.
	/// </summary>
	public const float cfHit_Focus_BAD      = 0.03f;
	public const float cfHit_Focus_NORMAL   = 0.05f;
	public const float cfHit_Focus_GOOD     = 0.09f;
	public const float cfHit_Focus_PERFECT  = 0.15f;

	//AI관련 상수 정의	
	//주루 : 스탯별 홀드 확률 범위
	public const float cfAIRunnerHold1stRange			= 90.0f;
	public const float cfAIRunnerHold2stRange			= 80.0f;
	public const float cfAIRunnerHold3stRange			= 70.0f;
	//주루 : 판단했을 때 스탯별 홀드확률
	public const float cfAIRunnerHold1stRange_YES		= 20.0f;
	public const float cfAIRunnerHold2stRange_YES		= 12.0f;
	public const float cfAIRunnerHold3stRange_YES		= 7.0f;
	public const float cfAIRunnerHold4stRange_YES		= 0.1f;

	//타격 : 타격판정 Perfect 픽(pick)을 하지 좋지않을 때 확률 벨런스
	public const float cfAIPitcherRelese1stRange		= 1.1f;
	public const float cfAIPitcherRelese2stRange		= 0.9f;
	public const float cfAIPitcherRelese3stRange		= 0.7f;
	public const float cfAIPitcherRelese1stPerfect		= 70.0f;
	public const float cfAIPitcherRelese1stNormal		= 10.0f;
	public const float cfAIPitcherRelese2stPerfect		= 85.0f;
	public const float cfAIPitcherRelese2stGood			= 35.0f;
	public const float cfAIPitcherRelese2stNormal		= 5.0f;
	public const float cfAIPitcherRelese3stPerfect		= 95.0f;
	public const float cfAIPitcherRelese3stGood			= 65.0f;
	public const float cfAIPitcherRelese3stNormal		= 10.0f;
	public const float cfAIPitcherRelese4stGood			= 80.0f;
	public const float cfAIPitcherRelese4stNormal		= 20.0f;
	/// <summary>
	/// Release radius widens as the grade worsens, from 0.005 at Perfect to 0.030 at Bad, six times
	/// wider.
	/// </summary>
	public const float cfAIPitcherReleseHRadius_Perfect	= 0.005f;
	public const float cfAIPitcherReleseHRadius_Good	= 0.010f;
	public const float cfAIPitcherReleseHRadius_Normal	= 0.020f;
	public const float cfAIPitcherReleseHRadius_Bad		= 0.030f;
	//타격 : 콘트롤 스탯범위
	public const float cfAIPitchingControl1stRange		= 90.0f;
	public const float cfAIPitchingControl2stRange		= 80.0f;
	public const float cfAIPitchingControl3stRange		= 60.0f;
	public const float cfAIPitchingControl1stWidth		= 0.01f;
	public const float cfAIPitchingControl2stWidth		= 0.02f;
	public const float cfAIPitchingControl3stWidth		= 0.03f;
	public const float cfAIPitchingControl4stWidth		= 0.05f;
	//타격 : 카운트별 인코스 가중치 
	public const float cfAIPitchingInside_0S2B			= 80.0f; // 0스트라이크 2볼 ~ 100(매 10 단위)
	public const float cfAIPitchingInside_0S3B			= 100.0f;// 0스트라이크 3볼
	public const float cfAIPitchingInside_1S3B			= 90.0f; // 1스트라이크 3볼
	public const float cfAIPitchingInside_2S3B			= 80.0f; // 2스트라이크 3볼
	public const float cfAIPitchingInside_def			= 70.0f; // 그외의 볼카운트
}
