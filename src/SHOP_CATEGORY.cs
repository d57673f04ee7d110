/// <summary>
/// Shop categories with explicit values from main (0) to mileage (5).
/// </summary>
public enum SHOP_CATEGORY
{
	eSC_MAIN = 0,
	eSC_PLAYERCARD = 1,
	eSC_UNIFORM = 2,
	eSC_ITEM = 3,
	eSC_PROMOTION = 4,
	eSC_MILEAGE = 5,
};
