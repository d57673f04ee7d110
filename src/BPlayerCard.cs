/*
 * Loads player cards from a text asset into a dictionary keyed by card UID and answers queries
 * over them. Cards of one player share m_PlayerUID and differ in m_Kind, so the upgrade queries
 * compare kinds among cards of the same player. Initialize must run first; apart from the two UID
 * lookups, the queries walk the table.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public class BPlayerCard
{
    public uint m_UID;
    public uint m_Kind;
    public uint m_Grade;
    public uint m_PlayerUID;
    public string m_PhotoFileName;

    /// <summary>
    /// Loops in LoadData fill these arrays by the EPLAYER_COMMON_STAT, EPLAYER_BATTER_STAT and
    /// EPITCHER_PITCH counts, which must not exceed the lengths 6, 3 and 8.
    /// </summary>
    public int[] m_StatCommon = new int[6];
    public int[] m_StatBatter = new int[3];

    public uint m_HitParamUID;

    public uint m_PitcherControl;
    public uint m_PitcherSpeed;

    public int[] m_PitcherPitch = new int[8];
    public int[] m_PitchValue = new int[8];

    public int m_KeyPlayerType;
    public int m_MixTryCount;
    public int m_KeyPlayerMixTryCount;
    public string m_szPlayerCardIcon;
    public short m_PlayerUniqueValue;
}

public class BPlayerCardTBL : ClassObject
{
    private Dictionary<uint, BPlayerCard> m_PlayerCardTBL;

    public BPlayerCardTBL()
    {
        m_PlayerCardTBL = new Dictionary<uint, BPlayerCard>();
    }

    ~BPlayerCardTBL()
    {
        m_PlayerCardTBL = null;
    }

    public override int GetClassType()
    {
        return (int)TBL_NAME.eTN_PLAYERCARD_TBL;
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

            BPlayerCard playerData = new BPlayerCard();

            int wordCnt = 0;

            // Column order is UID, kind, grade, player UID, photo, common stats, batter stats, hit
            // param UID, control, speed, then interleaved pitch and value pairs, key player type,
            // mix try count, key player mix try count, icon and unique value.
            playerData.m_UID = uint.Parse(words[wordCnt++]);
            playerData.m_Kind = uint.Parse(words[wordCnt++]);
            playerData.m_Grade = uint.Parse(words[wordCnt++]);
            playerData.m_PlayerUID = uint.Parse(words[wordCnt++]);
            playerData.m_PhotoFileName = words[wordCnt++];

            for (int i = 0; i < (int)EPLAYER_COMMON_STAT.eCOMMON_STAT_MAX; i++)
            {
                playerData.m_StatCommon[i] = int.Parse(words[wordCnt++]);
            }

            for (int i = 0; i < (int)EPLAYER_BATTER_STAT.eBATTER_STAT_MAX; i++)
            {
                playerData.m_StatBatter[i] = int.Parse(words[wordCnt++]);
            }

            playerData.m_HitParamUID = uint.Parse(words[wordCnt++]);
            playerData.m_PitcherControl = uint.Parse(words[wordCnt++]);
            playerData.m_PitcherSpeed = uint.Parse(words[wordCnt++]);

            for (int i = 0; i < (int)EPITCHER_PITCH.ePITCH_MAX; i++)
            {
                playerData.m_PitcherPitch[i] = int.Parse(words[wordCnt++]);
                playerData.m_PitchValue[i] = int.Parse(words[wordCnt++]);
            }
            playerData.m_KeyPlayerType = int.Parse(words[wordCnt++]);
            playerData.m_MixTryCount = int.Parse(words[wordCnt++]);
            playerData.m_KeyPlayerMixTryCount = int.Parse(words[wordCnt++]);
            playerData.m_szPlayerCardIcon = words[wordCnt++];
            playerData.m_PlayerUniqueValue = short.Parse(words[wordCnt++]);

            // A repeated card UID keeps the first row and logs the UID as an error instead of
            // throwing.
            if (m_PlayerCardTBL.ContainsKey(playerData.m_UID) == false)
            {
                m_PlayerCardTBL.Add(playerData.m_UID, playerData);
            }
            else
            {
                Debug.LogError("playerData.m_UID = " + playerData.m_UID);
            }

        }


        Debug.LogWarning("-Player Data " + m_PlayerCardTBL.Count.ToString() + " Loaded!!");

        readerData.Close();
        mem.Close();

        return true;
    }



    public bool Initialize(string tblName)
    {
        return this.LoadData(tblName);
    }


    public bool FindFromTBL(uint playerID, out BPlayerCard pData)
    {
        if (this.m_PlayerCardTBL.TryGetValue(playerID, out pData))
        {
            return true;
        }
        return false;

    }

    //linear search. performance is poor
    public BPlayerCard FindFromPlayerUIDTBL(uint playerUID)
    {
        // Several cards can share a player, so this returns whichever one enumerates first, or
        // null when none matches.
        foreach (KeyValuePair<uint, BPlayerCard> playerCardPair in this.m_PlayerCardTBL)
        {
            if (playerCardPair.Value.m_PlayerUID == playerUID)
            {
                return playerCardPair.Value;
            }

        }
        return null;

    }

    /// <summary>
    /// Returns 0 for an unknown card, the same as a stored unique value of 0.
    /// </summary>
    public short FindUniqueValue(uint playerID)
    {
        BPlayerCard pData = null;

        if (this.m_PlayerCardTBL.TryGetValue(playerID, out pData))
        {
            return pData.m_PlayerUniqueValue;

        }
        return 0;
    }

    public BPlayerCard GetRandomPlayer()
    {
        // The int overload of Random.Range excludes its maximum, so the index runs from 0 to Count
        // - 1. On an empty table nothing matches and null is returned.
        int randIndex = Random.Range(0, m_PlayerCardTBL.Count);

        int count = 0;
        foreach (KeyValuePair<uint, BPlayerCard> playerCardPair in m_PlayerCardTBL)
        {
            if (count == randIndex)
            {
                return playerCardPair.Value;
            }
            count++;
        }

        return null;
    }

    /// <summary>
    /// Collects the cards whose m_Grade equals usKind and pairs each with the BPlayer found in
    /// pPlayerTBL by m_PlayerUID. Cards with no such player are left out.
    /// </summary>
    public System.Collections.Generic.Dictionary<BPlayerCard, BPlayer> FindItemRule(BPlayerTBL pPlayerTBL, ushort usKind)
    {
        System.Collections.Generic.Dictionary<BPlayerCard, BPlayer> ItemRuleMap = new System.Collections.Generic.Dictionary<BPlayerCard, BPlayer>();
        foreach (KeyValuePair<uint, BPlayerCard> playerCardPair in m_PlayerCardTBL)
        {
            if (playerCardPair.Value.m_Grade == usKind)
            {
                BPlayer pData = null;
                if (pPlayerTBL.FindFromTBL(playerCardPair.Value.m_PlayerUID, out pData))
                {
                    ItemRuleMap.Add(playerCardPair.Value, pData);
                }
            }
        }
        return ItemRuleMap;

    }

	public BPlayerCard GetNextKindCardID(uint cardID)
	{
		BPlayerCard myData = null;
		BPlayerCard nextData = null;

		// Tries cardID + 1 first. Example: card 1001 of kind 2 for player 50 returns card 1002 if
		// that card is kind 3 for player 50; otherwise the scan below takes any kind 3 card of
		// player 50.
		if (this.m_PlayerCardTBL.TryGetValue(cardID, out myData))
		{
			// A LEGEND card has no next kind.
			if (myData.m_Kind == (ushort)PLAYERCARD_KIND.LEGEND)
			{
				return null;
			}

			if (this.m_PlayerCardTBL.TryGetValue(cardID + 1, out nextData))
			{
				if (nextData.m_Kind == (myData.m_Kind + 1) && nextData.m_PlayerUID == myData.m_PlayerUID)
				{
					return nextData;
				}
			}
		}

		// myData is null here only when cardID was not found.
		if (null == myData)
		{
			return null;
		}

		foreach (KeyValuePair<uint, BPlayerCard> playerCardPair in m_PlayerCardTBL)
		{
			if (playerCardPair.Value.m_Kind == (myData.m_Kind + 1) && playerCardPair.Value.m_PlayerUID == myData.m_PlayerUID)
			{
				return playerCardPair.Value;
			}
		}

		return null;

	}

    public uint GetPlayerMaxKind(uint cardID)
    {
        uint retKind = 0;

        BPlayerCard myData;
        if (this.m_PlayerCardTBL.TryGetValue(cardID, out myData))
        {
            uint playerUID = myData.m_PlayerUID;

            // Assumes a player's cards are adjacent in enumeration order: once a kind above 0 is
            // found, the next card of another player ends the scan. Example: A kind 1, A kind 2, B
            // kind 1 gives 2. An unknown cardID gives 0.
            foreach (KeyValuePair<uint, BPlayerCard> playerCardPair in m_PlayerCardTBL)
            {
                if (playerUID == playerCardPair.Value.m_PlayerUID)
                {
                    if (retKind < playerCardPair.Value.m_Kind)
                    {
                        retKind = playerCardPair.Value.m_Kind;
                    }
                }
                else
                if (retKind > 0)
                {
                    break;
                }
            }
        }


        return retKind;

    }

    /// <summary>
    /// Ignores the card's own kind. It returns true when any card of the same player has kind
    /// NowKind + 1, and false for an unknown cardID.
    /// </summary>
    public bool GetPlayerNextKind2(uint cardID, PLAYERCARD_KIND NowKind)
    {
        BPlayerCard myData;
        if (this.m_PlayerCardTBL.TryGetValue(cardID, out myData))
        {
            uint playerUID = myData.m_PlayerUID;

            foreach (KeyValuePair<uint, BPlayerCard> playerCardPair in m_PlayerCardTBL)
            {
                if ((playerUID == playerCardPair.Value.m_PlayerUID) && ((int)playerCardPair.Value.m_Kind == ((int)NowKind + 1)))
                {
                    return true;
                }
            }

        }
        return false;

    }


    /// <summary>
    /// Returns a new list, which is empty when no card has that kind.
    /// </summary>
    public void GetPlayerCardListByKind(PLAYERCARD_KIND kind, out List<BPlayerCard> playerList)
    {
        playerList = new List<BPlayerCard>();

        foreach (KeyValuePair<uint, BPlayerCard> playerCardPair in m_PlayerCardTBL)
        {
            if (playerCardPair.Value.m_Kind == (ushort)kind)
            {
                playerList.Add(playerCardPair.Value);
            }
        }
    }
}
