/*
 * Models one side of an AI-simulated baseball game. It holds a batting lineup, bench batters, the
 * pitcher on the mound and relief pitchers, each an AISimulationPlayer, plus team totals: runs per
 * inning, hits, walks and errors. The constructor allocates every slot once and Init resets them
 * for reuse. TeamPlayerSetting (from the play data's player list) or TeamPlayerSettingSimulation
 * (from equipped cards or the team table) then fills the slots by building a PlayerCard, setting
 * condition and stamina, copying it into a slot with PlayerSetting, adding the user's card stats
 * through PlayerSettingFromMyLineup and placing fielders with DefenseSetting. During play the
 * simulator reads batters through m_CurrBatterLineUp, picks fielders by position or distance, and
 * swaps players between field and bench with ChangeBatter and ChangePitcher. After the game
 * PlayerResult turns today's records into quality starts, complete games, wins and holds, and the
 * GetPlayerList and GetPlayResult methods export them.
 */
using UnityEngine;
using System.Collections.Generic;


public class AISimulationTeam
{
    /// <summary>
    /// Team key: it looks up the BTeamTBL row in table-driven setup, is passed to
    /// GameRule.BuildNewPlayerCard for every card built here, is compared with the user's team UID
    /// in PlayerResult, and appears in duplicate-player log lines.
    /// </summary>
    public uint m_UID = 0;
    /// <summary>
    /// Indexes GlobalData.m_PlayData.listPlayer in TeamPlayerSetting and is sent as the team type
    /// in the league score and next-batter notifications.
    /// </summary>
    public TEAM_TYPE m_teamType = TEAM_TYPE.eTT_HOME;        
    // 팀 기본 정보
    public bool m_bMyTeam = false;
    /// <summary>
    /// Together with m_bMyTeam, this is handed by TeamPlayerSetting to PlayerSettingFromMyLineup.
    /// m_bMyTeam selects the user-card stat path, and this flag decides whether the user's total
    /// and monthly records are copied onto the in-game card.
    /// </summary>
    public bool m_bLinkPlayerRecord = false;
    /// <summary>
    /// Raised only by AddScore, one run per call, and reset to 0 by Init.
    /// </summary>
    public int m_Score = 0;
    /// <summary>
    /// Runs per inning, sized INNING.MAX_INNING. AddScore writes index inning - 1, so callers pass
    /// a 1-based inning.
    /// </summary>
    public int[] m_InningScore = null;
    public int m_HomerunCount = 0;
    /// <summary>
    /// Hit counter fed by AddHit. GetHitCount returns it directly only in Challenge mode; in other
    /// modes hits are summed from player records instead.
    /// </summary>
    public int m_HCount = 0;
    /// <summary>
    /// Walk counter fed by AddBB and reset by Init.
    /// </summary>
    public int m_BBCount = 0;
    /// <summary>
    /// Error counter fed by AddError and reset by Init.
    /// </summary>
    public int m_ErrorCount = 0;
    /// <summary>
    /// 0-based index into m_BatterLineup of the batter due up. AddNextLineUp wraps it to 0 at
    /// maxBatterLineupNum, and ChangeBatter replaces the player at this index.
    /// </summary>
    public int m_CurrBatterLineUp = 0;
    /// <summary>
    /// Card ID of the starting pitcher, with 0 meaning none found yet. PlayerResult compares it
    /// with each pitcher's card ID to award quality starts and complete games, so it must be set by
    /// one of the setup methods before results are computed.
    /// </summary>
    public uint m_StartPitcher = 0;
    // 선수들 목록
    public AISimulationPlayer[] m_BatterLineup = null;
    /// <summary>
    /// Bench batters. ChangeBatter swaps an entry here with the current lineup batter, so after a
    /// pinch hit the replaced starter lives in this array.
    /// </summary>
    public AISimulationPlayer[] m_BatterSub = null;
    /// <summary>
    /// The pitcher currently on the mound. ChangePitcher points this at a relief entry and puts the
    /// outgoing pitcher into that relief slot, so the starter can end the game inside m_PitcherSub.
    /// </summary>
    public AISimulationPlayer m_Pitcher = null;
    /// <summary>
    /// Relief pitchers indexed by BPLAYER_RP_SLOT; setup gives each entry m_ReliefSlot equal to its
    /// index, and the entry at index 5 is labelled closer.
    /// </summary>
    public AISimulationPlayer[] m_PitcherSub = null;

