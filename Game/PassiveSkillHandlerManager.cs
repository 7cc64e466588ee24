/*
 * Creates, binds and releases pooled passive skill handlers, and holds one level start time mark
 * shared by all of them. BindPassiveSkills binds a pooled handler only when the character has a
 * battle entity. UnbindPassiveSkills unbinds the handler and returns it to the pool. The single
 * instance is created on first access.
 */
using UnityEngine;
using HayUtil;

public class PassiveSkillHandlerManager : iMemoryEventInterface
{
    private static PassiveSkillHandlerManager _mInstance = null;
    public PassiveSkillHandlerManager()
    {

    }

    /// <summary>
    /// float.MaxValue means no level start has been marked; each handler's
    /// PassiveSkillStartTimeMark also stays at float.MaxValue until it is set.
    /// </summary>
    static float mLevelStartTimeMark = float.MaxValue;

    public PassiveSkillHandler BindPassiveSkills(iCharacterControllerBaseInterface _host)
    {
        if (null == _host) {
            return null;
        }
        PassiveSkillHandler tmpHandler = PassiveSkillHandler.GetInstance();
        if (null == tmpHandler) {
            return null;
        }

        GameBattleEntity host = GameEntityManager.Get(_host.ID);
        if (null == host) {
            HayUtil.Debug.LogError("@[PASSIVE SKILL绑定严重错误][角色属性实例不存在][实例ID: " + _host.ID + " ][角色模板: " + _host.TemplateID + " ][PREFAB: "  + _host.Root.name + " ]");
            return null;
        }
        tmpHandler.BindCharacter(_host);
        return tmpHandler;
    }

    public void UnbindPassiveSkills(PassiveSkillHandler _handler)
    {
        if (null == _handler) {
            return;
        }
        _handler.UnbindCharacter();
        PassiveSkillHandler.Discard(_handler);
    }

    public static PassiveSkillHandlerManager Instance
    {
        get
        {
            if (_mInstance == null) {
                _mInstance = new PassiveSkillHandlerManager();
                // Registers for memory events once, when the instance is first created.
                _mInstance.RegisterListenMemoryEvent();
            }
            return _mInstance;
        }
    }

    public static void MarkLevelStartTime()
    {
        mLevelStartTimeMark = PassiveSkillHandler.TimeMark;
    }

    public static void ResetLevelStartTimeMark()
    {
        mLevelStartTimeMark = float.MaxValue;
    }

    public static float LevelStartTimeMark
    {
        get
        {
            return mLevelStartTimeMark;
        }
    }

    public void Init()
    {
    }
}
