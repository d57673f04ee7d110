/// <summary>
/// Patch progress codes: the two negative values are failure states, zero is none, and the positive
/// steps run from one to five.
/// </summary>
public enum PatchSequence : int
{
	PatchSequence_NetworkFail		= -2,
	PatchSequence_MajorVersionFail	= -1,
	PatchSequence_None				= 0,
	PatchSequence_PatchListDown		= 1,
	PatchSequence_ServerDataDown	= 2,
	PatchSequence_DefaultDataLoad	= 3,
	PatchSequence_ServerIPDown		= 4,
	PatchSequence_Complete			= 5,	
};
