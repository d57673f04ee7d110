/*
 * Numbers every player role from the catcher at 0 up to eAPR_MAX (19), with NONE at -1 and the two
 * dummy roles set apart at 99 and 100.
 */
using UnityEngine;

public enum AIPLAYER_ROLE
{
	eAPR_NONE = -1,
	/// <summary>
	/// Values 0 to 8 match AIDEF_PLAYER_ROLE2 in order and number.
	/// </summary>
	eAPR_CATCHER,
	eAPR_PITCHER,
	eAPR_FBMAN,
	eAPR_SBMAN,
	eAPR_TBMAN,
	eAPR_SSMAN,
	eAPR_LFMAN,
	eAPR_CFMAN,
	eAPR_RFMAN,
	eAPR_HITTER,
	eAPR_1ST_RUNNER,
	eAPR_2ST_RUNNER,
	eAPR_3ST_RUNNER,
	eAPR_HOME_RUNNER,
	eAPR_OUTER,
	eAPR_JUDGE_HOME,
	eAPR_JUDGE_1ST,
	eAPR_JUDGE_2ST,
	eAPR_JUDGE_3ST,
	eAPR_MAX,
	
	eAPR_ROLE_HR_DUMMY = 99,	// 홈런 연출용 타자
	eAPR_ROLE_RUNNER_DUMMY = 100,
}

public enum AIPLAYER_SUB_PITCHER
{
	eAPSP_RELIEVER1 = 0,
	eAPSP_MAX,
};
