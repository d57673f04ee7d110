/*
 * Retextures the stadium's dugout, gallery and flag backdrops for the home and away sides.
 * Initialize must run first to find the six scene objects by name. Each Apply method then builds a
 * texture path from table data and loads the texture from an asset bundle named after the file
 * name. It sets the result as _MainTex on the object or on its children.
 */
using UnityEngine;

public class StadiumBGManager : MonoBehaviour
{	
	private GameObject[] 	m_BGDugOut;
	private GameObject[] 	m_BGGallery;
	private GameObject[] 	m_BGFlag;	

	public void Initialize()
	{
		m_BGDugOut = new GameObject[2];
		m_BGDugOut[(int)TEAM_TYPE.eTT_HOME] = GameObject.Find("DUGOUT_HOME");
		m_BGDugOut[(int)TEAM_TYPE.eTT_VISITOR] = GameObject.Find("DUGOUT_AWAY");

		m_BGGallery = new GameObject[2];
		m_BGGallery[(int)TEAM_TYPE.eTT_HOME] = GameObject.Find("GALLERY_HOME");
		m_BGGallery[(int)TEAM_TYPE.eTT_VISITOR] = GameObject.Find("GALLERY_AWAY");

		m_BGFlag = new GameObject[2];
		m_BGFlag[(int)TEAM_TYPE.eTT_HOME] = GameObject.Find("FLAG_HOME"); 
		m_BGFlag[(int)TEAM_TYPE.eTT_VISITOR] = GameObject.Find("FLAG_AWAY"); 
	}

	/// <summary>
	/// A uniform whose dugout is "0" borrows the dugout of the home uniform of the player's own
	/// team.
	/// </summary>
	public void ApplyDugOut(TEAM_TYPE teamType, uint uniformID)
	{
		if(m_BGDugOut[(int)teamType] == null)
		{
			Debug.LogError(" StadiumBGManager,  ApplyDugOut Object Not Exist!!");
			return;
		}
			
		BplayerTeamUniformTBL pTbl = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL) as BplayerTeamUniformTBL;
		BPlayerTeamUniform uniformData = null;

		if(!pTbl.FindFromTBL(uniformID, out uniformData))
		{
			Debug.LogError("BplayerTeamUniformTBL ID Find Error!!, ID : " + uniformID);
			return;
		}

		//나의 팀 데이터
		BTeamTBL kTable = GlobalData.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
		BTeam teamData = null;

		// The fallback comes from the player's team in personal info, not from the team given by
		// teamType.
		if(!kTable.FindFromTBL(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID, out teamData))
		{
			Debug.LogError("BTeamTBL ID not Exist!! ID : " +GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID);
			return;
		}

		//홈팀 데이터
		BplayerTeamUniformTBL homePTbl = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL) as BplayerTeamUniformTBL;
		BPlayerTeamUniform homeUniformData = null;

		if(!homePTbl.FindFromTBL(teamData.m_HomeUniform, out homeUniformData))
		{
			Debug.LogError("BplayerTeamUniformTBL ID Find Error!!, ID : " + teamData.m_HomeUniform);
		}

		if(uniformData.m_DugOut == "0")
		{
			// The fallback is written into the looked-up uniform data object itself.
			uniformData.m_DugOut = homeUniformData.m_DugOut;
		}

		string Path = "TEXTURE/DUGOUT/" + uniformData.m_DugOut;
		// Only the last path segment names the bundle: "TEXTURE/DUGOUT/A" gives
		// "AssetBundle_Texture_DUGOUT_A".
		string fileName = System.IO.Path.GetFileName(Path);

		Texture newDugOut = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_Texture_DUGOUT_" + fileName, Path, true) as Texture;
		// A missing texture is logged, but the assignment below still runs.
		if(null == newDugOut)
		{
			Debug.LogError(" StadiumBGManager, ApplyDugOut Texture Not Exist!! : " + Path);
		}

		((MeshRenderer)m_BGDugOut[(int)teamType].GetComponent<MeshRenderer>()).material.SetTexture("_MainTex" , newDugOut);
	
		newDugOut = null;
	}

	public void ApplyGallery(TEAM_TYPE teamType , BTeam teamData)
	{
		if(m_BGGallery[(int)teamType] == null)
		{
			Debug.LogError(" StadiumBGManager,  ApplyGallery Object Not Exist!!");
			return;
		}

		string Path = "TEXTURE/GALLERY/" + teamData.m_Gallery;
		string fileName = System.IO.Path.GetFileName(Path);

		Texture newGallery = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_Texture_GALLERY_" + fileName, Path, true) as Texture;
		if(null == newGallery)
		{
			Debug.LogError(" StadiumBGManager, ApplyDugOut Texture Not Exist!! : " + Path);
		}

		GameObject TeamGallery = m_BGGallery[(int)teamType];
		Transform BGImg;
		
		// Every direct child gets the same texture; the parent's own renderer is left unchanged.
		for(int i=0; i<TeamGallery.transform.childCount; i++)
		{
			BGImg = TeamGallery.transform.GetChild(i);
			((MeshRenderer)BGImg.gameObject.GetComponent<MeshRenderer>()).material.SetTexture("_MainTex" , newGallery);
		}
		
		newGallery = null;
	}

	public void ApplyFlag(TEAM_TYPE teamType , BTeam teamData)
	{
		if(m_BGFlag[(int)teamType] == null)
		{
			Debug.LogWarning(" StadiumBGManager,  ApplyFlag Object Not Exist!!");
			return;
		}
		
		string Path = "TEXTURE/FLAG/" + teamData.m_Flag;
		string fileName = System.IO.Path.GetFileName(Path);

		Texture newFlag = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_Texture_FLAG_" + fileName, Path, true) as Texture;
		if(null == newFlag)
		{
			Debug.LogError(" StadiumBGManager, ApplyDugOut Texture Not Exist!! : " + Path);
		}

		GameObject TeamFlag = m_BGFlag[(int)teamType];
		Transform BGImg;
		
		// As with the gallery, each direct child of the flag object receives the texture.
		for(int i=0 ; i<TeamFlag.transform.childCount  ; ++i)
		{
			BGImg = TeamFlag.transform.GetChild(i);
			((MeshRenderer)BGImg.gameObject.GetComponent<MeshRenderer>()).material.SetTexture("_MainTex" , newFlag);
		}

		newFlag = null;
	}
}
