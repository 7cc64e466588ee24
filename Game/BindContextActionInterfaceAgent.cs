using UnityEngine;
using HutongGames.PlayMaker.Actions;

/// <summary>
/// Sits on a skill, buff or character main controller object. The FSM actions on that object
/// cache the context they found through it; when the pooled object is released, Unbind clears
/// those caches so the object's next user is looked up afresh.
/// </summary>
public class BindContextActionInterfaceAgent : MonoBehaviour
{
    public void Unbind()
    {
        PlayMakerFSM[] fsms = GetComponentsInChildren<PlayMakerFSM>(true);
        for (int i = 0; i < fsms.Length; i++)
        {
            if (fsms[i].Fsm == null) continue;
            foreach (HutongGames.PlayMaker.FsmState state in fsms[i].Fsm.States)
            {
                foreach (HutongGames.PlayMaker.FsmStateAction action in state.Actions)
                {
                    if (action is SkillActionInterface) ((SkillActionInterface)action).UnbindContext();
                    else if (action is BuffActionInterface) ((BuffActionInterface)action).UnbindContext();
                    else if (action is CharacterActionInterface) ((CharacterActionInterface)action).UnbindContext();
                }
            }
        }
    }
}
