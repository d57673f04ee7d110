/// <summary>
/// Total is 3, the count of mark groups.
/// </summary>
public enum E_Mark_Group
{
	New,				// 새로운 것
	Event,				// 행사 중일때
	Sale,				// 할인 진행 중일때

	Total,
}
