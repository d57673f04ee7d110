/// <summary>
/// Three members, eART_WALK, eART_SLOW_RUN and eART_FULL_RUN, valued 0 to 2.
/// </summary>
public enum AI_RUN_TYPE
{
	eART_WALK,
	eART_SLOW_RUN,
	eART_FULL_RUN,
}
