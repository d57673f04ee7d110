using UnityEngine;


/// <summary>
/// Moves this object to the point under the mouse, raised by an offset, and feeds that position to
/// the head-look target each frame.
/// </summary>
public class CursorHit : MonoBehaviour {

	public HeadLookController headLook;

	//한쌍의 눈의 위치를 이동시켜서 머리가 움직임을 테스트 합니다.
	//스크린 좌표계를 미리 월드좌표계로 변환하는 방식을 사용합니다.

	float offset = 1.5f;
		
	void LateUpdate () 
	{
		//눈의 상하로 이동시킵니다.
		if (Input.GetKey (KeyCode.UpArrow))
				offset+=Time.deltaTime;
	
		// The arrow keys shift the height offset by one unit per second while held.
		if (Input.GetKey (KeyCode.DownArrow))
				offset-=Time.deltaTime;

		
		//카메라에서 마우스 위치의 월드좌표계를 있을 위치를 계산합니다.
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		RaycastHit hit;
		// When the ray hits nothing, the position stays where it was but is still sent as the
		// target below.
		if (Physics.Raycast (ray, out hit))
		{
			//위치를 이용하여 눈의 위치를 조정합니다.
			transform.position= hit.point + (offset*Vector3.up); 

		}
		
		//눈의 위치를 타켓위치로 하여, 그 타겟을 보는 작업을 진행합니다.
		//각각의 본에 IK 를 걸어서 진행하여, IK 그래프에 마우스 위치를 입력하는것으로 함수가 종료됩니다.
		headLook.target=transform.position;

	}

}
