/// <summary>
/// Two buff purchase kinds, with Type_Score at 0 and Type_Star at 1.
/// </summary>
public enum BuyBuffType
{
	Type_Score,
	Type_Star
}
