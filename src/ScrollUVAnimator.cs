/*
 * Steps a material's texture through m_VerticalCount frames stacked vertically. It waits
 * m_fWaitTIme seconds, then slides the UV offset over m_fScrollTime seconds, and the frame index
 * wraps back to 0 after the last frame. Update calls ProcessToggleState first, which advances the
 * shared timer and switches state, and then moves the offset only while in the play state.
 */
using UnityEngine;

	public enum SCROLL_STATE
	{
		eSS_WAIT,
		eSS_PLAY,
	}

	public class ScrollUVAnimator : MonoBehaviour 
	{
		public int m_MaterialIndex;
		public int m_VerticalCount;
		public float m_fWaitTIme	= 1.0f;
		public float m_fScrollTime	= 1.0f;

		private CustomTimer m_Timer;
		private SCROLL_STATE	m_ScrollState;

		private Renderer m_Renderer;
		private int m_CurrIndex = 0;
		
		void Start()	
		{
			m_Timer		= new CustomTimer();
			m_Timer.Active = true;

			m_Renderer = renderer;
			// Each frame covers 1/m_VerticalCount of the texture height, so 4 frames give a scale
			// of (1, 0.25).
			Vector2 size = new Vector2(1, (float)(1f/m_VerticalCount));
			m_Renderer.material.SetTextureScale("_MainTex", size);
		}

		void SetScrollState(SCROLL_STATE sState)
		{
			m_Timer.Time = 0;
			m_ScrollState = sState;
		}

		void ProcessToggleState()
		{
			m_Timer.Time += Time.deltaTime;

			switch(m_ScrollState)
			{
			case SCROLL_STATE.eSS_WAIT:
			{
				if (m_Timer.Time > m_fWaitTIme)
				{
					SetScrollState(SCROLL_STATE.eSS_PLAY);

					// The index grows by one each time play starts and returns to 0 once it
					// reaches m_VerticalCount.
					m_CurrIndex ++;
					if (m_CurrIndex >= m_VerticalCount)
					{
						m_CurrIndex = 0;
					}
				}
			}
				break;

			case SCROLL_STATE.eSS_PLAY:
			{
				if (m_Timer.Time > m_fScrollTime)
				{
					SetScrollState(SCROLL_STATE.eSS_WAIT);
				}
			}
				break;
			}
		}

		void Update()									
		{	
			ProcessToggleState();

			if (SCROLL_STATE.eSS_PLAY == m_ScrollState)
			{
				// With 4 frames and m_CurrIndex 2, offsetY goes from 0.5 to 0.75 as the timer
				// runs, so offset.y slides from 0.5 to 0.25. During the wait state the last offset
				// stays in place.
				float offsetY = Mathf.Lerp( (float)m_CurrIndex/m_VerticalCount, (float)(m_CurrIndex + 1)/m_VerticalCount,
				                           m_Timer.Time/m_fScrollTime);

				Vector2 offset = new Vector2(1, 1-offsetY);	//텍스쳐 이미지를 세로로 길이로  m_VerticalCount을 만들어야 된다.
				m_Renderer.material.SetTextureOffset("_MainTex", offset);
			}
		}
	}
