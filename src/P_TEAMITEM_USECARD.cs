public enum P_TEAMITEM_USECARD
{
	Success = 1,
	NoNumber,
	NoT0Number,
}
