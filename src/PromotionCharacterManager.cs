/*
 * Keeps two fixed six-slot lists of PromotionCharacterData, one for the user's own cards and one
 * for another user's cards, and lets callers replace, reset, delete and look up entries. Slot
 * numbers run from 1 to 6 and map to list indexes 0 to 5. Lookups either match a card ID or, in
 * promotion mode with no card ID, fall back to the current slot read from global promotion info,
 * so that value must be set before those calls.
 */
using UnityEngine;
using System.Collections.Generic;

// chapter 4 event 용 선수 캐릭터
public class PromotionCharacterManager
{
	private List <PromotionCharacterData>	listCardCharacter = new List<PromotionCharacterData>();			// 유저가 보유한 선수카드(6개)		-> 이벤트 시 변경표시해주기 위해서
	private List <PromotionCharacterData>	listOtherCharacer = new List<PromotionCharacterData>();			// 다른 유저의 선수카드 ( 6개 )
	
	public PromotionCharacterManager()
	{	
		for(int i = 0; i < 6; ++i)
		{
			listCardCharacter.Add(new PromotionCharacterData());
		}
		
		for(int i = 0; i < 6; ++i)
		{
			listOtherCharacer.Add(new PromotionCharacterData());
		}
	}
	
	/// <summary>
	/// Both lists are rebuilt with six fresh entries, so every slot is non-null afterward, while
	/// references held elsewhere keep the old objects.
	/// </summary>
	public void		ResetPromotionCharacterManager()
	{
		listCardCharacter.Clear();
		listCardCharacter = null;
		listCardCharacter = new List <PromotionCharacterData>();
		
		for(int i = 0; i < 6; ++i)
		{
			listCardCharacter.Add(new PromotionCharacterData());
		}
		
		listOtherCharacer.Clear();
		listOtherCharacer = null;
		listOtherCharacer = new List <PromotionCharacterData>();
		
		for(int i = 0; i < 6; ++i)
		{
			listOtherCharacer.Add(new PromotionCharacterData());
		}
	}

	public	void	ResetOtherCharacterData()
	{
		listOtherCharacer.Clear();
		for(int i = 0; i < 6; ++i)
		{
			listOtherCharacer.Add(new PromotionCharacterData());
		}
	}
	
	public void	AddOtherCharacterData(PromotionCharacterData stAddData)
	{
		// The slot comes from the data's own current character record, so slot 3 lands at index 2
		// and replaces whatever was there.
		listOtherCharacer[stAddData.GetCurrentCharacterData().nSlot - 1] = stAddData;
	}
	
	/// <summary>
	/// 캐릭터 바꿀 때, 하나의 캐릭터로 묶어놓은 정보
	/// </summary>
	/// <param name="nSlot"></param>
	/// <param name="stCharacter"></param>
	public	void	SetCharacterData(int nSlot, PromotionCharacterData stCharacter)
	{
		// Out-of-range slots are ignored silently, so the list always keeps exactly six entries.
		if(nSlot < 1 || nSlot > 6)
		{
			return;
		}
		
		listCardCharacter[nSlot - 1] = stCharacter;
	}
	
	/// <summary>
	/// 게임 진행 중 종료로 가던가 다시시작 눌렀을 때
	/// 선수 정보 리셋, 선수 state2 Idle모션, new 선수 정보
	/// </summary>
	public void	ResetCharacterData()
	{
		// 현재 플레이하는 슬롯만 리셋해야된다.
		int currSlot = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nCurrSlot;
		// Only the entry at index currSlot - 1 is replaced; if currSlot is outside 1 to 6, nothing
		// changes.
		for(int i = 0; i < listCardCharacter.Count; ++i)
		{
			if(i == currSlot - 1)
			{
				listCardCharacter[i] = null;
				listCardCharacter[i] = new PromotionCharacterData();
			}
		}
	}
	
	/// <summary>
	/// 캐릭터 리스트 중 가져오려는 선수 카드 id 일치하는 게 있으면 해당 캐릭터 리턴
	/// </summary>
	public S_PROMOTION_CHARACTER	GetPromotionCharacterData(bool bPromotionMode = true, uint nCardUID = 0)
	{
		PromotionCharacterData Card = FindCardCharacter(bPromotionMode, nCardUID);
		if(Card != null)
			return Card.GetCurrentCharacterData();
		
		return null;
	}
	
	public void	DeleteCharacter(uint nPlayerCardUID)
	{
		int nIndex = -1;
		for(int i = 0; i < listCardCharacter.Count; ++i)
		{
			// Only the first entry with a matching card ID is replaced, and it is replaced by an
			// empty entry, keeping the list at six.
			if(listCardCharacter[i].GetPlayerCard().GetCardID() == nPlayerCardUID)
			{
				nIndex = i;	
				break;
			}
		}
		
		if(nIndex != -1)
		{
			listCardCharacter[nIndex] = null;
			listCardCharacter[nIndex] = new PromotionCharacterData();
		}
	}
	
	public PromotionCharacterData FindCardCharacter(bool bPromotionMode, uint nCardUID = 0, bool bMyTeam = true	/* true = My, false = Other */)
	{	// 이벤트 신청한 내 카드를 찾겠다. or 다른 유저의 카드를 찾겠다.
		return FindCardCharacter( bMyTeam ? listCardCharacter /* true = My */ : listOtherCharacer, bPromotionMode, nCardUID);
	}
	
	private PromotionCharacterData FindCardCharacter(List<PromotionCharacterData> list, bool bPromotionMode, uint nCardUID = 0)
	{
		// With promotion mode on and card ID 0, the result depends only on list position and no
		// card IDs are read; otherwise the first matching card ID wins, and with promotion mode
		// off an ID of 0 is compared like any other.
		for(int i = 0; i < list.Count; ++i)
		{
			if(bPromotionMode == false)
			{	// nCardUID 선수 카드 id과 list card id
				if(list[i].GetPlayerCard().GetCardID() == nCardUID)
				{
					return list[i];
				}
			}
			else if(nCardUID == 0)
			{	// chapter 4 상세보기 클릭 시 선수카드를 선택하지 않으므로 현재 슬롯으로 찾는다.
				int nCurrSlot = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nCurrSlot;
				if(i == nCurrSlot - 1)
				{
					return list[i];
				}
			}
			else
			{
				if( list[i].GetPlayerCard().GetCardID() == nCardUID )
				{
					return list[i];
				}
			}
		}
		
		return null;
	}
	
	public bool	IsPromotionCharacter(uint nCardUID)
	{
		for(int i = 0; i < listCardCharacter.Count; ++i)
		{
			if(listCardCharacter[i] != null)
			{
				if(nCardUID == listCardCharacter[i].GetPlayerCard().GetCardID())
				{
					// A card ID of 0 never counts, so asking for 0 returns false even when entries
					// hold 0.
					if(nCardUID != 0 && listCardCharacter[i].GetPlayerCard().GetCardID() != 0)
						return true;
				}
			}
		}
		
		return false;
	}
}
