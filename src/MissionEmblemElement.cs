/*
 * Fills one emblem row in the mission scene's emblem list and reports selections back to
 * MissionSceneManager. InitEmblemElement copies the input data, loads icon and background textures
 * through the manager's texture dictionary, and derives the emblem level from the count. It then
 * sets the equip, lock, name and NEW markers. The same private data object goes to the manager for
 * the first row and on later clicks.
 */
using UnityEngine;

public class MissionEmblemElement : MonoBehaviour {
    [SerializeField] private UIToggle List_Element_BG;
    [SerializeField] private UILabel  List_Element_Count;
    [SerializeField] private UnityEngine.GameObject   List_Element_CountBG;
    [SerializeField] private UnityEngine.GameObject  List_Element_Equip;
    [SerializeField] private UITexture List_Element_Icon;
    [SerializeField] private UITexture List_Element_IconBG;
    [SerializeField] private UISprite List_Element_Lock;
    [SerializeField] private UILabel  List_Element_Name;
    [SerializeField] private UILabel List_Element_New;

    private MissionSceneManager m_Manager;
    public MissionSceneEmblemData m_Data;
    private BEmblemTBL m_BEmblemTBL;

    public void InitEmblemElement(MissionSceneManager _manager, MissionSceneEmblemData data, BEmblemTBL _emblemTBL , bool _bFirstList)
    {
        // A fresh object is used so the level and equip state can be written without touching the
        // caller's data.
        m_Data = new MissionSceneEmblemData();
        m_Manager = _manager;
        m_BEmblemTBL = _emblemTBL;
        m_Data.m_EmblemData = data.m_EmblemData;
        m_Data.m_nEmblemCount = data.m_nEmblemCount;
        m_Data.m_bLock = data.m_bLock;
	    List_Element_BG.optionCanBeNone = true;

        // A zero count hides the count text and its background. A nonzero count only sets the text
        // and leaves the background as it was.
        if(data.m_nEmblemCount == 0)
        {
            List_Element_Count.text = string.Empty;
            List_Element_CountBG.SetActive(false);
        }
        else
        {
            List_Element_Count.text = data.m_nEmblemCount.ToString();
        }

        Texture2D temp = null;
        string path = string.Empty;
        
        // Textures are cached by key in the manager's dictionary, so rows sharing a key load it
        // once. A failed load caches null, and later lookups then skip the assignment.
        if (!m_Manager.m_MissionEmblemTextureList.TryGetValue(data.m_EmblemData.m_nRewardEmblemID, out temp))
        {
            path = "Texture/" + _emblemTBL.GetEmblemIcon((uint)data.m_EmblemData.m_nRewardEmblemID);
            temp = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_Texture_Emblem_" + System.IO.Path.GetFileName(path), path, true) as Texture2D;
            m_Manager.m_MissionEmblemTextureList.Add(data.m_EmblemData.m_nRewardEmblemID, temp);
        }
        
		if (temp != null) 
		{
            List_Element_Icon.mainTexture = temp;
		}   
        
        // The level is the number of leading thresholds the count meets, with a minimum of 1. For
        // conditions {5,10,20} and a count of 12, steps 1 and 2 pass and step 3 breaks, giving 2.
        // A count of 3 breaks at once and stays at 1.
        byte index = 1;
        for (byte i = 1; i <= data.m_EmblemData.m_nClearCondition.Length; i++)
        {
            if (data.m_nEmblemCount >= data.m_EmblemData.m_nClearCondition[i-1])
            {
                index = i;
            }
            else
            {
                break;
            }
        }

        m_Data.m_btEmblemLevel = index;
		
        temp = null;

		if(!m_Manager.m_MissionEmblemTextureList.TryGetValue(m_Data.m_btEmblemLevel, out temp))
		{  
            path = "Texture/Emblem/emblem_bg" + index.ToString();
			temp = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_Texture_Emblem_" + System.IO.Path.GetFileName(path), path, true) as Texture2D;
			m_Manager.m_MissionEmblemTextureList.Add(m_Data.m_btEmblemLevel, temp);
		}

        if (temp != null)
		{
            List_Element_IconBG.mainTexture = temp;
		}   
        
        // The emblem counts as equipped when its reward ID matches the player's equipped emblem
        // UID.
        if (data.m_EmblemData.m_nRewardEmblemID == GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nEmblemUID)
		{
            m_Data.m_bEquip = true;
            List_Element_Equip.SetActive(true);
		}
        else
        {
            m_Data.m_bEquip = false;
            List_Element_Equip.SetActive(false);
        }

        if (!data.m_bLock)
        {
            List_Element_Lock.gameObject.SetActive(false);
        }

        // Reading index 0 requires at least one clear condition. Below the first threshold the
        // lock shows even when m_bLock is false. A locked emblem past that threshold keeps the
        // lock's existing state.
        if (index == 1 && data.m_nEmblemCount < data.m_EmblemData.m_nClearCondition[0])
        {
            List_Element_Lock.gameObject.SetActive(true);
        }

		List_Element_Name.text = data.m_EmblemData.m_szName;

		if(_bFirstList)
		{
			List_Element_BG.value = true;
			m_Manager.SetSelectEmblem_Info(m_Data );
		}
        
		List_Element_New.text = string.Empty;

		// NEW appears when any successful mission's emblem UID matches this emblem.
		for(int i = 0; i < GlobalData.GetLevelManager().m_MissionManager.m_MissionSuccessList.Count; i++)
		{
			if(GlobalData.GetLevelManager().m_MissionManager.m_MissionSuccessList[i].m_nEmblemUID == data.m_EmblemData.m_nRewardEmblemID)
			{
				List_Element_New.text = "NEW";
				break;
			}
		}        
    }

    public void Button_Click(UIToggle toggle)
    {
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);

		// optionCanBeNone lets a click switch the toggle off, so it is forced back on and the
		// manager is not notified again.
		if(!List_Element_BG.value)
		{
			List_Element_BG.value = true;
			return;
		}	

		m_Manager.SetSelectEmblem_Info(m_Data );        
    }
    
}
