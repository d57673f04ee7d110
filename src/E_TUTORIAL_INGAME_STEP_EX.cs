using UnityEngine;

/// <summary>
/// 인게임 특이 상황 시
/// </summary>
public enum E_TUTORIAL_INGAME_STEP_EX
{
	/// <summary>
	/// These values run 0 to 9 with no count member.
	/// </summary>
	eTIS_HIT_READY,				// 타격준비 알림
	eTIS_NOT_SCREEN_TOUCH,		// 화면 터치가 비활성화 되었을 때
	eTIS_THROW_POS,				// 자유던지기 구종 선택.
	eTIS_CHANGE_PLAYER,			// 선수 변경 안내.
	eTIS_CHANGE_PLAYER_POPUP,	// [STEP1]
	eTIS_CHANGE_PLAYER_DRAG,	// [STEP2]
	eTIS_THROW_2ND_BASE,		// 2루수 송구.
	eTIS_AI_PLAY,				// AI 플레이 예시
	eTIS_INTERVENTION_POP,		// 개입 예시
	eTIS_SELECT_PITCH,			// 구질 종류 선택 하기.

}
