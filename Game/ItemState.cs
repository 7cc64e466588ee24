/// <summary>
/// 徽章(BadgeProperty.State)的状态. UIMasterBadgetComponent reads 0 as not yet got (go to),
/// 1 as ready to take (领取) and 2 as taken and ready to wear (装配); the attributes of a badge
/// count once it is taken.
/// </summary>
public enum ItemState : sbyte
{
	CreateAndPutOn = 2,
}
