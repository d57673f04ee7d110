using UnityEngine;
using System.IO;

/* 프로모션 선수 외형 빌드 : 생성/인벤토리 화면의 모델과 인게임 선수에 파츠, 유니폼, 등번호, 모션을 입힌다 */
public class PromotionBuildCharacter
{
	public GameObject		m_goBase;
	public BipedLinker		m_BipedLinker;

	/// <summary>
	/// Chosen parts UID per E_PROMOTION_PARTS slot; -1 = not chosen, 0 = none. InitializeType
	/// re-attaches every slot above 0 after the model is rebuilt.
	/// </summary>
	public int[]			partsIndex	= new int[(int)E_PROMOTION_PARTS.TOTAL];
	public int				currSlot;

	private S_PROMOTION_CHARACTER	m_Data;
	private GameObject[]	m_Parts		= new GameObject[(int)E_PROMOTION_PARTS.TOTAL];
	private bool			m_bOwnBase;
	private int				m_nPrefabName;
	private bool			m_bLeftMotion;

	// ITEM_EQUIP slot -> E_PROMOTION_PARTS slot
	private static readonly int[] s_EquipToParts = { 0, 1, 2, 21, 4, 5, 6, 7, 8, 9, 16, 17, 15, 10, 11, 18, 19 };

	public void Initialize()
	{
		m_Data = new S_PROMOTION_CHARACTER();
		m_Data.nPartsUID = new uint[(int)E_PROMOTION_PARTS.TOTAL];
		m_Data.szName = string.Empty;
		System.Array.Clear(partsIndex, 0, partsIndex.Length);
	}

	public void Load(S_PROMOTION_CHARACTER stData)
	{
		m_Data = stData;
		if (null == m_Data.nPartsUID)
		{
			m_Data.nPartsUID = new uint[(int)E_PROMOTION_PARTS.TOTAL];
		}
		for (int i = 0; i < partsIndex.Length && i < m_Data.nPartsUID.Length; ++i)
		{
			partsIndex[i] = (int)m_Data.nPartsUID[i];
		}
		currSlot = stData.nSlot;
	}

	public S_PROMOTION_CHARACTER GetData()
	{
		return m_Data;
	}

	/// <summary>
	/// A character needs a name and a chosen motion; without the motion no parts row can be built
	/// for it in game.
	/// </summary>
	public bool IsEnableSave()
	{
		return m_Data != null && m_Data.szName != null && m_Data.szName.Trim().Length > 0 && m_Data.nMotionUID != 0;
	}

	/// <summary>
	/// Hands the built look to the current slot's character, which sends it to the server.
	/// </summary>
	public void Save()
	{
		m_Data.nSlot = currSlot;
		PromotionCharacterData kData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(true, 0, true);
		if (null != kData)
		{
			kData.Save(m_Data);
		}
	}

	public void SetName(string szName)		{ m_Data.szName = szName; }
	public void SetHand(int nHand)			{ m_Data.nHand = nHand; }
	public void SetRace(int nRace)			{ m_Data.nRace = nRace; }
	public void SetMotionNO(uint nMotion)	{ m_Data.nMotionUID = nMotion; }
	public void SetScaleData(uint nBody)	{ m_Data.nBodyUID = nBody; }
	public void SetSleeve(bool bStyle)		{ m_Data.nShirtStyle = bStyle ? 1 : 0; }
	public void SetPants(bool bStyle)		{ m_Data.nPantsStyle = bStyle ? 1 : 0; }

	public void SetPosition(bool bBatter, int nPosition)
	{
		m_Data.bBatter = bBatter;
		m_Data.nPosition = nPosition;
	}

	public void UpdatePartsIndex(int nType, int nValue)
	{
		partsIndex[nType] = nValue;
	}

	// 타자 : 1,3 좌타 / 투수 : 3,4,5 좌투, 타자 2,3,5 좌투
	private bool _IsLeftThrow()
	{
		return m_Data.bBatter ? (m_Data.nHand == 2 || m_Data.nHand == 3 || m_Data.nHand == 5) : m_Data.nHand >= 3;
	}

