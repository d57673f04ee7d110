using System;
using System.IO;
using System.Text;

using UnityEngine;

public class BGameCommonTBL : ClassObject
{
    const int GamecommonMAX = 86;
    private float[]         m_GameCommonDataList		= new float[GamecommonMAX];
    private UInt32[]        m_GameCommonDataListEx = new UInt32[GamecommonMAX]; 

    //--------------------------------------------------------------------------
    public  BGameCommonTBL()
    {
	}

	//--------------------------------------------------------------------------
	~BGameCommonTBL()
	{
	}
	
	//--------------------------------------------------------------------------
	public override int GetClassType()		{	return (int) CLASS_TYPE.CLASS_TYPE_GAMECOMMON;	}

	//--------------------------------------------------------------------------
	bool LoadData( string tblName)
	{
		TextAsset txt = TBLManager.GetTextAsset(tblName);
		if(null == txt)
		{
			return false;
		}
		
		MemoryStream stream = new MemoryStream( txt.bytes ); 
		StreamReader reader = new StreamReader( stream, System.Text.Encoding.UTF8);
	    string lineText = null;
	    while(reader.EndOfStream == false) 
        {
            lineText = reader.ReadLine();
            string[] line = lineText.Split(new char[] { ',' }); 
            for (int i = 0; i < (int)GamecommonMAX; ++i)
            {
                if (i == (int)GAMECOMMON_DATA.DEFAULT_ITEM_UID_0 || i == (int)GAMECOMMON_DATA.DEFAULT_ITEM_UID_1 || i == (int)GAMECOMMON_DATA.DEFAULT_ITEM_UID_2)
                {
                    m_GameCommonDataListEx[i] = uint.Parse(line[i]);
                }
                else
                {
                    m_GameCommonDataList[i] = float.Parse(line[i], System.Globalization.CultureInfo.InvariantCulture);
                }
            }
		}

#if UNITY_DEBUG
        Debug.LogWarning("-Player m_CommonStringTBL Data " + m_GameCommonDataList.Length + " Loaded!!");
#endif
        reader.Close();
		stream.Close();

        return true;
    }

	//--------------------------------------------------------------------------
	public bool Initialize( string tblName)
    {
		return LoadData(tblName);
	}

    public float GetGameCommonData(GAMECOMMON_DATA dataType)
    {
        return m_GameCommonDataList[(int)dataType] ;
    }

    public UInt32 GetGameCommonDataUINT(GAMECOMMON_DATA dataType)
    {
        return m_GameCommonDataListEx[(int)dataType];
    }

    public int GetMaxEnchant(UInt32 kind)
    {
        switch ((PLAYERCARD_KIND)kind)
        {
            case PLAYERCARD_KIND.REGULAR:
                return (int)GetGameCommonData(GAMECOMMON_DATA.ENCHANT_MAX_REGULAR_LEVEL);
            case PLAYERCARD_KIND.STAR:
                return (int) GetGameCommonData(GAMECOMMON_DATA.ENCHANT_MAX_STAR_LEVEL);
            case PLAYERCARD_KIND.GOLDEN:
                return (int) GetGameCommonData(GAMECOMMON_DATA.ENCHANT_MAX_GOLDEN_LEVEL);
            case PLAYERCARD_KIND.LEGEND:
                return (int) GetGameCommonData(GAMECOMMON_DATA.ENCHANT_MAX_LEGEND_LEVEL);
            case PLAYERCARD_KIND.PLATINUM:
                return (int) GetGameCommonData(GAMECOMMON_DATA.ENCHANT_MAX_PLATINUM_LEVEL);
            case PLAYERCARD_KIND.LIMITED:
                return (int) GetGameCommonData(GAMECOMMON_DATA.ENCHANT_MAX_LIMITED_LEVEL);
            case PLAYERCARD_KIND.ELITE:
                return (int)GetGameCommonData(GAMECOMMON_DATA.ENCHANT_MAX_ELITE_LEVEL);
            case PLAYERCARD_KIND.SUPERSTAR:
                return (int)GetGameCommonData(GAMECOMMON_DATA.ENCHANT_MAX_SUPERSTAR_LEVEL);
            default:
                return 0;
        }
    }

    public float GetMaxExp(UInt32 kind)
    {
        switch ((PLAYERCARD_KIND)kind)
        {
            case PLAYERCARD_KIND.REGULAR:
                return GetGameCommonData(GAMECOMMON_DATA.ENCHANT_MAX_REGULAR_EXP);
            case PLAYERCARD_KIND.STAR:
                return GetGameCommonData(GAMECOMMON_DATA.ENCHANT_MAX_STAR_EXP);
            case PLAYERCARD_KIND.GOLDEN:
                return GetGameCommonData(GAMECOMMON_DATA.ENCHANT_MAX_GOLDEN_EXP);
            case PLAYERCARD_KIND.LEGEND:
                return GetGameCommonData(GAMECOMMON_DATA.ENCHANT_MAX_LEGEND_EXP);
            case PLAYERCARD_KIND.PLATINUM:
                return GetGameCommonData(GAMECOMMON_DATA.ENCHANT_MAX_PLATINUM_EXP);
            case PLAYERCARD_KIND.LIMITED:
                return GetGameCommonData(GAMECOMMON_DATA.ENCHANT_MAX_LIMITED_EXP);
            case PLAYERCARD_KIND.ELITE:
                return GetGameCommonData(GAMECOMMON_DATA.ENCHANT_MAX_ELITE_EXP);
            case PLAYERCARD_KIND.SUPERSTAR:
                return GetGameCommonData(GAMECOMMON_DATA.ENCHANT_MAX_SUPERSTAR_EXP);
            default:
                return 0;
        }
    }

    public int GetStarMixValue(PLAYERCARD_KIND kind)
    {
        switch (kind)
        {
            case PLAYERCARD_KIND.BASIC:
                return (int) GetGameCommonData(GAMECOMMON_DATA.MIX_SHOT);
            case PLAYERCARD_KIND.REGULAR:
                return (int) GetGameCommonData(GAMECOMMON_DATA.MIX_REGULAR);
            case PLAYERCARD_KIND.STAR:
                return (int) GetGameCommonData(GAMECOMMON_DATA.MIX_STAR);
            case PLAYERCARD_KIND.GOLDEN:
                return (int) GetGameCommonData(GAMECOMMON_DATA.MIX_GOLDEN);
            case PLAYERCARD_KIND.LEGEND:
                return (int) GetGameCommonData(GAMECOMMON_DATA.MIX_LEGEND);
            case PLAYERCARD_KIND.PLATINUM:
                return (int) GetGameCommonData(GAMECOMMON_DATA.MIX_PLATINUM);
            case PLAYERCARD_KIND.LIMITED:
                return (int) GetGameCommonData(GAMECOMMON_DATA.MIX_LIMITED);
            default:
                return 0;
        }
    }


    public float GetFillExp(UInt32 grade)
    {
        grade--;
        return GetGameCommonData((GAMECOMMON_DATA)((uint)GAMECOMMON_DATA.EXPECT_EXP_RATIO_REGULAR + grade));
    }


}
