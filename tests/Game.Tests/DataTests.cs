/*
 * Loads the shipped tables through TBLManager and checks three things. Every league team of the
 * player-base group must field nine of its own players in nine distinct non-pitcher positions,
 * each with a resolvable hit param. Decimal numbers must parse the same under a comma-decimal
 * culture. Two screen strings must exist. Each test calls Load, which points
 * EngineHost.ResourcesRoot at the repository's Resources folder before Initilaize.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The shipped tables, read through the game's own TBLManager and lookups.
public class DataTests
{
	// Resources/ is found from this source file's path, since build output may sit outside the repository.
	static TBLManager Load([System.Runtime.CompilerServices.CallerFilePath] string src = "")
	{
		// From tests/Game.Tests, going up two folders reaches the repository root, where Resources
		// sits.
		EngineHost.ResourcesRoot = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(src), "..", "..", "Resources"));
		var tbl = new TBLManager();
		// Initilaize must report success before any table is used.
		Assert.True(tbl.Initilaize());
		return tbl;
	}

	[Fact]
	public void EveryLeagueTeamFieldsAFullLineupOfItsOwnPlayers()
	{
		TBLManager tbl = Load();
		var groups = (BTeamGroupTBL)tbl.GetTable(TBL_NAME.eTN_TEAM_GROUP_TBL);
		var teams = (BTeamTBL)tbl.GetTable(TBL_NAME.eTN_TEAM_TBL_20140709);
		var cards = (BPlayerCardTBL)tbl.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL);
		var players = (BPlayerTBL)tbl.GetTable(TBL_NAME.eTN_PLAYER_TBL);
		var hitParams = (BPlayerHitParamTBL)tbl.GetTable(TBL_NAME.eTN_PLAYER_HIT_PARAM_TBL);
		Assert.True(groups.FindFromTBL((int)TEAM_GROUP.eTG_PLAYER_BASE, out BTeamGroup group));
		// Team j of the group must have team number j + 1, so the group lists teams in number
		// order.
		for (int j = 0; j < (int)KBO_TEAM.eKT_LEAGUE_MAX; ++j)
		{
			Assert.True(teams.FindFromTBL(group.m_TeamUID[j], out BTeam team));
			Assert.Equal(j + 1, team.m_Team);
			for (int i = 0; i < 9; ++i)
			{
				Assert.True(cards.FindFromTBL(team.m_StartingBatterLineUp[i], out BPlayerCard card));
				Assert.True(players.FindFromTBL(card.m_PlayerUID, out BPlayer player));
				Assert.Equal(team.m_Team, player.m_TeamNo);
				Assert.Equal(team.m_BatterPosition[i], player.m_MainPosition);
				// Read after the stat columns, so it only resolves when the stat column counts are right.
				hitParams.FindFromTBL(card.m_HitParamUID, out BPlayerHitParam hit);
				Assert.NotNull(hit);
			}
			// The nine batting positions must all differ, and none may be the pitcher.
			Assert.Equal(9, team.m_BatterPosition.Distinct().Count());
			Assert.DoesNotContain(BPLAYER_DEF_POSITION.eBPDP_PITCHER, team.m_BatterPosition);
			// Every listed starting pitcher must be a card whose player has the starting-pitcher
			// sub position.
			foreach (uint uid in team.m_StartingPitcher)
			{
				Assert.True(cards.FindFromTBL(uid, out BPlayerCard card));
				Assert.True(players.FindFromTBL(card.m_PlayerUID, out BPlayer player));
				Assert.Equal(BPLAYER_SUB_POSITION.eBPP_SPITCHER, player.m_SubPosition);
			}
		}
	}

	[Fact]
	public void TablesReadTheirDecimalPointsOnACommaDecimalDevice()
	{
		CultureInfo device = CultureInfo.CurrentCulture;
		// de-DE uses a comma for decimals and a dot for thousands, so a culture-following float
		// parse would read 1.5 as 15.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		try
		{
			var results = (BLeagueMatchResultTBL)Load().GetTable(TBL_NAME.eTN_LEAGUE_MATCH_RESULT_TBL);
			Assert.True(results.FindFromTBL(1, out BLeagueMatchResult result));
			// The key player's league experience bonus, "1.5" in the table.
			Assert.Equal(1.5f, result.m_fExpMainPlayerBonus);
		}
		finally
		{
			// Restores the culture even when an assert fails, so later tests on this thread parse
			// as before.
			CultureInfo.CurrentCulture = device;
		}
	}

	[Fact]
	public void StringsTheScreensAskForAreThere()
	{
		var strings = (BCommonStringTBL)Load().GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
		// One string is asked for by GAME_TEXT value and one by raw number, and each must give
		// something other than None.
		Assert.NotEqual("None", strings.GetString(GAME_TEXT.eGT_220090));
		Assert.NotEqual("None", strings.GetString(220528));
	}
}
