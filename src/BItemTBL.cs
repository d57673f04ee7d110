using System;
using System.Collections.Generic;
using System.IO;

using UnityEngine;

public class ItemStat
{
    //-----------------------------------
    public enum E_STAT_CATEGORY
    {
        E_INVALID = -1,

        E_L_CONTACT = 11,
        E_R_CONTACT = 12,
        E_POWER = 13,
        E_BALL_CONTROL = 21,
        E_BALL_SPEED = 22,
        E_FAST_BALL_STAT = 23,

        E_PROMOTION_L_CONTACT = 31,
        E_PROMOTION_R_CONTACT = 32,
        E_PROMOTION_POWER = 33,
        E_PROMOTION_SPEED = 34,
        E_PROMOTION_THROW = 35,
        E_PROMOTION_DEFENCE = 36,

        E_PROMOTION_CONTROL = 41,
        E_PROMOTION_P_SPEED = 42,
        E_PROMOTION_STAMINA = 43,
        E_PROMOTION_MENTAL = 44,
        E_PROMOTION_RECOVERY = 45,
    }

    
    //-----------------------------------
    public E_STAT_CATEGORY StatCategory;
    public int StatValue;
}

//------------------------------------------------------------------------------
/**
	@class ItemInfo
*/
public class ItemInfo
{
    //-----------------------------------
    public enum E_ITEM_CATEGORY
    {
        E_UNIFORM = 1,
        E_ITEM = 2,
        E_COUPON = 3,
        E_EMBLEM = 4,
        E_POINT = 5,
        E_CASH = 6,
        E_PLAYERCARD = 7,
    };
    
    //-----------------------------------
    public enum E_ITEM_PROPERTY
    {
        E_STACKED = 1,
        E_TIMELIMIT = 2,
    };
    
    //-----------------------------------
    public enum E_ITEM_USING
    {
        E_EQUIP = 1,
        E_USE = 2,
        E_KEEP = 3,
    };
    
    //-----------------------------------
    public enum E_EFFECT_CATEGORY
	{
        E_UNIFORM						= 1,
        E_CONDITION_UP					= 2,
        E_FILL_HEALTH					= 3,
        E_ENABLE_FACE					= 4,
        E_ENABLE_MOTION					= 5,
        E_PLAYER_CARD_RANDOMBOX			= 6,
        E_ITEM_RANDOMBOX				= 7,
        E_PITCHAR_INVEN_EXTEND			= 8,
        E_BATTER_INVEN_EXTEND			= 9,
        E_ENCHANT_PROBABILITY_UP		= 10,
        E_MIX_PROBABILITY_UP			= 11,
        E_LEAGUE_PLAY_ENTER				= 12,
        E_LEAGUE_INSURANCE				= 13,
        E_LEAGUE_REPLAY					= 14,
        E_DELETE_TEAM					= 15,
        E_EMBLEM						= 16,
        E_MONEY							= 17,
        E_CASH							= 18,
        E_CHANCE_PLAY					= 19,
        E_PLAYER_CARDKIND_RANDOMBOX		= 20,
        E_BATTLE_TICKET					= 21,
        E_EXP_REG_TO_STAR				= 22,
        E_EXP_REG_TO_GOLDEN				= 23,
        E_EXP_REG_TO_LEGEND				= 24,
        E_EXP_ALL						= 25,
        E_GOLD_STAR_RANDOM				= 26,
        E_BIDDING_TICKET				= 27,	// 입찰
        E_BATTLE_REWARD					= 28,
        E_ROULETTE_TICKET_GOLD			= 29,
        E_ROULETTE_TICKET_STAR			= 30,
        E_ROULETTE_TICKET_MILEAGE		= 31,
        E_EQUIPITEM_GOLD				= 32,
        E_EQUIPITEM_AI					= 33,
        E_EQUIPITEM_EXP					= 34,
        E_EQUIPITEM_CONDITION			= 35,
        E_SKILL							= 36,
        E_PROMOTION_TRAINING			= 37,
        E_PROMOTION_POINTBOOSTE			= 38,
        E_UPGRADE_ITEM_MATERIAL			= 39,
        E_UPGRADE_ITEM_MATERIAL_100		= 40,
        E_EXTRA_ENCHANT					= 41,
        E_PROMOTION_BALL				= 42,
        eEC_SUPER						= 43,	// super slot card effect (A_TEAMITEM_USECARD)
        eEC_THIRD						= 44,	// slot card effect

        E_PARTS_PTICHER_MOTION			= 100,
        E_PARTS_BATTER_MOTION			= 101,
        E_PARTS_FACE					= 104,
        E_PARTS_GLASS					= 105,
        E_PARTS_R_GLOVE					= 106,
        E_PARTS_L_GLOVE					= 107,
        E_PARTS_SHOES					= 108,
        E_PARTS_R_FOOT_GUARD			= 109,
        E_PARTS_L_FOOT_GUARD			= 110,
        E_PARTS_R_ELBOW_GUARD			= 111,
        E_PARTS_L_ELBOW_GUARD			= 112,
        E_PARTS_R_ARM_GUARD				= 113,
        E_PARTS_L_ARM_GUARD				= 114,
        E_PARTS_R_BAT					= 115,
        E_PARTS_L_BAT					= 116,
        E_PARTS_R_BAT_GLOVE				= 117,
        E_PARTS_L_BAT_GLOVE				= 118,
        TOTAL = 119
    };
    
