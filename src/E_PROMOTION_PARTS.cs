/// <summary>
/// Member order sets the values 0 through 21, and TOTAL is 22; inserting a part shifts every later
/// value.
/// </summary>
public enum E_PROMOTION_PARTS
{
	ePP_SHIRTS = 0,			//ePPC_UPPER	FBX 이름	ePPC_UP
	ePP_PANTS,				//ePPC_LOWER	FBX 이름	ePPC_DOWN
	ePP_FACE,
	ePP_NECK,				//ePPC_FACEWEAR	FBX 이름	ePPC_NECK

	/// <summary>
	/// The left and right variants sit next to each other, with left first.
	/// </summary>
	ePP_L_GLOVE,			//ePEC_HAND_LEFT	FBX 이름	ePEC_GLOVE_L		//ePPE_GLOVE
	ePP_R_GLOVE,			//ePEC_HAND_RIGHT	FBX 이름	ePEC_GLOVE_R		//ePPE_GLOVE
	ePP_SHOES,				//ePEC_FOOT		FBX 이름	ePEC_SHOES
	ePP_L_FOOT_GUARD,		//FBX 이름	ePEC_FOOT_GUARD_L
	ePP_R_FOOT_GUARD,		//FBX 이름	ePEC_FOOT_GUARD_R
	ePP_HELMET,				//ePEC_HEAD		FBX 이름	ePEC_HELMET
	ePP_L_ELBOW,			//FBX 이름	ePEC_ELBOW_L
	ePP_R_ELBOW,			//FBX 이름	ePEC_ELBOW_R

	/// <summary>
	/// The C_ prefix group runs from 12 to 14.
	/// </summary>
	ePP_C_GUARD,			//ePPE_GUARD
	ePP_C_HELMET,			//ePPE_HELMET
	ePP_C_GLOVE,			//ePPE_GLOVE
	
	/// <summary>
	/// These are added after the C_ group, so each one's value is set by its place in the list.
	/// </summary>
	ePP_GLASS,				//ePEC_EYE		FBX 이름	ePEC_GLASS
	ePP_L_ARM_GUARD,		//FBX 이름	ePEC_ARM_GUARD_L
	ePP_R_ARM_GUARD,		//FBX 이름	ePEC_ARM_GUARD_R
	ePP_L_BAT,				//FBX 이름	ePEC_BAT_L
	ePP_R_BAT,				//FBX 이름	ePEC_BAT_R
	ePP_C_FOOT_GUARD,		//FBX 이름	ePPE_FOOT_GUARD
	ePP_UNDER_SHIRTS,		//ePEC_BODY		FBX 이름	ePEC_UNDER_SHIRTS

	TOTAL,
}
