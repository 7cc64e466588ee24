/*
 * Fans one FSM parameter value or one FSM event out to every state-machine controller the
 * character currently holds, so the hero, AI, manual and remote-slave controllers all see the same
 * input whichever of them is driving. Each typed overload of SetCharacterFsmParameterAll hands the
 * same name and value to PMHelper.SetFsmParamter once per controller, skipping any controller that
 * is null. SendCharacterFsmEventAll does the same with PMHelper.SendEvent. ShowBubble is separate
 * and asks the head-bar UI to start a talk bubble for this character.
 */
using UnityEngine;

public abstract partial class iCharacterControllerBaseInterface : iManagedObjectInterface
{
    #region Property FsmController CuckooPlayMaker Interface

    /// <summary>
    /// Null controllers are skipped one at a time, so a character with a single assigned controller
    /// gets one call and one with none gets no call at all. The method keeps no copy of the value,
    /// so a controller assigned afterwards will not receive it.
    /// </summary>
    public void SetCharacterFsmParameterAll(string _FsmParaName, int _Paramter)
    {
        // The order Hero, AI, Manual, RemoteSlave is the same in every overload here and in
        // SendCharacterFsmEventAll.
        if (Hero_FsmController != null)
        {
            PMHelper.SetFsmParamter(Hero_FsmController, _FsmParaName, _Paramter);
        }
        if (AI_FsmController != null)
        {
            PMHelper.SetFsmParamter(AI_FsmController, _FsmParaName, _Paramter);
        }
        if (Manual_FsmController != null)
        {
            PMHelper.SetFsmParamter(Manual_FsmController, _FsmParaName, _Paramter);
        }
        if (RemoteSlave_FsmController != null)
        {
            PMHelper.SetFsmParamter(RemoteSlave_FsmController, _FsmParaName, _Paramter);
        }
    }

    /// <summary>
    /// A call such as SetCharacterFsmParameterAll("Speed", 2.5f) lands here. A double literal like
    /// 2.5 without the f suffix matches no overload, while an int argument picks the int overload
    /// instead of this one.
    /// </summary>
    public void SetCharacterFsmParameterAll(string _FsmParaName, float _Paramter)
    {
        if (Hero_FsmController != null)
        {
            PMHelper.SetFsmParamter(Hero_FsmController, _FsmParaName, _Paramter);
        }
        if (AI_FsmController != null)
        {
            PMHelper.SetFsmParamter(AI_FsmController, _FsmParaName, _Paramter);
        }
        if (Manual_FsmController != null)
        {
            PMHelper.SetFsmParamter(Manual_FsmController, _FsmParaName, _Paramter);
        }
        if (RemoteSlave_FsmController != null)
        {
            PMHelper.SetFsmParamter(RemoteSlave_FsmController, _FsmParaName, _Paramter);
        }
    }

    /// <summary>
    /// A bool argument always resolves here, since no other overload takes bool and bool has no
    /// implicit conversion to the numeric types.
    /// </summary>
    public void SetCharacterFsmParameterAll(string _FsmParaName, bool _Paramter)
    {
        if (Hero_FsmController != null)
        {
            PMHelper.SetFsmParamter(Hero_FsmController, _FsmParaName, _Paramter);
        }
        if (AI_FsmController != null)
        {
            PMHelper.SetFsmParamter(AI_FsmController, _FsmParaName, _Paramter);
        }
        if (Manual_FsmController != null)
        {
            PMHelper.SetFsmParamter(Manual_FsmController, _FsmParaName, _Paramter);
        }
        if (RemoteSlave_FsmController != null)
        {
            PMHelper.SetFsmParamter(RemoteSlave_FsmController, _FsmParaName, _Paramter);
        }
     }

    /// <summary>
    /// A bare null literal cannot be passed without a cast, because the string, GameObject,
    /// Material, Texture and UnityEngine.Object overloads all accept null and string is neither
    /// more nor less specific than the others.
    /// </summary>
    public void SetCharacterFsmParameterAll(string _FsmParaName, string _Paramter)
    {
        if (Hero_FsmController != null)
        {
            PMHelper.SetFsmParamter(Hero_FsmController, _FsmParaName, _Paramter);
        }
        if (AI_FsmController != null)
        {
            PMHelper.SetFsmParamter(AI_FsmController, _FsmParaName, _Paramter);
        }
        if (Manual_FsmController != null)
        {
            PMHelper.SetFsmParamter(Manual_FsmController, _FsmParaName, _Paramter);
        }
        if (RemoteSlave_FsmController != null)
        {
            PMHelper.SetFsmParamter(RemoteSlave_FsmController, _FsmParaName, _Paramter);
        }
    }

