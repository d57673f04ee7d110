/// <summary>
/// Runner run types numbered implicitly from none (0) through run finish (6).
/// </summary>
public enum RUNNER_RUNTYPE
{
	eRRT_NONE,

	eRRT_HEADFIRST_SLIDING,
	eRRT_REGFIRSTSLIDING,

	eRRT_OVERRUN,
	eRRT_OVERRUN_RETURN,
	eRRT_OVERRUN_BACK,
	
	eRRT_RUN_FINISH		
};
