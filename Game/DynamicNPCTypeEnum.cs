/// <summary>
/// 动态NPC(SpaceNpcProperty.Type)的种类：灵藏、礼物、灵阵。
/// The numbers the server sends for these kinds are not known from the code; these are the plainest
/// distinct values, in the order the callers name them.
/// </summary>
public static class DynamicNPCTypeEnum
{
    public const short LING_ZANG_TYPE = 1;
    public const short LI_WU_TYPE = 2;
    public const short LING_ZHEN_TYPE = 3;
}
