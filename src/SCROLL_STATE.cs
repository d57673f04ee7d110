/// <summary>
/// Two scroll states with implicit numbering: wait is 0 and play is 1.
/// </summary>
public enum SCROLL_STATE
{
	eSS_WAIT,
	eSS_PLAY, 
};