    /// <summary>
    /// Unity lets Vector2 and Vector3 convert to each other implicitly, but an argument of either
    /// type matches its own overload exactly, so no conversion happens on the way in.
    /// </summary>
    public void SetCharacterFsmParameterAll(string _FsmParaName, Vector2 _Paramter)
    {
        if (Hero_FsmController != null)
        {
            PMHelper.SetFsmParamter(Hero_FsmController, _FsmParaName, _Paramter);
        }
        if (AI_FsmController != null)
        {
            PMHelper.SetFsmParamter(AI_FsmController, _FsmParaName, _Paramter);
        }
        if (Manual_FsmController != null)
        {
            PMHelper.SetFsmParamter(Manual_FsmController, _FsmParaName, _Paramter);
        }
        if (RemoteSlave_FsmController != null)
        {
            PMHelper.SetFsmParamter(RemoteSlave_FsmController, _FsmParaName, _Paramter);
        }
    }

    public void SetCharacterFsmParameterAll(string _FsmParaName, Vector3 _Paramter)
    {
        if (Hero_FsmController != null)
        {
            PMHelper.SetFsmParamter(Hero_FsmController, _FsmParaName, _Paramter);
        }
        if (AI_FsmController != null)
        {
            PMHelper.SetFsmParamter(AI_FsmController, _FsmParaName, _Paramter);
        }
        if (Manual_FsmController != null)
        {
            PMHelper.SetFsmParamter(Manual_FsmController, _FsmParaName, _Paramter);
        }
        if (RemoteSlave_FsmController != null)
        {
            PMHelper.SetFsmParamter(RemoteSlave_FsmController, _FsmParaName, _Paramter);
        }
    }

    public void SetCharacterFsmParameterAll(string _FsmParaName, Color _Paramter)
    {
        if (Hero_FsmController != null)
        {
            PMHelper.SetFsmParamter(Hero_FsmController, _FsmParaName, _Paramter);
        }
        if (AI_FsmController != null)
        {
            PMHelper.SetFsmParamter(AI_FsmController, _FsmParaName, _Paramter);
        }
        if (Manual_FsmController != null)
        {
            PMHelper.SetFsmParamter(Manual_FsmController, _FsmParaName, _Paramter);
        }
        if (RemoteSlave_FsmController != null)
        {
            PMHelper.SetFsmParamter(RemoteSlave_FsmController, _FsmParaName, _Paramter);
        }
    }

    public void SetCharacterFsmParameterAll(string _FsmParaName, Quaternion _Paramter)
    {
        if (Hero_FsmController != null)
        {
            PMHelper.SetFsmParamter(Hero_FsmController, _FsmParaName, _Paramter);
        }
        if (AI_FsmController != null)
        {
            PMHelper.SetFsmParamter(AI_FsmController, _FsmParaName, _Paramter);
        }
        if (Manual_FsmController != null)
        {
            PMHelper.SetFsmParamter(Manual_FsmController, _FsmParaName, _Paramter);
        }
        if (RemoteSlave_FsmController != null)
        {
            PMHelper.SetFsmParamter(RemoteSlave_FsmController, _FsmParaName, _Paramter);
        }
    }

    /// <summary>
    /// GameObject, Material and Texture arguments bind to their own overloads rather than the
    /// UnityEngine.Object one because C# picks the most derived matching parameter type. An
    /// expression whose static type is UnityEngine.Object still goes to the general overload, even
    /// if it holds a GameObject at run time.
    /// </summary>
    public void SetCharacterFsmParameterAll(string _FsmParaName, GameObject _Paramter)
    {
        if (Hero_FsmController != null)
        {
            PMHelper.SetFsmParamter(Hero_FsmController, _FsmParaName, _Paramter);
        }
        if (AI_FsmController != null)
        {
            PMHelper.SetFsmParamter(AI_FsmController, _FsmParaName, _Paramter);
        }
        if (Manual_FsmController != null)
        {
            PMHelper.SetFsmParamter(Manual_FsmController, _FsmParaName, _Paramter);
        }
        if (RemoteSlave_FsmController != null)
        {
            PMHelper.SetFsmParamter(RemoteSlave_FsmController, _FsmParaName, _Paramter);
        }
    }

