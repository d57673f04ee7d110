public enum E_PLAY_CHAR_FM_ID
{
	// callers of PromotionCharacterData.IsLeftHand compare its result with 2 for left
	BTF_ID_RIGHT = 1,
	BTF_ID_LEFT = 2,
}
