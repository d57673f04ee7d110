using System.Collections.Generic;

/// <summary>
/// The postseason of a league or career season: the five ranked teams and the games of the wild
/// card, semi-playoff, playoff and Korean series. A series is won by the first team to win half
/// its scheduled games, rounded up (wild card 2 of 4, the playoffs 3 of 5, the Korean series 4 of
/// 7); when every game is played without that, the team with more wins advances, and the higher
/// ranked team on a tie.
/// </summary>
public class PostSeasonInfo
{
	public SERIES_TYPE				m_seriesType		= SERIES_TYPE.eST_WILD_CARD;
	public uint[]					m_PostSeasonRankTeam	= new uint[5];	// pennant race ranks 1 to 5
	public List<TeamRoundInfo>		m_WildCardInfo		= new List<TeamRoundInfo>();
	public List<TeamRoundInfo>		m_SemiPlayOffInfo	= new List<TeamRoundInfo>();
	public List<TeamRoundInfo>		m_PlayOffInfo		= new List<TeamRoundInfo>();
	public List<TeamRoundInfo>		m_KoreanSeriesInfo	= new List<TeamRoundInfo>();

	// The games GameDataStorage schedules for each series: wild card 4, semi-playoff and playoff 5,
	// Korean series 7. The info answers may grow a list past them.
	static readonly int[]			s_SeriesGames		= { 0, 4, 5, 5, 7 };

	public List<TeamRoundInfo> GetPostseasonSeries()
	{
		return GetPostseasonSeries( m_seriesType );
	}

	/// <summary>
	/// The pennant race is not a series, so it gives null.
	/// </summary>
	public List<TeamRoundInfo> GetPostseasonSeries( SERIES_TYPE eSeries )
	{
		switch( eSeries )
		{
		case SERIES_TYPE.eST_WILD_CARD:		return m_WildCardInfo;
		case SERIES_TYPE.eST_SEMI_PLAYOFF:	return m_SemiPlayOffInfo;
		case SERIES_TYPE.eST_PLAYOFF:		return m_PlayOffInfo;
		case SERIES_TYPE.eST_KOREAN_SERIES:	return m_KoreanSeriesInfo;
		}
		return null;
	}

	/// <summary>
	/// Counts the played games of a series. The higher ranked team is the home team of game 1.
	/// The counts are from the advancing team's side once the series is over, and from the
	/// higher ranked team's side before. Gives null for a series with no games.
	/// </summary>
	public PostseasonAdvanceInfo CalcSeriesAdvance( SERIES_TYPE eSeries )
	{
		List<TeamRoundInfo> games = GetPostseasonSeries( eSeries );
		if( games == null || games.Count == 0 )
			return null;

		PostseasonAdvanceInfo info = new PostseasonAdvanceInfo();
		info.Initialize();
		info.m_eSeries				= eSeries;
		info.m_uiHighRankTeamUID	= games[0].m_homeTeam;
		info.m_uiLowRankTeamUID		= games[0].m_awayTeam;
		info.m_uiHighRankTeamPennantraceRank	= GetRank( info.m_uiHighRankTeamUID );
		info.m_uiLowRankTeamPennantraceRank		= GetRank( info.m_uiLowRankTeamUID );

		int nHighWin = 0, nLowWin = 0, nDraw = 0, nPlayed = 0;
		foreach( TeamRoundInfo game in games )
		{
			if( game.m_result == false )
				continue;

			nPlayed++;
			if( game.m_homeTeamScore == game.m_awayTeamScore )
				nDraw++;
			else if( (game.m_homeTeamScore > game.m_awayTeamScore) == (game.m_homeTeam == info.m_uiHighRankTeamUID) )
				nHighWin++;
			else
				nLowWin++;
		}

		int nGames = s_SeriesGames[(int)eSeries];
		int nWinTarget = ( nGames + 1 ) / 2;
		info.m_bSeriesEnd = nHighWin >= nWinTarget || nLowWin >= nWinTarget || nPlayed == nGames;
		info.m_bHighRankTeamAdvance = ( info.m_bSeriesEnd == false ) || nHighWin >= nLowWin;
		info.m_nAdvanceTeamWin	= info.m_bHighRankTeamAdvance ? nHighWin : nLowWin;
		info.m_nAdvanceTeamLose	= info.m_bHighRankTeamAdvance ? nLowWin : nHighWin;
		info.m_nAdvanceTeamDraw	= nDraw;
		if( info.m_bSeriesEnd )
			info.m_uiAdvanceTeamUID = info.m_bHighRankTeamAdvance ? info.m_uiHighRankTeamUID : info.m_uiLowRankTeamUID;

		return info;
	}

