using UnityEngine;

/// <summary>
/// Member order sets the values 0 to 21, and TOTAL is 22; new entries inserted in the middle shift
/// every later value.
/// </summary>
public enum E_PROMOTION_SET_LIST
{
	ePSL_NAME = 0,			// Name
	ePSL_POSITION,			// Position
	ePSL_HAND,				// Handed
	ePSL_HEIGHT,			// Height
	ePSL_BODY,				// Body
	ePSL_NUMBER,			// No.
	ePSL_RACE,				// Race
	ePSL_FACE,				// 얼굴
	ePSL_GLASS,				// 안경
	ePSL_BAT,				// 방망이
	ePSL_GLOVE,				// 글러브
	ePSL_BATGLOVE,			// 방망이+글러브
	ePSL_SHOES,				// 신발
	ePSL_L_ARM,				// 팔보호대(좌)
	ePSL_R_ARM,				// 팔보호대(우)
	ePSL_L_ELBOW,			// 팔꿈치보호대(좌)
	ePSL_R_ELBOW,			// 팔꿈치보호대(우)
	ePSL_L_FOOT,			// (선수 착용) 신발보호대(좌)
	ePSL_R_FOOT,			// (선수 착용) 신발보호대(우)
	ePSL_SHIRTS,			// 상의		ePPC_UPPER
	ePSL_PANTS,				// 하의		ePPC_LOWER
	ePSL_MOTION,			// 투구폼(포스터용)

	TOTAL
}
