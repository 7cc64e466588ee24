/*
 * Drives a loading screen. Each frame, when a progress getter is assigned, the slider takes its
 * value. Reset zeroes the slider and clears the description.
 */
using UnityEngine;

/// <summary>
/// 启动Logo界面: 进度条每帧向窗口查询资源加载进度, 描述文字显示当前加载的内容
/// </summary>
public class UILogoComponent : BaseSubPanelComp
{
    public delegate float GetRecourceLoad();

    /// <summary>
    /// 返回0..1的加载进度
    /// </summary>
    public GetRecourceLoad GetResourceNessary;

    public UISlider ProgressSlider;
    public UILabel DescLabel;

    void Update()
    {
        // Both must be set; until the getter is assigned, the slider stays where Reset left it.
        if (GetResourceNessary != null && ProgressSlider != null)
        {
            ProgressSlider.value = GetResourceNessary();
        }
    }

    /// <summary>
    /// 新的一轮加载: 进度条归零, 清空描述
    /// </summary>
    public void Reset()
    {
        if (ProgressSlider != null)
        {
            ProgressSlider.value = 0;
        }
        SetText(string.Empty);
    }

    public void SetText(string desc)
    {
        if (DescLabel != null)
        {
            DescLabel.text = desc;
        }
    }
}
