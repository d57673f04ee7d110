/*
 * Writes the scoreboard labels: count, inning, scores, team names, wind, attacking side and a
 * promotion boost icon. Each method sets only its own widgets, so each part must be refreshed when
 * the matching game state changes. In UpdateScore and SetTeamImage, team type 0 selects the away
 * widgets and any other value the home ones.
 */
using UnityEngine;

public class HDLSceneBallCountUI : MonoBehaviour
{
	[SerializeField] UILabel uiLabelInningCount = null;

    [SerializeField] UILabel uiLabelBall = null;
    [SerializeField] UILabel uiLabelStrike = null;
    [SerializeField] UILabel uiLabelOut = null;
	
	[SerializeField] UILabel uiLabelAwayScore = null;
	[SerializeField] UILabel uiLabelHomeScore = null;

	[SerializeField] UILabel uiTeamAway = null;
	[SerializeField] UILabel uiTeamHome = null;

	[SerializeField] UISprite uiSprWind = null;
	[SerializeField] UILabel uiLabelWind = null;

	[SerializeField] UISprite uiSprAwayAtk = null;
	[SerializeField] UISprite uiSprHomeAtk = null;
	[SerializeField] UISprite uiSprAwayMyTeam = null;
	[SerializeField] UISprite uiSprHomeMyTeam = null;

	[SerializeField] GameObject goItemGroup = null;
	[SerializeField] UISprite uiSprIcon = null;

	public bool IsValid()
	{
		return true;
	}

	public void UpdateAllCount(int nBall, int nStrike, int nOut)
	{
		UpdateOutCount(nOut);
		UpdateStrikeCount(nStrike);
		UpdateBallCount(nBall);
	}

	public void UpdateOutCount(int nOut)
	{
		this.uiLabelOut.text = nOut.ToString();
	}

	public void UpdateStrikeCount(int nStrike)
	{
		this.uiLabelStrike.text = nStrike.ToString();
	}

	public void UpdateBallCount(int nBall)
	{
		this.uiLabelBall.text = nBall.ToString();
	}

	public void UpdateInning(INNING_TYPE eType, int nInning)
	{
		// Inning type 0 takes one table string as its suffix and every other value takes the
		// other; the label is the inning number followed by that suffix.
		string szInningType = ((int)eType == 0) ? BCommonStringTBL.GetStringG( 220236 ) : BCommonStringTBL.GetStringG( 220237 );
		uiLabelInningCount.text = nInning.ToString() + szInningType;
	}

	public void UpdateScore(TEAM_TYPE eType, int nScore)
	{
		if( (int)eType == 0 )
		{
			uiLabelAwayScore.text = nScore.ToString();
		}
		else
		{
			uiLabelHomeScore.text = nScore.ToString();
		}
	}

	public void SetTeamImage(TEAM_TYPE eType, uint nTeamUID)
	{
		// The my-team markers follow the play data's home flag, not eType, so every call sets both
		// markers the same way.
		bool bMyHome = GlobalData.m_PlayData.IsMyHome;
		uiSprAwayMyTeam.gameObject.SetActive(!bMyHome);
		uiSprHomeMyTeam.gameObject.SetActive(bMyHome);

		if((int)eType == 0)
		{
			uiTeamAway.text = Utility.GetTeamName(Utility.GetTeamUID(nTeamUID), true);
		}
		else
		{
			uiTeamHome.text = Utility.GetTeamName(Utility.GetTeamUID(nTeamUID), true);
		}
	}

	public void SetWindData(E_WIND_DIR eDir, int nSpeed)
	{
		// Zero speed shows a dash and an unrotated arrow, so calm wind never shows a direction.
		if(nSpeed == 0)
		{
			uiLabelWind.text = "-";
			uiSprWind.transform.rotation = Quaternion.Euler( Vector3.zero );
			uiSprWind.spriteName = "WindSpeed_-";
		}
		else
		{
			// Each direction step turns the arrow 45 degrees clockwise about Z; for example,
			// direction value 2 gives -90 degrees.
			uiSprWind.transform.rotation = Quaternion.Euler( new Vector3( 0, 0, -((int)eDir * 45.0f)) );
			uiSprWind.spriteName = "WindSpeed";
			uiLabelWind.text = string.Format( "{0}m/s", nSpeed);
		}
	}

	public void SetChangeAtkTeam(TEAM_TYPE eType)
	{
		uiSprAwayAtk.gameObject.SetActive(eType == TEAM_TYPE.eTT_HOME ? false : true);
		uiSprHomeAtk.gameObject.SetActive(eType == TEAM_TYPE.eTT_HOME ? true : false);
	}


	public void ShowPromotionPointItem()
	{
		// The group is hidden first, so a zero or negative boost leaves nothing shown.
		goItemGroup.SetActive(false);

		int point = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.m_nPointBoostValue;
		if (0 < point)
		{
			if (point == 100)
			{
				uiSprIcon.spriteName = "promotion_point_item_1";
			}
			else if (point == 200)
			{
				uiSprIcon.spriteName = "promotion_point_item_2";
			}
			else if (point == 300)
			{
				uiSprIcon.spriteName = "promotion_point_item_3";
			}

			// A positive boost other than 100, 200 or 300 still shows the group, with whatever
			// icon was set before.
			goItemGroup.SetActive(true);
		}
	}

}