    //-----------------------------------
    public uint                      UID;
    public string                    ItemName;
    public E_ITEM_CATEGORY      ItemCategory;
    public E_ITEM_PROPERTY      ItemProperty;
    public E_ITEM_USING         ItemUsing;
    public E_EFFECT_CATEGORY    EffectCategory;
    public uint                      EffectValue;
    public bool                      IsStacked;
    public int                       MaxStackCount;
    public string                   ItemDesc;
    public string                   ItemIcon;
    public ItemStat[] arrStat = new ItemStat[3];
}

public class BItemTBL : ClassObject
{
	//--------------------------------------------------------------------------
    private Dictionary<uint, ItemInfo>                                           m_dicItemDataList;
    private Dictionary<ItemInfo.E_EFFECT_CATEGORY, List<UInt32>>     m_hashCategory = null;
    
	public BItemTBL()
	{
        m_dicItemDataList = new Dictionary<uint, ItemInfo>();
        m_hashCategory = new Dictionary<ItemInfo.E_EFFECT_CATEGORY, List<UInt32>>();

	}
	
	~BItemTBL() 
	{
        m_dicItemDataList = null;
        m_hashCategory    = null;

	}

	//--------------------------------------------------------------------------
	public override int GetClassType()		{	return (int) CLASS_TYPE.CLASS_TYPE_ITEM_DATA	;	}

    //--------------------------------------------------------------------------
    public bool Initialize( string tblName)
    {
		return LoadItemData(tblName);
	}

	//--------------------------------------------------------------------------
    public bool FindFromTBL(uint uID, out ItemInfo pData)
	{
   		return m_dicItemDataList.TryGetValue( uID, out pData );
	}

    //--------------------------------------------------------------------------
    public bool FindFromCategory(ItemInfo.E_ITEM_CATEGORY eCategory, out ItemInfo pData)
    {
        foreach (var item in m_dicItemDataList)
        {
            if (item.Value.ItemCategory == eCategory)
            {
                pData = item.Value;
                return true;
            }
        }

        pData = null;

        return false;
    }

    //--------------------------------------------------------------------------
    public bool FindEffectValue(ItemInfo.E_EFFECT_CATEGORY eCategory, uint nEffectValue, out ItemInfo info)
    {
        List<UInt32> itemlist;
        if (m_hashCategory.TryGetValue(eCategory, out itemlist))
        {
            foreach (var item in itemlist)
            {
                if (FindFromTBL(item, out info))
                {
                    if (info.EffectValue == nEffectValue)
                    {
                        return true;
                    }
                }
            }
        }

        info = new ItemInfo();
        return false;
    }

    //--------------------------------------------------------------------------
    public bool FindEffect(ItemInfo.E_EFFECT_CATEGORY eCategory, out List<ItemInfo> itemList)
    {
        itemList = new List<ItemInfo>();

        List<UInt32> lst;
        if (m_hashCategory.TryGetValue(eCategory, out lst))
        {
            foreach (var item in lst)
            {
                ItemInfo info = null;
                if (FindFromTBL(item, out info))
                {
                    itemList.Add(info);
                }
            }
        }
        
        if (itemList.Count > 0)
            return true;

        return false;
    }
    
	//--------------------------------------------------------------------------
    bool LoadItemData(string tblName)
	{
        TextAsset txt = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
        if (txt == null)
        {
			Debug.LogError(" BItemTBL LoadData Resource Error!! : " + tblName); 
			return false;
		}
		
		MemoryStream stream = new MemoryStream( txt.bytes ); 
		StreamReader reader = new StreamReader( stream, System.Text.Encoding.UTF8);
		
		string lineText = null;

		while(reader.EndOfStream == false)
		{
			lineText = reader.ReadLine();
			string[] line = lineText.Split(new char[] { ',' }); 

            int columnCount = 0;
			
            ItemInfo Data = new ItemInfo();

			Data.UID 					= uint.Parse( line[ columnCount++ ] );
			Data.ItemName				= line[ columnCount++ ];
            Data.ItemCategory			= (ItemInfo.E_ITEM_CATEGORY)(byte.Parse(line[ columnCount++ ]));
            Data.ItemProperty           = (ItemInfo.E_ITEM_PROPERTY)(byte.Parse(line[columnCount++]));
            Data.ItemUsing              = (ItemInfo.E_ITEM_USING)(byte.Parse(line[columnCount++]));
            Data.EffectCategory         = (ItemInfo.E_EFFECT_CATEGORY)(byte.Parse(line[columnCount++]));
            Data.EffectValue 			= uint.Parse( line[ columnCount++ ] );

            for (int i = 0; i < 3; ++i)
            {
                Data.arrStat[i] = new ItemStat();
                Data.arrStat[i].StatCategory = (ItemStat.E_STAT_CATEGORY)(int.Parse(line[columnCount++]));
                Data.arrStat[i].StatValue = int.Parse(line[columnCount++]);
            }
			Data.IsStacked				= byte.Parse(line[ columnCount++ ]) == 1 ? true : false;
			Data.MaxStackCount			= int.Parse( line[ columnCount++ ] );
			
			Data.ItemDesc				= line[ columnCount++ ];
			Data.ItemIcon				= line[ columnCount++ ];
			
			m_dicItemDataList.Add( Data.UID, Data );

            List<UInt32> list;     
            if (!m_hashCategory.TryGetValue(Data.EffectCategory, out list))
            {
                list = new List<UInt32>();
            }

            if (!m_hashCategory.ContainsKey(Data.EffectCategory))
            {
                m_hashCategory.Add(Data.EffectCategory, list);
            }

            if (!list.Contains(Data.UID))
            {
                list.Add(Data.UID);
            }
		}

#if UNITY_DEBUG

		Debug.LogWarning("-LoadRewardData " + tblName + " Loaded!!");

#endif
		reader.Close();
		stream.Close();

        return true;
    }
}
