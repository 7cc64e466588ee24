/*
 * Keeps a one-to-one binding between character GameObjects and presentation controller GameObjects
 * in two mirrored static maps. PlayShow first tears down any controller already bound to the
 * character and then obtains a controller object from GetControllerInstance. It makes sure that
 * object carries a SkillShowController whose Controller is the PlayMakerFSM named ShowController,
 * activates it and records the pair. DiscardCharacter and DiscardController undo a binding from
 * either side: they shut the script down, deactivate the object, remove both map entries and pass
 * the object to DestoryControllerInstance.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// @[技能表现管理器] - [角色] - [角色] ...
///
/// 表现管理器并不具体管理表现过程,其过程由ShowController负责
/// 
/// </summary>
public class SkillShowModuleManager : iMemoryEventInterface
{
    /// <summary>
    /// Gets the instance.创建表现控制器的单例
    /// </summary>
    /// <value>The instance.</value>
    private static SkillShowModuleManager _mInstance = null;

    public static SkillShowModuleManager Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new SkillShowModuleManager ();
            }

            return _mInstance;
        }
    }

    #region ControllerDescription
    /// <summary>
    /// FSM的名称
    /// </summary>
    public static readonly string SkillShowControllerFsmName = "ShowController";
    /// <summary>
    /// 资源类型1 : ShowController  [技能表现控制器]
    /// </summary>
    public static readonly ResType SkillShowControllerResType = ResType.T_Inner_SkillShowController;
    /// <summary>
    /// 资源类型2 : 技能特效
    /// </summary>
    public static readonly ResType SkillEffectObjectType = ResType.T_SkillEffect;

    #endregion

    /// <summary>
    /// 角色与表现控制器的关系
    /// </summary>
    private static Dictionary<GameObject, GameObject> mCharacterBindControllerDict = new Dictionary<GameObject, GameObject> ();
    /// <summary>
    /// Reverse of mCharacterBindControllerDict; BindShowController writes both together and the
    /// discard methods remove them pairwise, so a controller key here maps back to the character
    /// that holds it.
    /// </summary>
    private static Dictionary<GameObject, GameObject> mControllerBindCharacterDict = new Dictionary<GameObject, GameObject> ();

    /// <summary>
    /// @[表现管理器] 角色技能生成的外部接口
    /// Test function
    /// </summary>
    public void PlayShow (GameObject _bindChatacter, string _showControllerName)
    {
        // Returns before changing anything when the character is null or the name is null or
        // empty; it also stops once the old binding is gone if no controller object is produced.
        if (_bindChatacter == null)
        {
            return;
        }

        if (string.IsNullOrEmpty (_showControllerName))
        {
            return;
        }

        //避免对同一角色添加不同的表现效果,该情况下都是删除旧有效果
        if (mCharacterBindControllerDict.ContainsKey (_bindChatacter))
        {
            // Discarding the old binding frees the character key, which BindShowController
            // requires to be absent before it records the new pair.
            DiscardCharacter (_bindChatacter);
        }

        var _showController = GetControllerInstance (_showControllerName);
        if (_showController == null)
        {
            return;
        }
        SkillShowController _controllerScript = _showController.GetComponent<SkillShowController> ();
        if (_controllerScript == null)
        {
            _controllerScript = _showController.AddComponent<SkillShowController> ();
        }

        if (_controllerScript.Controller == null)
        {
            // There is no break, so when several FSMs carry that name, the last one in component
            // order is kept.
            PlayMakerFSM[] _playMakers = _showController.GetComponents<PlayMakerFSM> ();
            foreach (var p in _playMakers)
            {
                //" FSM名字必须为 ShowController "
                if (SkillShowControllerFsmName == p.FsmName)
                {
                    _controllerScript.Controller = p;
                }
            }
            // Without a matching FSM the method stops here: the controller keeps its current
            // active state and no binding is recorded.
            if (_controllerScript.Controller == null)
            {
                //搜寻控制器失败
                return;
            }
        }
        _controllerScript.BindCharacter = _bindChatacter;
        // Activating the object runs SkillShowController.OnEnable when the script is enabled,
        // which starts its 10 s default discard timer.
        if (!_showController.activeSelf)
        {
            _showController.SetActive (true);
        }
        // If the script was disabled, enabling it here is what starts that timer.
        if (!_controllerScript.enabled)
        {
            _controllerScript.enabled = true;
        }
        if (!_controllerScript.Controller.enabled)
        {
            _controllerScript.Controller.enabled = true;
        }

        //绑定表现控制器和相应角色
        BindShowController (_bindChatacter, _showController);
    }

    /// <summary>
    /// @[角色] [控制器] @[控制器释放程序]
    /// 角色和技能表现控制器是绑定的
    /// 所以只可以从角色开始查询需要处理的技能表现控制器
    /// </summary>
    /// <param name="_character">Character.</param>
    public void DiscardCharacter (GameObject _character)
    {
        // Tears down the controller bound to this character, if any; the forward entry is removed
        // even when the stored controller reference is null.
        if (_character == null)
        {
            return;
        }

        if (mCharacterBindControllerDict.ContainsKey (_character))
        {
            var _showController = mCharacterBindControllerDict [_character];
            if (_showController != null)
            {
                //release relate component for controlelr
                var _controllerScript = _showController.GetComponent<SkillShowController> ();
                if (_controllerScript != null)
                {
                    // ShutDown stops the discard timer before deactivation, so that timer cannot
                    // call DiscardController for a controller already being released here.
                    _controllerScript.ShutDown ();
                }

                if (_showController.activeSelf)
                {
                    _showController.SetActive (false);
                }
                if (mControllerBindCharacterDict.ContainsKey (_showController))
                {
                    //release reverse relate from controller for character
                    mControllerBindCharacterDict.Remove (_showController);
                }
                DestoryControllerInstance (_showController);
            }
            //release forward relate from character to controller
            mCharacterBindControllerDict.Remove (_character);
        }
    }

    /// <summary>
    /// @ [技能表现控制器] [释放管理]
    /// 对某一个特定的角色表现控制器进行删除
    /// 若控制器有取绑定角色,则需要对角色和控制器的绑定关系进行解除
    /// </summary>
    /// <returns></returns>
    public void DiscardController (GameObject _controller)
    {
        // Runs for bound and unbound controllers alike: every non-null controller is shut down and
        // deactivated, and map entries are removed only when a binding exists.
        if (_controller == null)
        {
            return;
        }
        SkillShowController _controllerScript = _controller.GetComponent<SkillShowController> ();
        if (_controllerScript != null)
        {
            _controllerScript.ShutDown ();
        }
        if (_controller.activeSelf)
        {
            _controller.SetActive (false);
        }
        if (mControllerBindCharacterDict.ContainsKey (_controller))
        {
            //控制器有绑定角色
            var _character = mControllerBindCharacterDict [_controller];
            //release reverse relate from controller for character
            mControllerBindCharacterDict.Remove (_controller);

            // The forward entry is removed by the character read from the reverse map, which keeps
            // the two maps mirrored.
            if (mCharacterBindControllerDict.ContainsKey (_character))
            {
                //release forwared relate from character to controller
                mCharacterBindControllerDict.Remove (_character);
            }
        }

        DestoryControllerInstance (_controller);
    }

    #region 创建和删除表现控制器 : 控制器实例的来源必须明确

    /// <summary>
    /// @[管理器] @[实例生成]
    /// 生成或从资源保持器查询一个控制器
    /// </summary>
    private static GameObject GetControllerInstance (string _controllerName)
    {
        if (string.IsNullOrEmpty (_controllerName))
        {
            return null;
        }

        return null;
    }

    private static void DestoryControllerInstance (GameObject _controller)
    {
        if (_controller == null)
        {
            return;
        }
    }

    #endregion

    /// <summary>
    /// @[表现管理器] 绑定操作
    /// 角色->表现控制器
    /// 表现控制器->角色
    /// </summary>
    static private void BindShowController (GameObject _bindChatacter, GameObject _controller)
    {
        // Records nothing when either side is already bound, so no existing pair is overwritten;
        // PlayShow clears only the character side, so a controller still bound to another
        // character leaves the new character unbound.
        if (_bindChatacter == null || _controller == null)
        {
            return;
        }

        //绑定存在 则不执行操作
        //若不存在则在新添加绑定关系
        if (mCharacterBindControllerDict.ContainsKey (_bindChatacter) ||
                mControllerBindCharacterDict.ContainsKey (_controller))
        {
            return;
        }

        mCharacterBindControllerDict.Add (_bindChatacter, _controller);
        mControllerBindCharacterDict.Add (_controller, _bindChatacter);
    }

    public void Init ()
    {
    }
}
