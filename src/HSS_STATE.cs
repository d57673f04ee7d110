public enum HSS_STATE
{
	eHSS_READY_PITCHING,
}
