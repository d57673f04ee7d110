/*
 * Keys for tuning constants, one member each, grouped by the game system they tune. Position sets
 * each value, so cMax lands one past the last key and eRESET_VALUE sits outside the key range.
 */
using UnityEngine;

public enum GLOBAL_CONST_TYPE
{
	/// <summary>
	/// The first member is 0 with no explicit value, and each later key counts up by one, so
	/// inserting or reordering members changes the value of every key after it.
	/// </summary>
	cfSCatcherTHPowerMinusValue,
	cfSCatcherTHPowerPlusValue,
	/// <summary>
	/// Three cases times two runners times four suffixes: the 90, 80, 71, 70 suffix order repeats
	/// in every runner block.
	/// </summary>
	cfSCase1_1STRunner90RandValue,
	cfSCase1_1STRunner80RandValue,
	cfSCase1_1STRunner71RandValue,
	cfSCase1_1STRunner70RandValue,
	cfSCase1_2STRunner90RandValue,
	cfSCase1_2STRunner80RandValue,
	cfSCase1_2STRunner71RandValue,
	cfSCase1_2STRunner70RandValue,
	cfSCase2_1STRunner90RandValue,
	cfSCase2_1STRunner80RandValue,
	cfSCase2_1STRunner71RandValue,
	cfSCase2_1STRunner70RandValue,
	cfSCase2_2STRunner90RandValue,
	cfSCase2_2STRunner80RandValue,
	cfSCase2_2STRunner71RandValue,
	cfSCase2_2STRunner70RandValue,
	cfSCase3_1STRunner90RandValue,
	cfSCase3_1STRunner80RandValue,
	cfSCase3_1STRunner71RandValue,
	cfSCase3_1STRunner70RandValue,
	cfSCase3_2STRunner90RandValue,
	cfSCase3_2STRunner80RandValue,
	cfSCase3_2STRunner71RandValue,
	cfSCase3_2STRunner70RandValue,
	
	/// <summary>
	/// Four blocks of seven share one suffix order, 1B, 2B, 3B, 12B, 13B, 23B, 123B, so a suffix
	/// sits at the same offset in each block; for example cfBCase2_0Out13B is four past
	/// cfBCase2_0Out1B.
	/// </summary>
	cfBCase1_0Out1B,
	cfBCase1_0Out2B,
	cfBCase1_0Out3B,
	cfBCase1_0Out12B,
	cfBCase1_0Out13B,
	cfBCase1_0Out23B,
	cfBCase1_0Out123B,
	
	cfBCase1_1Out1B,
	cfBCase1_1Out2B,
	cfBCase1_1Out3B,
	cfBCase1_1Out12B,
	cfBCase1_1Out13B,
	cfBCase1_1Out23B,
	cfBCase1_1Out123B,
	
	cfBCase2_0Out1B,
	cfBCase2_0Out2B,
	cfBCase2_0Out3B,
	cfBCase2_0Out12B,
	cfBCase2_0Out13B,
	cfBCase2_0Out23B,
	cfBCase2_0Out123B,
	
	cfBCase2_1Out1B,
	cfBCase2_1Out2B,
	cfBCase2_1Out3B,
	cfBCase2_1Out12B,
	cfBCase2_1Out13B,
	cfBCase2_1Out23B,
	cfBCase2_1Out123B,
	
	cfHit_Timming_BAD,
	cfHit_Timming_NORMAL,
	cfHit_Timming_GOOD,
	cfHit_Timming_PERFECT,
	
	/// <summary>
	/// Six blocks of four CASE keys, ordered NORMAL, GOOD, PERFECT, with 01STK before 2STK in each.
	/// </summary>
	cfSwing_NORMAL_01STK_CASE1,
	cfSwing_NORMAL_01STK_CASE2,
	cfSwing_NORMAL_01STK_CASE3,
	cfSwing_NORMAL_01STK_CASE4,
	
	cfSwing_NORMAL_2STK_CASE1,
	cfSwing_NORMAL_2STK_CASE2,
	cfSwing_NORMAL_2STK_CASE3,
	cfSwing_NORMAL_2STK_CASE4,
	
	cfSwing_GOOD_01STK_CASE1,
	cfSwing_GOOD_01STK_CASE2,
	cfSwing_GOOD_01STK_CASE3,
	cfSwing_GOOD_01STK_CASE4,
	
	cfSwing_GOOD_2STK_CASE1,
	cfSwing_GOOD_2STK_CASE2,
	cfSwing_GOOD_2STK_CASE3,
	cfSwing_GOOD_2STK_CASE4,
	
	cfSwing_PERFECT_01STK_CASE1,
	cfSwing_PERFECT_01STK_CASE2,
	cfSwing_PERFECT_01STK_CASE3,
	cfSwing_PERFECT_01STK_CASE4,
	
	cfSwing_PERFECT_2STK_CASE1,
	cfSwing_PERFECT_2STK_CASE2,
	cfSwing_PERFECT_2STK_CASE3,
	cfSwing_PERFECT_2STK_CASE4,
	
	cfHit_Focus_BAD,
	cfHit_Focus_NORMAL,
	cfHit_Focus_GOOD,
	cfHit_Focus_PERFECT,
	
	cfAIRunnerHold1stRange,
	cfAIRunnerHold2stRange,
	cfAIRunnerHold3stRange,
	cfAIRunnerHold1stRange_YES,
	cfAIRunnerHold2stRange_YES,
	cfAIRunnerHold3stRange_YES,
	cfAIRunnerHold4stRange_YES,
	
