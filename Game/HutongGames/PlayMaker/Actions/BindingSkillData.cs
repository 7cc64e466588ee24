/*
 * Three PlayMaker actions read one typed parameter by string key from the buff controller context
 * and write it into an FSM variable: one each for Vector3, Vector2 and int. Each does all its work
 * in OnEnter. It finishes without reading when the key variable is None or its text is null or
 * empty, or when the output variable is None. Otherwise it fetches the context and, only if that
 * is non-null, stores the context's answer for the key, passing ErrorValue as the second argument.
 * Every path ends in Finish, so none of them runs per frame.
 */
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Buff")]
    [Tooltip("")]
    public class GetBindingSkillDataVector3 : BuffActionInterface
    {
        [RequiredField]
        [Tooltip("")]
        public FsmString Key;

        [Tooltip("")]
        public FsmVector3 ErrorValue;

        [RequiredField]
        [ActionSection("返回值")]
        [Tooltip("")]
        public FsmVector3 Value;

        public override void OnEnter()
        {
            if (Key.IsNone)
            {
                base.Finish();
                return;
            }
            if (string.IsNullOrEmpty(Key.Value))
            {
                base.Finish();
                return;
            }
            if (Value.IsNone)
            {
                base.Finish();
                return;
            }

            // A null context leaves Value holding whatever it had before, yet the action still
            // finishes.
            BuffControllerContext context = GetBuffControllerContext();
            if (context != null)
            {
                Value.Value = context.GetBindingSkillDataVector3(Key.Value, ErrorValue.Value);
            }

            base.Finish();
        }
    }

    [ActionCategory("@ARPG_Action_Buff")]
    [Tooltip("")]
    public class GetBindingSkillDataVector2: BuffActionInterface
    {
        [RequiredField]
        [Tooltip("")]
        public FsmString Key;

        [Tooltip("")]
        public FsmVector2 ErrorValue;

        [Tooltip("")]
        [ActionSection("返回值")]
        [RequiredField]
        public FsmVector2 Value;

        public override void OnEnter()
        {
            if (Key.IsNone)
            {
                base.Finish();
                return;
            }
            // An empty key is treated like an unbound one: nothing is read and Value keeps its
            // previous contents.
            if (string.IsNullOrEmpty(Key.Value))
            {
                base.Finish();
                return;
            }
            if (Value.IsNone)
            {
                base.Finish();
                return;
            }

            BuffControllerContext context = GetBuffControllerContext();
            if (context != null)
            {
                Value.Value = context.GetBindingSkillDataVector2(Key.Value, ErrorValue.Value);
            }

            base.Finish();
        }
    }

    /// <summary>
    /// 得到绑定技能的参数
    /// </summary>
    [Tooltip("")]
    [ActionCategory("@ARPG_Action_Buff")]
    public class GetBindingSkillDataInt : BuffActionInterface
    {
        [Tooltip("")]
        [RequiredField]
        public FsmString Key;

        [Tooltip("")]
        public FsmInt ErrorValue;

        [ActionSection("返回值")]
        [RequiredField]
        [Tooltip("")]
        public FsmInt Value;

        public override void OnEnter()
        {
            if (Key.IsNone)
            {
                base.Finish();
                return;
            }
            if (string.IsNullOrEmpty(Key.Value))
            {
                base.Finish();
                return;
            }
            if (Value.IsNone)
            {
                base.Finish();
                return;
            }

            BuffControllerContext context = GetBuffControllerContext();
            if (context != null)
            {
                // Same lookup as the vector actions, differing only in the integer accessor and
                // types.
                Value.Value = context.GetBindingSkillDataInt(Key.Value, ErrorValue.Value);
            }

            base.Finish();
        }
    }
}
