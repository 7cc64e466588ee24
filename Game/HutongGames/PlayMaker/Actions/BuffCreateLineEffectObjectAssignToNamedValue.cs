/*
 * Creates a line effect object through the buff controller context and, instead of returning it,
 * writes it into a GameObject variable of the owning FSM chosen by name. The name checks and the
 * create call run once in OnEnter, then the action finishes.
 */
using System;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Buff")]
    [Tooltip("创建Effect Object，并自动关联到调用者内部给定名称的GameObject变量上。如果没有对应名称的GameObject，则不进行关联")]
    public class BuffCreateLineEffectObjectAssignToNamedValue : BuffActionInterface
    {
        [RequiredField]
        [Tooltip("Effect Object的prefab名称")]
        public FsmString ObjectName;

        [Tooltip("内部GameObject名称")]
        public FsmString GameObjectName;
        
        public override void OnEnter()
        {
            GameObject gameObject = null;

            // A None, null or empty prefab name ends the action before any object is created.
            if (ObjectName.IsNone)
            {
                Finish();
                return;
            }

            if (ObjectName.Value == null)
            {
                Finish();
                return;
            }

            if (ObjectName.Value == string.Empty)
            {
                Finish();
                return;
            }

            var bccontext = this.GetBuffControllerContext();
            if (bccontext != null)
            {
                gameObject = bccontext.CreateLineEffectObject(ObjectName.Value);
            }

            // Assignment needs a set, non-empty variable name and a created object. If the name is
            // missing, the object is still created but left unassigned.
            if (!GameObjectName.IsNone
                && GameObjectName.Value != null
                && GameObjectName.Value != string.Empty
                && gameObject != null)
            {
                // Fsm.Owner is cast with as, so an owner that is not a PlayMakerFSM reaches the
                // helper as null.
                PMHelper.SetFsmParamter((Fsm.Owner as PlayMakerFSM), GameObjectName.Value, gameObject);
            }
            Finish();
        }
    }
}
