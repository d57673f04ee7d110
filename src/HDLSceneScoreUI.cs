/*
 * Drives the scoreboard's digit sprites and their change animation for both teams. Initialize sets
 * the two logos, and SetOldScore seeds the stored previous scores. Each UpdateScore call compares
 * the new scores with the stored ones and lets SetScoreSprite draw the old digits and switch on
 * animations for changed positions. It then stores the new scores as old and schedules
 * DisableOldScore 0.85 seconds later. m_bNotDisable, shared by SetScoreSprite and DisableOldScore,
 * tells the delayed call which old digit sprites to keep.
 */
using UnityEngine;

public class HDLSceneScoreUI : MonoBehaviour {
	[SerializeField]
	UITexture[]	uiTexTeamLogo;
	[SerializeField]
	UISprite[]	uiSprScoreAway;
	[SerializeField]
	UISprite[]	uiSprScoreHome;
	[SerializeField]
	UISprite[]	uiSprScoreAwayAnim;
	[SerializeField]
	UISprite[]	uiSprScoreHomeAnim;
	[SerializeField]
	GameObject[]	goScoreAwayAnim;
	[SerializeField]
	GameObject[]	goScoreHomeAnim;

	/// <summary>
	/// Records which team's score changed in the last UpdateScore. eTT_MAX means neither, and
	/// DisableOldScore then hides nothing.
	/// </summary>
	TEAM_TYPE	m_eChangeTeam;

	/// <summary>
	/// Previous scores, index 0 away and index 1 home, compared against on each update.
	/// </summary>
	int[]		m_nOldScore = new int[2];
	/// <summary>
	/// One keep flag per digit position. DisableOldScore indexes it in step with the old-sprite
	/// arrays, so those arrays must have at most three entries.
	/// </summary>
	bool[]		m_bNotDisable = new bool[3];

	public void Initialize() {
		string strHomeTeamName = Utility.GetTeamName(Utility.GetTeamUID(GlobalData.m_PlayData .lineupUID[0]));
		string strAwayTeamName = Utility.GetTeamName(Utility.GetTeamUID(GlobalData.m_PlayData .lineupUID[1]));

		// 원정팀&홈팀 로고 이미지
		Texture2D tex = Utility.GetTeamLogoTexture((uint)Utility.GetTeamUID(GlobalData.m_PlayData .lineupUID[0]) + 1 , TEAM_LOGO_SIZE.eTLS_L);
		if ( tex != null ) {
			uiTexTeamLogo[0].mainTexture	= tex;
			uiTexTeamLogo[0].MakePixelPerfect();
		}

		tex = Utility.GetTeamLogoTexture((uint)Utility.GetTeamUID(GlobalData.m_PlayData .lineupUID[1]) + 1, TEAM_LOGO_SIZE.eTLS_L);
		if ( tex != null ) {
			uiTexTeamLogo[1].mainTexture	= tex;
			uiTexTeamLogo[1].MakePixelPerfect();
		}
	}

	public void	SetOldScore( int nAwayScore, int nHomeScore ) {
		m_nOldScore[0] = nAwayScore;
		m_nOldScore[1] = nHomeScore;	
	}

	public	void	UpdateScore( int nAwayScore , int nHomeScore ) {

		int[] nNewScoreSplit_AwayTeam = _GetScoreSplit(nAwayScore);
		int[] nNewScoreSplit_HomeTeam = _GetScoreSplit(nHomeScore);
		int[] nOldScoreSplit_AwayTeam = _GetScoreSplit(m_nOldScore[0]);
		int[] nOldScoreSplit_HomeTeam = _GetScoreSplit(m_nOldScore[1]);

		// Away wins ties: when both scores change, only the visitor is marked, so only the away
		// digits get keep flags and delayed hiding.
		if (m_nOldScore[0] != nAwayScore)
		{
			m_eChangeTeam = TEAM_TYPE.eTT_VISITOR;
		}
		else if (m_nOldScore[1] != nHomeScore)
		{
			m_eChangeTeam = TEAM_TYPE.eTT_HOME;
		}
		else
		{
			m_eChangeTeam = TEAM_TYPE.eTT_MAX;
		}

		// AWAY 팀
		{
			SetScoreSprite(nAwayScore, uiSprScoreAway, uiSprScoreAwayAnim, goScoreAwayAnim,
				false, m_nOldScore[0], nOldScoreSplit_AwayTeam, m_eChangeTeam == TEAM_TYPE.eTT_VISITOR);
		}

		// Home 팀
		{
			SetScoreSprite(nHomeScore, uiSprScoreHome, uiSprScoreHomeAnim, goScoreHomeAnim,
				true, m_nOldScore[1], nOldScoreSplit_HomeTeam, m_eChangeTeam == TEAM_TYPE.eTT_HOME);
		}

		// Stored before the delayed call, so a later UpdateScore compares against these values.
		SetOldScore(nAwayScore, nHomeScore);

		// Invoke finds the method by its string name after 0.85 seconds, so renaming
		// DisableOldScore would stop this call without a compile error.
		Invoke("DisableOldScore", 0.85f);
	}

