/*
 * Pairs an action that spawns a cutscene effect by prefab name through MovieControllerModule with
 * one that destroys such an effect after an optional delay. The creator stores the returned
 * GameObject in GameObjectRefence, so a later DestoryMovieEffectObject in the FSM can be pointed
 * at it. Both act in OnEnter and finish in the same frame.
 */
using UnityEngine;
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Movie")]
    [Tooltip("")]
    public class CreateMovieEffectObject : FsmStateActionStringValueFilterBase
    {
        [RequiredField]
        [Tooltip("Effect Object的prefab名称")]
        public FsmString ObjectName;
        [RequiredField]
        [ActionSection("返回值")]
        [Tooltip("返回值给GameObject.")]
        public FsmGameObject GameObjectRefence;

        public override void OnEnter()
        {
            //如果输入ObjectName为none
            if (ObjectName.IsNone)
            {
                Finish();
                return;
            }
            //如果输入ObjectName无效
            if (ObjectName.Value == null)
            {
                Finish();
                return;
            }
            // None, null and empty names all end the action early and leave GameObjectRefence
            // unchanged.
            if (ObjectName.Value == string.Empty)
            {
                Finish();
                return;
            }

            GameObjectRefence.Value = MovieControllerModule.CreateMovieEffectObject(ObjectName.Value);

            Finish();
        }

    }

    [ActionCategory("@ARPG_Movie")]
    [Tooltip("")]
    public class DestoryMovieEffectObject : FsmStateAction
    {
        [RequiredField]
        [Tooltip("Effect Object")]
        public FsmGameObject EffectObject;
        [Tooltip("延迟多少时间销毁，单位<秒>")]
        public FsmFloat DelayTime;
        public override void OnEnter()
        {
            //如果输入EffectObject为none
            if (EffectObject.IsNone)
            {
                Finish();
                return;
            }
            //如果输入EffectObject无效
            if (EffectObject.Value == null)
            {
                Finish();
                return;
            }

            // Finishes whatever the module returns; DelayTime.Value is handed over as seconds.
            if(!MovieControllerModule.DestroyMovieEffectObject(EffectObject.Value, DelayTime.Value))
            {
                
            }

            Finish();
        }

    }
}
