using System.Collections.Generic;

/// <summary>
/// The static description of one buff template that BuffControllerContext runs: its controller
/// prefab, how it binds to skills and characters, its UI effect, the HP change it deals when it
/// starts, and the user-defined FSM parameters copied into its controller.
/// </summary>
public class BuffControllerContextConfigData
{
    /// <summary>
    /// How a running buff ended; handed to the buff FSM as an int.
    /// </summary>
    public enum BuffExitType
    {
        NORMALEXIT = 0,
    }

    public enum UIEffectType
    {
        NONE = 0,
        BOSSMAINUIEFFECT = 1,
    }

    public int BuffTemplateID;
    public string BuffControllerName = string.Empty;
    public bool SkillBinding;
    public bool EnableDamageMonitor;
    public bool BuffNeedControlCharacter;
    public UIEffectType UIEffect = UIEffectType.NONE;
    public int BuffExportDeltaValue;

    #region 额外的自定义配置数据
    private List<CustomConfigDataEntry> mUserCustomDefineData = new List<CustomConfigDataEntry>();
    public List<CustomConfigDataEntry> GetUserDefineData()
    {
        return mUserCustomDefineData;
    }
    #endregion
}
