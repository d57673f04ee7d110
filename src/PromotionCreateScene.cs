/*
 * Drives the promotion character creation scene. Start registers the scene as game manager and
 * network interface, then sends a scene packet. The back button closes only the topmost open popup
 * before it offers a confirmed return to the character selection scene. The camera helpers frame
 * the first card character from the promotion manager. The server's creation answer raises a
 * result popup, and its OK callback either leaves the scene or just closes the popup.
 */
using UnityEngine;

/////////////////////////////////////////////////
// class : PromotionCreateScene : MonoBehaviourExtend
/////////////////////////////////////////////////
public class PromotionCreateScene : MonoBehaviourExtend, INetwork
{
	public PromotionCreateSceneUI m_SceneUI;
	
	private s_LevelManager LEVEL_MANAGER		= null;
	private s_NetManager NETMANAGER				= null;
	
	public GameObject m_DefaultCam;

	void Start()
	{
		GlobalData.g_LODObject = GameObject.Find("UI Camera");
		// Registering here lets shared UI and popups call back into this scene.
		GlobalData.SetGameManager( this );

		GameObject levelManager = GameObject.Find("LevelManager");		
		if( levelManager ){
			LEVEL_MANAGER = levelManager.GetComponent<s_LevelManager>();
			
			LEVEL_MANAGER.SetCurrentScene( GameScene.PromotionSelectCharacter );
		}
		
		GameObject netManager = GameObject.Find("NetManager");
		if( netManager ){
			NETMANAGER = netManager.GetComponent<s_NetManager>();
			NETMANAGER.SetInterface( this );						
		}			
		
		// The packet is sent only after SetInterface, so the server's replies reach
		// OnReceiveServerMessage.
		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.N_GAME_SCENE );
		NETMANAGER.Write.Serialize( (byte)11 );
		NETMANAGER.Write.SerializeEnd();
	}
	
	public override int GetClassType() { return 66; }
	
	/// <summary>
	/// Each press closes one layer, checked in order: the common popup, then the confirm popup,
	/// then the popup list. Only when none is open does it ask to leave. It returns false in every
	/// case.
	/// </summary>
	public override bool OnBackButton()
	{	
		// common popup
		if( GameUI.s_IsActive_CommonPopup == true ) {
			GameUI.DeactiveCommonPopup();
			
			GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_CANCEL );			
			
			return false;
		}
		
		if( m_SceneUI.goConfirmPopup.gameObject.activeSelf == true ) {
			m_SceneUI.goConfirmPopup.gameObject.SetActive( false );
			
			return false;
		}		
			
		if( m_SceneUI.goPopupList.IsShow() == true ) {
			m_SceneUI.goPopupList.ShowWindow( false );
			
			return false;
		}
		
		OnClickBack();
		
		return false;
	}
	
	public void OnClickBack()
	{
		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_PREV );
		
		// The popup calls its callbacks by method-name string, so renaming OnClickBackOK or
		// OnClickBackCancel silently breaks the buttons.
		GameUI.ActiveOKCancelPopup( true,
									string.Empty,
									"선수 생성을 중단하고 이전화면으로 돌아가시겠습니까?", 
									(MonoBehaviour)this, 
									"OnClickBackOK", 
									"OnClickBackCancel" );
	}
	
	public void OnClickBackOK()
	{
		GameUI.ActiveOKCancelPopup( false );
		
		GlobalData.GetLevelManager().PushScene( GameScene.PromotionSelectCharacter, true );
	}
	
	public void OnClickBackCancel()
	{
		GameUI.ActiveOKCancelPopup( false );
	}

	/// <summary>
	/// The default view passes 3.5 as the camera X position. The other view passes nothing, so it
	/// takes SetPartView's -1.
	/// </summary>
	public void ResetView( bool bDefaultPos=true )
	{
		if( bDefaultPos == true )	
		{
			m_DefaultCam.transform.rotation = Quaternion.Euler( new Vector3(2.8f, 0.0f, 0.0f) );
			SetPartView( null, new Vector3(0.24f, 0.7f, 0.0f), Quaternion.Euler( new Vector3(0.0f, 180.0f, 0.0f) ), 30.0f, true, 3.5f );
		}
		else
		{
			m_DefaultCam.transform.rotation = Quaternion.Euler( new Vector3(2.8f, 3.5f, 0.0f) );
			SetPartView( null, new Vector3(0.8f, 0.7f, 0.0f), Quaternion.Euler( new Vector3(0.0f, 180.0f, 0.0f) ), 30.0f, true );
		}
	}
	
	/// <summary>
	/// A null target turns look-at off and clears its target. Offset and axis lock are applied only
	/// when a bone name is given. If no card character is found, the method returns before touching
	/// the camera.
	/// </summary>
	public void SetPartView( string szTargetName, Vector3 vCamOffset, Quaternion qRot, float fFov, bool bYAxisLock = false, float fCamRotXPos = -1.0f )
	{
		PromotionCharacterData data = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter( true, 0 );
		
		if( data == null )
			return;

		CameraLookAt camlookat = m_DefaultCam.GetComponent<CameraLookAt>();
		
		if( null != camlookat ) 
		{
			if( szTargetName == null )
			{
				camlookat.enabled = false;
				camlookat.SetTarget( null, false );
			}
			else
			{
				camlookat.enabled = true;
				camlookat.SetTarget( data.m_CreateCharacter.m_BipedLinker.FindBiped(szTargetName), false );
				camlookat.m_v3Offset = vCamOffset;
				
				camlookat.m_bAxisYPosLock = bYAxisLock;
			}
		}
		
		Camera cam = m_DefaultCam.GetComponent<Camera>();
		
		if( null != cam )
		{
			cam.fov = fFov;
		}
		
		// 캐릭터 회전
		data.m_CreateCharacter.m_goBase.transform.rotation = qRot;
		UpdateCameraLookat( fCamRotXPos );
	}
	
	public void UpdateCameraLookat( float fCamRotXPos = -1.0f )
	{
		CameraLookAt camlookat = m_DefaultCam.GetComponent<CameraLookAt>();
		
		if( null != camlookat )
		{
			// SetLookatOff gets fCamRotXPos unchanged. Callers use -1 when they give no position.
			if( null != camlookat )
				camlookat.SetLookatOff( true, fCamRotXPos );	
		}
	}
	
	public override void OnMotionComplete( GameObject go, PLAYER_MOTION_TYPE motion ) 
	{
		
	}
	
	public override void OnMotionComplete( GameObject go, PLAYER_MOTION2 motion )
	{
		
	}
	
	/// <summary>
	/// Only the new-character answer is handled here. Other packet types are ignored.
	/// </summary>
	public void OnReceiveServerMessage( PROTOCAL_TYPE pType )
	{
		switch( pType )
		{
		  case PROTOCAL_TYPE.A_PROMOTION_NEW_CHARACTER:
			 ANS_PROMOTION_NEW_CHARACTER();
			 break;
			 
		  default:
			 break;
		}
	}
	
	public void OnConnectServer() {}
    public void OnDisconnectServer() {}

	public void ANS_PROMOTION_NEW_CHARACTER()
	{
		// A result of 0 is success, 3 has its own failure message, and any other value shows the
		// generic failure and logs an error.
		byte result = NETMANAGER.Read.ReadByte();
		
		if( result == 0 )
		{
			// 성공 팝업 & 확인 클릭시 OnCreateComplete 호출
			GameUI.ActiveOKPopup(true, BCommonStringTBL.GetStringG(230237), (MonoBehaviour)this, "OnCreateComplete", 40 );
			
			// The slot byte follows the result byte only on success. It must be read in this
			// branch so the stream stays aligned.
			Debug.Log( string.Format("Create Success! Slot({0})", (int)NETMANAGER.Read.ReadByte() ) );
        }
        else if( result == 3 )
        {
            GameUI.ActiveOKPopup(true, BCommonStringTBL.GetStringG(230315), (MonoBehaviour)this, "OnCreateFailed", 40 );
        }
		else
		{
			GameUI.ActiveOKPopup(true, BCommonStringTBL.GetStringG(230238), (MonoBehaviour)this, "OnCreateFailed", 40 );
			
			Debug.LogError("ANS_PROMOTION_NEW_CHARACTER " + result);
		}
	}
	
	public void OnCreateComplete()
	{
		GameUI.ActiveOKPopup(false, string.Empty, (MonoBehaviour)null, string.Empty, 40 );
		
		// This goes through the cached LEVEL_MANAGER, which Start sets only if the LevelManager
		// object exists.
		LEVEL_MANAGER.PushScene( GameScene.PromotionSelectCharacter, true );
	}
	
	public void OnCreateFailed()
	{
		GameUI.ActiveOKPopup(false, string.Empty, (MonoBehaviour)null, string.Empty, 40 );
	}
}
