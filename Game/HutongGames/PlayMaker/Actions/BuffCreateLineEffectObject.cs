/*
 * Asks the buff controller context to create a line effect object from a prefab name, then stores
 * the returned GameObject in an FSM variable. All work happens once in OnEnter, after which the
 * action finishes.
 */
using System;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Buff")]
    [Tooltip("创建Effect Object，并返回GameObject")]
    public class BuffCreateLineEffectObject : BuffActionInterface
    {
        [Tooltip("Effect Object的prefab名称")]
        [RequiredField]
        public FsmString ObjectName;

        [ActionSection("返回值")]
        [Tooltip("返回值给GameObject.")]
        [RequiredField]
        public FsmGameObject GameObjectRefence;

        public override void OnEnter()
        { 
            GameObject gameObject = null;

            // A None, null or empty prefab name finishes without creating anything and leaves
            // GameObjectRefence unchanged.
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
                // gameObject stays null when no context is found.
                gameObject = bccontext.CreateLineEffectObject(ObjectName.Value);
            }
             
            // The output is only overwritten when an object was created, so a failed create or a
            // missing context keeps the variable's previous value.
            if (!GameObjectRefence.IsNone && gameObject != null)
            {
                GameObjectRefence.Value = gameObject;
            }
            gameObject = null;
            Finish();
        }
    }
}