	public void DisableOldScore()
	{
		// Hides each old digit sprite of the changed team unless its keep flag is set, which
		// leaves unchanged digits visible.
		if (m_eChangeTeam == TEAM_TYPE.eTT_VISITOR)
		{
			for (int i = 0; i < uiSprScoreAway.Length; i++)
			{
				if (!m_bNotDisable[i])
				{
					uiSprScoreAway[i].gameObject.SetActive(false);
				}
			}
		}
		else if (m_eChangeTeam == TEAM_TYPE.eTT_HOME)
		{
			for (int i = 0; i < uiSprScoreHome.Length; i++)
			{
				if (!m_bNotDisable[i])
				{
					uiSprScoreHome[i].gameObject.SetActive(false);
				}
			}
		}
	}

	public void SetScoreSprite(
		int nScore, UISprite[] sprScoreUI, UISprite[] sprNewScoreUI, GameObject[] goAnim,
		bool bHome, int nOldScore, int[] nOldScoreSplit, bool bCheckNotDisableSplitNumber)
	{
		// New-score digits: 123 gives 1, 2 and 3, and 7 gives 0, 0 and 7.
		int nHundredsNumber = nScore / 100;
		int nTensColumnNumber = (nScore % 100) / 10;
		int nDigitLocationNumber = (nScore % 100) % 10;

		for (int i = 0; i < sprScoreUI.Length; i++)
		{
			sprScoreUI[i].gameObject.SetActive(true);
		}

		for (int i = 0; i < sprNewScoreUI.Length; i++)
		{
			sprNewScoreUI[i].gameObject.SetActive(false);
		}

		for (int i = 0; i < goAnim.Length; i++)
		{
			goAnim[i].SetActive(false);
		}

		// NotDisable 구분 리셋
		if (bCheckNotDisableSplitNumber)
		{
			for (int i = 0; i < m_bNotDisable.Length; i++)
			{
				m_bNotDisable[i] = false;
			}
		}

		// 이전 점수 숫자 표시
		if (bHome)
		{
			// Home layout for old digits: below 10 only slot 1 shows the ones; below 100 slot 1
			// holds the ones and slot 2 the tens; from 100 up, slots 0, 1 and 2 hold hundreds,
			// tens and ones.
			if (nOldScore < 100)
			{
				if (nOldScore < 10)
				{
					sprScoreUI[0].gameObject.SetActive(false);
					sprScoreUI[2].gameObject.SetActive(false);
					sprScoreUI[1].spriteName = nOldScoreSplit[2].ToString();
				}
				else
				{
					sprScoreUI[0].gameObject.SetActive(false);
					sprScoreUI[1].spriteName = nOldScoreSplit[2].ToString();
					sprScoreUI[2].spriteName = nOldScoreSplit[1].ToString();
				}
			}
			else
			{
				sprScoreUI[0].spriteName = nOldScoreSplit[0].ToString();
				sprScoreUI[1].spriteName = nOldScoreSplit[1].ToString();
				sprScoreUI[2].spriteName = nOldScoreSplit[2].ToString();
			}
		}
		else
		{
			// Away layout for old digits: below 10 only slot 1 shows the ones. From 10 up, slot 0
			// holds the ones, slot 1 the tens and slot 2 the hundreds, with slot 2 hidden below
			// 100.
			if (nOldScore < 10)
			{
				sprScoreUI[0].gameObject.SetActive(false);
				sprScoreUI[2].gameObject.SetActive(false);
				sprScoreUI[1].spriteName = nOldScoreSplit[2].ToString();
			}
			else
			{
				if (nOldScore < 100)
				{
					sprScoreUI[2].gameObject.SetActive(false);
				}

				sprScoreUI[2].spriteName = nOldScoreSplit[0].ToString();
				sprScoreUI[1].spriteName = nOldScoreSplit[1].ToString();
				sprScoreUI[0].spriteName = nOldScoreSplit[2].ToString();
			}
		}
	
		// 점수 숫자 표시
		if (bHome)
		{
			// New digits go to sprNewScoreUI, and an animation object is switched on for each
			// position whose digit differs from the old split. When this team changed, an equal
			// tens or hundreds digit sets a keep flag instead.
			if (nScore < 100)
			{
				if (nScore < 10)
				{
					sprNewScoreUI[1].spriteName = nDigitLocationNumber.ToString();
					if (nOldScoreSplit[2] != nDigitLocationNumber)
					{
						goAnim[1].SetActive(true);
					}
				}
				else
				{
					sprNewScoreUI[1].spriteName = nDigitLocationNumber.ToString();
					sprNewScoreUI[2].spriteName = nTensColumnNumber.ToString();
					if (nOldScoreSplit[2] != nDigitLocationNumber)
					{
						goAnim[1].SetActive(true);
					}
					if (nOldScoreSplit[1] != nTensColumnNumber)
					{
						goAnim[2].SetActive(true);
					}
					else if (bCheckNotDisableSplitNumber)
					{
						m_bNotDisable[2] = true;
					}
				}
			}
			else
			{
				sprNewScoreUI[0].spriteName = nDigitLocationNumber.ToString();
				sprNewScoreUI[1].spriteName = nTensColumnNumber.ToString();
				sprNewScoreUI[2].spriteName = nHundredsNumber.ToString();
				if (nOldScoreSplit[2] != nDigitLocationNumber)
				{
					goAnim[0].SetActive(true);
				}
				if (nOldScoreSplit[1] != nTensColumnNumber)
				{
					goAnim[1].SetActive(true);
				}
				else if (bCheckNotDisableSplitNumber)
				{
					m_bNotDisable[1] = true;
				}
				if (nOldScoreSplit[0] != nHundredsNumber)
				{
					goAnim[2].SetActive(true);
				}
				else if (bCheckNotDisableSplitNumber)
				{
					m_bNotDisable[2] = true;
				}
			}
		}
		else
		{
			// Worked away case, old 9 to new 10: the old split is 0, 0, 9 and the new digits are
			// 1, 0, 0. So goAnim[0] and goAnim[1] turn on, while the equal hundreds digit sets
			// m_bNotDisable[2].
			if (nScore < 10)
			{
				sprNewScoreUI[1].spriteName = nDigitLocationNumber.ToString();
				if (nOldScoreSplit[2] != nDigitLocationNumber)
				{
					goAnim[1].SetActive(true);
				}
			}
			else
			{
				sprNewScoreUI[2].spriteName = nHundredsNumber.ToString();
				sprNewScoreUI[1].spriteName = nTensColumnNumber.ToString();
				sprNewScoreUI[0].spriteName = nDigitLocationNumber.ToString();
				if (nOldScoreSplit[2] != nDigitLocationNumber)
				{
					goAnim[0].SetActive(true);
				}
				if (nOldScoreSplit[1] != nTensColumnNumber)
				{
					goAnim[1].SetActive(true);
				}
				else if (bCheckNotDisableSplitNumber)
				{
					m_bNotDisable[1] = true;
				}
				if (nOldScoreSplit[0] != nHundredsNumber)
				{
					goAnim[2].SetActive(true);
				}
				else if (bCheckNotDisableSplitNumber)
				{
					m_bNotDisable[2] = true;
				}
			}
		}
	}

	/// <summary>
	/// Splits a score into hundreds, tens and ones at indices 0, 1 and 2; a score of 1000 or more
	/// leaves a hundreds entry above 9.
	/// </summary>
	int[] _GetScoreSplit( int nScore ) {
		int[] nSplitNumber = new int[3];

		nSplitNumber[0] = nScore / 100;
		nSplitNumber[1] = (nScore % 100) / 10;
		nSplitNumber[2] = (nScore % 100) % 10;

		return nSplitNumber;
	}
}
