/*
 * Keeps the current GameScene and a back history in SceneStack, and maps GameScene values to Unity
 * level names. PushScene records the scene being left before making the new one current. PopScene
 * restores the most recent entry, and DeleteScene, IsExistsScene and ClearSceneStack edit or query
 * the history directly. These methods change only bookkeeping; the level itself is loaded by
 * LoadScene, which also empties the history for the two menu roots. Initialize must run before any
 * other method, because SceneStack stays null until then.
 */
using UnityEngine;
using System.Collections.Generic;

public class SceneManager
{
    /// <summary>
    /// Back history, oldest first; the last element is what PopScene returns to. PushScene never
    /// adds a value that is already present.
    /// </summary>
    List<GameScene> SceneStack;

    /// <summary>
    /// Current scene before the first PushScene or setter call.
    /// </summary>
    GameScene currScene = GameScene.PressKeyScene;
    public SceneManager() { }
    /// <summary>
    /// Setting this replaces the current scene without touching SceneStack, so the scene being left
    /// is not recorded for back navigation.
    /// </summary>
    public GameScene CurrentScene
    {
        get { return currScene; }
        set { currScene = value; }
    }

    /// <summary>
    /// Creates an empty history and always returns true; calling it again discards any existing
    /// history.
    /// </summary>
    public bool Initialize()
    {
        SceneStack = new List<GameScene>();
        return true;
    }

    /// <summary>
    /// Returns Scene after making it current, or GameScene.None when nothing changed. Re-entering
    /// the current scene is refused unless force is true.
    /// </summary>
    public GameScene PushScene(GameScene Scene, bool force = false)
    {
        if (currScene == Scene && !force)
            return GameScene.None;

        // Leaving the lineup screen is blocked, even with force, while the card manager reports
        // IsEmptyStartingPlayerCard; an OK popup is shown and neither currScene nor the history
        // changes.
        if (currScene == GameScene.MyTeamLineUpScene)
        {
            if (GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.IsEmptyStartingPlayerCard())
            {
                GameUI.ActiveOKPopup(true, 220240, null, string.Empty, 40);
                return GameScene.None;
            }
        }

        // Drops the first history entry equal to the target, so the scene about to become current
        // is not also a place to go back to.
        for (int i = 0; i < SceneStack.Count; i++)
        {
            if (SceneStack[i] == Scene)
            {
                SceneStack.RemoveAt(i);
                break;
            }
        }

        Debug.Log("currScene : " + currScene.ToString());

        // The scene being left is recorded only if it is not already in the history, which keeps
        // each scene there at most once.
        if (!SceneStack.Contains(currScene))
        {
            switch (currScene)
            {
                // These six screens share one history slot: the first of them found in the history
                // is removed before the scene being left is added. Example: history [MainMenu,
                // Shop], current Help, push Rank gives history [MainMenu, Help] and current Rank.
                case GameScene.ShopScene:
                case GameScene.MailBoxScene:
                case GameScene.HelpScene:
                case GameScene.GameInfoScene:
                case GameScene.MissionScene:
                case GameScene.RankScene:
                    for (int i = 0; i < SceneStack.Count; i++)
                    {
                        if (SceneStack[i] == GameScene.ShopScene || SceneStack[i] == GameScene.HelpScene ||
                            SceneStack[i] == GameScene.MissionScene || SceneStack[i] == GameScene.MailBoxScene ||
                            SceneStack[i] == GameScene.RankScene || SceneStack[i] == GameScene.GameInfoScene)
                        {
                            SceneStack.RemoveAt(i);
                            break;
                        }
                    }
                    SceneStack.Add(currScene);
                    break;
                // These scenes are never recorded, so going back never returns to them.
                case GameScene.PreLoadingScene:
                case GameScene.TeamCreateScene:
                case GameScene.LeagueMatchResultScene:
                case GameScene.LeagueTodayMatchScene:
                    break;
                // Any other scene being left is appended as the newest back target.
                default:
                    SceneStack.Add(currScene);
                    break;
            }
        }

        currScene = Scene;
        return Scene;
    }

