/*
 * Drag-drop item that lets its owner hook drag start, move and release through delegates. It also
 * forwards trigger contact with "AttachItem"-tagged colliders to m_Manager by message name. With
 * isUIButton set, the button is disabled and the box collider shrunk to 30% while dragging, and
 * both are restored on release. The end callback can veto a drop: returning false passes a null
 * surface to the base release.
 */
using UnityEngine;

public class UIDragDropInvenList : UIDragDropItem
{
	public MonoBehaviour m_Manager;
	public int		     m_nPlayerCardUID;
	
	bool m_bFixPosition   = false;
	
	public delegate void OnDragDropDelegate(GameObject element);
	public OnDragDropDelegate OnDragDropStartCallFunc = null;

	public delegate void OnDragDropMoveDelegate(GameObject element);
	public OnDragDropMoveDelegate OnDragDropMoveCallFunc = null;

	public delegate bool OnDragDropEndDelegate(GameObject element, GameObject surface);
	public OnDragDropEndDelegate OnDragDropEndCallFunc = null;

	GameObject m_EnterColliderObj = null;

	public bool isUIButton = false;

	UIButton m_UIButton;
	Vector3 m_BoxColliderSize = new Vector3();

	protected override void OnDragDropStart()
	{
		if (isUIButton)
		{
			m_UIButton = GetComponent<UIButton>();
			m_UIButton.enabled = false;
			// The full size is saved before shrinking, because release restores it from this
			// field.
			m_BoxColliderSize = GetComponent<BoxCollider>().size;
			GetComponent<BoxCollider>().size *= 0.3f;
		}

		if( OnDragDropStartCallFunc != null )
		{
			OnDragDropStartCallFunc(gameObject);
		}

		base.OnDragDropStart();
	}
	
	protected override void OnDragDropMove(Vector2 delta)
	{
		if( !m_bFixPosition )
		{
			m_bFixPosition = true;
		}
		
		if( OnDragDropMoveCallFunc != null )
		{
			OnDragDropMoveCallFunc(gameObject);
		}

		base.OnDragDropMove(delta);
	}

	protected override void OnDragDropRelease(GameObject surface)
	{
		m_bFixPosition = false;
		if (isUIButton)
		{
			m_UIButton.enabled = true;
			GetComponent<BoxCollider>().size = m_BoxColliderSize;
		}
		if( OnDragDropEndCallFunc != null )
		{
			// A null surface makes the base release behave as if the item was dropped on nothing.
			if( OnDragDropEndCallFunc(gameObject, surface) == false )
			{
				surface = null;
			}
		}

		base.OnDragDropRelease(surface);
	}
	
	/// <summary>
	/// In TeamManagementScene the manager receives this dragged item; in other scenes it receives
	/// the collider that was touched. CoverPlayerCard and CoverPlayerCardEnd are resolved by name
	/// on the manager.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if( other.gameObject.tag == "AttachItem" && m_Manager != null )
		{
			Debug.Log( "OnTriggerEnter : " + other.name );
			if( GlobalData.GetLevelManager().GetCurrentScene() == GameScene.TeamManagementScene )
			{
				m_Manager.SendMessage( "CoverPlayerCard", gameObject );
			}
			else
			{
				m_Manager.SendMessage( "CoverPlayerCard", other.gameObject );
			}
			m_EnterColliderObj = other.gameObject;
		}
	}
	
	void OnTriggerExit(Collider other)
	{
		if( other.gameObject.tag == "AttachItem" && m_Manager != null )
		{
			if( GlobalData.GetLevelManager().GetCurrentScene() == GameScene.TeamManagementScene )
			{
				m_Manager.SendMessage( "CoverPlayerCardEnd", gameObject );
			}
			else
			{
				m_Manager.SendMessage( "CoverPlayerCardEnd", other.gameObject );
			}
			m_EnterColliderObj = other.gameObject;
		}
	}
}
