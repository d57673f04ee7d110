/*
 * Plays trail sprite animations. Awake pauses and hides every entry and has each one hide itself
 * when it ends. It also keeps the first entry's frame rate as the base rate, so the list needs at
 * least one entry.
 */
using UnityEngine;

public class AI_BallTrail_Effect : MonoBehaviour
{
	public UISpriteAnimation[] 	m_AniList;	
	public float				mFPS;
	
	void Awake()
	{
		for (int i = 0; i < m_AniList.Length; i++)
		{
			m_AniList[i].Pause();
			m_AniList[i].gameObject.SetActive(false);
			m_AniList[i].onAniEnd = OnAniEnd;
		}

		mFPS = m_AniList[0].framesPerSecond;
	}

	void start()
	{
		
	}

	public void Play(int Idx, float speed)
	{
		if( 1.0f > speed )
			speed = 1.0f;

		m_AniList[Idx].gameObject.SetActive(true);
		// A base of 20 fps at speed 1.5 gives 30; any fraction is truncated.
		m_AniList[Idx].framesPerSecond = (int)((float)mFPS * (float)speed);
		m_AniList[Idx].ResetToBeginning();
	}

	public void Stop()
	{
		for (int i = 0; i < m_AniList.Length; i++)
		{
			m_AniList[i].Pause();
			m_AniList[i].gameObject.SetActive(false);
			m_AniList[i].onAniEnd = OnAniEnd;
		}
	}

	public void OnAniEnd( UISprite go )
	{
		go.gameObject.SetActive(false);
	}
}