	/// <summary>
	/// Loads a fresh model for the throwing hand; the old model and its parts go.
	/// </summary>
	public void CreateBasicPlayer(bool bBatter, int nHand, E_BODY_TYPE eBody)
	{
		_DestroyAllParts();
		if (m_bOwnBase && m_goBase != null)
		{
			Object.Destroy(m_goBase);
		}

		m_Data.bBatter = bBatter;
		m_Data.nHand = nHand;
		m_Data.nBodyUID = (uint)eBody;

		string szPrefab = _IsLeftThrow() ? GameRule.g_PRDefender_LHand : GameRule.g_PRDefender_RHand;
		m_goBase = AssetBundleManager.LoadAssetBundleDataNew("AssetBundle_Player_" + Path.GetFileName(szPrefab), szPrefab, false, true);
		m_bOwnBase = true;
		m_BipedLinker = m_goBase.GetComponent<BipedLinker>();
		if (null == m_BipedLinker)
		{
			m_BipedLinker = m_goBase.AddComponent<BipedLinker>();
		}
		if (null == m_goBase.animation)
		{
			m_goBase.AddComponent<Animation>();
		}
	}

	public void InitializeType(bool bBatter, int nHand)
	{
		m_Data.bBatter = bBatter;
		m_Data.nHand = nHand;
		for (int i = 0; i < partsIndex.Length; ++i)
		{
			if (partsIndex[i] > 0)
			{
				ChangeParts(i, (uint)partsIndex[i], true);
			}
		}
	}

	public void InitializeBiped()
	{
		m_BipedLinker.Initialize(null);
	}

	public void ActiveScaleData(uint nBody)
	{
		// 0 keeps the model's own proportions.
		if (null != m_BipedLinker && nBody > 0)
		{
			m_BipedLinker.LoadScaleData(nBody);
			m_BipedLinker.ActiveScaleData();
		}
	}

	/// <summary>
	/// Body, pants and (for style 0, short sleeves) the undershirt from the home or away uniform;
	/// a width-3 body uses the wide meshes. A catcher also gets the catcher gear.
	/// </summary>
	public void BuildUniform(bool bBatter, bool bLeft, bool bHome, bool bPantsStyle, bool bShirtsStyle, int nEquipType = 0)
	{
		BplayerTeamUniformTBL tbl = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL) as BplayerTeamUniformTBL;
		BPlayerTeamUniform kUniform;
		if (!tbl.FindFromTBL(GameRule.GetUniformID(bHome), out kUniform))
		{
			return;
		}

		m_Data.bBatter = bBatter;
		bool bWide = (m_Data.nBodyUID % 10 == 3);
		ChangeParts((int)E_PROMOTION_PARTS.ePP_SHIRTS, (uint)kUniform.m_Mesh[bWide ? 7 : 6], false);
		ChangeParts((int)E_PROMOTION_PARTS.ePP_PANTS, (uint)kUniform.m_Mesh[(bWide ? 10 : 8) + (bPantsStyle ? 1 : 0)], false);
		if (!bShirtsStyle)
		{
			ChangeParts((int)E_PROMOTION_PARTS.ePP_UNDER_SHIRTS, (uint)kUniform.m_Mesh[1], false);
		}