    public void SetCharacterFsmParameterAll(string _FsmParaName, Material _Paramter)
    {
        if (Hero_FsmController != null)
        {
            PMHelper.SetFsmParamter(Hero_FsmController, _FsmParaName, _Paramter);
        }
        if (AI_FsmController != null)
        {
            PMHelper.SetFsmParamter(AI_FsmController, _FsmParaName, _Paramter);
        }
        if (Manual_FsmController != null)
        {
            PMHelper.SetFsmParamter(Manual_FsmController, _FsmParaName, _Paramter);
        }
        if (RemoteSlave_FsmController != null)
        {
            PMHelper.SetFsmParamter(RemoteSlave_FsmController, _FsmParaName, _Paramter);
        }
    }

    public void SetCharacterFsmParameterAll(string _FsmParaName, Texture _Paramter)
    {
        if (Hero_FsmController != null)
        {
            PMHelper.SetFsmParamter(Hero_FsmController, _FsmParaName, _Paramter);
        }
        if (AI_FsmController != null)
        {
            PMHelper.SetFsmParamter(AI_FsmController, _FsmParaName, _Paramter);
        }
        if (Manual_FsmController != null)
        {
            PMHelper.SetFsmParamter(Manual_FsmController, _FsmParaName, _Paramter);
        }
        if (RemoteSlave_FsmController != null)
        {
            PMHelper.SetFsmParamter(RemoteSlave_FsmController, _FsmParaName, _Paramter);
        }
    }

    public void SetCharacterFsmParameterAll(string _FsmParaName, Rect _Paramter)
    {
        if (Hero_FsmController != null)
        {
            PMHelper.SetFsmParamter(Hero_FsmController, _FsmParaName, _Paramter);
        }
        if (AI_FsmController != null)
        {
            PMHelper.SetFsmParamter(AI_FsmController, _FsmParaName, _Paramter);
        }
        if (Manual_FsmController != null)
        {
            PMHelper.SetFsmParamter(Manual_FsmController, _FsmParaName, _Paramter);
        }
        if (RemoteSlave_FsmController != null)
        {
            PMHelper.SetFsmParamter(RemoteSlave_FsmController, _FsmParaName, _Paramter);
        }
    }

    /// <summary>
    /// Catch-all for any other UnityEngine.Object subclass that has no dedicated overload above.
    /// </summary>
    public void SetCharacterFsmParameterAll(string _FsmParaName, UnityEngine.Object _Paramter)
    {
        if (Hero_FsmController != null)
        {
            PMHelper.SetFsmParamter(Hero_FsmController, _FsmParaName, _Paramter);
        }
        if (AI_FsmController != null)
        {
            PMHelper.SetFsmParamter(AI_FsmController, _FsmParaName, _Paramter);
        }
        if (Manual_FsmController != null)
        {
            PMHelper.SetFsmParamter(Manual_FsmController, _FsmParaName, _Paramter);
        }
        if (RemoteSlave_FsmController != null)
        {
            PMHelper.SetFsmParamter(RemoteSlave_FsmController, _FsmParaName, _Paramter);
        }
    }

    /// <summary>
    /// Only the event name travels here. When the controllers need a value with the event, set it
    /// first through the matching SetCharacterFsmParameterAll overload. Each non-null controller
    /// then receives the event once, in the same fixed order.
    /// </summary>
    public void SendCharacterFsmEventAll(string _eventName)
    {
        if (null != Hero_FsmController)
        {
            PMHelper.SendEvent(Hero_FsmController, _eventName);
        }
        if (null != AI_FsmController)
        {
            PMHelper.SendEvent(AI_FsmController, _eventName);
        }
        if (null != Manual_FsmController)
        {
            PMHelper.SendEvent(Manual_FsmController, _eventName);
        }
        if (null != RemoteSlave_FsmController)
        {
            PMHelper.SendEvent(RemoteSlave_FsmController, _eventName);
        }
    }

    #endregion Property FsmController CuckooPlayMaker Interface

    /// <summary>
    /// TalkID is forwarded unchanged together with this character's ID. The call reaches the UI
    /// through AllWndInstance.Instance, so that instance, its RolesHeadBarManagerController and
    /// UILogic must already be set when this runs.
    /// </summary>
    public void ShowBubble(int TalkID)
    {
        AllWndInstance.Instance.RolesHeadBarManagerController.UILogic.InitBubble(ID, TalkID);
    }

}