	/// <summary>
	/// Unlike the blocks around it, the release keys have no fixed stride: 1st has Perfect and
	/// Normal, 2nd and 3rd add Good, 4th has Good and Normal.
	/// </summary>
	cfAIPitcherRelese1stRange,
	cfAIPitcherRelese2stRange,
	cfAIPitcherRelese3stRange,
	cfAIPitcherRelese1stPerfect,
	cfAIPitcherRelese1stNormal,
	cfAIPitcherRelese2stPerfect,
	cfAIPitcherRelese2stGood,
	cfAIPitcherRelese2stNormal,
	cfAIPitcherRelese3stPerfect,
	cfAIPitcherRelese3stGood,
	cfAIPitcherRelese3stNormal,
	cfAIPitcherRelese4stGood,
	cfAIPitcherRelese4stNormal,
	cfAIPitcherReleseHRadius_Perfect,
	cfAIPitcherReleseHRadius_Good,	
	cfAIPitcherReleseHRadius_Normal,
	cfAIPitcherReleseHRadius_Bad,
	cfAIPitchingControl1stRange,
	cfAIPitchingControl2stRange,
	cfAIPitchingControl3stRange,
	cfAIPitchingControl1stWidth,
	cfAIPitchingControl2stWidth,
	cfAIPitchingControl3stWidth,
	cfAIPitchingControl4stWidth,
	
	cfAIPitchingInside_0S2B,
	cfAIPitchingInside_0S3B,
	cfAIPitchingInside_1S3B,
	cfAIPitchingInside_2S3B,
	cfAIPitchingInside_def,
	
	/// <summary>
	/// Best and Worst come in adjacent pairs, Best first.
	/// </summary>
	Best_Reaction_Time_Infielder,
	Worst_Reaction_Time_Infielder,
	Best_Reaction_Time_Outfielder,
	Worst_Reaction_Time_Outfielder,
	Best_Throw_Power,
	Worst_Throw_Power,
	Best_Step_Throw_Power,
	Worst_Step_Throw_Power,
	
	/// <summary>
	/// Case0 to Case3 repeat the seven-key layout of cfAIRunnerHold1stRange through
	/// cfAIRunnerHold4stRange_YES: three ranges, then four _YES keys.
	/// </summary>
	cfCase0AIRunnerHold1stRange,
	cfCase0AIRunnerHold2stRange,
	cfCase0AIRunnerHold3stRange,
	cfCase0AIRunnerHold1stRange_YES,
	cfCase0AIRunnerHold2stRange_YES,
	cfCase0AIRunnerHold3stRange_YES,
	cfCase0AIRunnerHold4stRange_YES,
	
	cfCase1AIRunnerHold1stRange,
	cfCase1AIRunnerHold2stRange,
	cfCase1AIRunnerHold3stRange,
	cfCase1AIRunnerHold1stRange_YES,
	cfCase1AIRunnerHold2stRange_YES,
	cfCase1AIRunnerHold3stRange_YES,
	cfCase1AIRunnerHold4stRange_YES,
	
	cfCase2AIRunnerHold1stRange,
	cfCase2AIRunnerHold2stRange,
	cfCase2AIRunnerHold3stRange,
	cfCase2AIRunnerHold1stRange_YES,
	cfCase2AIRunnerHold2stRange_YES,
	cfCase2AIRunnerHold3stRange_YES,
	cfCase2AIRunnerHold4stRange_YES,
	
	cfCase3AIRunnerHold1stRange,
	cfCase3AIRunnerHold2stRange,
	cfCase3AIRunnerHold3stRange,
	cfCase3AIRunnerHold1stRange_YES,
	cfCase3AIRunnerHold2stRange_YES,
	cfCase3AIRunnerHold3stRange_YES,
	cfCase3AIRunnerHold4stRange_YES,

	cfLeedOffPitcherReviseValue,

	cfLeedOffCalculation1stRange,
	cfLeedOffCalculation2stRange,
	cfLeedOffCalculation3stRange,
	cfLeedOffCalculation4stRange,
	cfLeedOffCalculation5stRange,
	cfLeedOffCalculation6stRange,
	cfLeedOffCalculation7stRange,
	/// <summary>
	/// Grouped by range, then case, so range r and case c lie 4*(r-1)+c past
	/// cfLeedOf1stRange_Case0; for example cfLeedOf2stRange_Case0 is 4 past.
	/// </summary>
	cfLeedOf1stRange_Case0,
	cfLeedOf1stRange_Case1,
	cfLeedOf1stRange_Case2,
	cfLeedOf1stRange_Case3,
	cfLeedOf2stRange_Case0,
	cfLeedOf2stRange_Case1,
	cfLeedOf2stRange_Case2,
	cfLeedOf2stRange_Case3,
	cfLeedOf3stRange_Case0,
	cfLeedOf3stRange_Case1,
	cfLeedOf3stRange_Case2,
	cfLeedOf3stRange_Case3,
	cfLeedOf4stRange_Case0,
	cfLeedOf4stRange_Case1,
	cfLeedOf4stRange_Case2,
	cfLeedOf4stRange_Case3,
	cfLeedOf5stRange_Case0,
	cfLeedOf5stRange_Case1,
	cfLeedOf5stRange_Case2,
	cfLeedOf5stRange_Case3,
	cfLeedOf6stRange_Case0,
	cfLeedOf6stRange_Case1,
	cfLeedOf6stRange_Case2,
	cfLeedOf6stRange_Case3,

	/// <summary>
	/// Equals the number of keys before it, since they count from 0 with no gaps, which fits sizing
	/// an array indexed by key.
	/// </summary>
	cMax,
	eRESET_VALUE = -1,	// not a key: SQLAgent.ReadStart reads every row for it
};