	uint GetRank( uint teamUID )
	{
		int nIndex = System.Array.IndexOf( m_PostSeasonRankTeam, teamUID );
		return (uint)(nIndex + 1);
	}

	/// <summary>
	/// Seats the two teams in a series whose opponent was not known when it was scheduled. The
	/// games the higher ranked team hosted stay its home games.
	/// </summary>
	public void RestructureSeries( SERIES_TYPE eSeries, uint highRankTeam, uint lowRankTeam )
	{
		List<TeamRoundInfo> games = GetPostseasonSeries( eSeries );
		if( games == null || games.Count == 0 )
			return;

		uint oldHigh = games[0].m_homeTeam;
		foreach( TeamRoundInfo game in games )
		{
			bool bHighHome = ( game.m_homeTeam == oldHigh );
			game.m_homeTeam = bHighHome ? highRankTeam : lowRankTeam;
			game.m_awayTeam = bHighHome ? lowRankTeam : highRankTeam;
		}
	}

	/// <summary>
	/// Plays out the rest of the postseason from eSeries on with the AI simulation: the unplayed
	/// games of each series until it ends, then seats its winner in the next series.
	/// </summary>
	public void CalcPostseasonSimulation( SERIES_TYPE eSeries )
	{
		AISimulationManager sim = new AISimulationManager();
		for( int s = (int)eSeries; s <= (int)SERIES_TYPE.eST_KOREAN_SERIES; s++ )
		{
			List<TeamRoundInfo> games = GetPostseasonSeries( (SERIES_TYPE)s );
			if( games == null || games.Count == 0 )
				continue;

			m_seriesType = (SERIES_TYPE)s;
			foreach( TeamRoundInfo game in games )
			{
				PostseasonAdvanceInfo state = CalcSeriesAdvance( (SERIES_TYPE)s );
				if( state.m_bSeriesEnd )
					break;
				if( game.m_result )
					continue;

				int nHomeScore, nAwayScore;
				sim.Init();
				sim.Simulation( E_GAME_MODE.Season, game.m_homeTeam, game.m_awayTeam, false, false, game.m_homeTeamPitcherRot - 1, game.m_awayTeamPitcherRot - 1, out nHomeScore, out nAwayScore );
				game.m_homeTeamScore	= (byte)nHomeScore;
				game.m_awayTeamScore	= (byte)nAwayScore;
				game.m_winPitcher		= sim.GetWinPitcher();
				game.m_losePitcher		= sim.GetLosePitcher();
				game.m_savePitcher		= sim.GetSavePitcher();
				game.m_result			= true;
			}

			PostseasonAdvanceInfo result = CalcSeriesAdvance( (SERIES_TYPE)s );
			if( s < (int)SERIES_TYPE.eST_KOREAN_SERIES && result.m_bSeriesEnd )
			{
				RestructureSeries( (SERIES_TYPE)(s + 1), m_PostSeasonRankTeam[4 - (s + 1)], result.m_uiAdvanceTeamUID );
			}
		}
	}

	/// <summary>
	/// The winner of a finished Korean series, else none.
	/// </summary>
	public KBO_TEAM GetChampionTeam()
	{
		PostseasonAdvanceInfo info = CalcSeriesAdvance( SERIES_TYPE.eST_KOREAN_SERIES );
		if( info == null || info.m_bSeriesEnd == false )
			return KBO_TEAM.eKT_NONE;

		return Utility.GetTeamUID( info.m_uiAdvanceTeamUID );
	}
}
