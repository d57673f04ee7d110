/*
 * Fills a pitcher record panel from the scene's current pitcher, then shows or hides the panel's
 * game object. ShowWindow picks one of three stat sources. In Season mode it uses the pitcher
 * card's running totals. In Promotion mode it uses the stored promotion season record, when the
 * promoted character is this pitcher. Otherwise it uses the fixed base record from the player
 * table. Name, two-digit year, kind colour and the optional flag badge are set alongside the
 * stats.
 */
using UnityEngine;

public class HDLSceneRecordPitcherUI : MonoBehaviour {

	public HDLSceneManager	m_Mgr;

	[SerializeField]
	GameObject		goKeyPlayer;

	[SerializeField]
	UILabel 		uiLabelBackNO;
	[SerializeField]
	UILabel 		uiLabelName;
	[SerializeField]
	UILabel 		uiLabelERA;
	[SerializeField]
	UILabel 		uiLabelInning;
	[SerializeField]
	UILabel 		uiLabelWin;
	[SerializeField]
    UILabel			uiLabelLose;
	[SerializeField]
	UILabel 		uiLabelSO;

	[SerializeField]
	UISprite		uiSprKind;

	[SerializeField]
	UILabel[]		uiLabelFlag;

	public void ShowWindow( bool bShow ) {

		if ( bShow )
		{
			// When the pitcher is null nothing is written, but the panel still toggles at the end.
			AIPlayer currPitcher = m_Mgr.m_HDLHitScene.m_PlayerPitcher;
			if ( currPitcher != null )
			{
				BPlayerCardBaseInfo infoBaseCard = currPitcher.GetCardBaseInfo();
				uiLabelName.text = infoBaseCard.GetName();
				// Drops the first two characters of the year, so a year of 2015 shows as "15".
				uiLabelBackNO.text = infoBaseCard.GetYear().ToString().Substring(2);

				PlayerCard cardPlayer = currPitcher.m_AIPlayerData.GetPlayerCardInfo();
				PlayerRecord recordPlayer = cardPlayer.GetTotalRecord();

				// Stays true for any mode not handled below, and for Promotion when the promoted
				// character is not this pitcher; either way control reaches the table-based stats.
				bool bUpdate = true;

				switch ( GlobalData.m_PlayData.mode )
				{
					case E_GAME_MODE.Season:
						{
							// Season always skips the table fallback; a promotion character found
							// here has the pitcher's card, so either branch writes the labels.
							bUpdate = false;
							// The lookup is keyed by this pitcher's card ID and by whether its
							// team is the player's own team in battle mode.
							PromotionCharacterData	GetData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(false, currPitcher.GetCardID() , Utility.CheckBattleModeMyTeam(currPitcher.m_TeamManager.GetTeamID()));
							if ( GetData == null ) {
								uiLabelERA.text = recordPlayer.GetERA().ToString("F2");
								uiLabelInning.text = recordPlayer.GetInning();
								uiLabelWin.text = cardPlayer.GetTotalRecordValue( PLAYERCARD_RECORD.WIN ).ToString();
								uiLabelLose.text = cardPlayer.GetTotalRecordValue( PLAYERCARD_RECORD.LOSE ).ToString();
								uiLabelSO.text = cardPlayer.GetTotalRecordValue( PLAYERCARD_RECORD.P_STRIKEOUTS ).ToString();

								// Key-player state is looked up by the card's unique ID, not its
								// card ID. The badge text is set only when the state is true,
								// while the badge object follows the flag either way.
								bool bKeyPlayer = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.IsKeyPlayer( cardPlayer.GetUniqueID() );
								if ( bKeyPlayer == true ) {
									uiLabelFlag[0].text = "주";
									uiLabelFlag[1].text = "력";
								}

								// 주력
								goKeyPlayer.SetActive( bKeyPlayer );

							}
							else {
								// 육성
								goKeyPlayer.SetActive( false );
								// Labels are rewritten only when the found character's card has
								// the same card ID as this pitcher's card; otherwise they keep
								// their previous text and the badge stays hidden.
								if ( cardPlayer.GetCardID() == GetData.GetPlayerCard().GetCardID() ) {
									uiLabelERA.text = recordPlayer.GetERA().ToString("F2");
									uiLabelInning.text = recordPlayer.GetInning();
									uiLabelWin.text = cardPlayer.GetTotalRecordValue( PLAYERCARD_RECORD.WIN ).ToString();
									uiLabelLose.text = cardPlayer.GetTotalRecordValue( PLAYERCARD_RECORD.LOSE ).ToString();
									uiLabelSO.text = cardPlayer.GetTotalRecordValue( PLAYERCARD_RECORD.P_STRIKEOUTS ).ToString();

									uiLabelFlag[0].text = "육";
									uiLabelFlag[1].text = "성";

									goKeyPlayer.SetActive( true );
								}
							}
						}
					break;

					case E_GAME_MODE.Promotion:
						{
							goKeyPlayer.SetActive( false );

							// This lookup ignores the pitcher's card ID and team and asks for the
							// promoted character directly, so the card IDs are compared on the
							// next line.
							PromotionCharacterData CharData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(true, 0, true);
							if ( CharData != null && cardPlayer.GetCardID() == CharData.GetPlayerCard().GetCardID() ) {
		
								bUpdate = false;
								// The record shown belongs to the current promotion season level,
								// found by indexing SeasonRecord with nSeasonLevel. Its raw record
								// slots fill the win, loss and strikeout labels.
								PlayerRecord record = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.SeasonRecord[GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nSeasonLevel];
								uiLabelERA.text = record.GetERA().ToString("F2");
								uiLabelInning.text = record.GetInning();
								uiLabelWin.text = record.m_Record[21].ToString();
								uiLabelLose.text = record.m_Record[22].ToString();
								uiLabelSO.text = record.m_Record[8].ToString();

								uiLabelFlag[0].text = "육";
								uiLabelFlag[1].text = "성";

								goKeyPlayer.SetActive( true );
							}
						}
						break;
				}

				// Table fallback: base record slots 6 to 10 feed ERA, innings, wins, losses and
				// strikeouts, with innings shown to one decimal place.
				if ( bUpdate == true )
				{
					BPlayer dataPlayer = infoBaseCard.GetPlayerTBLData();
					uiLabelERA.text = dataPlayer.m_baseRecord[6].ToString("F2");
					uiLabelInning.text = dataPlayer.m_baseRecord[7].ToString("F1");
					uiLabelWin.text = dataPlayer.m_baseRecord[8].ToString();
					uiLabelLose.text = dataPlayer.m_baseRecord[9].ToString();
					uiLabelSO.text = dataPlayer.m_baseRecord[10].ToString();
				}

				// The kind sprite is tinted from the card kind on every refresh while shown,
				// whichever stat source was used.
				uiSprKind.color = Utility.GetPlayerCardKindColor((int)infoBaseCard.GetKind());
			}
		}
		// Runs for both values of bShow; when showing, it runs after the labels are filled.
		gameObject.SetActive(bShow);
	}

}
