/*
 * Four actions write a value under a string key into the buff share data through static
 * BuffControllerContext methods, one each for Vector3, Vector2, int and string. They derive from
 * FsmStateAction rather than BuffActionInterface, so no per-buff context is fetched. Each writes
 * once in OnEnter and then finishes. An unbound or empty key, or an unbound value variable, ends
 * the action without writing.
 */
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// 设置至顶端节点变量
    /// </summary>
    [ActionCategory("@ARPG_Action_Buff")]
    [Tooltip("")]
    public class SetBuffShareDataVector3 : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        public FsmString Key;
        [Tooltip("")]
        [RequiredField]
        public FsmVector3 Value;

        public override void OnEnter()
        {
            // The key checks and the Value check are separate early exits; any one of them
            // finishes the action with nothing written.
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

            // Copies the components into a new Vector3 before the static call.
            Vector3 vec = Value.Value;
            Vector3 val = new Vector3(vec.x, vec.y, vec.z);

            BuffControllerContext.SetBuffShareDataVector3(Key.Value, val);

            base.Finish();
        }
    }

    /// <summary>
    /// 设置至顶端节点变量
    /// </summary>
    [ActionCategory("@ARPG_Action_Buff")]
    [Tooltip("")]
    public class SetBuffShareDataVector2 : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        public FsmString Key;
        [Tooltip("")]
        [RequiredField]
        public FsmVector2 Value;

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

            // The Vector2 is rebuilt from x and y, the same way the Vector3 setter rebuilds its
            // three components.
            Vector2 vec = Value.Value;
            Vector2 val = new Vector2(vec.x, vec.y);

            BuffControllerContext.SetBuffShareDataVector2(Key.Value, val);

            base.Finish();
        }
    }

    /// <summary>
    /// 设置
    /// </summary>
    [ActionCategory("@ARPG_Action_Buff")]
    [Tooltip("")]
    public class SetBuffShareDataInt : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        public FsmString Key;
        /// <summary>
        /// Must be bound: an int variable marked None stops the action before the write.
        /// </summary>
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

            // Unlike the vector setters, the int is passed straight from the variable without an
            // intermediate copy.
            BuffControllerContext.SetBuffShareDataInt(Key.Value, Value.Value);

            base.Finish();
        }
    }

    [ActionCategory("@ARPG_Action_Buff")]
    [Tooltip("")]
    public class SetBuffShareDataString : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        public FsmString Key;
        /// <summary>
        /// Only IsNone is tested, so a bound variable holding null or empty text is still written
        /// under the key.
        /// </summary>
        [Tooltip("")]
        [RequiredField]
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

            BuffControllerContext.SetBuffShareDataString(Key.Value, Value.Value);

            base.Finish();
        }
    }
}
