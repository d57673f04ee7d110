/*
 * Lets a UI cell be dropped onto another cell so the two swap places. Starting a drag records the
 * cell's position. A valid release moves the cell to the surface and sends the surface back,
 * passing the scroll view and drag role to it. The surface is then reparented under the Grid_Card
 * grid.
 */
using UnityEngine;

// 테스트용 UI 및 Cell 이동
// 드래그 시 타겟으로하는 것들에 충돌체를 가지고 있으면 인식하여 드롭이 가능
public class UIDragDropTest : UIDragDropItem 
{
	// 놓일 수 있는 곳을 Tag로 찾아서 처리
	public string szTagetTag;
	Vector3 vOriginPos;
	
	protected override void OnDragDropStart()
	{
		base.OnDragDropStart();
		
		vOriginPos = this.transform.position;
	}
	
	protected override void OnDragDropRelease (GameObject surface)
	{
		// A missing surface, or one whose parent lacks szTagetTag, ends the drag with no swap.
		if( surface == null || ( surface != null && !surface.transform.parent.CompareTag( szTagetTag ) ) )
		{
			base.OnDragDropRelease (null);
			return;
		}
		
		base.OnDragDropRelease (surface);
		
		UIDragScrollView ddsNowCell = this.GetComponent<UIDragScrollView>();
		
		UIDragScrollView ddsTargetCell = surface.GetComponent<UIDragScrollView>();

		if( ddsNowCell != null && ddsTargetCell != null )
		{
			ddsTargetCell.scrollView = ddsNowCell.scrollView;
			ddsNowCell.scrollView = null;
			
			ddsNowCell.enabled = false;
			ddsTargetCell.enabled = true;
		}

		this.transform.position = surface.transform.position;
		surface.transform.position = vOriginPos;

		UIDragDropTest testTargetCell = surface.GetComponent<UIDragDropTest>();
		
		if( testTargetCell != null )
		{
			testTargetCell.szTagetTag = szTagetTag;
			testTargetCell.enabled = true;
		}
		
		// The target was enabled with the same tag above, so dragging continues from it.
		this.enabled = false;
		
		UIGrid grid = GameObject.Find( "Grid_Card" ).GetComponent<UIGrid>();
		if( grid != null )
		{
			surface.transform.parent = grid.transform;
			grid.Reposition();
		}
	}
}