    // Initialize
    // ---------------------------------------------------------------------------------------
    public AISimulationTeam()
    {
        // Every slot receives its own empty AISimulationPlayer here. Nothing in this class later
        // sets a slot to null (swaps only exchange existing objects), which is why most loops
        // below call into entries without null checks.
        m_InningScore    = new int[(int)INNING.MAX_INNING];
        // 타순
        m_BatterLineup   = new AISimulationPlayer[GlobalBaseaballData.maxBatterLineupNum];        
        // 대타 타자
        m_BatterSub      = new AISimulationPlayer[GlobalBaseaballData.maxBatterSubNum];
        // 투수
        m_Pitcher        = new AISimulationPlayer();
        // 강판
        m_PitcherSub     = new AISimulationPlayer[GlobalBaseaballData.maxPitcherSubNum];
        // 타순
        for (int i = 0; i < GlobalBaseaballData.maxBatterLineupNum; i++)
        {
            // Setup methods refill these objects in place through PlayerSetting rather than
            // replacing them.
            m_BatterLineup[i] = new AISimulationPlayer();
        }
        // 대타 타자
        for (int i = 0; i < GlobalBaseaballData.maxBatterSubNum; i++)
        {
            m_BatterSub[i] = new AISimulationPlayer();
        }        
        // 투수
        m_Pitcher        = new AISimulationPlayer();
        // 강판
        for (int i = 0; i < GlobalBaseaballData.maxPitcherSubNum; i++)
        {
            m_PitcherSub[i] = new AISimulationPlayer();
        }        
    }
    // ---------------------------------------------------------------------------------------
    public void Init()
    {
        // 팀 초기화
        m_CurrBatterLineUp  = 0;
        // Resets counters and every player so the same team object can serve another game. m_UID
        // and m_teamType stay as they are, so a caller can set them once.
        m_StartPitcher      = 0;
        m_Score             = 0;
        m_HCount            = 0;
        m_BBCount           = 0;
        m_ErrorCount        = 0;
        // Clears runs for every inning, not only those played last game.
        for (int i = 0; i < (int)INNING.MAX_INNING; i++)
        {
            m_InningScore[i] = 0;
        }
        // 타순 초기화
        for (int i = 0; i < GlobalBaseaballData.maxBatterLineupNum; i++)
        {
            // Players are reset in place; the slot objects themselves stay the same.
            m_BatterLineup[i].Init();
        }
        // 대타 타자 초기화
        for(int i=0;i<GlobalBaseaballData.maxBatterSubNum;i++)     
        {   
            m_BatterSub[i].Init();
        }

        // 투수 초기화
        m_Pitcher.Init();
        // 강판 투수 초기화
        for (int i = 0; i < GlobalBaseaballData.maxPitcherSubNum; i++)
        {
            m_PitcherSub[i].Init();
        }
    }
    /// <summary>
    /// Returns true as soon as any card ID in the lineup, bench, mound or relief slots appears more
    /// than once across the whole team. CheckDuplicate1 does the counting and the logging. False
    /// means every card ID was found once. Null entries are skipped in every group.
    /// </summary>
    public bool CheckDuplicate()
    {
        for (int i = 0; i < GlobalBaseaballData.maxBatterLineupNum; i++)
        {
            if (m_BatterLineup[i] == null)
            {
                continue;
            }
            // CheckDuplicate1 returns false when the ID occurs in more than one slot; the first
            // such ID ends the scan, so only that one is logged.
            if (!CheckDuplicate1(m_BatterLineup[i].GetPlayerCardInfo().GetCardID()))
            {
                return true;
            }
        }
        for (int i = 0; i < GlobalBaseaballData.maxBatterSubNum; i++)
        {
            if (m_BatterSub[i] == null)
            {
                continue;
            }
            if (!CheckDuplicate1(m_BatterSub[i].GetPlayerCardInfo().GetCardID()))
            {
                return true;
            }
        }
        if (m_Pitcher != null)
        {
            if (!CheckDuplicate1(m_Pitcher.GetPlayerCardInfo().GetCardID()))
                return true;
        }
        for (int i = 0; i < GlobalBaseaballData.maxPitcherSubNum; i++)
        {
            if (m_PitcherSub[i] == null)
            {
                continue;
            }
            if (!CheckDuplicate1(m_PitcherSub[i].GetPlayerCardInfo().GetCardID()))
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Counts the slots, across all four groups, whose card carries this ID. The ID's own slot
    /// contributes one, so a count above 1 means a repeat. Example: lineup slot 2 and bench slot 0
    /// both hold card 500, so cnt becomes 2, the team and player IDs are logged and the method
    /// returns false.
    /// </summary>
    public bool CheckDuplicate1(uint id)
    {
        int cnt = 0;        
        for (int i = 0; i < GlobalBaseaballData.maxBatterLineupNum; i++)
        {
            if (m_BatterLineup[i] == null)
            {
                continue;
            }
            if (m_BatterLineup[i].GetPlayerCardInfo().GetCardID() == id)
            {
                cnt++;
            }
        }
        for (int i = 0; i < GlobalBaseaballData.maxBatterSubNum; i++)
        {
            if (m_BatterSub[i] == null)
            {
                continue;
            }
            if (m_BatterSub[i].GetPlayerCardInfo().GetCardID() == id)
            {
                cnt++;
            }
        }
        if (m_Pitcher != null)
        {
            if (m_Pitcher.GetPlayerCardInfo().GetCardID() == id)
                cnt++;
        }
        for (int i = 0; i < GlobalBaseaballData.maxPitcherSubNum; i++)
        {
            if (m_PitcherSub[i] == null)
            {
                continue;
            }
            if (m_PitcherSub[i].GetPlayerCardInfo().GetCardID() == id)
            {
                cnt++;
            }
        }
        // A count of 0 also returns true, so an ID absent from the team is not reported.
        if (cnt > 1)
        {
            string errorString = string.Format("Player Duplicate - Team ID : {0}, Player ID {1}", m_UID, id);
            GlobalData.GetLevelManager().LogFile(errorString);
            return false;
        }
        return true;
    }
    public bool CheckDuplicate(uint id)
    {
        return true;
    }
    public bool CheckDuplicatePosition(int position)
    {
        return true;
    }
	/// <summary>
	/// Resets the slot before assigning the card, so per-game state from an earlier occupant does
	/// not carry over. Every caller in this class passes starting as true for lineup batters and
	/// the mound pitcher, and false for bench and relief slots.
	/// </summary>
	public static void PlayerSetting(PlayerCard playerData, AISimulationPlayer aiPlayer, bool starting)
    {
        aiPlayer.Init();
        aiPlayer.SetPlayerCardInfo(playerData, starting);
    }
    // ---------------------------------------------------------------------------------------
    public void PlayerSettingFromMyLineup(AISimulationPlayer aiPlayer, bool bMyLineup, bool bLinkMyRecord)
    {
        // Reads the card through GetPlayerCardInfo, so the slot must already hold its card from
        // PlayerSetting. In Battle mode or for the user's own lineup, promotion data for the card
        // ID takes priority; without it, values are copied from the user's equipped card with the
        // same ID. For other teams, only Season mode does anything: it loads season records from
        // league data.
        if (GlobalData.m_PlayData.mode == E_GAME_MODE.Battle ||
            bMyLineup == true)
        {
            // Whether m_UID is the user's side in battle mode; this feeds the promotion lookup
            // below.
            bool returnbool = Utility.CheckBattleModeMyTeam(m_UID);
            // A non-null result means the card has promotion data, and this branch then replaces
            // the equipped-card copy in the else branch.
            PromotionCharacterData promCardInfo    = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(GlobalData.m_PlayData.mode == E_GAME_MODE.Promotion, aiPlayer.GetPlayerCardInfo().GetCardID(), returnbool );
            if (promCardInfo != null)
            {
                // Only positive promotion totals are written, so stat kinds whose total is zero or
                // less keep the card's current value.
                for (int i = 0; i < (int)PLAYERCARD_ADD_STAT.MAX; i++)
                {
                    if (promCardInfo.GetTotalAddStat((PLAYERCARD_ADD_STAT)i) > 0)
                    {
                        aiPlayer.GetPlayerCardInfo().SetAddStatus((PLAYERCARD_ADD_STAT)i, promCardInfo.GetTotalAddStat((PLAYERCARD_ADD_STAT)i));
                    }
                }
                // The current promotion season level selects which season record is used below.
                int stage = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nSeasonLevel;
                // In Promotion mode, every record kind's total comes from that season record
                // instead of the card's own history.
                if (GlobalData.m_PlayData.mode == E_GAME_MODE.Promotion)
                {
                    PlayerRecord pRecord = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.SeasonRecord[stage];
                    for (int i = 0; i < (int)PLAYERCARD_RECORD.MAX; i++)
                    {
                        aiPlayer.GetPlayerCardInfo().SetTotalRecordValue((PLAYERCARD_RECORD)i, pRecord.m_Record[i]);
                    }
                }
                else
                {
                    // Outside Promotion mode, the PlayerCard held by the promotion data supplies
                    // the team-deck bonuses.
                    PlayerCard pCard = promCardInfo.GetPlayerCard();
                    if (pCard != null)
                    {
                        // 강화량만을 가져온다.
                        aiPlayer.GetPlayerCardInfo().SetTeamDeckPositionStatAddValue( pCard.GetPositionStatAddValue() );
                        aiPlayer.GetPlayerCardInfo().SetTeamDeckPitchStatAddValue(    pCard.GetPitchStatAddValue()    );
                        // The fixed-stat skill check follows the two bonus setters, so it sees the
                        // card after the bonuses are in place.
                        aiPlayer.GetPlayerCardInfo().GetSkillManager().CheckFixedStatSkill();

                        //필요스탯도 같이 가져온다.
                        for (int i = 0; i < (int)PLAYERCARD_ADD_STAT.MAX; i++)
                        {
                            // The team-deck added stats are copied for every stat kind, including
                            // zeros, unlike the positive-only loop above.
                            aiPlayer.GetPlayerCardInfo().SetTeamDeckAddStatus((PLAYERCARD_ADD_STAT)i, pCard.GetTeamDeckAddStatus((PLAYERCARD_ADD_STAT)i));
                        }

                        // Records are linked only when the caller asks; callers in this class pass
                        // either the same lineup flag or m_bLinkPlayerRecord.
                        if (bLinkMyRecord)
                        {
                            for (int i = 0; i < (int)PLAYERCARD_RECORD.MAX; i++)
                            {
                                aiPlayer.GetPlayerCardInfo().SetTotalRecordValue((PLAYERCARD_RECORD)i, pCard.GetTotalRecordValue((PLAYERCARD_RECORD)i));
                                aiPlayer.GetPlayerCardInfo().SetMonthRecordValue((PLAYERCARD_RECORD)i, pCard.GetMonthRecordValue((PLAYERCARD_RECORD)i));
                            }
                        }
                    }
                }
                // The grade is recomputed once the promotion adjustments are applied, in both
                // promotion sub-branches.
                aiPlayer.GetPlayerCardBaseInfo().UpdateGrade();
            }
            else
            {
                // Without promotion data, the user's equipped card with this card ID is looked up.
                // If none exists, the slot keeps the card exactly as built.
                PlayerCard pCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetEquipPlayerPlayerCardID(aiPlayer.GetPlayerCardInfo().GetCardID());
                if (pCard != null)
                {
                    // Accrued and current enchant levels are copied only on this path; the
                    // promotion path does not set them.
                    aiPlayer.GetPlayerCardInfo().SetAccrueEnchant( pCard.GetAccrueEnchant());
                    aiPlayer.GetPlayerCardInfo().SetCurrentEnchant(pCard.GetCurrentEnchant());
                    for (int i = 0; i < (int)PLAYERCARD_ADD_STAT.MAX; i++)
                    {
                        // Both the added stats and the team-deck added stats are copied for every
                        // stat kind, overwriting whatever the built card had.
                        aiPlayer.GetPlayerCardInfo().SetAddStatus(          (PLAYERCARD_ADD_STAT)i, pCard.GetAddStatus(         (PLAYERCARD_ADD_STAT)i));
                        aiPlayer.GetPlayerCardInfo().SetTeamDeckAddStatus(  (PLAYERCARD_ADD_STAT)i, pCard.GetTeamDeckAddStatus( (PLAYERCARD_ADD_STAT)i));
                    }
                    aiPlayer.GetPlayerCardInfo().SetTeamDeckPositionStatAddValue(pCard.GetPositionStatAddValue());
                    aiPlayer.GetPlayerCardInfo().SetTeamDeckPitchStatAddValue(   pCard.GetPitchStatAddValue()   );
                    // As in the promotion branch, the fixed-stat skill check runs after the bonus
                    // values are set.
                    aiPlayer.GetPlayerCardInfo().GetSkillManager().CheckFixedStatSkill();
                    if (bLinkMyRecord)
                    {
                        for (int i = 0; i < (int)PLAYERCARD_RECORD.MAX; i++)
                        {
                            aiPlayer.GetPlayerCardInfo().SetTotalRecordValue((PLAYERCARD_RECORD)i, pCard.GetTotalRecordValue((PLAYERCARD_RECORD)i));
                            aiPlayer.GetPlayerCardInfo().SetMonthRecordValue((PLAYERCARD_RECORD)i, pCard.GetMonthRecordValue((PLAYERCARD_RECORD)i));
                        }
                    }
                }
            }
        }
        else
        {
            // Opponent cards outside Season mode are left as built. In Season mode they receive
            // season totals from league data when a row exists for the card ID.
            if ((int)E_GAME_MODE.Season == (int)GlobalData.m_PlayData.mode)
            {
                LeaguePlayerData leaguePlayerData = null;
                if (GlobalData.GetLevelManager().m_GameDataStorage.FindLeaguePlayerData((int)aiPlayer.GetPlayerCardInfo().GetCardID(), out leaguePlayerData))
                {
                    for (int i = 0; i < (int)PLAYERCARD_RECORD.MAX; i++)
                    {
                        aiPlayer.GetPlayerCardInfo().SetTotalRecordValue((PLAYERCARD_RECORD)i, leaguePlayerData.m_TotalRecord[i]);
                    }
                }
            }
        }
    }
	
	// ---------------------------------------------------------------------------------------
    public static void DefenseSetting(AISimulationPlayer aiPlayer)
    {        
        // Places a player on the field using the API defensive shift from the formation manager.
        // m_DefensePosition is set to that shift's spot for the card's current game position. If
        // the shift is missing, or the position is not one of the nine fielding spots listed (for
        // example a bench role), m_DefensePosition is left unchanged.
        FormationData pDefShiftAPI = null;
        if (!GlobalData.GetLevelManager().m_FormationDataManager.FindDefShiftData((uint)DEF_SHIFT.DS_API, out pDefShiftAPI))
        {
            return;
        }
        // The current game position, not the card's registered position, chooses the spot, so a
        // player moved during setup is placed where they play today.
        switch ((BPLAYER_DEF_POSITION)aiPlayer.GetPlayerCardInfo().GetCurrGameDefensePosition())
        {
            case BPLAYER_DEF_POSITION.eBPDP_CATCHER:    aiPlayer.m_DefensePosition = pDefShiftAPI.GetPosition(AIDEF_PLAYER_ROLE2.eADPR_CATCHER);    break;     // 포수
            case BPLAYER_DEF_POSITION.eBPDP_PITCHER:    aiPlayer.m_DefensePosition = pDefShiftAPI.GetPosition(AIDEF_PLAYER_ROLE2.eADPR_PITCHER);    break;      // 투수
            case BPLAYER_DEF_POSITION.eBPDP_1STBASE:    aiPlayer.m_DefensePosition = pDefShiftAPI.GetPosition(AIDEF_PLAYER_ROLE2.eADPR_FBMAN);     break;     // 1루수                 
            case BPLAYER_DEF_POSITION.eBPDP_2STBASE:    aiPlayer.m_DefensePosition = pDefShiftAPI.GetPosition(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);     break;     // 2루수
            case BPLAYER_DEF_POSITION.eBPDP_3STBASE:    aiPlayer.m_DefensePosition = pDefShiftAPI.GetPosition(AIDEF_PLAYER_ROLE2.eADPR_TBMAN);     break;     // 3루수
            case BPLAYER_DEF_POSITION.eBPDP_SSMAN:      aiPlayer.m_DefensePosition = pDefShiftAPI.GetPosition(AIDEF_PLAYER_ROLE2.eADPR_SSMAN);     break;     // 유격수
            case BPLAYER_DEF_POSITION.eBPDP_LFMAN:      aiPlayer.m_DefensePosition = pDefShiftAPI.GetPosition(AIDEF_PLAYER_ROLE2.eADPR_LFMAN);     break;     // 좌익수                        
            case BPLAYER_DEF_POSITION.eBPDP_CFMAN:      aiPlayer.m_DefensePosition = pDefShiftAPI.GetPosition(AIDEF_PLAYER_ROLE2.eADPR_CFMAN);     break;     // 중견수
            case BPLAYER_DEF_POSITION.eBPDP_RFMAN:      aiPlayer.m_DefensePosition = pDefShiftAPI.GetPosition(AIDEF_PLAYER_ROLE2.eADPR_RFMAN);     break;     // 우익수
            default:                                                                                                                                                break;
        }
    }

    //------------------------------------------------------------------------------------
    public void TeamPlayerSettingSimulation(E_GAME_MODE eGameMode, int pitcherRot, bool bMyLineup)
    {
        // Fills all slots for a simulated game. With bMyLineup, cards come from the user's
        // equipped batter and pitcher slots; otherwise they come from the team table row for
        // m_UID. Each card is rebuilt with GameRule.BuildNewPlayerCard, given condition and
        // stamina by PlayerSettingSimulation, and copied into a slot. m_StartPitcher is then set
        // from whichever card ends up in m_Pitcher.
        if(bMyLineup)
        {
            PlayerCard playerCard = null;
            // Equipped batter slots are read as one continuous run: the lineup uses indices 0 to
            // maxBatterLineupNum - 1 and the bench continues from there. For that reason the
            // counter is not reset between the two loops and advances even past empty slots. For
            // example, with a 9-man lineup, bench slot 2 reads equip index 11.
            int nslotIndex = 0;
            for (int i = 0; i < GlobalBaseaballData.maxBatterLineupNum; i++)
            {
                playerCard = null;
                playerCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, nslotIndex);
                if (playerCard != null)
                {
                    // Equipped skill IDs are kept by skill slot. Entries stay 0 where the slot's
                    // skill ID is -1 or 0, so both empty markers reach BuildNewPlayerCard as 0.
                    int[] nSkillID = new int[4];
                    for (int ss = 0; ss < (int)(PLAYERCARD_SLOT_SKILL_TYPE.PCST_END); ++ss)
                    {
                        //장착스킬 정보
                        int nSlotSkillID = playerCard.GetSkillManager().GetEquipSkill(ss).SkillID;

                        if (nSlotSkillID != -1 && nSlotSkillID != 0)
                        {
                            nSkillID[ss] = nSlotSkillID;
                        }
                    }
                    PlayerCard newPlayerCard;

                    // The card is rebuilt under this team's UID with the same player and card IDs.
                    // Its registered defense position is used as both the base and the current
                    // position, and the equip slot index becomes the card's slot index.
                    newPlayerCard = GameRule.BuildNewPlayerCard((int)m_UID,
                                                                (int)playerCard.GetPlayerID(),
                                                                (int)playerCard.GetCardID(),
                                                                (BPLAYER_DEF_POSITION)playerCard.GetDefensePosition(),
                                                                (BPLAYER_DEF_POSITION)playerCard.GetDefensePosition(),
                                                                nslotIndex,
                                                                nSkillID);

                    //선수 상태 연산 스텟능력, 현재컨디션의 퍼센트여부 체크
                    PlayerSettingSimulation(eGameMode, newPlayerCard, bMyLineup, (int)playerCard.GetMaxStamina());

                    //게임내 선수정보 셋팅, AISimulationTeam.cs
                    AISimulationTeam.PlayerSetting(newPlayerCard, m_BatterLineup[i], true);
                    // The lineup flag is passed as both bMyLineup and bLinkMyRecord, so on this
                    // path the user's records are linked whenever the lineup is the user's.
                    PlayerSettingFromMyLineup(m_BatterLineup[i], bMyLineup, bMyLineup);
                    // Only lineup batters and the starter get a field spot here; bench batters and
                    // relievers keep theirs until they replace someone.
                    AISimulationTeam.DefenseSetting(m_BatterLineup[i]);
                }
                // Advanced whether or not the slot held a card, keeping lineup index and equip
                // index in step.
                nslotIndex++;
            }
            for (int i = 0; i < GlobalBaseaballData.maxBatterSubNum; i++)
            {
                playerCard = null;
                playerCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, nslotIndex);
                if (playerCard != null)
                {
                    int[] nSkillID = new int[4];
                    for (int ss = 0; ss < (int)(PLAYERCARD_SLOT_SKILL_TYPE.PCST_END); ++ss)
                    {
                        //장착스킬 정보
                        int nSlotSkillID = playerCard.GetSkillManager().GetEquipSkill(ss).SkillID;

                        if (nSlotSkillID != -1 && nSlotSkillID != 0)
                        {
                            nSkillID[ss] = nSlotSkillID;
                        }
                    }
                    PlayerCard newPlayerCard;

		            newPlayerCard = GameRule.BuildNewPlayerCard((int)m_UID, 
								                                (int)playerCard.GetPlayerID(), 
                                                                (int)playerCard.GetCardID(), 
								                                (BPLAYER_DEF_POSITION)playerCard.GetDefensePosition(), 
								                                (BPLAYER_DEF_POSITION)playerCard.GetDefensePosition(), 
                                                                nslotIndex,
								                                nSkillID);

                    //선수 상태 연산 스텟능력, 현재컨디션의 퍼센트여부 체크
                    PlayerSettingSimulation(eGameMode, newPlayerCard, bMyLineup, (int)playerCard.GetMaxStamina());

                    AISimulationTeam.PlayerSetting(newPlayerCard, m_BatterSub[i], false);
                    PlayerSettingFromMyLineup(m_BatterSub[i], bMyLineup, bMyLineup);
                }
                // Continues the shared counter, so bench slot i reads equip index
                // maxBatterLineupNum + i.
                nslotIndex++;
            }
            // 선발 
            playerCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, pitcherRot);
            if (playerCard != null)
            {
                int[] nSkillID = new int[4];
                for (int ss = 0; ss < (int)(PLAYERCARD_SLOT_SKILL_TYPE.PCST_END); ++ss)
                {
                    //장착스킬 정보
                    int nSlotSkillID = playerCard.GetSkillManager().GetEquipSkill(ss).SkillID;

                    if (nSlotSkillID != -1 && nSlotSkillID != 0)
                    {
                        nSkillID[ss] = nSlotSkillID;
                    }
                }
                PlayerCard newPlayerCard;

		        newPlayerCard = GameRule.BuildNewPlayerCard((int)m_UID, 
								                            (int)playerCard.GetPlayerID(), 
                                                            (int)playerCard.GetCardID(), 
								                            (BPLAYER_DEF_POSITION)playerCard.GetDefensePosition(), 
								                            (BPLAYER_DEF_POSITION)playerCard.GetDefensePosition(), 
                                                            0,
								                            nSkillID);

                PlayerSettingSimulation(eGameMode, newPlayerCard, bMyLineup, (int)playerCard.GetMaxStamina());
                AISimulationTeam.PlayerSetting(newPlayerCard, m_Pitcher, true);
                PlayerSettingFromMyLineup(m_Pitcher, bMyLineup, bMyLineup);
                AISimulationTeam.DefenseSetting(m_Pitcher);
                // Marks the card as the starting pitcher after DefenseSetting has placed it on the
                // mound.
                m_Pitcher.GetPlayerCardInfo().SetPitcherSlot(BPLAYER_SUB_POSITION.eBPP_SPITCHER);
            }  
            // 중간
            for (int i = 0; i < 6; i++)
            {
                playerCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, GlobalBaseaballData.maxSelectPitcher + i);
                if (playerCard != null)
                {
                    int[] nSkillID = new int[4];
                    for (int ss = 0; ss < (int)(PLAYERCARD_SLOT_SKILL_TYPE.PCST_END); ++ss)
                    {
                        //장착스킬 정보
                        int nSlotSkillID = playerCard.GetSkillManager().GetEquipSkill(ss).SkillID;

                        if (nSlotSkillID != -1 && nSlotSkillID != 0)
                        {
                            nSkillID[ss] = nSlotSkillID;
                        }
                    }
                    PlayerCard newPlayerCard;

		            newPlayerCard = GameRule.BuildNewPlayerCard((int)m_UID, 
								                                (int)playerCard.GetPlayerID(), 
                                                                (int)playerCard.GetCardID(), 
								                                (BPLAYER_DEF_POSITION)playerCard.GetDefensePosition(), 
								                                (BPLAYER_DEF_POSITION)playerCard.GetDefensePosition(), 
                                                                0,
								                                nSkillID);

                    PlayerSettingSimulation(eGameMode, newPlayerCard, bMyLineup, (int)playerCard.GetMaxStamina());
                    AISimulationTeam.PlayerSetting(newPlayerCard, m_PitcherSub[i], false);
					// The relief slot is what ChangePitcher compares with its requested slot when
					// deciding whether the mound pitcher already came from there.
					m_PitcherSub[i].m_ReliefSlot = (BPLAYER_RP_SLOT)i;
                    m_PitcherSub[i].GetPlayerCardInfo().SetPitcherSlot(BPLAYER_SUB_POSITION.eBPP_RPITCHER);
                    // Every reliever is first marked RPITCHER; the last one (i = 5) is then
                    // relabelled closer.
                    if ((i + 1 == 6))
                    {
                        m_PitcherSub[i].GetPlayerCardInfo().SetPitcherSlot(BPLAYER_SUB_POSITION.eBPP_CPITCHER);
                    }
                    PlayerSettingFromMyLineup(m_PitcherSub[i], bMyLineup, bMyLineup);
                }
            }
        }
        else
        {
            // Non-user teams come from the BTeamTBL row for m_UID. A missing row logs an error and
            // returns before m_StartPitcher is touched.
            BTeamTBL pTeamTBL = GlobalData.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
            BTeam team = null;
            if (!pTeamTBL.FindFromTBL(m_UID, out team))
            {
                Debug.LogError("TeamPlayerSettingSimulation BTeamTBL ID not Exist!! ID : " + m_UID);
                return;
            }
			
			BPlayerCardTBL pPlayerCardTBL = GlobalData.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL) as BPlayerCardTBL;
            // 라인업 타자
			for (int i = 0; i < GlobalBaseaballData.maxBatterLineupNum; i++)
            {
                BPlayerCard card = null;
                // A lineup ID without a card table row leaves that slot as it was after Init.
                if (pPlayerCardTBL.FindFromTBL(team.m_StartingBatterLineUp[i], out card))
                {
                    // Lineup cards get slot index i + 1, so the leadoff batter has slot 1.
                    // TeamPlayerSetting maps player-list entries back with btSlotIndex - 1 in the
                    // same way.
                    PlayerCard newCard = GameRule.BuildNewPlayerCard((int)m_UID, (int)card.m_PlayerUID, (int)card.m_UID, team.m_BatterPosition[i], team.m_BatterPosition[i], i+1);
				    // The card table's first common stat is passed as the full stamina used
				    // outside Season mode.
				    PlayerSettingSimulation(eGameMode, newCard, bMyLineup, card.m_StatCommon[0]);
                    PlayerSetting(newCard, m_BatterLineup[i], true);
                    DefenseSetting(m_BatterLineup[i]);
                }
            }
            // 선발 투수
            BPlayerCard newPlayerCard = null;
            // pitcherRot picks the starter from the team's starting rotation array.
            if (pPlayerCardTBL.FindFromTBL(team.m_StartingPitcher[pitcherRot], out newPlayerCard))
            {
                // The starter is built as a pitcher in both positions, with no slot index or
                // skills passed.
                PlayerCard newCard = GameRule.BuildNewPlayerCard((int)m_UID, (int)newPlayerCard.m_PlayerUID, (int)newPlayerCard.m_UID, BPLAYER_DEF_POSITION.eBPDP_PITCHER, BPLAYER_DEF_POSITION.eBPDP_PITCHER);
				PlayerSettingSimulation(eGameMode, newCard, bMyLineup, newPlayerCard.m_StatCommon[0]);
                PlayerSetting(newCard, m_Pitcher, true);
                DefenseSetting(m_Pitcher);
                m_Pitcher.GetPlayerCardInfo().SetPitcherSlot(BPLAYER_SUB_POSITION.eBPP_SPITCHER);
            }
            // 대타 타자
            for (int i = 0; i < GlobalBaseaballData.maxBatterSubNum; i++)
            {
                BPlayerCard card = null;
                if (pPlayerCardTBL.FindFromTBL(team.m_SubBatter[i], out card))
                {
                    // Bench batters are built with the sub-batter position, so DefenseSetting
                    // would leave them unplaced until ChangeBatter hands them a real position.
                    PlayerCard newCard = GameRule.BuildNewPlayerCard((int)m_UID, (int)card.m_PlayerUID, (int)card.m_UID, BPLAYER_DEF_POSITION.eBPDP_SUB_BATTER, BPLAYER_DEF_POSITION.eBPDP_SUB_BATTER);
					PlayerSettingSimulation(eGameMode, newCard, bMyLineup, card.m_StatCommon[0]);
                    PlayerSetting(newCard, m_BatterSub[i], false);
                }
            }
            // 중견 
            for (int i = 0; i < GlobalBaseaballData.maxPitcherSubNum; i++)
            {
                BPlayerCard card = null;
                if (pPlayerCardTBL.FindFromTBL(team.m_SubPitcher[i], out card))
                {
                    // Relief pitchers are built with the sub-pitcher position; they are labelled
                    // reliever or closer below in the same way as the user branch.
                    PlayerCard newCard = GameRule.BuildNewPlayerCard((int)m_UID, (int)card.m_PlayerUID, (int)card.m_UID, BPLAYER_DEF_POSITION.eBPDP_SUB_PITCHER, BPLAYER_DEF_POSITION.eBPDP_SUB_PITCHER);
					PlayerSettingSimulation(eGameMode, newCard, bMyLineup, card.m_StatCommon[0]);
                    PlayerSetting(newCard, m_PitcherSub[i], false);
					m_PitcherSub[i].m_ReliefSlot = (BPLAYER_RP_SLOT)i;
                    m_PitcherSub[i].GetPlayerCardInfo().SetPitcherSlot(BPLAYER_SUB_POSITION.eBPP_RPITCHER);
                    if ((i + 1 == 6))
                    {
                        m_PitcherSub[i].GetPlayerCardInfo().SetPitcherSlot(BPLAYER_SUB_POSITION.eBPP_CPITCHER);
                    }
                }
            }
        }
        // Runs after either branch except the early return. If the starter lookup failed, this
        // reads whatever card the mound slot already held.
        m_StartPitcher = m_Pitcher.GetPlayerCardInfo().GetCardID();
    }
    /// <summary>
    /// Sets a new card's condition and stamina before it is placed in a slot. Season mode carries
    /// over the current condition and stamina, from the user's card with the same ID or from league
    /// data for other teams; if neither is found, the card is left untouched. Every other mode
    /// rolls a random condition from the player's special-stat row when both the player row and
    /// that row exist. It then sets stamina to nFullStamina whenever the player row exists.
    /// </summary>
    private void PlayerSettingSimulation(E_GAME_MODE eGameMode, PlayerCard newCard, bool bMyLineup, int nFullStamina)
    {
        switch (eGameMode)
        {
            case E_GAME_MODE.Season:
                if (bMyLineup)
                {
                    PlayerCard playerCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCardtoCardID(newCard.GetCardID());
                    if (playerCard != null)
                    {
                        // The user's card is looked up by card ID, so its current condition and
                        // stamina carry into the simulated game.
                        newCard.SetCondition(playerCard.GetCondition());
                        newCard.SetStamina(playerCard.GetCurrentStamina());
                    }
                }
                else
                {
                    LeaguePlayerData leaguePlayerData = null;
                    if (GlobalData.GetLevelManager().m_GameDataStorage.FindLeaguePlayerData((int)newCard.GetCardID(), out leaguePlayerData))
                    {
                        // Opponent cards in Season mode take condition and stamina from league
                        // data for the card ID.
                        newCard.SetCondition(leaguePlayerData.nCondition);
                        newCard.SetStamina(leaguePlayerData.nStamina);
                    }
                }
                break;
            default:
                // TBL에 스텟만 퍼센트로 되어있는 옵션이 있다면 처음 컨디션 체크 한 번만 퍼센트로 동작함
                BPlayerTBL playerTBL = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_TBL) as BPlayerTBL;
                BPlayerStatSpecialTBL statspecialTBL = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_STATSPECIAL_TBL) as BPlayerStatSpecialTBL;
                BPlayer player = null;
                BPlayerStatSpecial statspecial = null;

                // Without a player row, neither condition nor stamina is set, and the card keeps
                // the values it was built with.
                if (playerTBL.FindFromTBL(newCard.GetPlayerID(), out player) == true)
                {
                    if (statspecialTBL.FindFromTBL(player.m_StatSpecialUID, out statspecial) == true)
                    {
                        // A missing special-stat row skips only the condition roll; stamina is
                        // still filled below.
                        newCard.SetCondition((int)statspecial.GetRandomCondition());
                    }
                    newCard.SetStamina(nFullStamina);
                }
                break;
        }
    }
    // ---------------------------------------------------------------------------------------
    public void TeamPlayerSetting(int pitcherRot)
    {
        // Fills slots from the play data's player list for this side, where each entry already
        // carries slot index, current position, batting order, condition, stamina and unique ID.
        // The current position routes each entry: sub batters to m_BatterSub[btSlotIndex - 10],
        // the pitcher to m_Pitcher, sub pitchers to m_PitcherSub[btSlotIndex - 6], and everything
        // else to m_BatterLineup[btSlotIndex - 1]. Returns with nothing changed if m_UID has no
        // team table row.
        BTeamTBL pTeamTBL = GlobalData.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
        BTeam team = null;
        if (!pTeamTBL.FindFromTBL(m_UID, out team))
        {
            return;
        }
        // An empty list is only logged. The loop then does nothing, and m_StartPitcher falls back
        // to the card already on the mound.
        if (GlobalData.m_PlayData.listPlayer[(int)m_teamType].Count == 0)
        {
            Debug.Log("PlayerList not exists");
        }

        // Cleared so the starter detection below can tell whether a starter has been found yet in
        // this call.
        m_StartPitcher = 0;
        for (int i = 0; i < GlobalData.m_PlayData.listPlayer[(int)m_teamType].Count; i++)
        {
            S_PlayerData playerData = GlobalData.m_PlayData.listPlayer[(int)m_teamType][i];
			
			PlayerCard newCard = GameRule.BuildNewPlayerCard((int)m_UID, (int)playerData.nPlayerUID, (int)playerData.nPlayerCardUID, (BPLAYER_DEF_POSITION)playerData.nPosition, (BPLAYER_DEF_POSITION)playerData.nCurrentPosition, (int)playerData.btSlotIndex, playerData.nSkillID);


            if (newCard != null)
            {
                // A positive current order wins; otherwise the slot index stands in as the batting
                // order.
                if( playerData.btCurrentOrder > 0 )
                    newCard.SetCurrGameBattingOrder(playerData.btCurrentOrder);
                else
                    newCard.SetCurrGameBattingOrder(playerData.btSlotIndex);

                // The entry's status becomes today's play order, which ChangeBatter and
                // ChangePitcher later raise by one for each substitute.
                newCard.GetTodayRecord().m_PlayOrder = playerData.btStatus;

                newCard.SetCondition(playerData.nCondition);
                // Condition is written both as the current condition and as ExCondition, from the
                // same value.
                newCard.SetExCondition(playerData.nCondition);
                newCard.SetStamina(playerData.fStamina);
                newCard.SetUniqueID(playerData.nUserCardUID);
                switch ((BPLAYER_DEF_POSITION)playerData.nCurrentPosition)
                {
                    case BPLAYER_DEF_POSITION.eBPDP_SUB_BATTER: 
                        {
                            // Example: btSlotIndex 12 goes to m_BatterSub[2].
                            int c_Order = playerData.btSlotIndex - 10;
                            PlayerSetting(newCard, m_BatterSub[c_Order], false);
                            PlayerSettingFromMyLineup(m_BatterSub[c_Order], m_bMyTeam, m_bLinkPlayerRecord);
                        }
                        break;
                    case BPLAYER_DEF_POSITION.eBPDP_PITCHER:
                        {
                            PlayerSetting(newCard, m_Pitcher, true);
                            PlayerSettingFromMyLineup(m_Pitcher, m_bMyTeam, m_bLinkPlayerRecord);
                            DefenseSetting(m_Pitcher);

                            // A positive current order labels the pitcher. Orders up to
                            // maxSelectPitcher mark a starter; higher ones mark a reliever,
                            // relabelled closer when btCurrentOrder - 6 is 5, that is, order 11.
                            // Only when there is no current order is m_StartPitcher taken from
                            // this card here.
                            if (playerData.btCurrentOrder > 0)
                            {
                                if (playerData.btCurrentOrder <= GlobalBaseaballData.maxSelectPitcher)
                                {                
                                    m_Pitcher.GetPlayerCardInfo().SetPitcherSlot(BPLAYER_SUB_POSITION.eBPP_SPITCHER);
                                }
                                else
                                {
                                    int C_Pitcher_Slot = playerData.btCurrentOrder - 6;
                                    m_Pitcher.GetPlayerCardInfo().SetPitcherSlot(BPLAYER_SUB_POSITION.eBPP_RPITCHER);
                                    if ((C_Pitcher_Slot + 1 == 6))
                                    {
                                        m_Pitcher.GetPlayerCardInfo().SetPitcherSlot(BPLAYER_SUB_POSITION.eBPP_CPITCHER);
                                    }
                                }
                            }
                            else
                            {
                                m_Pitcher.GetPlayerCardInfo().SetPitcherSlot(BPLAYER_SUB_POSITION.eBPP_SPITCHER);
                                m_StartPitcher = m_Pitcher.GetPlayerCardInfo().GetCardID();
                            }
                        }
                        break;
                    case BPLAYER_DEF_POSITION.eBPDP_SUB_PITCHER: 
                        {
                            // Example: btSlotIndex 8 goes to m_PitcherSub[2] with relief slot 2,
                            // and index 11 goes to slot 5, which is labelled closer.
                            int c_Order = playerData.btSlotIndex - 6;

                            PlayerSetting(newCard, m_PitcherSub[c_Order], false);
                            PlayerSettingFromMyLineup(m_PitcherSub[c_Order], m_bMyTeam, m_bLinkPlayerRecord);
                            m_PitcherSub[c_Order].m_ReliefSlot = (BPLAYER_RP_SLOT)c_Order;
                            m_PitcherSub[c_Order].GetPlayerCardInfo().SetPitcherSlot(BPLAYER_SUB_POSITION.eBPP_RPITCHER);
                            if ((c_Order + 1 == 6))
                            {
                                m_PitcherSub[c_Order].GetPlayerCardInfo().SetPitcherSlot(BPLAYER_SUB_POSITION.eBPP_CPITCHER);
                            }
                            // A relief entry whose current order differs from its slot index and
                            // equals pitcherRot is taken as the starter. This happens only if no
                            // starter has been recorded earlier in this call.
                            if (playerData.btSlotIndex != playerData.btCurrentOrder && pitcherRot == playerData.btCurrentOrder && m_StartPitcher == 0)
                            {                            
                                // 선발 투수
                                m_StartPitcher = m_PitcherSub[c_Order].GetPlayerCardInfo().GetCardID();
                            }
                        }
                        break;
                    default:
                        // Lineup batters use slot index 1 for the first lineup position, matching
                        // the i + 1 that TeamPlayerSettingSimulation assigns.
                        PlayerSetting(newCard, m_BatterLineup[playerData.btSlotIndex - 1], true);
                        PlayerSettingFromMyLineup(m_BatterLineup[playerData.btSlotIndex - 1], m_bMyTeam, m_bLinkPlayerRecord);
                        DefenseSetting(m_BatterLineup[playerData.btSlotIndex - 1]);
                        break;
                }
            }
        }
        // If no entry identified a starter, the card on the mound after the loop counts as the
        // starter.
        if (m_StartPitcher == 0)
        {
            m_StartPitcher = m_Pitcher.GetPlayerCardInfo().GetCardID();
        }
    }
    // ---------------------------------------------------------------------------------------   
    public void PlayerResult(bool winner, SimulPlayerInfo win, SimulPlayerInfo lose, List<SimulPlayerInfo> hold, SimulPlayerInfo winningHit)
    {
        // 투수
        if (m_Pitcher.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.GAMES) != 0)
        {
            // Converts today's records into result stats at game end. A player counts as having
            // played when today's GAMES is nonzero, and each such player gets one GAMES here. If
            // the mound pitcher is the recorded starter, QS needs at least 18 outs with no more
            // than 3 runs allowed. A win with no runs allowed adds CG and SHO, and a win with runs
            // allowed adds CG only.
            m_Pitcher.SetRecord(PLAYERCARD_RECORD.GAMES,                    1, true, false, true);
            if (m_StartPitcher == m_Pitcher.GetPlayerCardInfo().GetCardID())
            {
                // Example: 18 outs (six innings) with 3 runs earns a QS; 17 outs, or 4 runs, does
                // not.
                if (m_Pitcher.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.OUTS) >= 18 &&
                    m_Pitcher.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.P_RUNS) <= 3)
                {
                    m_Pitcher.SetRecord(PLAYERCARD_RECORD.QS, 1);
                }
                // A shutout is judged on runs allowed by this pitcher, not on the opponent's team
                // score.
                if (m_Pitcher.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.P_RUNS) == 0)
                {
                    if (winner)
                    {
                        m_Pitcher.SetRecord(PLAYERCARD_RECORD.CG,   1);
                        m_Pitcher.SetRecord(PLAYERCARD_RECORD.SHO,  1);
                        //완봉승
                        if (Utility.GetTeamUID(m_UID) == Utility.GetTeamUID(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID))
                        {
                            if (GameRule.CheckMissionStatus())
                            {
                                if (GlobalData.m_PlayData.mode == E_GAME_MODE.Season || GlobalData.m_PlayData.mode == E_GAME_MODE.Battle)
                                {
                                    GlobalData.GetLevelManager().m_MissionManager.MissionSuccess(E_MISSION_NEW_CONDITION_TYPE.eMCT_GET_P_CG, 1);
                                    GlobalData.GetLevelManager().m_MissionManager.MissionSuccess(E_MISSION_NEW_CONDITION_TYPE.eMCT_GET_P_SHO, 1);
                                }
                            }
                            m_Pitcher.SetChallengeCheck(E_CHALLENGE_TYPE.eCT_ShutOut, 1, true);
                            m_Pitcher.SetChallengeCheck(E_CHALLENGE_TYPE.eCT_CompleteGame, 1, true);

                            // With no hits and no P_BALLS, both no-hit-no-run and perfect game are
                            // credited; with no hits but some P_BALLS, only no-hit-no-run is
                            // credited.
                            int nHits = m_Pitcher.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.P_HITS);
                            int nBalls = m_Pitcher.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.P_BALLS);
                            if (nHits == 0)
                            {
                                if (nBalls == 0)
                                {
                                    //퍼팩트
                                    if (GameRule.CheckMissionStatus())
                                    {
                                        if (GlobalData.m_PlayData.mode == E_GAME_MODE.Season || GlobalData.m_PlayData.mode == E_GAME_MODE.Battle)
                                        {
                                            GlobalData.GetLevelManager().m_MissionManager.MissionSuccess(E_MISSION_NEW_CONDITION_TYPE.eMCT_GET_B_NOHITNORUN, 1);
                                            GlobalData.GetLevelManager().m_MissionManager.MissionSuccess(E_MISSION_NEW_CONDITION_TYPE.eMCT_GET_B_PERFECTGAME, 1);
                                        }
                                    }
                                    m_Pitcher.SetChallengeCheck(E_CHALLENGE_TYPE.eCT_NoHitNoRun, 1, true);
                                    m_Pitcher.SetChallengeCheck(E_CHALLENGE_TYPE.eCT_Perfect, 1, true);
                                }
                                else
                                {
                                    //노히트
                                    if (GameRule.CheckMissionStatus())
                                    {
                                        if (GlobalData.m_PlayData.mode == E_GAME_MODE.Season || GlobalData.m_PlayData.mode == E_GAME_MODE.Battle)
                                        {
                                            GlobalData.GetLevelManager().m_MissionManager.MissionSuccess(E_MISSION_NEW_CONDITION_TYPE.eMCT_GET_B_NOHITNORUN, 1);
                                        }
                                    }
                                    m_Pitcher.SetChallengeCheck(E_CHALLENGE_TYPE.eCT_NoHitNoRun, 1, true);
                                }
                            }
                        }
                    }
                }
                else
                {
                    //완투
                    if (winner)
                    {
                        // A starter who allowed runs in a win still gets a complete game. Here the
                        // user-team test compares m_UID directly with the user's team UID instead
                        // of going through Utility.GetTeamUID.
                        m_Pitcher.SetRecord(PLAYERCARD_RECORD.CG,       1);
						// 완투승
						if (m_UID == GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID)
                        {
                            if (GameRule.CheckMissionStatus())
                            {
                                if (GlobalData.m_PlayData.mode == E_GAME_MODE.Season || GlobalData.m_PlayData.mode == E_GAME_MODE.Battle)
                                {
                                    GlobalData.GetLevelManager().m_MissionManager.MissionSuccess(E_MISSION_NEW_CONDITION_TYPE.eMCT_GET_P_CG, 1);
                                }
                            }
                            m_Pitcher.SetChallengeCheck(E_CHALLENGE_TYPE.eCT_CompleteGame, 1, true);
                        }
                    }
                }
            }
            //승
            if (winner)
            {
                // The winning and losing pitchers are matched by IsPlayer against whoever is on
                // the mound at game end, and again for each relief slot below.
                if (win.IsPlayer(m_Pitcher))
                {
                    m_Pitcher.SetRecord(PLAYERCARD_RECORD.WIN,  1);
                }
                // 홀드
                for (int j = 0; j < hold.Count; j++)
                {
                    // For the mound pitcher, a match in the hold list is recorded as SAVE plus a
                    // save challenge, and only when the team won. Relief pitchers below get HOLD
                    // for a match whatever the result.
                    if (hold[j].IsPlayer(m_Pitcher))
                    {
                        m_Pitcher.SetRecord(PLAYERCARD_RECORD.SAVE,     1);
                        m_Pitcher.SetChallengeCheck(E_CHALLENGE_TYPE.eCT_Save, 1, true);
                    }
                }
            }
            else
            {
                //패
                if (lose.IsPlayer(m_Pitcher))
                {
                    m_Pitcher.SetRecord(PLAYERCARD_RECORD.LOSE, 1);
                }
            }
		}
        // 강판
        for (int i = 0; i < GlobalBaseaballData.maxPitcherSubNum; i++)
        {
            // 등판
            if (m_PitcherSub[i].GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.GAMES) != 0)
            {
                // Relief slots can hold the pitcher who started after ChangePitcher swapped them
                // out, so QS is checked here too; CG and SHO are awarded only to m_Pitcher above.
                m_PitcherSub[i].SetRecord(PLAYERCARD_RECORD.GAMES,                  1, true, false, true);
                if (m_StartPitcher == m_PitcherSub[i].GetPlayerCardInfo().GetCardID() )
                {
                    if (m_PitcherSub[i].GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.OUTS) >= 18 &&
                        m_PitcherSub[i].GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.P_RUNS) <= 3)
                    {
                        m_PitcherSub[i].SetRecord(PLAYERCARD_RECORD.QS, 1);
                    }
                }
                // 홀드
                for (int j = 0; j < hold.Count; j++)
                {
                    if (hold[j].IsPlayer(m_PitcherSub[i]))
                    {
                        m_PitcherSub[i].SetRecord(PLAYERCARD_RECORD.HOLD,       1);
                        m_PitcherSub[i].SetChallengeCheck(E_CHALLENGE_TYPE.eCT_Hold, 1, true);
                    }
                }
                // 승
                if (winner)
                {
                    if (win.IsPlayer(m_PitcherSub[i]))
                    {
                        m_PitcherSub[i].SetRecord(PLAYERCARD_RECORD.WIN, 1);
                    }
                }
                else
                {
                    //패
                    if (lose.IsPlayer(m_PitcherSub[i]))
                    {
                        m_PitcherSub[i].SetRecord(PLAYERCARD_RECORD.LOSE, 1);
                    }
                }
            }
        }
        // 타자
        for (int i = 0; i < GlobalBaseaballData.maxBatterLineupNum; i++)
        {
            // Only lineup slots at game end and the bench are scanned. After ChangeBatter the
            // replaced starter sits in m_BatterSub and still gets GAMES if today's GAMES is
            // nonzero.
            if (m_BatterLineup[i].GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.GAMES) != 0)
            {
                m_BatterLineup[i].SetRecord(PLAYERCARD_RECORD.GAMES, 1, true, false, true);
                // At most one winning hit is credited, to whichever batter IsPlayer matches.
                if (winningHit.IsPlayer(m_BatterLineup[i]))
                {
                    m_BatterLineup[i].SetRecord(PLAYERCARD_RECORD.WINNING_HIT, 1);
                }
            }
        }
        // 대타
        for (int i = 0; i < GlobalBaseaballData.maxBatterSubNum; i++)
        {
            if (m_BatterSub[i].GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.GAMES) != 0)
            {
                m_BatterSub[i].SetRecord(PLAYERCARD_RECORD.GAMES, 1, true, false, true);
                if (winningHit.IsPlayer(m_BatterSub[i]))
                {
                    m_BatterSub[i].SetRecord(PLAYERCARD_RECORD.WINNING_HIT, 1);
                }
            }
        }
    }
    // ---------------------------------------------------------------------------------------   
    // 팀 처리..
    // 득점 점수 추가
    public void AddScore(int inning)
    {
        // inning is 1-based: inning 3 increments m_InningScore[2].
        m_Score++;
        m_InningScore[inning - 1]++;
        // 리그일 경우
        if ((int)E_GAME_MODE.Season == (int)GlobalData.m_PlayData.mode)
        {
            // League notifications go out only in Season mode, with the HDL scene active and a
            // notify manager present; otherwise only the local totals change.
            if (GlobalData.GetGameManager().GetClassType() == (int)MONOBEHAVIOUR.eT_HDLSceneManager && GlobalData.GetLevelManager().m_LeagueNetworkManager.NotifyManager != null)
            {
                GlobalData.GetLevelManager().m_LeagueNetworkManager.NotifyManager._NOTIFY_LEAGUE_ONGAME_SCORE_2((byte)inning, (byte)m_teamType, m_InningScore[inning - 1]);
                // 타자 로테이션
                byte batterTurn = (byte)m_CurrBatterLineUp;
                batterTurn++;
                // 타순
                if (batterTurn == 9)
                {
                    batterTurn = 0;
                }
                GlobalData.GetLevelManager().m_LeagueNetworkManager.NotifyManager._NOTIFY_LEAGUE_ONGAME_NEXT_BATTER(batterTurn, (int)m_teamType);
                HDLSceneManager pCurScene = GlobalData.g_currGameManager as HDLSceneManager;
                if (pCurScene != null)
                {
                    // The ball-count notice carries the inning type, the mound pitcher's league
                    // stamina from the scene and the simulator's out count, with the last two
                    // counts sent as 0.
                    GlobalData.GetLevelManager().m_LeagueNetworkManager.NotifyManager._NOTIFY_LEAGUE_ONGAME_BALLCOUNT(GlobalData.m_PlayData.AIsimulator.m_InningType, pCurScene.GetAIPlayerManager().GetPitcher().m_AIPlayerData.GetPlayerCardInfo().GetCurrentLeagueStamina(), GlobalData.m_PlayData.AIsimulator.m_OutCount, 0, 0);
                    // Both teams' player records are pushed after each run, visitor first, then
                    // home.
                    pCurScene._NOTIFY_LEAGUE_ONGAME_PLAYER_RECORD_TEAM(TEAM_TYPE.eTT_VISITOR);

                    pCurScene._NOTIFY_LEAGUE_ONGAME_PLAYER_RECORD_TEAM(TEAM_TYPE.eTT_HOME);
                }
            }
        }
    }

    // 투수 실책 추가
    public void AddError()
    {
        // Each call adds one error to the team total; Init resets it.
        m_ErrorCount++;
    }
    public void AddHit()
    {
        // Counted here for Challenge mode, where GetHitCount returns this value instead of summing
        // records.
        m_HCount++;
    }
    public void AddBB()
    {
        // Each call adds one walk to the team total; Init resets it.
        m_BBCount++;
    }
    // ---------------------------------------------------------------------------------------   
    public AISimulationPlayer GetCurrBatter()
    {
        // Returns the batter due up; ChangeBatter can replace this object, so callers should fetch
        // it again after a substitution.
        return m_BatterLineup[m_CurrBatterLineUp];
    }
    // ---------------------------------------------------------------------------------------   
    public AISimulationPlayer GetBatter(int nOrder)
    {
        // nOrder is a 0-based lineup index, unlike the 1-based batting order stored on cards.
        return m_BatterLineup[nOrder];
    }
    // ---------------------------------------------------------------------------------------   
    public AISimulationPlayer GetPlayer(uint cardID)
    {
        // Searches the lineup, the bench, the mound pitcher and then the relief slots, and returns
        // the first slot whose card ID matches, or null. If an ID is duplicated, the earlier group
        // wins.
        for (int i = 0; i < GlobalBaseaballData.maxBatterLineupNum; i++)
        {
            if (m_BatterLineup[i].GetPlayerCardInfo().GetCardID() == cardID)
            {
                return m_BatterLineup[i];
            }
        }
        for (int i = 0; i < GlobalBaseaballData.maxBatterSubNum; i++)
        {
            if (m_BatterSub[i].GetPlayerCardInfo().GetCardID() == cardID)
            {
                return m_BatterSub[i];
            }
        }
        if (m_Pitcher.GetPlayerCardInfo().GetCardID() == cardID)
        {
            return m_Pitcher;
        }
        for (int i = 0; i < GlobalBaseaballData.maxPitcherSubNum; i++)
        {
            if (m_PitcherSub[i].GetPlayerCardInfo().GetCardID() == cardID)
            {
                return m_PitcherSub[i];
            }
        }
        return null;
    }
    // ---------------------------------------------------------------------------------------   
    public AISimulationPlayer GetDefensePlayer(BPLAYER_DEF_POSITION position)
    {
        // The pitcher position is answered by the mound pitcher. Any other position comes from the
        // first lineup batter whose current game position matches, so bench players are never
        // returned and an unfilled position gives null.
        if (position == BPLAYER_DEF_POSITION.eBPDP_PITCHER)
        {
            return m_Pitcher;
        }

        for (int i = 0; i < GlobalBaseaballData.maxBatterLineupNum; i++)
        {
            if (m_BatterLineup[i].GetPlayerCardInfo().GetCurrGameDefensePosition() == (int)position)
            {
                return (AISimulationPlayer)m_BatterLineup[i];
            }
        }
        return null;
    }
    // ---------------------------------------------------------------------------------------   
    public AISimulationPlayer CatchPlayer(Vector3 pos)
    {
        // The pitcher is asked first, then the lineup in order. The first player whose IsCatch
        // accepts the point wins, not the nearest one.
        if (m_Pitcher.IsCatch(pos))
        {
            return m_Pitcher;
        }
        for (int i = 0; i < GlobalBaseaballData.maxBatterLineupNum; i++)
        {
            if (m_BatterLineup[i].IsCatch(pos))
            {
                return m_BatterLineup[i];
            }
        }
        return null;
    }
    // ---------------------------------------------------------------------------------------   
    public AISimulationPlayer BoundCatchPlayer(Vector3 pos)
    {
        // Same order as CatchPlayer, but for balls that have bounced, using IsBoundCatch.
        if (m_Pitcher.IsBoundCatch(pos))
        {
            return m_Pitcher;
        }
        for (int i = 0; i < GlobalBaseaballData.maxBatterLineupNum; i++)
        {
            if (m_BatterLineup[i].IsBoundCatch(pos))
            {
                return m_BatterLineup[i];
            }
        }
        return null;
    }
    // ---------------------------------------------------------------------------------------   
    public AISimulationPlayer PositionNearPlayer(Vector3 pos)
    {
        // Strict less-than keeps the earliest candidate on ties, with the pitcher checked first.
        // Bench and relief players are not considered because they have no field spot.
        float minDist = float.MaxValue;
        AISimulationPlayer aiPlayer = null;
        if (Vector3.Distance(m_Pitcher.m_DefensePosition, pos) < minDist)
        {
            aiPlayer = m_Pitcher;
            minDist = Vector3.Distance(m_Pitcher.m_DefensePosition, pos);
        }

        for (int i = 0; i < GlobalBaseaballData.maxBatterLineupNum; i++)
        {
            if (Vector3.Distance(m_BatterLineup[i].m_DefensePosition, pos) < minDist)
            {
                aiPlayer = m_BatterLineup[i];
                minDist = Vector3.Distance(m_BatterLineup[i].m_DefensePosition, pos);
            }
        }
        return aiPlayer;
    }
    // ---------------------------------------------------------------------------------------   
    // 타순 추가
    public void AddNextLineUp()
    {
        // Wraps after the last lineup slot. For example, with maxBatterLineupNum 9, index 8 goes
        // back to 0.
        m_CurrBatterLineUp++;
        if (m_CurrBatterLineUp == GlobalBaseaballData.maxBatterLineupNum)
        {
            m_CurrBatterLineUp = 0;
        }
    }
    // ---------------------------------------------------------------------------------------   
    private bool CheckPositionDefence(BPLAYER_DEF_POSITION position, AISimulationPlayer batter)
    {
        // Tells whether a batter may take a given defensive position, using the position table row
        // for the batter's position ID. DH is always allowed. Each of the eight fielding spots
        // needs a positive value at its index in m_Position, from catcher 0 to right field 7. A
        // card ID of 0, a missing row, or any other position, the pitcher included, gives false.
        if (batter.GetPlayerCardInfo().GetCardID() <= 0)
        {
            return false;
        }

        BPlayerPositionTBL array = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_POSITION_TBL) as BPlayerPositionTBL;

        BPlayerPosition positionData = null;
        if (!array.FindFromTBL(batter.GetPlayerCardBaseInfo().GetBatterPositionID(), out positionData))
        {
            return false;
        }

        switch (position)
        {
            case BPLAYER_DEF_POSITION.eBPDP_DH: return true;                                        // DH
            case BPLAYER_DEF_POSITION.eBPDP_CATCHER: if (positionData.m_Position[0] > 0) { return true; }		// 포수
                    break;
            case BPLAYER_DEF_POSITION.eBPDP_1STBASE: if (positionData.m_Position[1] > 0) { return true; }      // 1루수
                    break;
            case BPLAYER_DEF_POSITION.eBPDP_2STBASE: if (positionData.m_Position[2] > 0) { return true; }      // 2루수
                    break;
            case BPLAYER_DEF_POSITION.eBPDP_3STBASE: if (positionData.m_Position[3] > 0) { return true; }      // 3루수
                    break;
            case BPLAYER_DEF_POSITION.eBPDP_SSMAN: if (positionData.m_Position[4] > 0) { return true; }        // 유격수
                    break;
            case BPLAYER_DEF_POSITION.eBPDP_LFMAN: if (positionData.m_Position[5] > 0) { return true; }        // 좌익수
                    break;
            case BPLAYER_DEF_POSITION.eBPDP_CFMAN: if (positionData.m_Position[6] > 0) { return true; }        // 중견수
                    break;
            case BPLAYER_DEF_POSITION.eBPDP_RFMAN: if (positionData.m_Position[7] > 0) { return true; }        // 우익수
                    break;
        }
        return false;
    }
    
    
    // ------------------------------------------------------------------------------------
    // 대타        
    public bool ChangeBatter(bool LHandPitcher)
    {
        // Pinch-hit decision for the current batter. A candidate must not have played today and
        // must be able to take the current batter's defensive position. Among those, the winner is
        // the highest split against the pitcher's hand that also exceeds the current batter's
        // split times the BATTER_CHANGE_REVISION factor. Example: current batter 60 with factor
        // 1.2 means a substitute needs more than 72.
        float power = 0;
        float power2 = 0;
        AISimulationPlayer pSub = null;
        float maxPower = 0;
        int slot = 0;
        for (int i = 0; i < GlobalBaseaballData.maxBatterSubNum; i++)
        {
            if (m_BatterSub[i].GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.GAMES) == 0 &&
                CheckPositionDefence((BPLAYER_DEF_POSITION)m_BatterLineup[m_CurrBatterLineUp].GetPlayerCardInfo().GetCurrGameDefensePosition(), m_BatterSub[i]))
            {
                // The left- or right-pitcher split is chosen by the pitcher's hand, for both the
                // current batter and the candidate.
                if (LHandPitcher)
                {
                    power = m_BatterLineup[m_CurrBatterLineUp].GetPlayerCardBaseInfo().GetBatterStatLP();
                }
                else
                {
                    power = m_BatterLineup[m_CurrBatterLineUp].GetPlayerCardBaseInfo().GetBatterStatRP();
                }

                if (LHandPitcher)
                {
                    power2 = m_BatterSub[i].GetPlayerCardBaseInfo().GetBatterStatLP();
                }
                else
                {
                    power2 = m_BatterSub[i].GetPlayerCardBaseInfo().GetBatterStatRP();
                }
                // maxPower starts at 0 and the test is strict, so a candidate with a split of 0 is
                // never picked.
                if (power2 > power * GlobalData.GetLevelManager().m_AISimulationData.GetData(AI_SIMULATION_DATA.eASD_BATTER_CHANGE_REVISION) && power2 > maxPower)
                {
                    pSub = m_BatterSub[i];
                    maxPower = power2;
                    slot = i;
                }
            }
        }
        if (pSub != null)
        {
            AISimulationPlayer curr = null;
            curr = m_BatterLineup[m_CurrBatterLineUp];
            // The substitute takes over the replaced batter's lineup index, current defense
            // position, batting order and field spot. It gets GAMES = 1, so it counts as having
            // played and cannot be picked again, and it takes the next play order.
            m_BatterLineup[m_CurrBatterLineUp] = m_BatterSub[slot];
            m_BatterLineup[m_CurrBatterLineUp].GetPlayerCardInfo().SetTodayRecordValue(PLAYERCARD_RECORD.GAMES, 1);
            m_BatterLineup[m_CurrBatterLineUp].GetPlayerCardInfo().SetCurrGameDefensePosition(curr.GetPlayerCardInfo().GetCurrGameDefensePosition());
            m_BatterLineup[m_CurrBatterLineUp].GetPlayerCardInfo().SetCurrGameBattingOrder(curr.GetPlayerCardInfo().GetCurrGameBattingOrder());
            int PlayOrder = curr.GetPlayerCardInfo().GetTodayRecord().m_PlayOrder + 1;
            m_BatterLineup[m_CurrBatterLineUp].GetPlayerCardInfo().GetTodayRecord().m_PlayOrder = PlayOrder;
            m_BatterLineup[m_CurrBatterLineUp].m_DefensePosition = curr.m_DefensePosition;
            // The replaced batter moves into the substitute's bench slot, so m_BatterSub stays
            // full and GetPlayerListBatter can still list them under their batting order.
            m_BatterSub[slot] = curr;
            // Season-mode league notification of the swap; pitcher stamina is not reported for
            // batters.
            _ChangePlayer(curr, m_BatterLineup[m_CurrBatterLineUp]);
            return true;
        }
        return false;
    }
    // ---------------------------------------------------------------------------------------
    public bool ChangePitcher(BPLAYER_RP_SLOT slot)
    {
        // First choice is the requested relief slot, if that pitcher has not played today and has
        // a stamina rate of at least 0.3. Otherwise, unless the mound pitcher already came from
        // that slot and still has stamina, a fallback picks the unused relief pitcher with the
        // highest league stamina among slots below eBPPR_5. Only if none qualifies is eBPPR_5
        // itself tried.
        if (m_PitcherSub[(int)slot].GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.GAMES) == 0 &&
            m_PitcherSub[(int)slot].GetPlayerCardInfo().GetCurrentStaminaRate(false) >= 0.3f)
        {
            AISimulationPlayer curr = null;
            curr = m_Pitcher;
            // The incoming pitcher's play order is one past the outgoing pitcher's, so the order
            // records how many changes have happened.
            int PlayOrder = curr.GetPlayerCardInfo().GetTodayRecord().m_PlayOrder + 1;
            m_Pitcher = m_PitcherSub[(int)slot];
            m_Pitcher.GetPlayerCardInfo().SetTodayRecordValue(PLAYERCARD_RECORD.GAMES, 1);
            m_Pitcher.GetPlayerCardInfo().SetCurrGameDefensePosition(curr.GetPlayerCardInfo().GetCurrGameDefensePosition());
            m_Pitcher.GetPlayerCardInfo().GetTodayRecord().m_PlayOrder = PlayOrder;
            m_Pitcher.m_DefensePosition = curr.m_DefensePosition;
            // The outgoing pitcher takes the reliever's slot and keeps today's GAMES, so they are
            // never chosen again and PlayerResult still scores them.
            m_PitcherSub[(int)slot] = curr;
            _ChangePlayer(curr, m_Pitcher, true);
            return true;
        }
        else
        {
            // If the requested slot cannot be used and the mound pitcher came from that slot with
            // stamina above zero, no change is made.
            if (m_Pitcher.m_ReliefSlot == slot && m_Pitcher.GetPlayerCardInfo().GetCurrentStaminaRate(false) > 0)
            {
                return false;
            }
            else
            {
                AISimulationPlayer pitcher = null;
                float power = 0;
                int slot2 = 0;
                for (int i = 0; i < (int)BPLAYER_RP_SLOT.eBPPR_5; i++)
                {
                    // The requested slot is skipped only after another candidate has been found
                    // earlier in the loop; if it comes first, it is still considered.
                    if (i == (int)slot && pitcher != null)
                    {
                        continue;
                    }
                    // A card ID above 0 excludes empty slots. Because power starts at 0 and the
                    // test is strict, a pitcher with no league stamina is never chosen here.
                    if (m_PitcherSub[i].GetPlayerCardInfo().GetCardID() > 0 &&
                        m_PitcherSub[i].GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.GAMES) == 0 &&
                        m_PitcherSub[i].GetPlayerCardInfo().GetCurrentLeagueStamina() > power)
                    {
                        pitcher = m_PitcherSub[i];
                        power = m_PitcherSub[i].GetPlayerCardInfo().GetCurrentLeagueStamina();
                        slot2 = i;
                    }
                }
                if (pitcher == null)
                {
                    // The eBPPR_5 pitcher needs only a card and no appearance today; stamina is
                    // not checked.
                    if (m_PitcherSub[(int)BPLAYER_RP_SLOT.eBPPR_5].GetPlayerCardInfo().GetCardID() > 0 &&
                        m_PitcherSub[(int)BPLAYER_RP_SLOT.eBPPR_5].GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.GAMES) == 0)
                    {
                        pitcher = m_PitcherSub[(int)BPLAYER_RP_SLOT.eBPPR_5];
                        slot2 = (int)BPLAYER_RP_SLOT.eBPPR_5;
                    }
                }
                if (pitcher != null)
                {
                    AISimulationPlayer curr = null;
                    curr = m_Pitcher;
                    int PlayOrder = curr.GetPlayerCardInfo().GetTodayRecord().m_PlayOrder + 1;
                    m_Pitcher = m_PitcherSub[(int)slot2];
                    m_Pitcher.GetPlayerCardInfo().SetTodayRecordValue(PLAYERCARD_RECORD.GAMES, 1);
                    m_Pitcher.GetPlayerCardInfo().GetTodayRecord().m_PlayOrder = PlayOrder;
                    m_Pitcher.GetPlayerCardInfo().SetCurrGameDefensePosition(curr.GetPlayerCardInfo().GetCurrGameDefensePosition());
                    m_Pitcher.m_DefensePosition = curr.m_DefensePosition;
                    m_PitcherSub[(int)slot2] = curr;
                    // The outgoing pitcher's league stamina is reported before the change request
                    // in Season mode.
                    _ChangePlayer(curr, m_Pitcher, true);
                    return true;
                }
            }
        }
        return false;
    }
    // ---------------------------------------------------------------------------------------   
    public void OnDrawGizmos()
    {
        // Only players with a field spot are drawn: the lineup and the mound pitcher.
        for (int i = 0; i < GlobalBaseaballData.maxBatterLineupNum; i++)
        {
            m_BatterLineup[i].OnDrawGizmos();
        }
        m_Pitcher.OnDrawGizmos();
    }
    // --------------------------------

    // DEbug ..
    public int GetHomeRunCount()
    {
        // Sums today's home runs over the lineup and bench, which together include everyone who
        // batted, since swaps keep both groups full.
        int Count = 0;
        for (int i = 0; i < GlobalBaseaballData.maxBatterLineupNum; i++)
        {
            PlayerRecord record = m_BatterLineup[i].GetPlayerCardInfo().GetTodayRecord();
            Count += record.m_Record[(int)PLAYERCARD_RECORD.HOMERUN];
        }
        for (int i = 0; i < GlobalBaseaballData.maxBatterSubNum; i++)
        {
            PlayerRecord record = m_BatterSub[i].GetPlayerCardInfo().GetTodayRecord();
            Count += record.m_Record[(int)PLAYERCARD_RECORD.HOMERUN];
        }
        return Count;
    }
    public int GetHitCount()
    {
        // Challenge mode returns the AddHit counter. Other modes add HIT1, HIT2, HIT3 and HOMERUN
        // over lineup and bench; for example, a batter with two singles and a home run contributes
        // 3.
        if (GlobalData.m_PlayData.mode == E_GAME_MODE.Challenge)
        {
            return m_HCount;
        }

        int Count = 0;
        for (int i = 0; i < GlobalBaseaballData.maxBatterLineupNum; i++)
        {
            PlayerRecord record = m_BatterLineup[i].GetPlayerCardInfo().GetTodayRecord();
            Count += record.m_Record[(int)PLAYERCARD_RECORD.HIT1];
            Count += record.m_Record[(int)PLAYERCARD_RECORD.HIT2];
            Count += record.m_Record[(int)PLAYERCARD_RECORD.HIT3];
            Count += record.m_Record[(int)PLAYERCARD_RECORD.HOMERUN];
        }

        for (int i = 0; i < GlobalBaseaballData.maxBatterSubNum; i++)
        {
            PlayerRecord record = m_BatterSub[i].GetPlayerCardInfo().GetTodayRecord();
            Count += record.m_Record[(int)PLAYERCARD_RECORD.HIT1];
            Count += record.m_Record[(int)PLAYERCARD_RECORD.HIT2];
            Count += record.m_Record[(int)PLAYERCARD_RECORD.HIT3];
            Count += record.m_Record[(int)PLAYERCARD_RECORD.HOMERUN];
        }
        return Count;
    }
    // --------------------------------
    public void SetFullStamina()
    {
        // Refills stamina for every slot, bench and relief included.
        for (int i = 0; i < GlobalBaseaballData.maxBatterLineupNum; i++)
        {
            m_BatterLineup[i].GetPlayerCardInfo().SetFullStamina();
        }
        for (int i = 0; i < GlobalBaseaballData.maxBatterSubNum; i++)
        {
            m_BatterSub[i].GetPlayerCardInfo().SetFullStamina();
        }
        m_Pitcher.GetPlayerCardInfo().SetFullStamina();
        for (int i = 0; i < GlobalBaseaballData.maxPitcherSubNum; i++)
        {
            m_PitcherSub[i].GetPlayerCardInfo().SetFullStamina();
        }
    }
    // ---------------------------------------------------------------------------------------   
    private void _ChangePlayer(AISimulationPlayer aiSrcPlayer, AISimulationPlayer aiDstPlayer, bool bPitcher = false)
    {        
        // Acts only in Season mode with the HDL scene as the current manager. It reports the
        // outgoing pitcher's league stamina for pitching changes, sends the change request with
        // both players' unique and card IDs, then refreshes both teams' records.
        if ((int)E_GAME_MODE.Season == (int)GlobalData.m_PlayData.mode)
        {
            MonoBehaviourExtend pCurScene = GlobalData.g_currGameManager;
            if (null != pCurScene && (int)MONOBEHAVIOUR.eT_HDLSceneManager == pCurScene.GetClassType())
            {
                HDLSceneManager pInGameScene = pCurScene as HDLSceneManager;
                if (bPitcher == true)
                {
                    pInGameScene._NOTIFY_LEAGUE_ONGAME_BALLCOUNT(GlobalData.m_PlayData.AIsimulator.m_InningType, aiSrcPlayer.GetPlayerCardInfo().GetCurrentLeagueStamina());
                }        
                // 교체 패킷
                pInGameScene._REQ_LEAGUE_ONGAME_CHANGE_PLAYER(eLEAGUE_NOTIFY_PLAYERCHANGE.eLEAGUE_NOTIFY_PLAYERCHANGE_TYPE_LINEUP, aiSrcPlayer.GetPlayerCardInfo().GetUniqueID(), aiSrcPlayer.GetPlayerCardInfo().GetCardID(), aiDstPlayer.GetPlayerCardInfo().GetUniqueID(), aiDstPlayer.GetPlayerCardInfo().GetCardID());
                pInGameScene._NOTIFY_LEAGUE_ONGAME_PLAYER_RECORD_TEAM(TEAM_TYPE.eTT_VISITOR);
                pInGameScene._NOTIFY_LEAGUE_ONGAME_PLAYER_RECORD_TEAM(TEAM_TYPE.eTT_HOME);
			}
        }
    }
	
    public void GetPlayerListBatter(out List<AIPlayerResultClass> pResult)
    {
        // Builds a box-score batter list in lineup order. For each lineup index, bench players
        // with at least one BATS today whose batting order minus 1 equals that index come first,
        // sorted by PlayerOrderCompare with the first marked starting. The player now in the
        // lineup slot follows and is marked starting only when no bench player matched. Example:
        // after a pinch hit at order 3, the replaced starter now on the bench appears first for
        // index 2 and is marked starting, then the substitute.
        pResult = new List<AIPlayerResultClass>();
        List<AIPlayerResultClass> playerResultList = new List<AIPlayerResultClass>();
        for (int i = 0; i < m_BatterLineup.Length; i++)
        {
            PlayerCard playerData = m_BatterLineup[i].GetPlayerCardInfo();
            // A slot with no card info is left out of the list entirely.
            if (playerData != null)
            {
                playerResultList.Clear();
                for (int x = 0; x < m_BatterSub.Length; x++)
                {
                    PlayerCard playerSubData = m_BatterSub[x].GetPlayerCardInfo();
                    PlayerRecord record = playerSubData.GetTodayRecord();
                    // Bench players who never batted today are skipped, so unused substitutes do
                    // not appear.
                    if (record.m_Record[(int)PLAYERCARD_RECORD.BATS] == 0) { continue; }
                    if (i == playerSubData.GetCurrGameBattingOrder() - 1)
                    {
                        AIPlayerResultClass tSU = new AIPlayerResultClass();
                        tSU.m_PlayerData = m_BatterSub[x];
                        playerResultList.Add(tSU);
                    }
                }
                if (playerResultList.Count > 0)
                {
                    playerResultList.Sort(new PlayerOrderCompare());
                    for (int j = 0; j < playerResultList.Count; j++)
                    {
                        if (j == 0)
                        {
                            playerResultList[j].bStarting = true;
                        }
                        pResult.Add(playerResultList[j]);
                    }
                }
                AIPlayerResultClass tResult = new AIPlayerResultClass();
                tResult.m_PlayerData = m_BatterLineup[i];
                if (playerResultList.Count == 0)
                {
                    tResult.bStarting = true;
                }
                pResult.Add(tResult);
                playerResultList.Clear();
            }
        }
    }
    public void GetPlayerListPitcher(out List<AIPlayerResultClass> pResult)
    {
        // Lists the mound pitcher plus every relief slot with a nonzero BATS today, sorted by
        // PlayerOrderCompare. Whichever entry sorts first is marked starting, not necessarily
        // m_Pitcher.
        pResult = new List<AIPlayerResultClass>();
        // 선발
        AIPlayerResultClass tResult1 = new AIPlayerResultClass();
        tResult1.m_PlayerData = m_Pitcher;
        pResult.Add(tResult1);
        for (int x = 0; x < m_PitcherSub.Length; x++)
        {
            PlayerRecord record = m_PitcherSub[x].GetPlayerCardInfo().GetTodayRecord();
            if (record.m_Record[(int)PLAYERCARD_RECORD.BATS] == 0) { continue; }
            AIPlayerResultClass tSU = new AIPlayerResultClass();
            tSU.m_PlayerData = m_PitcherSub[x];
            pResult.Add(tSU);
        }
        pResult.Sort(new PlayerOrderCompare());
        if (pResult.Count > 0)
        {
            pResult[0].bStarting = true;
        }
    }
    public void GetPlayResult(out List<PlayerGameResult> pResult)
    {
        // One entry per slot, in the order lineup, bench, mound pitcher, relief, including slots
        // whose player did not play. Remaining stamina is cast to int and the defense position is
        // the card's registered one.
        List<PlayerGameResult> result = new List<PlayerGameResult>();
        for (int i = 0; i < GlobalBaseaballData.maxBatterLineupNum; i++)
        {
            PlayerGameResult playerResult = new PlayerGameResult();
            playerResult.nPlayerCardUID = (int)m_BatterLineup[i].GetPlayerCardInfo().GetCardID();
            playerResult.fRemainStamina = (int)m_BatterLineup[i].GetPlayerCardInfo().GetCurrentStamina();
            playerResult.TodayRecord = m_BatterLineup[i].GetPlayerCardInfo().GetTodayRecord();
            playerResult.nDefPosition = m_BatterLineup[i].GetPlayerCardInfo().GetDefensePosition();
            result.Add(playerResult);
        }
        for (int i = 0; i < GlobalBaseaballData.maxBatterSubNum; i++)
        {
            PlayerGameResult playerResult = new PlayerGameResult();
            playerResult.nPlayerCardUID = (int)m_BatterSub[i].GetPlayerCardInfo().GetCardID();
            playerResult.fRemainStamina = (int)m_BatterSub[i].GetPlayerCardInfo().GetCurrentStamina();
            playerResult.TodayRecord = m_BatterSub[i].GetPlayerCardInfo().GetTodayRecord();
            playerResult.nDefPosition = m_BatterSub[i].GetPlayerCardInfo().GetDefensePosition();
            result.Add(playerResult);
        }
        PlayerGameResult playerResult2 = new PlayerGameResult();
        playerResult2.nPlayerCardUID = (int)m_Pitcher.GetPlayerCardInfo().GetCardID();
        playerResult2.fRemainStamina = (int)m_Pitcher.GetPlayerCardInfo().GetCurrentStamina();
        playerResult2.TodayRecord = m_Pitcher.GetPlayerCardInfo().GetTodayRecord();
        playerResult2.nDefPosition = m_Pitcher.GetPlayerCardInfo().GetDefensePosition();
        result.Add(playerResult2);
        for (int i = 0; i < GlobalBaseaballData.maxPitcherSubNum; i++)
        {
            PlayerGameResult playerResult = new PlayerGameResult();
            playerResult.nPlayerCardUID = (int)m_PitcherSub[i].GetPlayerCardInfo().GetCardID();
            playerResult.fRemainStamina = (int)m_PitcherSub[i].GetPlayerCardInfo().GetCurrentStamina();
            playerResult.TodayRecord = m_PitcherSub[i].GetPlayerCardInfo().GetTodayRecord();
            playerResult.nDefPosition = m_PitcherSub[i].GetPlayerCardInfo().GetDefensePosition();
            result.Add(playerResult);
        }
        pResult = result;
    }
    public void ClearPlayerRecord_Today()
    {
        // Clears today's records for every slot, so PlayerResult and the list methods see nothing
        // from a previous game.
        for (int i = 0; i < GlobalBaseaballData.maxBatterLineupNum; i++)
        {
            m_BatterLineup[i].GetPlayerCardInfo().ClearTodayRecord();
        }
        for (int i = 0; i < GlobalBaseaballData.maxBatterSubNum; i++)
        {
            m_BatterSub[i].GetPlayerCardInfo().ClearTodayRecord();
        }
        m_Pitcher.GetPlayerCardInfo().ClearTodayRecord();
        for (int i = 0; i < GlobalBaseaballData.maxPitcherSubNum; i++)
        {
            m_PitcherSub[i].GetPlayerCardInfo().ClearTodayRecord();
        }
    }	
}
