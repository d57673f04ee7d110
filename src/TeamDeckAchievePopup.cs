using UnityEngine;

public class TeamdeckAchievePopup : MonoBehaviour 
{
	[SerializeField] private UILabel Achieve_UI_Name;
	[SerializeField] private UILabel Achieve_UI_Percent;
	[SerializeField] private UIProgressBar Achieve_UI_Progress;

	private float m_fElapsedTime = 0.0f;

	/// <summary>
	/// Progress is success count over need count, clamped to 1 so the bar and percent never exceed
	/// full; e.g. 3 of 4 shows 75%. A need count of zero is not guarded.
	/// </summary>
	public void InitTeamdeckAchieve(BTeamDeckData nextData, TeamDeckSuccessProgress _successProgress)
    {
		// 진척도 갱신
		float massiveValue = (float)_successProgress.m_nSuccessCount / (float)_successProgress.m_nNeedCount;
		if(massiveValue > 1.0f)
			massiveValue = 1.0f;

		Achieve_UI_Name.text = string.Format("{0} ({1}/{2})", nextData.DeckName, _successProgress.m_nSuccessCount, _successProgress.m_nNeedCount);
		Achieve_UI_Percent.text = string.Format("{0}%",(int)(massiveValue * 100.0f)); // 현재 값 / 필요 값
		Achieve_UI_Progress.value = massiveValue; // 현재 값 / 필요 값

        // Restarting the timer lets a reused popup stay the full five seconds after each refresh.
        m_fElapsedTime = 0f;
	}

	// Update is called once per frame
	void Update()
    {
        m_fElapsedTime += Time.deltaTime;

        // 발표되면 5초 뒤에 데스트로이
        if (5f <= m_fElapsedTime)
        {
            // Destroys the whole popup object once five seconds have accumulated since the last
            // init.
            Destroy(gameObject);
        }
    }
}
