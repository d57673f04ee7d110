/*
 * Shows the first promotion character and lets the user spin it. Start fetches its data, builds
 * the character and loads the model with a handedness flag. Update then rotates the character base
 * while the left mouse button is held.
 */
using UnityEngine;

public class PromotionLoadTestScene : MonoBehaviourExtend
{
	private PromotionBuildCharacter	character = null;
	
	public float	rotationSpeed	= 10;
	Vector3			speed			= new Vector3();
	

	/// <summary>
	/// Class Type
	/// </summary>
	public override int GetClassType()
	{
		return (int)CLASS_TYPE.eRS_PROMOTION_SELECT_LOAD_CHARACTER;
	}
	
	/// <summary>
	/// 뒤로가기 버튼
	/// </summary>
	public override bool OnBackButton()
	{
		// 프로모션 선수 선택으로
		GlobalData.GetLevelManager().PushScene( GameScene.PromotionSelectCharacter, true );
		return false;
	}
	
	void Update () 
	{
        if ( Input.GetMouseButton( 0 ) && character != null )
        {
			// Only the horizontal part is used, turning the model around the camera's up axis in
			// world space, scaled by rotationSpeed.
			speed = new Vector3( -Input.GetAxis( "Mouse X" ), Input.GetAxis( "Mouse Y" ), 0 );
			character.m_goBase.transform.Rotate( Camera.main.transform.up * speed.x * rotationSpeed, Space.World );
        }
	}
	
	void Start ()
	{
		S_PROMOTION_CHARACTER sData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.GetPromotionCharacterData( true, 0 );
		// Leaving character null keeps Update from rotating anything.
		if ( sData == null )
		{
			// ERROR
			return;
		}
		character = new PromotionBuildCharacter();
		character.Initialize();
		
		character.Load( sData );
		character.LoadCharacter( IsCheckLeftType( sData.bBatter, sData.nHand ) );
	}
	
	
	/// <summary>
	/// Batters count as left-handed for L or SWITCH; pitchers for L, LL or LS.
	/// </summary>
	public bool IsCheckLeftType( bool bBatter, int nHandType )
	{
		if ( bBatter )
		{
			if ( nHandType == (int)PLAYER_HAND_TYPE.STAT_L   ||
				nHandType == (int)PLAYER_HAND_TYPE.STAT_SWITCH)
			{
				return true;
			}
		}
		else
		{
			if ( nHandType == (int)PLAYER_HAND_TYPE.STAT_L     ||
				nHandType == (int)PLAYER_HAND_TYPE.STAT_LL    ||
				nHandType == (int)PLAYER_HAND_TYPE.STAT_LS   )
			{
				return true;
			}
		}
		return false;
	}
}