    /// <summary>
    /// Makes the newest history entry current and returns it. Returns None when the history is
    /// empty or when the lineup guard refuses; with bAndroid false, certain screens are skipped.
    /// </summary>
    public GameScene PopScene(bool bAndroid)
    {
        if (SceneStack.Count < 1)
            return GameScene.None;

        // Same guard as in PushScene: leaving the lineup screen is refused with a popup while
        // IsEmptyStartingPlayerCard holds.
        if (currScene == GameScene.MyTeamLineUpScene)
        {
            if (GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.IsEmptyStartingPlayerCard())
            {
                GameUI.ActiveOKPopup(true, 220240, null, string.Empty, 40);
                return GameScene.None;
            }
        }
        // The entry is removed before the skip check, so a skipped entry is consumed from the
        // history.
        currScene = SceneStack[SceneStack.Count - 1];
        SceneStack.RemoveAt(SceneStack.Count - 1);

        // With bAndroid false, Help, GameInfo, Mission, Rank and Shop entries are passed over by
        // popping again; MailBox is not in this list. Example: history [MainMenu, Shop] returns
        // MainMenu and leaves the history empty. If the history runs out while skipping, None is
        // returned and currScene stays at the last skipped scene.
        if (!bAndroid)
        {
            switch (currScene)
            {
                case GameScene.HelpScene:
                case GameScene.GameInfoScene:
                case GameScene.MissionScene:
                case GameScene.RankScene:
                case GameScene.ShopScene:
                    return PopScene(false);
            }
        }

        return currScene;
    }

    /// <summary>
    /// Removes the first entry equal to Scene, then makes the newest remaining entry current,
    /// whether or not Scene was found.
    /// </summary>
    public void DeleteScene(GameScene Scene)
    {
        if (SceneStack.Count < 1)
            return;

        for (int i = 0; i < SceneStack.Count; i++)
        {
            if (SceneStack[i] == Scene)
            {
                SceneStack.RemoveAt(i);
                break;
            }
        }
        // Deleting the only entry leaves the current screen as it is, as an empty history does.
        if (SceneStack.Count > 0)
            currScene = SceneStack[SceneStack.Count - 1];
    }

