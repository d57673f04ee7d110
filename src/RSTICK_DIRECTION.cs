/// <summary>
/// Eight stick directions numbered clockwise from up (0) to left-up (7), with -1 for none.
/// </summary>
public enum RSTICK_DIRECTION
{
	eRSD_NONE = -1,

	eRSD_UP			= 0,
	eRSD_RIGHT_UP	= 1,
	eRSD_RIGHT		= 2, 
	eRSD_RIGHT_DOWN	= 3, 
	eRSD_DOWN		= 4,
	eRSD_LEFT_DOWN	= 5,
	eRSD_LEFT		= 6,
	eRSD_LEFT_UP	= 7,
};
