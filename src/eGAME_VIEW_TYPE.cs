/// <summary>
/// Members PLAY, AI and RESULT are valued 0 to 2, and eGVT_MAX equals three.
/// </summary>
public enum eGAME_VIEW_TYPE
{
	eGVT_PLAY,
	eGVT_AI,
	eGVT_RESULT,
	eGVT_MAX,
}
