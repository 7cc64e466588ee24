/*
 * Singleton that attaches a pooled SkillSelectHandler to a character controller and returns it to
 * the pool when unbinding. BindSkills refuses a host that has no GameEntityManager entry for its
 * ID, logging the host's ID, template and root name. Init loads passive skill data through
 * PassiveSkillHandlerManager.
 */
using UnityEngine;

/// <summary>
/// @[AI技能选择管理器] 负责对象技能句柄[SkillSelectHandler] 的生成 绑定 和 注销,以及角色的AI智能度数据
/// </summary>
public class SkillSelectHandlerManager : iMemoryEventInterface
{
    private static SkillSelectHandlerManager _mInstance = null;

    public static SkillSelectHandlerManager Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new SkillSelectHandlerManager ();
                // Memory event registration happens once, when the singleton is first created.
                _mInstance.RegisterListenMemoryEvent ();
            }

            return _mInstance;
        }
    }

    //初始化所有角色的技能AI智能信息
    //在选关的时候需要加载该模块
    public void Init()
    {
        //加载PassiveSkillHandler的数据
        PassiveSkillHandlerManager.Instance.Init ();
    }

    /// <summary>
    /// Returns null for a null host, when the pool yields no handler, or when the entity lookup
    /// fails; only after all three checks pass is the handler bound.
    /// </summary>
    public SkillSelectHandler BindSkills (iCharacterControllerBaseInterface _host)
    {
        if (_host == null)
        {
            return null;
        }

        var _handler = SkillSelectHandler.GetInstance ();
        if (_handler == null)
        {
            return null;
        }

        //查询该实例是否绑定过角色属性数据
        var _hostEntity = GameEntityManager.Get (_host.ID);
        if (_hostEntity == null)
        {
            HayUtil.Debug.LogError ("@[SKILL绑定严重错误][角色属性实例不存在][实例ID: " + _host.ID + " ][角色模板: " + _host.TemplateID + " ][PREFAB: " + _host.Root.name + " ]");
            return null;
        } 

        _handler.BindCharacter (_host);
        return _handler;
    }

    public void UnbindSkills (SkillSelectHandler _handler)
    {
        if (_handler == null)
        {
            return;
        }
        // Unbinding comes before the handler returns to the pool, so a reused handler starts with
        // no character.
        _handler.UnbindCharacter ();
        SkillSelectHandler.Discard (_handler);
    }
}