    /// <summary>
    /// Linear search of the history; the current scene counts only if it is also stored there.
    /// </summary>
    public bool IsExistsScene(GameScene eGameScene)
    {
        if (SceneStack.Count < 1)
            return false;

        for (int i = 0; i < SceneStack.Count; i++)
        {
            if (SceneStack[i] == eGameScene)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Empties the history without changing currScene.
    /// </summary>
    public void ClearSceneStack()
    {
        SceneStack.Clear();
    }

    /// <summary>
    /// Loads the Unity level for Scene by name and leaves currScene alone. Only MainMenuScene and
    /// SinglePlayMenuScene touch the history, which they clear first. Level names must match scenes
    /// in the build settings, and TeamManagementScene and any value without a case load nothing.
    /// </summary>
    public void LoadScene(GameScene Scene)
    {
        switch (Scene)
        {
            // Several level names differ from the enum names: PreLoadingScene loads PressKeyScene,
            // HelpScene loads GameHelpScene, PostSeasonMain loads PostSeasonMatchInfoScene,
            // PromotionSelectCharacter loads PromotionSelectSlotScene and HitMain loads
            // HitModeMainScene.
            case GameScene.PreLoadingScene:
                Application.LoadLevel("PressKeyScene");
                break;
            case GameScene.TeamCreateScene:
                Application.LoadLevel("TeamCreateScene");
                break;
            // Entering a root menu starts a fresh history, so back navigation cannot go past it.
            case GameScene.MainMenuScene:
                SceneStack.Clear();
                Application.LoadLevel("MainMenuScene");
                break;
            case GameScene.SinglePlayMenuScene:
                SceneStack.Clear();
                Application.LoadLevel("SinglePlayMenuScene");
                break;
            case GameScene.OtherTeamSelectScene:
                Application.LoadLevel("OtherTeamSelectScene");
                break;
            case GameScene.ShopScene:
                Application.LoadLevel("ShopScene");
                break;
            // Has a case but loads no level.
            case GameScene.TeamManagementScene:
                break;
            case GameScene.MyTeamLineUpScene:
                Application.LoadLevel("MyTeamLineUpScene");
                break;
            case GameScene.MyTeamPlayerCardMixScene:
                Application.LoadLevel("MyTeamPlayerCardMixScene");
                break;
            case GameScene.MyTeamPlayerCardEnchantScene:
                Application.LoadLevel("MyTeamPlayerCardEnchantScene");
                break;
            case GameScene.MyTeamItemManageScene:
                Application.LoadLevel("MyTeamItemManageScene");
                break;
            case GameScene.OptionScene:
                Application.LoadLevel("OptionScene");
                break;
            case GameScene.HelpScene:
                Application.LoadLevel("GameHelpScene");
                break;
            case GameScene.GameInfoScene:
                Application.LoadLevel("GameInfoScene");
                break;
            case GameScene.MissionScene:
                Application.LoadLevel("MissionScene");
                break;
            case GameScene.RankScene:
                Application.LoadLevel("RankScene");
                break;
            case GameScene.LeagueIntroScene:
                Application.LoadLevel("LeagueIntroScene");
                break;
            case GameScene.LeagueMainScene:
                Application.LoadLevel("LeagueMainScene");
                break;
            case GameScene.LeagueSettingScene:
                Application.LoadLevel("LeagueSettingScene");
                break;
            case GameScene.LeagueRankScene:
                Application.LoadLevel("LeagueRankScene");
                break;
            case GameScene.LeagueScheduleScene:
                Application.LoadLevel("LeagueScheduleScene");
                break;
            case GameScene.LeagueGongPointRankScene:
                Application.LoadLevel("LeagueGongPointRankScene");
                break;
            case GameScene.LeagueMatchInfoScene:
                Application.LoadLevel("LeagueMatchInfoScene");
                break;
            case GameScene.PostSeasonMain:
                Application.LoadLevel("PostSeasonMatchInfoScene");
                break;
            case GameScene.PostseasonMainScene:
                Application.LoadLevel("PostseasonMainScene");
                break;
            case GameScene.LeagueMatchResultScene:
                Application.LoadLevel("LeagueMatchResultScene");
                break;
            case GameScene.LeagueTargetScene:
                Application.LoadLevel("LeagueTargetScene");
                break;
            case GameScene.LeagueHallOfFameScene:
                Application.LoadLevel("LeagueHallOfFameScene");
                break;
            case GameScene.LeagueEndScene:
                Application.LoadLevel("LeagueEndScene");
                break;
            case GameScene.LeagueTeamSelectScene:
                Application.LoadLevel("LeagueTeamSelectScene");
                break;
            case GameScene.LeaguePlaySettingScene:
                Application.LoadLevel("LeaguePlaySettingScene");
                break;
            case GameScene.LeagueTodayMatchScene:
                Application.LoadLevel("LeagueTodayMatchScene");
                break;
            case GameScene.PostSeasonMatchResultScene:
                Application.LoadLevel("PostSeasonMatchResultScene");
                break;
            case GameScene.LeagueHiddenSelectScene:
                Application.LoadLevel("LeagueHiddenSelectScene");
                break;
            case GameScene.PostSeasonResultScene:
                Application.LoadLevel("PostSeasonResultScene");
                break;
            case GameScene.PlaySettingScene:
                Application.LoadLevel("PlaySettingScene");
                break;
            case GameScene.MailBoxScene:
                Application.LoadLevel("MailBoxScene");
                break;
            // BattleMode
            case GameScene.BattleMode_MainScene:
                Application.LoadLevel("BattleModeMainScene");
                break;
            case GameScene.BattleMode_ResultScene:
                Application.LoadLevel("BattleModeResultScene");
                break;
            //Network
            case GameScene.Network_BattingScene:
                Application.LoadLevel("Network_BattingScene");
                break;
            //Challenge
            case GameScene.ChallengeScene:
                Application.LoadLevel("ChallengeScene");
                break;
            case GameScene.ChallengeTeamCreateScene:
                Application.LoadLevel("ChallengeTeamCreateScene");
                break;
            case GameScene.ChallengeTeamSelectScene:
                Application.LoadLevel("ChallengeTeamSelectScene");
                break;
            case GameScene.ChallengePlaySettingScene:
                Application.LoadLevel("ChallengePlaySettingScene");
                break;
            case GameScene.ChallengeModeResultScene:
                Application.LoadLevel("ChallengeModeResultScene");
                break;
            // 연습모드
            case GameScene.ExerciseMainScene:
                Application.LoadLevel("ExerciseMainScene");
                break;
            case GameScene.ExerciseTeamSelectScene:
                Application.LoadLevel("ExerciseTeamSelectScene");
                break;
            case GameScene.ExercisePlaySettingScene:
                Application.LoadLevel("ExercisePlaySettingScene");
                break;
            case GameScene.ExerciseResultScene:
                Application.LoadLevel("ExerciseResultScene");
                break;
            //FA
            case GameScene.FAScene:
                Application.LoadLevel("FAScene");
                break;
            case GameScene.ChallengeMainScene:
                Application.LoadLevel("ChallengeMainScene");
                break;
            case GameScene.ChallengeResultScene:
                Application.LoadLevel("ChallengeResultScene");
                break;
            case GameScene.DisconnectScene:
                Application.LoadLevel("DisconnectScene");
                break;
            case GameScene.PromotionMainScene:
                Application.LoadLevel("PromotionMainScene");
                break;
            case GameScene.PromotionCreateScene:
                Application.LoadLevel("PromotionCreateScene");
                break;
            case GameScene.PromotionSelectCharacter:
                Application.LoadLevel("PromotionSelectSlotScene");
                break;
            case GameScene.PromotionResultScene:
                Application.LoadLevel("PromotionResultScene");
                break;
            case GameScene.HitMain:
                Application.LoadLevel("HitModeMainScene");
                break;
            case GameScene.TeamManagementTutorial:
                Application.LoadLevel("TeamManagementTutorialScene");
                break;
        }
    }

}
