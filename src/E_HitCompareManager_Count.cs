/// <summary>
/// Constants take 0 to 4 and probabilities 5 to 9, so TOTAL is 10.
/// </summary>
public enum E_HitCompareManager_Count
{
	eHC_CONSTANT_1 = 0,
	eHC_CONSTANT_2,
	eHC_CONSTANT_3,
	eHC_CONSTANT_4,
	eHC_CONSTANT_5,

	eHC_PROBABILITY_1 = 5,
	eHC_PROBABILITY_2,
	eHC_PROBABILITY_3,
	eHC_PROBABILITY_4,
	eHC_PROBABILITY_5,

	TOTAL
}
