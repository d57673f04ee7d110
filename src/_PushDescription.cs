using UnityEngine;



/// <summary>
/// Notification switches from the settings screen; all are off by default.
/// </summary>
public class _PushDescription	{


	//이것은 설정 안에 노티피케이션 항목에 존재하는 것들
	//메시지로 받는 스위치
	public bool usePush = false;
	//사운드로 받는 스위치
	public bool sound = false;
	//진동으로 받는 스위치
	public bool vibrate = false;

	//운영쪽 보이스 혹은 문자
	public bool operationGCM = false;

	//운영쪽 로컬
	public bool operationLocal = false;
}
