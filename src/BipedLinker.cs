/*
 * Binds a character's child objects into a name lookup and drives what hangs off that rig:
 * skin-mesh textures and shaders, level-of-detail switching, name and attribute labels, and blob
 * or projector shadows. Initialize walks the hierarchy through CHCallBack, which fills the name
 * map and the list of LevelOfDetail components. Lookups, attaches, detaches and LOD steps all read
 * these two collections. Each frame Update works out visibility from those LOD components and
 * stores it in m_bPrevView. LateUpdate then reads that flag before it moves the shadows under the
 * footstep node and ticks the scale data. FindBiped builds the map itself if it is called before
 * Initialize.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class BipedLinker : MonoBehaviour
{

	/// <summary>
	/// Thresholds are fractions of screen height. A character spanning under 4% of the screen uses
	/// LOD2, under 10% uses LOD1, and otherwise LOD0.
	/// </summary>
	private const float cf_DistanceLOD1 = 0.1f;
	private const float cf_DistanceLOD2 = 0.04f;
	
	enum LOD_LEVEL
	{
		LOD0,
		LOD1,
		LOD2,
	}
	
	/// <summary>
	/// Maps child names to objects. When two children share a name, only the first one visited is
	/// kept.
	/// </summary>
	private Dictionary<string,GameObject> m_BipedFinder;
	
	public ScaleDataManager m_ScaleData;
	
	private GameObject m_Biped001;
	private GameObject m_BipedFootStep;
	private GameObject m_SHProjector;
	private GameObject m_NSShadow;
	
	/// <summary>
	/// Indexed by TEXTURE_MESH value. A slot is null when no child carries that mesh's name.
	/// </summary>
	private GameObject[] m_SkinMeshList;
	
	private UILabel m_NameCard;
	private BillBoard m_NameCardBoard;
	
	private UILabel m_AttrCard;
	private BillBoard m_AttrCardBoard;
	
	private Material m_ShadowMaterial;
	/// <summary>
	/// Counts every CHCallBack call, failed ones included. ClearData does not reset it.
	/// </summary>
	private int m_ChildCount;
	
	private SHADOW_OPTION m_ShadowOption;
	
	private bool m_bCulling;
	
	private List<LevelOfDetail> m_LodManagerList;
	/// <summary>
	/// Starts at the default LOD0, so a character first seen at LOD0 range does not trigger
	/// ProcessLOD until its level changes.
	/// </summary>
	private LOD_LEVEL m_LODLevel;
	
	private bool m_bFullLOD;   
	
	/// <summary>
	/// Written by Update and read by LateUpdate, so the shadow and scale work is skipped on frames
	/// where Update found nothing visible.
	/// </summary>
	private bool m_bPrevView = true;
	
	/// <summary>
	/// Called by GameObjectUtil.IterateChildren for each child. It registers the child's name and
	/// collects its LevelOfDetail component. Exceptions are caught and logged with the owning
	/// AIPlayer's role and name when a LinkData is present, so one bad child does not stop the
	/// walk.
	/// </summary>
	private void CHCallBack( GameObject child )
	{
		try
		{
			if( !m_BipedFinder.ContainsKey( child.name ) )
			{
				m_BipedFinder.Add( child.name, child );
			}
			
			LevelOfDetail t_level = (LevelOfDetail)child.GetComponent<LevelOfDetail>();
			if( t_level != null )
			{
				m_LodManagerList.Add( t_level );
			}
		}
		catch( System.Exception e )
		{
			LinkData t_link = gameObject.GetComponent<LinkData>();
			AIPlayer t_player = t_link.GetAIPlayer();
			if( t_player != null )
			{
				Debug.LogError( " CHCallBack : " + child.name + ", Player = " + t_player.GetAIRole() + ", Name = " + t_player.GetCardBaseInfo().GetName() + ", Exception : " + e.Message );
			}
			else
			{
				Debug.LogError( " CHCallBack : " + child.name + ",Exception : " + e.Message );
			}
		}
		
		m_ChildCount++;
	}
	
	private void Start()
	{
	}
	
	private void ClearData()
	{
		if( m_BipedFinder != null )
		{
			m_BipedFinder.Clear();
		}
		
		if( m_LodManagerList != null )
		{
			m_LodManagerList.Clear();
		}
	}
	
	public void Clear()
	{
		ClearData();
	}
	
	/// <summary>
	/// Rebuilds both collections from scratch, then resolves the cached nodes. Nodes such as
	/// Bip001, the shadows and the labels are only looked up while still null, so a second
	/// Initialize keeps the references it already holds.
	/// </summary>
	public void Initialize( ScaleDataTBL TBL = null )
	{
		ClearData();
		
		m_BipedFinder = null;
		m_SkinMeshList = null;
		m_LodManagerList = null;
		
		m_LodManagerList = new List<LevelOfDetail>();
		m_BipedFinder = new Dictionary<string, GameObject>();
		GameObjectUtil.IterateChildren( gameObject, new GameObjectUtil.ChildHandler( CHCallBack ), true );
		
		if( m_ScaleData == null )
		{
			// The table is used only when no ScaleDataManager exists yet; an existing manager is
			// kept and TBL is ignored.
			m_ScaleData = new ScaleDataManager( TBL );
			m_ScaleData.SetBipedLinker( this );
		}
		
		
		m_SkinMeshList = new GameObject[ (int)TEXTURE_MESH.eTM_END ];
		for( TEXTURE_MESH t_mesh = TEXTURE_MESH.eTM_START; t_mesh < TEXTURE_MESH.eTM_END; ++t_mesh )
		{
			m_SkinMeshList[ (int)t_mesh ] = FindBiped( MotionUtil.GetMeshName( t_mesh ) );
		}
		
		if( m_Biped001 == null )
		{
			m_Biped001 = FindBiped( "Bip001" );
		}
		
		if( m_SHProjector == null )
		{
			m_SHProjector = FindBiped( "SHProjector" );
		}
		
		if( m_BipedFootStep == null )
		{
			m_BipedFootStep = FindBiped( "Bip001 Footsteps" );
		}
		
		if( m_NSShadow == null )
		{
			m_NSShadow = FindBiped( "NSShadow" );
		}
		
		if( m_NameCard == null )
		{
			GameObject t_nameCardObj = FindBiped( "NameCard" );
			if( t_nameCardObj != null )
			{
				// Adds a fresh UILabel to the node, sized 150 by 100 at font size 25, and borrows
				// the font from the cached player label when there is one.
				m_NameCard = t_nameCardObj.AddComponent<UILabel>();
				m_NameCard.fontSize = 25;
				m_NameCard.SetDimensions( 150, 100 );
				if( null != GlobalData.GetPlayerCacheManager().PlayerFontLabel )
				{
					m_NameCard.ambigiousFont = GlobalData.GetPlayerCacheManager().PlayerFontLabel.ambigiousFont;
				}
				
				m_NameCardBoard = t_nameCardObj.GetComponent<BillBoard>();
			}
		}
		
		if( m_AttrCard == null )
		{
			GameObject t_attrCardObj = FindBiped( "AnimName" );
			if( t_attrCardObj != null )
			{        
				m_AttrCard = t_attrCardObj.AddComponent<UILabel>();
				m_AttrCard.fontSize = 25;
				m_AttrCard.SetDimensions( 150, 100 );
				if( null != GlobalData.GetPlayerCacheManager().PlayerFontLabel )
				{
					t_attrCardObj.GetComponent<UILabel>().ambigiousFont = GlobalData.GetPlayerCacheManager().PlayerFontLabel.ambigiousFont;
				}
				
				m_AttrCardBoard = t_attrCardObj.GetComponent<BillBoard>();
			}
		}
		
		if( m_NameCard != null )
		{
			m_NameCard.text = string.Empty;
		}
		
		if( m_AttrCard != null )
		{
			m_AttrCard.text = string.Empty;
		}
		
		MonoBehaviourExtend t_gameManager = GlobalData.GetGameManager();
		if( t_gameManager != null )
		{
			// In-game with shadows switched off globally, the projector is hidden here.
			// ApplyShadowOption below runs afterwards with the stored option, and its result sets
			// the projector's final active state.
			if( t_gameManager.GetClassType() == (int)MONO_CLASS_TYPE.MCT_INGAME )
			{
				if( GlobalData.g_bUseShadow == false )
				{
					m_SHProjector.SetActive( false );
				}
			}
		}
		
		ApplyShadowOption( m_ShadowOption );
		
		// Must follow the m_SkinMeshList fill above, because ResetShader reads those slots.
		ResetShader();
	}

	/// <summary>
	/// Copies m_bCulling onto each SkinnedMeshRenderer's updateWhenOffscreen. EnableCulling
	/// therefore sets it to true and DisableCulling to false.
	/// </summary>
	private void CullingCallBack( GameObject child )
	{
		SkinnedMeshRenderer t_rend = child.GetComponent<SkinnedMeshRenderer>();
		if( t_rend != null )
		{
			t_rend.updateWhenOffscreen = m_bCulling;
		}
	}

	public bool GetCulling()
	{
		return m_bCulling;
	}

	public void EnableCulling()
	{
		// Returns early when the state is unchanged, so the hierarchy is not walked again. Because
		// the flag starts false, a first DisableCulling call does nothing.
		if( m_bCulling == true )
		{
			return;
		}

		m_bCulling = true;
		GameObjectUtil.IterateChildren( gameObject, new GameObjectUtil.ChildHandler( CullingCallBack ), true );
	}

	public void DisableCulling()
	{
		if( m_bCulling == false )
		{
			return;
		}

		m_bCulling = false;
		GameObjectUtil.IterateChildren( gameObject, new GameObjectUtil.ChildHandler( CullingCallBack ), true );
	}

	/// <summary>
	/// Recomputes the bounds of the mesh behind each MeshCollider in the hierarchy; children
	/// without one are skipped.
	/// </summary>
	private void CalcBoundCallBack( GameObject child )
	{
		MeshCollider t_mesh = child.GetComponent<MeshCollider>();
		if( t_mesh != null )
		{
			t_mesh.sharedMesh.RecalculateBounds();
		}
	}

	public void RecalcBoundBox()
	{
		GameObjectUtil.IterateChildren( gameObject, new GameObjectUtil.ChildHandler( CalcBoundCallBack ), true );
	}
	
	public void ApplyShadowOption( SHADOW_OPTION shadowOption, Vector3 vShadowScale )
	{
		ApplyShadowOption( shadowOption );
		
		// The blob shadow's scale is set after the option is applied, even when the option has
		// just hidden that shadow.
		m_NSShadow.transform.localScale = vShadowScale;
	}
	
	public void ApplyShadowOption( SHADOW_OPTION shadowOption )
	{
		// The option is stored before the switch so that Initialize can apply it again later.
		m_ShadowOption = shadowOption;
		
		switch( shadowOption )
		{
		case SHADOW_OPTION.eSHO_NONE:
			if( m_SHProjector == null )
			{
				Debug.LogError( "BipedLinker ApplyShadowOption, m_SHProjector == null!!!" );
			}
			
			if( m_NSShadow != null )
			{
				m_NSShadow.SetActive( false );
			}
			if( m_SHProjector != null )
			{
				m_SHProjector.SetActive( false );
			}
			break;
			
		// NORMAL shows the blob shadow and hides the projector. Both projection modes do the
		// opposite.
		case SHADOW_OPTION.eSHO_NORMAL:
			m_SHProjector.SetActive( false );
			m_NSShadow.SetActive( true );
			break;
			
		case SHADOW_OPTION.eSHO_PROJECTION:
		case SHADOW_OPTION.eSHO_RT_PROJECTION:
			m_NSShadow.SetActive( false );
			m_SHProjector.SetActive( true );
			break;                      
		}
	}
	
	/// <summary>
	/// Returns null for an unknown name, the TryGetValue default. If the map does not exist yet,
	/// this walks the hierarchy to build it first.
	/// </summary>
	public GameObject FindBiped( string bipedName )
	{
		if( m_LodManagerList == null )
		{
			m_LodManagerList = new List<LevelOfDetail>();
		}
		
		if( m_BipedFinder == null )
		{
			m_BipedFinder = new Dictionary<string, GameObject>();
			GameObjectUtil.IterateChildren( gameObject, new GameObjectUtil.ChildHandler( CHCallBack ), true );
		}
		
		GameObject t_bipedSaint;
		m_BipedFinder.TryGetValue( bipedName, out t_bipedSaint );
		
		return t_bipedSaint;
	}
	
	public void DettachAll()
	{
		foreach( KeyValuePair<string, GameObject> pairs in m_BipedFinder )
		{
			pairs.Value.transform.DetachChildren();
		}
	}
	
	/// <summary>
	/// The object's name must not already be in the lookup, and attachObjectName must name an
	/// existing node. The object is parented with its local transform reset to identity, then
	/// registered under its own name so later FindBiped and DettachObject calls can reach it.
	/// </summary>
	public void AttachGameObject( string attachObjectName, GameObject obj )
	{
		if( FindBiped( obj.name ) != null )
		{
			Debug.LogWarning( "Already Attached.... Name : " + obj.name );
			return;
		}
		
		GameObject t_attachBipedSaint = FindBiped( attachObjectName );
		
		obj.transform.parent = t_attachBipedSaint.transform;
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localRotation = Quaternion.identity;
		obj.transform.localScale = Vector3.one;
		
		m_BipedFinder.Add( obj.name, obj );
	}
	
	public GameObject DettachObject( string objectName )
	{
		GameObject t_removeObject = FindBiped( objectName );
		if( t_removeObject == null )
		{
			Debug.LogWarning( "BLinker DettachObject Can't Find Object : " + objectName);
			return null;
		}
		
		// Only the object is unparented and unregistered; its own children stay under it.
		t_removeObject.transform.parent = null;
		m_BipedFinder.Remove( objectName );
		
		return t_removeObject;
	}
	
	/// <summary>
	/// With no manager yet, one is created with a null table before the data for UID is loaded.
	/// </summary>
	public void LoadScaleData( uint UID )
	{
		if( m_ScaleData == null )
		{
			m_ScaleData = new ScaleDataManager( null );
			m_ScaleData.SetBipedLinker( this );
		}
		
		m_ScaleData.LoadScaleData( UID );
	}
	
	/// <summary>
	/// m_ScaleData must already exist, from Initialize or LoadScaleData.
	/// </summary>
	public void ActiveScaleData()
	{
		m_ScaleData.ActiveUpdate();
	}
	
	public void DeActiveScaleData()
	{
		m_ScaleData.DeActiveUpdate();
	}
	
	public void ChangeTexture( TEXTURE_DATA tData )
	{        
		string l_strTextureName = null;
		Texture l_Ret = null;
		
		for( TEXTURE_MESH t_mesh = TEXTURE_MESH.eTM_START; t_mesh < TEXTURE_MESH.eTM_END; ++t_mesh )
		{
			// The path is folder and file name joined directly, so m_Folder needs its own trailing
			// separator.
			l_strTextureName = tData.m_Folder + tData.m_TextureName[ (int)t_mesh ];
			l_Ret = Resources.Load( l_strTextureName ) as Texture;
			
			// A missing texture is only logged. Null is still assigned to _MainTex below.
			if( l_Ret == null )
			{
				Debug.LogError( " Texture Not Exist!! : " + tData.m_TextureName[ (int)t_mesh ]);
			}
			
			// Like the shader loops, this skips null mesh slots.
			if( m_SkinMeshList[ (int)t_mesh ] != null )
			{
				m_SkinMeshList[ (int)t_mesh ].GetComponent<SkinnedMeshRenderer>().material.SetTexture( "_MainTex", l_Ret);
			}
		}
	}
	
	public void ShaderChange( string ShaderName )
	{              
		for( TEXTURE_MESH t_mesh = TEXTURE_MESH.eTM_START; t_mesh < TEXTURE_MESH.eTM_END; ++t_mesh )
		{
			if( m_SkinMeshList[ (int)t_mesh ] != null )
			{
				
				Material l_TempMat =m_SkinMeshList[ (int)t_mesh ].GetComponent<SkinnedMeshRenderer>().material;
				Shader l_shader = l_TempMat.shader;
				
				l_shader = Shader.Find( ShaderName );
				m_SkinMeshList[ (int)t_mesh ].GetComponent<SkinnedMeshRenderer>().material.shader = l_shader;
			}
		}
	}
	
	private void ResetShader()
    {
        for( TEXTURE_MESH t_mesh = TEXTURE_MESH.eTM_START; t_mesh < TEXTURE_MESH.eTM_END; ++t_mesh )
        {
            if( m_SkinMeshList[ (int)t_mesh ] != null )
            {
                
                Material t_mat =m_SkinMeshList[ (int)t_mesh ].GetComponent<SkinnedMeshRenderer>().material;
                
                // Sets each material's shader again to the shader found under its current name.
                // Reading .material gives the renderer its own material instance.
                t_mat.shader = Shader.Find(t_mat.shader.name);
            }
        }
    }
    
	private void ShadowMaterialCallback( GameObject child )
	{
		child.layer = 11;
		if( child.renderer == null )
		{
			return;
		}
		
		Material[] changeMaterial = new Material[ child.renderer.materials.Length ];
		
		for( int i = 0; i < changeMaterial.Length; ++i )
		{
			changeMaterial[ i ] = new Material( m_ShadowMaterial );
		}
		
		child.renderer.sharedMaterials = changeMaterial;
	}
	
	public void ApplyShadowMaterial()
	{
	}
	
	/// <summary>
	/// Projects the ground point and a point 1.8 units higher at the same x and z, clamps both to
	/// the screen, and returns the pixel span between them. For example, lower y at -20 and upper y
	/// at 80 clamp to 0 and 80, giving 80.
	/// </summary>
	private float PosToScreenY( Camera LODCamera, Vector3 Pos )
	{
		Vector3 l_lowerPosition = LODCamera.WorldToScreenPoint(new Vector3( Pos.x, 0.0f, Pos.z ));
		Vector3 l_upperPosition = LODCamera.WorldToScreenPoint(new Vector3( Pos.x, 1.8f, Pos.z ));
		
		if( l_lowerPosition.y < 0.0f )
		{
			l_lowerPosition.y = 0.0f;
		}
		
		if( l_upperPosition.y > Screen.height )
		{
			l_upperPosition.y = Screen.height;
		}
		
		return l_upperPosition.y - l_lowerPosition.y;
	}
	
	private void ProcessLOD()
	{
		for( int i = 0; i < m_LodManagerList.Count; ++i )
		{
			m_LodManagerList[ i ].ProcessLOD( (int)m_LODLevel );
		}
	}
	
	public void SetFullLevelLOD( bool bForce )
	{
		m_bFullLOD = bForce;
	}
	
	private bool CheckIsVisible()
	{
		if( this.m_LodManagerList == null )
		{
			return false;
		}
		
		for( int i = 0; i < this.m_LodManagerList.Count; i++ )
		{
			if( null == this.m_LodManagerList[ i ] )
			{
				continue;
			}
			
			if( this.m_LodManagerList[ i ].IsVisible() )
			{
				return true;
			}
		}
		
		return false;
	}
	
	private void UpdateLOD()
	{
		float t_Height = PosToScreenY( GlobalData.g_LODObject.camera, gameObject.transform.position  );
		// Turns the span into a screen fraction. For example, 60 pixels on a 1000-pixel screen is
		// 0.06, which selects LOD1.
		float t_Dist = t_Height / Screen.height;
		
		LOD_LEVEL t_level;
		
		if( t_Dist < cf_DistanceLOD2 )
		{
			t_level = LOD_LEVEL.LOD2;
		}
		else if( t_Dist >= cf_DistanceLOD2 && t_Dist < cf_DistanceLOD1 )
		{
			t_level = LOD_LEVEL.LOD1;
		}
		else
		{
			t_level = LOD_LEVEL.LOD0;
		}
		
		// A forced full LOD pushes LOD0 to every component each frame. Otherwise components are
		// only told when the level changes.
		if( m_bFullLOD == true )
		{
			m_LODLevel = LOD_LEVEL.LOD0;
			ProcessLOD();
		}
		else if( m_LODLevel != t_level )
		{
			m_LODLevel = t_level;
			ProcessLOD();
		}
	}
	
	public void ActiveNameCard( bool bActive )
	{
		if( m_NameCard != null )
		{
			// Only calls SetActive when the state actually differs.
			if( m_NameCard.gameObject.activeSelf != bActive )
			{
				m_NameCard.gameObject.SetActive( bActive );
			}
		}
	}
	
	public void ActiveAttrCard( bool bActive )
	{
		if( m_AttrCard != null )
		{
			if( m_AttrCard.gameObject.activeSelf != bActive )
			{
				m_AttrCard.gameObject.SetActive( bActive );
			}
		}
	}
	
	public void SetAttrText( string strAttr )
	{
		if( m_AttrCard != null )
		{
			m_AttrCard.text = strAttr;
		}
	}
	
	public void SetNameText( string strName, Color nameColor )
	{
		Debug.Log( "SetNameText : " + strName );
		if( m_NameCard != null )
		{
			m_NameCard.text = strName;
			m_NameCard.color = nameColor;
		}
	}

	private void ProcessLODActive( bool bActive )
	{
		foreach( LevelOfDetail t_level in m_LodManagerList )
		{
			if( t_level.GetEnable() == true )
			{
				t_level.gameObject.SetActive( bActive );

				if( bActive == true )
				{
					t_level.ResetLOD();
				}
			}
		}
	}
	
	private void Update()
	{
		// Any non-null LevelOfDetail reporting visible counts as visible. A rig with none is never
		// visible, so LOD, labels and shadows then stop updating.
		m_bPrevView = CheckIsVisible();
		if( m_bPrevView == false )
		{
			return;
		}
		UpdateLOD();
		
		if( m_NameCard != null )
		{
			m_NameCardBoard.SetCamera( GlobalData.g_LODObject.camera );
		}
	}
	
	private void LateUpdate()
	{
		if( m_bPrevView == false )
		{
			return;
		}
		
		if( m_SHProjector != null && GlobalData.g_bUseShadow == true )
		{
			Vector3 t_stepPos = m_BipedFootStep.transform.position;
			Vector3 t_projectorPos = m_SHProjector.transform.position;
			// The projector follows the footsteps node in x and z and keeps its own height.
			m_SHProjector.transform.position = new Vector3( t_stepPos.x, t_projectorPos.y, t_stepPos.z );
		}
		
		if( m_ScaleData != null )
		{
			m_ScaleData.LateUpdate();
		}
		
		if( m_NSShadow != null )
		{
			if( m_NSShadow.activeSelf == true )
			{
				Vector3 t_stepPos = m_BipedFootStep.transform.position;
				// The blob shadow sits just above y = 0 under the footsteps node, whatever the
				// rig's height.
				m_NSShadow.transform.position = new Vector3( t_stepPos.x, 0.01f, t_stepPos.z );
			}
		}
	}
}
