/// <summary>
/// Shadow options numbered zero to four, with monobehab as the last value, four.
/// </summary>
public enum SHADOW_OPTION
{
 	eSHO_NONE,
 
 	eSHO_NORMAL,
 	eSHO_PROJECTION,
 
 	eSHO_RT_PROJECTION,
 	
 	monobehab,
 };
