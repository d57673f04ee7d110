/*
 * Fills one team panel of the pre-game intro with the team logo, the starting pitcher and key
 * player cards, and their record labels. LeagueTodayMatchScene calls Initialize once per panel and
 * gets control back through OnClickSkip, which moves the intro on.
 */
using UnityEngine;


public class LeagueTodayMatchTeamInfo : MonoBehaviour
{
	/// <summary>
	/// The owning scene, set by Initialize and required by OnClickSkip.
	/// </summary>
	LeagueTodayMatchScene m_Scene;
	
	[SerializeField]
	private UITexture uiTexTeam;

	[SerializeField]
	private GameObject goPitcherCard;

	[SerializeField]
	private GameObject goKeyPlayerCard;

	/// <summary>
	/// Four labels: wins and losses text, ERA to two decimals, strikeouts, and the P_BALLS total.
	/// </summary>
	[SerializeField]
	private UILabel[] uiLabelPitcherRecord;

	/// <summary>
	/// Four labels: average to three decimals, home runs, RBI and successful steals.
	/// </summary>
	[SerializeField]
	private UILabel[] uiLabelKeyPlayerRecord;



    public void Initialize(KBO_TEAM eTeam, PlayerCard cardPitcher, PlayerCard cardKeyPlayer, LeagueTodayMatchScene scene, bool bAIPlayer = false)
    {
        m_Scene = scene;

        // The logo lookup takes the team enum value plus one as its uid.
        Texture2D pTexture = Utility.GetTeamLogoTexture((uint)(eTeam + 1), TEAM_LOGO_SIZE.eTLS_L);
        if (pTexture != null)
        {
            uiTexTeam.mainTexture = pTexture;
            uiTexTeam.MakePixelPerfect();
        }

        PlayerCardDisplay2015.DisplayPlayerCard_Large(goPitcherCard, cardPitcher, -1, -1);
        PlayerCardDisplay2015.DisplayPlayerCard_Large(goKeyPlayerCard, cardKeyPlayer, -1, -1); 

		// The player's own cards carry their totals. For the opponent, records are read from
		// league player data by card id instead.
		if(bAIPlayer == false)
		{
			PlayerRecord PitcherRecord = cardPitcher.GetTotalRecord();
			uiLabelPitcherRecord[0].text = string.Format("{0}승 {1}패", cardPitcher.GetTotalRecordValue(PLAYERCARD_RECORD.WIN), cardPitcher.GetTotalRecordValue(PLAYERCARD_RECORD.LOSE));
			uiLabelPitcherRecord[1].text = PitcherRecord.GetERA().ToString("F2");
			uiLabelPitcherRecord[2].text = cardPitcher.GetTotalRecordValue(PLAYERCARD_RECORD.STRIKEOUTS).ToString();
			uiLabelPitcherRecord[3].text = cardPitcher.GetTotalRecordValue(PLAYERCARD_RECORD.P_BALLS).ToString();

			PlayerRecord KeyPlayerRecord = cardKeyPlayer.GetTotalRecord();
			uiLabelKeyPlayerRecord[0].text = KeyPlayerRecord.GetAVG().ToString("F3");
			uiLabelKeyPlayerRecord[1].text = cardKeyPlayer.GetTotalRecordValue(PLAYERCARD_RECORD.HOMERUN).ToString();
			uiLabelKeyPlayerRecord[2].text = cardKeyPlayer.GetTotalRecordValue(PLAYERCARD_RECORD.RBI).ToString();
			uiLabelKeyPlayerRecord[3].text = cardKeyPlayer.GetTotalRecordValue(PLAYERCARD_RECORD.STEAL_SUCCESS).ToString();
		}
		else
		{
            LeagueData LGData = GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData;
            LeaguePlayerData outLeaguePlayerData;
            // League totals are copied into a new PlayerRecord so its ERA helper can be used. If
            // no league data is found, that group of labels keeps its earlier text.
            if (LGData.FindPlayerData((int)cardPitcher.GetCardID(), out outLeaguePlayerData))
            {
                PlayerRecord PitcherRecord = new PlayerRecord();
                for (int i = 0; i < (int)PLAYERCARD_RECORD.MAX; ++i)
                    PitcherRecord.m_Record[i] = outLeaguePlayerData.m_TotalRecord[i];

                uiLabelPitcherRecord[0].text = string.Format("{0}승 {1}패", outLeaguePlayerData.m_TotalRecord[(int)PLAYERCARD_RECORD.WIN], outLeaguePlayerData.m_TotalRecord[(int)PLAYERCARD_RECORD.LOSE]);
                uiLabelPitcherRecord[1].text = PitcherRecord.GetERA().ToString("F2");
                uiLabelPitcherRecord[2].text = outLeaguePlayerData.m_TotalRecord[(int)PLAYERCARD_RECORD.P_STRIKEOUTS].ToString();
                uiLabelPitcherRecord[3].text = outLeaguePlayerData.m_TotalRecord[(int)PLAYERCARD_RECORD.P_BALLS].ToString();
            }

            // Same copy for the key player, so the AVG helper works on league totals.
            if (LGData.FindPlayerData((int)cardKeyPlayer.GetCardID(), out outLeaguePlayerData))
            {
                PlayerRecord KeyPlayerRecord = new PlayerRecord();
                for (int i = 0; i < (int)PLAYERCARD_RECORD.MAX; ++i)
                    KeyPlayerRecord.m_Record[i] = outLeaguePlayerData.m_TotalRecord[i];

                uiLabelKeyPlayerRecord[0].text = KeyPlayerRecord.GetAVG().ToString("F3");
                uiLabelKeyPlayerRecord[1].text = outLeaguePlayerData.m_TotalRecord[(int)PLAYERCARD_RECORD.HOMERUN].ToString();
                uiLabelKeyPlayerRecord[2].text = outLeaguePlayerData.m_TotalRecord[(int)PLAYERCARD_RECORD.RBI].ToString();
                uiLabelKeyPlayerRecord[3].text = outLeaguePlayerData.m_TotalRecord[(int)PLAYERCARD_RECORD.STEAL_SUCCESS].ToString();
            }
		}
    }

    /// <summary>
    /// Hides this panel and advances the scene's intro, which shows the next panel or starts the
    /// game.
    /// </summary>
    public void OnClickSkip()
    {
        gameObject.SetActive(false);
		m_Scene.SetNextIntro();
    }
}
