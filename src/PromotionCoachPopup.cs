using UnityEngine;

/// <summary>	감독 코멘트 팝업	</summary>
public class PromotionCoachPopup : MonoBehaviour 
{
	//! @name		현재 UID 값에서 정수 시적신청 코멘트을 참조할 TBL
	#region Promotion CoachComment TBL reference member variables
	BPromotionCoachTBL m_BPromotionCoachTBL;
	#endregion

	//! @name		현재 UID 값에서 선수선발 코멘트을 참조할 TBL
	#region Promotion DecisionComment TBL reference member variables
	BPromotionDecisionTBL m_BPromotionDecisionTBL;
	#endregion

	//! @name		초기에 팝업이 생성되는 Time
	float m_fInitTime;

	//! @name  감독 코멘트 팝업 UI
	#region Properties ( PromotionPlayerDecisionPopup UI element )
	[SerializeField]
	private UILabel PromotionCoachPopup_Comment;

	[SerializeField]
	private UISprite PromotionCoachPopup_Photo;
	#endregion

	#region MonoBehaviour implement
	////////////////////////////////////////////////////////////////
	/// @fn			init
	/// 
	///	@param		bIsCoachPopup true: coach comment, false: decision comment
	////////////////////////////////////////////////////////////////
	public void InitPromotionCoachPopup(int nUID, bool bIsCoachPopup = true)
	{
		// The popup is parented to UI Root at unit scale so it shows at root size wherever it was
		// spawned.
		GameObject goParent = GameObject.Find( "UI Root" );
		this.transform.localPosition = goParent.transform.localPosition;
		this.transform.parent		 = goParent.transform;
		this.transform.localScale	 = Vector3.one;

		//감독 코멘트 출력
		if(bIsCoachPopup)
		{
			/////////////////////////// Get Coach Info ///////////////////////////
			// TBL 의 포인터 초기화
			m_BPromotionCoachTBL = GlobalData.GetTable( TBL_NAME.eTN_PROMOTION_COACH_TBL ) as BPromotionCoachTBL;
			BPromotionCoachData info = m_BPromotionCoachTBL.FindFromTBL(nUID);
			// A UID with no comment entry destroys the popup at once instead of showing it empty.
			if(info == null)
			{
				Destroy(this.gameObject);
				return;
			}

			PromotionCoachPopup_Photo.spriteName = "Manager_face-01";
			PromotionCoachPopup_Comment.text = Utility.GetLinePeedText(info.m_szComment);
		}
		//감독 결정 출력
		else
		{
			/////////////////////////// Get Coach Info ///////////////////////////
			m_BPromotionDecisionTBL = GlobalData.GetTable( TBL_NAME.eTN_PROMOTION_DECISION_TBL ) as BPromotionDecisionTBL;
			BPromotionDecisionData info = m_BPromotionDecisionTBL.FindFromTBL(nUID);
			if(info == null)
			{
				Destroy(this.gameObject);
				return;
			}

			// The decision comment uses a different manager face sprite from the coach comment.
			PromotionCoachPopup_Photo.spriteName = "Manager_face-02";
			PromotionCoachPopup_Comment.text = Utility.GetLinePeedText(info.m_szComment);
		}

		// 초기 생성 Time 값
		m_fInitTime = Time.time;
	}
	#endregion

	#region void functions
	////////////////////////////////////////////////////////////////
	/// @fn			void Button_ClosePopup function
	/// 
	///	@brief		PromotionCharacterCoachPopup 을 닫는 event
	////////////////////////////////////////////////////////////////
	public void Button_ClosePopup()
	{
		// Clicks in the first two seconds after opening are ignored so that a tap carried over
		// from before cannot close the popup.
		if (Time.time - m_fInitTime <= 2.0f)
		{
			return;
		}

		Destroy(this.gameObject);
	}
	#endregion
}
