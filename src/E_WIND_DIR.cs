/// <summary>
/// Eight directions clockwise from up, 0 to 7; TOTAL is 8.
/// </summary>
public enum E_WIND_DIR
{
	eWD_U   = 0,
	eWD_UR  = 1,
	eWD_R   = 2,
	eWD_DR  = 3,
	eWD_D   = 4,
	eWD_DL  = 5,
	eWD_L   = 6,
	eWD_UL  = 7,
	
	TOTAL
}
