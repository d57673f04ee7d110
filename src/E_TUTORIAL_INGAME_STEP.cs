using UnityEngine;

/// <summary>
/// Member order sets the values 0 to 19, which are not in play order; later steps were added after
/// eTIS_COMMON_INTERVENTION. TOTAL is 20.
/// </summary>
public enum E_TUTORIAL_INGAME_STEP
{
	eTIS_HIT_MANUAL_CONTACT_POS = 0,		// 수동 타격 : 각 부위별 타격 진행시
	eTIS_HIT_MANUAL_CONTACT_HIT,			// 수동 타격 : 공 봉합 진행시
	eTIS_HIT_BASE_RUNNING,					// 베이스 달리기 버튼
	eTIS_HIT_STEAL_BASE,					// 베이스 도루 버튼
	eTIS_HIT_AUTO_CONTACT_BUTTON,			// 자동 타격 : '자동 타격' 버튼
	eTIS_HIT_AUTO_CONTACT_HIT,				// 자동 타격 : 타격 연출(바스트.png 출력 시)
	eTIS_HIT_INNING_CHANGE,					// (타격) 이닝 종료
	eTIS_PITCH_PERFECT_PITCH,				// 정면 투구
	eTIS_PITCH_BAD_PITCH,					// 정면 바이브레이션(연출)
	eTIS_PITCH_CHANGE_PITCH,				// 변화구
	eTIS_PITCH_PITCHOFF_THROW,				// 견제구 던지기
	eTIS_PITCH_AI_PLAY,						// AI 플레이
	eTIS_COMMON_INTERVENTION,				// 개입
	eTIS_PITCH_THROW_2ND,					// 2루수 송구.
	eTIS_GAME_START,					// 튜토리얼 시작 연출.
	eTIS_GAME_NOTIFY,					// 튜토리얼 시작 알림.	
	/// <summary>
	/// This step is valued 16 but runs after the AI play step, which is 11.
	/// </summary>
	eTIS_PITCH_CHANGE_PITCH_2,						// AI플레이 후 변화구 진행
	eTIS_FREEPLAY_HIT,						// 타자 선택 안내(자유경기)
	eTIS_FREEPLAY_PITCH,					// 구질 선택 안내(자유경기)
	eTIS_FREEPLAY_END,						// 마무리 안내(자유경기)

	TOTAL
}