		if (nEquipType == (int)PLAYER_EQUIP_TYPE.ePET_CATCHER)
		{
			ChangeParts((int)E_PROMOTION_PARTS.ePP_C_GUARD, (uint)kUniform.m_Mesh[13], false);
			ChangeParts((int)E_PROMOTION_PARTS.ePP_C_FOOT_GUARD, (uint)kUniform.m_Mesh[14], false);
			ChangeParts((int)E_PROMOTION_PARTS.ePP_C_HELMET, (uint)kUniform.m_Mesh[15], false);
			ChangeParts((int)E_PROMOTION_PARTS.ePP_C_GLOVE, (uint)kUniform.m_Mesh[16], false);
		}
	}

	/// <summary>
	/// Team helmet (a batter's batting helmet for the given side, else the cap) and the team spikes
	/// when no shoes were chosen.
	/// </summary>
	public void SetTeamEquip(bool bBatter, bool bLeft)
	{
		BplayerTeamUniformTBL tbl = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL) as BplayerTeamUniformTBL;
		BPlayerTeamUniform kUniform;
		if (!tbl.FindFromTBL(GameRule.GetUniformID(true), out kUniform))
		{
			return;
		}

		ChangeParts((int)E_PROMOTION_PARTS.ePP_HELMET, (uint)kUniform.m_Mesh[bBatter ? (bLeft ? 5 : 4) : 2], false);
		if (0 == m_Data.nPartsUID[(int)E_PROMOTION_PARTS.ePP_SHOES])
		{
			ChangeParts((int)E_PROMOTION_PARTS.ePP_SHOES, (uint)kUniform.m_Mesh[12], false);
		}
	}

	/// <summary>
	/// Loads the parts item's mesh under the model (goBase, else the own model). Null when the
	/// item or its mesh is missing.
	/// </summary>
	private GameObject _LoadParts(uint nPartsUID, GameObject goBase)
	{
		GameObject goTarget = (null != goBase) ? goBase : m_goBase;
		BPlayerPartsItemTBL tbl = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_PARTSITEM_TBL) as BPlayerPartsItemTBL;
		BPlayerPartsItem kItem;
		if (null == goTarget || !tbl.FindFromTBL(nPartsUID, out kItem))
		{
			Debug.LogError(" PromotionBuildCharacter, NO Parts UID : " + nPartsUID);
			return null;
		}

		GameObject go = AssetBundleManager.LoadAssetBundleDataNew("AssetBundle_Item_" + Path.GetFileName(kItem.m_MeshName), kItem.m_MeshName, false, true);
		if (null != go)
		{
			go.transform.parent = goTarget.transform;
			go.transform.localPosition = Vector3.zero;
			go.transform.localRotation = Quaternion.identity;
		}
		return go;
	}

	private void _SetParts(int nType, GameObject go, bool bHide)
	{
		if (null != m_Parts[nType])
		{
			Object.Destroy(m_Parts[nType]);
		}
		m_Parts[nType] = go;
		go.SetActive(!bHide);
	}

	/// <summary>
	/// Puts the part in the slot, replacing what was there; bSave records it in the character.
	/// A part that can't be loaded leaves the slot as it was.
	/// </summary>
	public void ChangeParts(int nType, uint nPartsUID, bool bSave, GameObject goBase = null, bool bHide = false)
	{
		if (bSave)
		{
			m_Data.nPartsUID[nType] = nPartsUID;
		}

		GameObject go = _LoadParts(nPartsUID, goBase);
		if (null != go)
		{
			_SetParts(nType, go, bHide);
		}
	}

	/// <summary>
	/// The extra part (a batter's fielding glove) takes the slot while fielding; bSave records it
	/// as the character's extra part.
	/// </summary>
	public void ChangPartsEx(int nType, uint nPartsUID, bool bSave, GameObject goBase = null)
	{
		if (bSave)
		{
			m_Data.nExPartsUID = nPartsUID;
		}

		GameObject go = _LoadParts(nPartsUID, goBase);
		if (null != go)
		{
			_SetParts(nType, go, false);
		}
	}

	public void DestroyParts(int nType)
	{
		if (null != m_Parts[nType])
		{
			Object.Destroy(m_Parts[nType]);
			m_Parts[nType] = null;
		}
		m_Data.nPartsUID[nType] = 0;
	}

	private void _DestroyAllParts()
	{
		for (int i = 0; i < m_Parts.Length; ++i)
		{
			if (null != m_Parts[i])
			{
				Object.Destroy(m_Parts[i]);
			}
			m_Parts[i] = null;
		}
	}

	public void SetVisibleParts(int nType, bool bActive)
	{
		if (null != m_Parts[nType])
		{
			m_Parts[nType].SetActive(bActive);
		}
	}

	public void SetVisibleParts(ITEM_EQUIP eEquip, bool bActive)
	{
		SetVisibleParts(s_EquipToParts[(int)eEquip], bActive);
	}

	/// <summary>
	/// Back number and name textures on the uniform body, as the in-game players get them: two
	/// digits use the 22 set, one digit the 11/12 set.
	/// </summary>
	public void BuildBackNumber(int nBackNo, BPlayerTeamUniform kUniform, string szNameTexture, BipedLinker kLinker = null)
	{
		m_Data.nBackNumber = nBackNo;
		if (null == kLinker)
		{
			kLinker = m_BipedLinker;
		}
		if (null == kLinker)
		{
			return;
		}

		GameObject go = kLinker.FindBiped("Uniform_Body");
		if (null == go)
		{
			go = kLinker.FindBiped("Uniform_Body_Fat");
		}
		SkinnedMeshRenderer kRenderer = (null != go) ? go.GetComponent<SkinnedMeshRenderer>() : null;
		if (null == kRenderer)
		{
			return;
		}

		string szFirst = (nBackNo > 9) ? "2200" + (nBackNo / 10) : "1100" + nBackNo;
		string szSecond = (nBackNo > 9) ? "2200" + (nBackNo % 10) : "1200" + nBackNo;
		string[] szKey = { "BNS_L", "BNS_R", "B_Name", "BNM_L", "BNM_R" };
		string[] szTexture = { "BTexture/BNS" + szFirst, "BTexture/BNS" + szSecond, szNameTexture, "BTexture/BNM" + szFirst, "BTexture/BNM" + szSecond };
		int[] nColor = { 1, 1, 0, 2, 2 };	// stroke, name, number

		BPlayerTeamColorTBL colorTBL = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_TEAM_COLOR_TBL) as BPlayerTeamColorTBL;
		for (int i = 0; i < kRenderer.materials.Length; ++i)
		{
			for (int k = 0; k < szKey.Length; ++k)
			{
				if (!kRenderer.materials[i].name.Contains(szKey[k]))
				{
					continue;
				}
				Texture texture = AssetBundleManager.LoadAssetBundleTexture("AssetBundle_BTexture_" + Path.GetFileName(szTexture[k]), szTexture[k], false);
				BPlayerTeamColor kColor;
				if (null != texture && colorTBL.FindFromTBL(kUniform.m_ColorID[nColor[k]], out kColor))
				{
					kRenderer.materials[i].SetTexture("_MainTex", texture);
					kRenderer.materials[i].SetColor("_Color", new Color(kColor.m_RValue, kColor.m_GValue, kColor.m_BValue, 1.0f));
				}
				break;
			}
		}
	}

	/// <summary>
	/// Adds the chosen motion's clips (promotion motion table prefab) to the model, so its wait and
	/// swing/throw clips can play.
	/// </summary>
	public void ChangeAnimation(uint nMotionUID, bool bBatter, bool bLeft, int nHand)
	{
		m_Data.nMotionUID = nMotionUID;
		m_Data.nHand = nHand;
		m_bLeftMotion = bLeft;

		BPromotionMotionTBL tbl = GlobalData.GetTable(TBL_NAME.eTN_PROMOTION_CREATE_MOTION_TBL) as BPromotionMotionTBL;
		BPromotionMotion kMotion;
		if (!tbl.FindFromTBL((int)nMotionUID, out kMotion))
		{
			return;
		}
		m_nPrefabName = kMotion.nPrefabName;

		string szFile = (bBatter ? GameRule.g_PRBatter : GameRule.g_PRPitcher) + m_nPrefabName;
		GameObject goMotion = AssetBundleManager.LoadAssetBundleDataNew("AssetBundle_Player_" + Path.GetFileName(szFile), szFile, false, true);
		if (null == goMotion)
		{
			return;
		}
		if (null != goMotion.animation && null != m_goBase)
		{
			foreach (AnimationState state in goMotion.animation)
			{
				m_goBase.animation.AddClip(state.clip, state.name);
			}
		}
		Object.Destroy(goMotion);
	}

	/// <summary>
	/// Clip name of the character's motion, e.g. "wait" gives B_0011_L_wait for a left batter of
	/// motion 11; bDefault gives the stock clip (B_L_wait).
	/// </summary>
	public string _SortAnimationUtil(string szAni, bool bDefault)
	{
		string szHead = m_Data.bBatter ? "B_" : "P_";
		if (bDefault || m_nPrefabName <= 0)
		{
			return szHead + (m_bLeftMotion ? "L_" : string.Empty) + szAni;
		}
		return szHead + m_nPrefabName.ToString("D4") + (m_bLeftMotion ? "_L_" : "_") + szAni;
	}

	/// <summary>
	/// Plays the motion once (swing, or the throw steps) and then goes back to its wait clip.
	/// </summary>
	public void PlayAnimation(bool bBatter)
	{
		if (null == m_goBase)
		{
			return;
		}

		string[] szSteps = bBatter ? new string[] { "swing", "wait" } : new string[] { "throw_1", "throw_2", "throw_end", "wait_2" };
		m_goBase.animation.Play(_SortAnimationUtil(szSteps[0], false));
		for (int i = 1; i < szSteps.Length; ++i)
		{
			m_goBase.animation.PlayQueued(_SortAnimationUtil(szSteps[i], false));
		}
	}

	/// <summary>
	/// Builds the saved look on its own model for viewing (Load first).
	/// </summary>
	public void LoadCharacter(bool bLeft)
	{
		CreateBasicPlayer(m_Data.bBatter, m_Data.nHand, (E_BODY_TYPE)m_Data.nBodyUID);
		BuildUniform(m_Data.bBatter, bLeft, true, m_Data.nPantsStyle == 1, m_Data.nShirtStyle == 1);
		SetTeamEquip(m_Data.bBatter, bLeft);
		InitializeType(m_Data.bBatter, m_Data.nHand);
		ChangeAnimation(m_Data.nMotionUID, m_Data.bBatter, bLeft, m_Data.nHand);
		InitializeBiped();
		ActiveScaleData(m_Data.nBodyUID);
	}

	/// <summary>
	/// Puts the saved parts on an in-game player's model (the team uniform comes from the player's
	/// own build). Batting gear is hidden unless attacking; a batter fields with the extra glove
	/// on the throwing side's other hand and the race's bare hand on the other.
	/// </summary>
	public void BuildCharacter(GameObject goBase, PLAYER_EQUIP_TYPE eType)
	{
		_DestroyAllParts();
		m_goBase = goBase;
		m_bOwnBase = false;
		m_BipedLinker = goBase.GetComponent<BipedLinker>();

		bool bAttack = (eType == PLAYER_EQUIP_TYPE.ePET_ATTACKER);
		for (int i = 0; i < m_Data.nPartsUID.Length && i < m_Parts.Length; ++i)
		{
			E_PROMOTION_PARTS eParts = (E_PROMOTION_PARTS)i;
			if (0 == m_Data.nPartsUID[i] || eParts == E_PROMOTION_PARTS.ePP_SHIRTS || eParts == E_PROMOTION_PARTS.ePP_PANTS || eParts == E_PROMOTION_PARTS.ePP_HELMET)
			{
				continue;
			}
			bool bBatGear = (eParts == E_PROMOTION_PARTS.ePP_L_FOOT_GUARD || eParts == E_PROMOTION_PARTS.ePP_R_FOOT_GUARD
							|| (eParts >= E_PROMOTION_PARTS.ePP_L_ELBOW && eParts <= E_PROMOTION_PARTS.ePP_R_ELBOW)
							|| (eParts >= E_PROMOTION_PARTS.ePP_L_ARM_GUARD && eParts <= E_PROMOTION_PARTS.ePP_R_BAT));
			ChangeParts(i, m_Data.nPartsUID[i], false, null, bBatGear && !bAttack);
		}

		if (!bAttack && m_Data.bBatter && 0 != m_Data.nExPartsUID)
		{
			bool bLeft = _IsLeftThrow();
			ChangPartsEx(bLeft ? (int)E_PROMOTION_PARTS.ePP_R_GLOVE : (int)E_PROMOTION_PARTS.ePP_L_GLOVE, m_Data.nExPartsUID, false);
			ChangPartsEx(bLeft ? (int)E_PROMOTION_PARTS.ePP_L_GLOVE : (int)E_PROMOTION_PARTS.ePP_R_GLOVE, m_Data.nExPartsReverseUID, false);
		}
	}
}
