/// <summary>
/// Mission states none, process, success and failed as 0 to 3; TOTAL is 4.
/// </summary>
public enum E_HL_MISSION_STATE
{
	E_HLMS_None = 0,
	E_HLMS_Process,
	E_HLMS_Success,
	E_HLMS_Failed,

	TOTAL
}
