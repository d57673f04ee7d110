public enum GAME_AI_TYPE
{
	eGAT_NONE,
	eGAT_CATCH,
	eGAT_CATCH_WAIT,
	eGAT_TAG,
	eGAT_THROW,
	eGAT_TRACE,
	eGAT_DEFENDER = 14,	// what AIDefender.GetAIType returns
	eGAT_ATTACKER = 15,	// what AIAttacker.GetAIType returns
}
