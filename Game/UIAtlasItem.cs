using UnityEngine;

/// <summary>
/// 图集
/// </summary>
public class UIAtlasItem : MonoBehaviour
{
    /// <summary>
    /// 技能图标
    /// </summary>
    public UIAtlas SkillAtlas;

    /// <summary>
    /// Kept as a separate reference alongside the skill icon atlas.
    /// </summary>
    public UIAtlas GreyAtlas;
}
