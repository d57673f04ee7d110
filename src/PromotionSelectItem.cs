/*
 * Holds lock and empty flags behind plain properties. Start sets both to true, replacing any
 * values assigned before Unity calls Start.
 */
using UnityEngine;


public class PromotionSelectItem : MonoBehaviour {
	[SerializeField]
	GameObject		goLockGroup;
	[SerializeField]
	GameObject		goOpenGroup;
	[SerializeField]
	UILabel			uiLabelPrice;
	[SerializeField]
	UILabel			uiLabelName;
	[SerializeField]
	UITexture		uiTexPicture;
	bool			m_bLock;
	bool			m_bEmpty;

	public bool Lock
	{
		get
		{
			return this.m_bLock;
		}
		set
		{
			this.m_bLock = value;
		}
	}
	public bool Empty
	{
		get
		{
			return this.m_bEmpty;
		}
		set
		{
			this.m_bEmpty = value;
		}
	}
	void Start()
	{
		this.m_bLock = true;
		this.m_bEmpty = true;
	}
}
