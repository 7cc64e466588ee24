/*
 * Two actions read a shared buff value, int or string, by key into an FSM variable. Unlike the
 * other buff actions, they derive from FsmStateAction and call static methods on
 * BuffControllerContext, so they need no buff controller context instance. Each validates the key
 * and the output variable, performs one lookup in OnEnter and finishes.
 */
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// 获取int
    /// </summary>
    [ActionCategory("@ARPG_Action_Buff")]
    [Tooltip("")]
    public class GetBuffShareDataInt : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        public FsmString Key;
        [Tooltip("")]
        public FsmInt ErrorValue;

        [ActionSection("返回值")]
        [Tooltip("")]
        [RequiredField]
        public FsmInt Value;

        public override void OnEnter()
        {
            if (Key.IsNone)
            {
                base.Finish();
                return;
            }
            // A None, null or empty key, or an unbound output, finishes without a lookup and
            // leaves Value unchanged.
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

            Value.Value = BuffControllerContext.GetBuffShareDataInt(Key.Value, ErrorValue.Value);

            base.Finish();
        }

    }


    /// <summary>
    /// 获取String
    /// </summary>
    [ActionCategory("@ARPG_Action_Buff")]
    [Tooltip("")]
    public class GetBuffShareDataString : FsmStateAction
    {
        [Tooltip("")]
        [RequiredField]
        public FsmString Key;
        [Tooltip("")]
        public FsmString ErrorValue;

        [RequiredField]
        [Tooltip("")]
        [ActionSection("返回值")]
        public FsmString Value;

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

            // ErrorValue is passed without an IsNone check, so its stored value is used even when
            // unbound.
            Value.Value = BuffControllerContext.GetBuffShareDataString(Key.Value, ErrorValue.Value);

            base.Finish();
        }

    }
}
