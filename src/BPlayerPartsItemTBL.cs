/*
 * Loads player parts items into a dictionary keyed by UID and, in the same pass, groups their UIDs
 * by equip type so FindTypeList can return every item of one type. Both maps are filled only by
 * LoadData, which Initialize calls. Each line is split on plain commas.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public class BPlayerPartsItem
{
	public uint m_UID;
	public string m_Name;
	public ITEM_EQUIP m_EquipType;
    public string m_MeshName;
	public int m_nRace;
};

public class BPlayerPartsItemTBL : ClassObject
{

	private Dictionary<uint, BPlayerPartsItem> m_PlayerItemTBL;

	// key:ITEM_EQUIP, value:리스트
	Dictionary<int, List<uint>> m_hashType;

	public BPlayerPartsItemTBL()
	{
		m_PlayerItemTBL = new Dictionary<uint, BPlayerPartsItem>();
		m_hashType = new Dictionary<int, List<uint>>();
	}

	~BPlayerPartsItemTBL()
	{
	}

	public override int GetClassType()
	{
		return (int)TBL_NAME.eTN_PLAYER_PARTSITEM_TBL;
	}

	private bool LoadData(string tblName)
	{
		TextAsset textAsset = TBLManager.GetTextAsset(tblName);

		if (null == textAsset) return false;

		MemoryStream mem = new MemoryStream(textAsset.bytes);
		StreamReader readerData = new StreamReader(mem, Encoding.UTF8);

		string read = null;

		while (!readerData.EndOfStream)
		{
			read = readerData.ReadLine();

			string[] words = read.Split(',');

			BPlayerPartsItem playerItemData = new BPlayerPartsItem();

			int wordCnt = 0;

			// Columns are UID, name, equip type as an int, mesh name and race. A repeated UID
			// makes Add throw before the item is grouped.
			playerItemData.m_UID = uint.Parse(words[wordCnt++]);
			playerItemData.m_Name = words[wordCnt++];
			playerItemData.m_EquipType = (ITEM_EQUIP)int.Parse(words[wordCnt++]);
			playerItemData.m_MeshName = words[wordCnt++];
			playerItemData.m_nRace = int.Parse(words[wordCnt++]);

			this.m_PlayerItemTBL.Add(playerItemData.m_UID, playerItemData);

			// Each type's list holds its UIDs in file order.
			List<uint> aItem;
			/// 해시에 리스트 등록
			if (m_hashType.TryGetValue((int)playerItemData.m_EquipType, out aItem) == false)
			{
				// 최초 생성
				aItem = new List<uint>();
				m_hashType.Add((int)playerItemData.m_EquipType, aItem);
			}

			// 포함되어 있지 않으면 추가
			if (aItem.Contains(playerItemData.m_UID) == false)
			{
				aItem.Add(playerItemData.m_UID);
			}
		}


		Debug.LogWarning("-Player m_PlayerItemTBL Data " + m_PlayerItemTBL.Count.ToString() + " Loaded!!");

		readerData.Close();
		mem.Close();

		return true;
	}



	public bool Initialize(string tblName)
	{
		return this.LoadData(tblName);
	}

	public bool FindFromTBL(uint playerID, out BPlayerPartsItem pData)
	{
		return this.m_PlayerItemTBL.TryGetValue(playerID, out pData);
	}

	/// <summary>
	/// Returns the list stored in the table, not a copy, so changes the caller makes to it alter
	/// later results. A type with no items gives false and null.
	/// </summary>
	public bool FindTypeList(int nType, out List<uint> list)
	{
		if (this.m_hashType.TryGetValue(nType, out list))
		{
			return true;
		}

		list = null;
		return false;
	}

}
