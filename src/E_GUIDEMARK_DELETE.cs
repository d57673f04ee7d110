/// <summary>
/// Member order sets the values, eGMD_NONE is 0 and eGMD_MAX counts the marks, so new marks go just
/// above eGMD_MAX and existing ones are not reordered.
/// </summary>
public enum E_GUIDEMARK_DELETE
{
	eGMD_NONE,

	// 탭 클릭시 연출 삭제
	eGMD_TEAMMANAGEMENT_LINEUP_PLAYER_CARD_CLICK,			// 라인업 선수 카드 선택

	eGMD_TEAMMANAGEMENT_PLAYER_DETAIL_INFO_CLICK,			// 선수 세부 정보 버튼 선택
	eGMD_TEAMMANAGEMENT_STORAGE_PLAYER_CARD_CLICK,			// 창고 선수 카드 선택
	eGMD_TEAMMANAGEMENT_CHANGE_PLAYER_CARD_CLICK,			// 변경 선수 카드 클릭

	// 선수 탭 관련
	eGMD_TEAMMANAGEMENT_BATTER_TAB_CLICK,					// 타자 정보 탭 클릭
	eGMD_TEAMMANAGEMENT_BATTING_ORDER_TAB_CLICK,			// 타순 확인 탭 클릭
	eGMD_TEAMMANAGEMENT_ENCHANT_TAB_CLICK,					// 선수 육성 탭 클릭

	eGMD_TEAMMANAGEMENT_ENCHANT_PLAYER_CLICK,					// 강화할 선수 클릭
	eGMD_TEAMMANAGEMENT_ENCHANT_PLAYER_REGISTE_CLICK,			// 강화재료 선수 등록 클릭
	eGMD_TEAMMANAGEMENT_ENCHANT_FULL_EXP,						// 강화 학습치 최대 보유 시
	eGMD_TEAMMANAGEMENT_ENCHANT_CONFIRM_CLICK,					// 선수 학습 확인 버튼 클릭

	eGMD_TEAMMANAGEMENT_MIX_TAB_CLICK,						// 선수 합성 탭 클릭
	eGMD_TEAMMANAGEMENT_MIX_SELECT_TWO_PLAYER,				// 선수 합성 두명 고르기
	eGMD_TEAMMANAGEMENT_MIX_NORMAL_MIX_CLICK,				// 일반 합성 확정 버튼 누르기

	eGMD_LEAGUE_SETTING_SELECT_AIPLAY,							// AI플레이

	eGMD_FRIENDLY_TEAMSELECT_CLICK,							// 친선경기 팀 선택
	eGMD_FRIENDLY_PLAYSETTING_CLICK,						// 경기 설정

	eGMD_MAX,
}
