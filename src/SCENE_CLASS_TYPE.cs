/// <summary>
/// Enum with a single member, PromotionSelectCharacter, fixed at value 212.
/// </summary>
public enum SCENE_CLASS_TYPE
{
	PromotionSelectCharacter = 212,
}
