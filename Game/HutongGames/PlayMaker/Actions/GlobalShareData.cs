/*
 * Buff actions that query, write and delete key-based global share data through the buff
 * controller context, one action per operation and value type (bool, int, Vector2, Vector3,
 * string). Each fetches the context in OnEnter and caches it in _context. Query and set actions
 * keep running when everyFrame is true, repeating the same call in OnUpdate against the cached
 * context. Delete actions finish after their single call on every path. An empty key finishes any
 * of them before the context is fetched.
 */
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// 查询Bool值
    /// </summary>
    [Tooltip("")]
    [ActionCategory("@ARPG_Action_Buff")]
    public class BuffQueryGlobalShareDataBool : BuffActionInterface
    {
        [Tooltip("")]
        [RequiredField]
        public FsmString Key;

        /// <summary>
        /// Passed as the second argument of every query; it is not checked for None.
        /// </summary>
        [Tooltip("")]
        public FsmBool DefaultValue;

        [ActionSection("返回值")]
        [Tooltip("")]
        [RequiredField]
        public FsmBool Value;

        /// <summary>
        /// When true, the action does not finish in OnEnter, so PlayMaker keeps calling OnUpdate
        /// each frame and Value is re-queried until the state exits.
        /// </summary>
        public bool everyFrame;

        /// <summary>
        /// Cached by OnEnter for OnUpdate, and reset to null first so that re-entering the state
        /// never reuses a context from an earlier visit.
        /// </summary>
        BuffControllerContext _context = null;

        public override void OnEnter()
        {
            _context = null;
            // Only null or empty text is rejected here; an unbound Key is not tested separately,
            // unlike the binding-skill actions.
            if (string.IsNullOrEmpty(Key.Value))
            {
                base.Finish();
                return;
            }

            _context = GetBuffControllerContext();
            if (_context != null)
            {
                Value.Value = _context.QueryGlobalShareDataBool(Key.Value, DefaultValue.Value);
            }

            if (!everyFrame)
            {
                base.Finish();
            }
        }

        /// <summary>
        /// Repeats the OnEnter query with the current Key and DefaultValue, so changes made to
        /// either by other actions take effect on the next frame.
        /// </summary>
        public override void OnUpdate()
        {
            if (_context != null)
            {
                Value.Value = _context.QueryGlobalShareDataBool(Key.Value, DefaultValue.Value);
            }
        }
    }

    /// <summary>
    /// 查询Int值
    /// </summary>
    [Tooltip("")]
    [ActionCategory("@ARPG_Action_Buff")]
    public class BuffQueryGlobalShareDataInt : BuffActionInterface
    {
        /// <summary>
        /// Any non-empty text is sent to the context together with DefaultValue.
        /// </summary>
        [Tooltip("")]
        [RequiredField]
        public FsmString Key;

        [Tooltip("")]
        public FsmInt DefaultValue;

        [ActionSection("返回值")]
        [Tooltip("")]
        [RequiredField]
        public FsmInt Value;

        /// <summary>
        /// Same per-frame behaviour as the bool query: false finishes after the single read in
        /// OnEnter.
        /// </summary>
        public bool everyFrame;

        BuffControllerContext _context = null;

        public override void OnEnter()
        {
            _context = null;
            if (string.IsNullOrEmpty(Key.Value))
            {
                base.Finish();
                return;
            }

            _context = GetBuffControllerContext();
            if (_context != null)
            {
                // The int read mirrors the bool query; only the accessor and the value type
                // differ.
                Value.Value = _context.QueryGlobalShareDataInt(Key.Value, DefaultValue.Value);
            }

            if (!everyFrame)
            {
                base.Finish();
            }
        }

        /// <summary>
        /// Runs only while the action is unfinished, which requires everyFrame and a non-empty key
        /// at entry.
        /// </summary>
        public override void OnUpdate()
        {
            if (_context != null)
            {
                Value.Value = _context.QueryGlobalShareDataInt(Key.Value, DefaultValue.Value);
            }
        }
    }

    /// <summary>
    /// 查询Vector2值
    /// </summary>
    [Tooltip("")]
    [ActionCategory("@ARPG_Action_Buff")]
    public class BuffQueryGlobalShareDataVector2 : BuffActionInterface
    {
        [Tooltip("")]
        [RequiredField]
        public FsmString Key;

        [Tooltip("")]
        public FsmVector2 DefaultValue;

        [Tooltip("")]
        [ActionSection("返回值")]
        [RequiredField]
        public FsmVector2 Value;

        public bool everyFrame;

        BuffControllerContext _context = null;

        public override void OnEnter()
        {
            // Cleared before the key check so an empty key leaves no cached context behind.
            _context = null;
            if (string.IsNullOrEmpty(Key.Value))
            {
                base.Finish();
                return;
            }

            _context = GetBuffControllerContext();
            if (_context != null)
            {
                // Vector2 query; DefaultValue is forwarded even when unbound.
                Value.Value = _context.QueryGlobalShareDataVector2(Key.Value, DefaultValue.Value);
            }

            if (!everyFrame)
            {
                base.Finish();
            }
        }

        /// <summary>
        /// Re-queries every frame; a null cached context makes this a no-op.
        /// </summary>
        public override void OnUpdate()
        {
            if (_context != null)
            {
                Value.Value = _context.QueryGlobalShareDataVector2(Key.Value, DefaultValue.Value);
            }
        }
    }

    /// <summary>
    /// 查询Vector3值
    /// </summary>
    [Tooltip("")]
    [ActionCategory("@ARPG_Action_Buff")]
    public class BuffQueryGlobalShareDataVector3 : BuffActionInterface
    {
        [Tooltip("")]
        [RequiredField]
        public FsmString Key;

        /// <summary>
        /// Fallback Vector3 for the query, forwarded unchecked.
        /// </summary>
        [Tooltip("")]
        public FsmVector3 DefaultValue;

        [ActionSection("返回值")]
        [Tooltip("")]
        [RequiredField]
        public FsmVector3 Value;

        public bool everyFrame;

        BuffControllerContext _context = null;

        public override void OnEnter()
        {
            _context = null;
            if (string.IsNullOrEmpty(Key.Value))
            {
                base.Finish();
                return;
            }

            _context = GetBuffControllerContext();
            if (_context != null)
            {
                // The result overwrites Value on every call, including this one, so the variable's
                // earlier contents are lost once a context exists.
                Value.Value = _context.QueryGlobalShareDataVector3(Key.Value, DefaultValue.Value);
            }

            if (!everyFrame)
            {
                base.Finish();
            }
        }

        /// <summary>
        /// Same frame loop as the other queries, using the Vector3 accessor.
        /// </summary>
        public override void OnUpdate()
        {
            if (_context != null)
            {
                Value.Value = _context.QueryGlobalShareDataVector3(Key.Value, DefaultValue.Value);
            }
        }
    }

    /// <summary>
    /// 查询String值
    /// </summary>
    [Tooltip("")]
    [ActionCategory("@ARPG_Action_Buff")]
    public class BuffQueryGlobalShareDataString : BuffActionInterface
    {
        [Tooltip("")]
        [RequiredField]
        public FsmString Key;

        /// <summary>
        /// Fallback handed to the string query; its stored text is used even if the variable is
        /// unbound.
        /// </summary>
        [Tooltip("")]
        public FsmString DefaultValue;

        [ActionSection("返回值")]
        [Tooltip("")]
        [RequiredField]
        public FsmString Value;

        public bool everyFrame;

        BuffControllerContext _context = null;

        public override void OnEnter()
        {
            // Reset on every entry so the null check in OnUpdate reflects only this visit's
            // lookup.
            _context = null;
            if (string.IsNullOrEmpty(Key.Value))
            {
                base.Finish();
                return;
            }

            _context = GetBuffControllerContext();
            if (_context != null)
            {
                // The result replaces Value even if it is null or empty text.
                Value.Value = _context.QueryGlobalShareDataString(Key.Value, DefaultValue.Value);
            }

            if (!everyFrame)
            {
                base.Finish();
            }
        }

        /// <summary>
        /// Keeps Value in step with the stored string while everyFrame holds the action open.
        /// </summary>
        public override void OnUpdate()
        {
            if (_context != null)
            {
                Value.Value = _context.QueryGlobalShareDataString(Key.Value, DefaultValue.Value);
            }
        }
    }

    /// <summary>
    /// 设置Bool值
    /// </summary>
    [Tooltip("")]
    [ActionCategory("@ARPG_Action_Buff")]
    public class BuffSetGlobalShareDataBool : BuffActionInterface
    {
        /// <summary>
        /// Read afresh on every write, so OnUpdate follows changes to the bound string.
        /// </summary>
        [Tooltip("")]
        [RequiredField]
        public FsmString Key;

        [RequiredField]
        [Tooltip("")]
        public FsmBool Value;

        /// <summary>
        /// A plain bool forwarded as the third argument of every write; since it is not an FSM
        /// variable, it is fixed in the action's settings.
        /// </summary>
        public bool KeepAlive;

        /// <summary>
        /// When true, the write is repeated in OnUpdate every frame, so the entry is rewritten with
        /// the variable's current value until the state exits.
        /// </summary>
        public bool everyFrame;

        BuffControllerContext _context = null;

        public override void OnEnter()
        {
            _context = null;
            // An empty key finishes before any context lookup, so nothing is written even with
            // everyFrame set.
            if (string.IsNullOrEmpty(Key.Value))
            {
                base.Finish();
                return;
            }

            _context = GetBuffControllerContext();
            if (_context != null)
            {
                // This write happens in OnEnter regardless of everyFrame, so even a one-shot
                // action performs exactly one write.
                _context.SetGlobalShareDataBool(Key.Value, Value.Value, KeepAlive);
            }

            if (!everyFrame)
            {
                base.Finish();
            }
        }

        /// <summary>
        /// Rewrites with the current Value, so changes to the bound variable propagate each frame.
        /// </summary>
        public override void OnUpdate()
        {
            if (_context != null)
            {
                _context.SetGlobalShareDataBool(Key.Value, Value.Value, KeepAlive);
            }
        }
    }

    /// <summary>
    /// 设置Int值
    /// </summary>
    [Tooltip("")]
    [ActionCategory("@ARPG_Action_Buff")]
    public class BuffSetGlobalShareDataInt : BuffActionInterface
    {
        [RequiredField]
        [Tooltip("")]
        public FsmString Key;

        [RequiredField]
        [Tooltip("")]
        public FsmInt Value;

        public bool KeepAlive;

        /// <summary>
        /// True keeps the int write repeating in OnUpdate instead of finishing after OnEnter.
        /// </summary>
        public bool everyFrame;

        BuffControllerContext _context = null;

        public override void OnEnter()
        {
            _context = null;
            if (string.IsNullOrEmpty(Key.Value))
            {
                base.Finish();
                return;
            }

            // The context is fetched once here and reused by OnUpdate for the rest of this state
            // visit.
            _context = GetBuffControllerContext();
            if (_context != null)
            {
                _context.SetGlobalShareDataInt(Key.Value, Value.Value, KeepAlive);
            }

            if (!everyFrame)
            {
                base.Finish();
            }
        }


        /// <summary>
        /// Identical loop to the bool setter, using the int accessor.
        /// </summary>
        public override void OnUpdate()
        {
            if (_context != null)
            {
                _context.SetGlobalShareDataInt(Key.Value, Value.Value, KeepAlive);
            }
        }
    }

    /// <summary>
    /// 设置Vector2值
    /// </summary>
    [Tooltip("")]
    [ActionCategory("@ARPG_Action_Buff")]
    public class BuffSetGlobalShareDataVector2 : BuffActionInterface
    {
        [RequiredField]
        [Tooltip("")]
        public FsmString Key;

        [RequiredField]
        [Tooltip("")]
        public FsmVector2 Value;

        /// <summary>
        /// Forwarded with every Vector2 write, including the repeated ones.
        /// </summary>
        public bool KeepAlive;

        public bool everyFrame;

        BuffControllerContext _context = null;

        public override void OnEnter()
        {
            _context = null;
            if (string.IsNullOrEmpty(Key.Value))
            {
                base.Finish();
                return;
            }

            _context = GetBuffControllerContext();
            if (_context != null)
            {
                // Value.Value is read fresh on each call rather than captured at entry.
                _context.SetGlobalShareDataVector2(Key.Value, Value.Value, KeepAlive);
            }

            if (!everyFrame)
            {
                base.Finish();
            }
        }

        public override void OnUpdate()
        {
            if (_context != null)
            {
                // Same rewrite as in OnEnter, using the cached context.
                _context.SetGlobalShareDataVector2(Key.Value, Value.Value, KeepAlive);
            }
        }
    }

    /// <summary>
    /// 设置Vector3值
    /// </summary>
    [Tooltip("")]
    [ActionCategory("@ARPG_Action_Buff")]
    public class BuffSetGlobalShareDataVector3 : BuffActionInterface
    {
        [RequiredField]
        [Tooltip("")]
        public FsmString Key;

        [Tooltip("")]
        [RequiredField]
        public FsmVector3 Value;

        public bool KeepAlive;

        public bool everyFrame;

        BuffControllerContext _context = null;

        public override void OnEnter()
        {
            _context = null;
            if (string.IsNullOrEmpty(Key.Value))
            {
                base.Finish();
                return;
            }

            _context = GetBuffControllerContext();
            if (_context != null)
            {
                _context.SetGlobalShareDataVector3(Key.Value, Value.Value, KeepAlive);
            }

            if (!everyFrame)
            {
                base.Finish();
            }
        }

        /// <summary>
        /// Per-frame rewrite of the Vector3 entry; it stops once the state exits and the action is
        /// no longer updated.
        /// </summary>
        public override void OnUpdate()
        {
            if (_context != null)
            {
                _context.SetGlobalShareDataVector3(Key.Value, Value.Value, KeepAlive);
            }
        }
    }

    /// <summary>
    /// 设置String值
    /// </summary>
    [Tooltip("")]
    [ActionCategory("@ARPG_Action_Buff")]
    public class BuffSetGlobalShareDataString : BuffActionInterface
    {
        [RequiredField]
        [Tooltip("")]
        public FsmString Key;

        [RequiredField]
        [Tooltip("")]
        public FsmString Value;

        /// <summary>
        /// Forwarded with each string write, the repeated ones included.
        /// </summary>
        public bool KeepAlive;

        public bool everyFrame;

        BuffControllerContext _context = null;

        public override void OnEnter()
        {
            _context = null;
            if (string.IsNullOrEmpty(Key.Value))
            {
                base.Finish();
                return;
            }

            _context = GetBuffControllerContext();
            if (_context != null)
            {
                // The string value is forwarded without a null or empty check; only the key is
                // validated.
                _context.SetGlobalShareDataString(Key.Value, Value.Value, KeepAlive);
            }

            if (!everyFrame)
            {
                base.Finish();
            }
        }

        /// <summary>
        /// Repeats the string write each frame while everyFrame keeps the action open.
        /// </summary>
        public override void OnUpdate()
        {
            if (_context != null)
            {
                _context.SetGlobalShareDataString(Key.Value, Value.Value, KeepAlive);
            }
        }
    }

    /// <summary>
    /// 删除Bool值
    /// </summary>
    [ActionCategory("@ARPG_Action_Buff")]
    [Tooltip("")]
    public class BuffDeleteGlobalShareDataBool : BuffActionInterface
    {
        /// <summary>
        /// Names the bool entry to remove; empty text ends the action immediately.
        /// </summary>
        [RequiredField]
        [Tooltip("")]
        public FsmString Key;
        
        BuffControllerContext _context = null;
        public override void OnEnter()
        {
            _context = null;
            if (string.IsNullOrEmpty(Key.Value))
            {
                base.Finish();
                return;
            }

            _context = GetBuffControllerContext();
            if (_context != null)
            {
                // Deletes are one-shot: Finish follows on both the empty-key path and the normal
                // path, and there is no everyFrame option.
                _context.DelGlobalShareDataBool(Key.Value);
            }
            // Finish runs whether or not a context was found, so a missing context silently skips
            // the delete.
            base.Finish();
        }
    }

    /// <summary>
    /// 删除Int值
    /// </summary>
    [ActionCategory("@ARPG_Action_Buff")]
    [Tooltip("")]
    public class BuffDeleteGlobalShareDataInt : BuffActionInterface
    {
        [RequiredField]
        [Tooltip("")]
        public FsmString Key;

        BuffControllerContext _context = null;
        public override void OnEnter()
        {
            _context = null;
            if (string.IsNullOrEmpty(Key.Value))
            {
                base.Finish();
                return;
            }

            _context = GetBuffControllerContext();
            if (_context != null)
            {
                // Mirrors the bool delete, calling the int variant.
                _context.DelGlobalShareDataInt(Key.Value);
            }
            base.Finish();
        }
    }

    /// <summary>
    /// 删除Vector2值
    /// </summary>
    [ActionCategory("@ARPG_Action_Buff")]
    [Tooltip("")]
    public class BuffDeleteGlobalShareDataVector2 : BuffActionInterface
    {
        [Tooltip("")]
        [RequiredField]
        public FsmString Key;

        BuffControllerContext _context = null;
        public override void OnEnter()
        {
            _context = null;
            if (string.IsNullOrEmpty(Key.Value))
            {
                base.Finish();
                return;
            }

            _context = GetBuffControllerContext();
            if (_context != null)
            {
                // Mirrors the bool delete, calling the Vector2 variant.
                _context.DelGlobalShareDataVector2(Key.Value);
            }
            base.Finish();
        }
    }

    /// <summary>
    /// 删除Vector3值
    /// </summary>
    [Tooltip("")]
    [ActionCategory("@ARPG_Action_Buff")]
    public class BuffDeleteGlobalShareDataVector3 : BuffActionInterface
    {
        [RequiredField]
        [Tooltip("")]
        public FsmString Key;

        BuffControllerContext _context = null;
        public override void OnEnter()
        {
            _context = null;
            if (string.IsNullOrEmpty(Key.Value))
            {
                base.Finish();
                return;
            }

            _context = GetBuffControllerContext();
            if (_context != null)
            {
                // Vector3 variant of the same one-shot delete.
                _context.DelGlobalShareDataVector3(Key.Value);
            }
            base.Finish();
        }
    }

    /// <summary>
    /// 删除String值
    /// </summary>
    [Tooltip("")]
    [ActionCategory("@ARPG_Action_Buff")]
    public class BuffDeleteGlobalShareDataString : BuffActionInterface
    {
        [Tooltip("")]
        [RequiredField]
        public FsmString Key;

        BuffControllerContext _context = null;
        public override void OnEnter()
        {
            _context = null;
            if (string.IsNullOrEmpty(Key.Value))
            {
                base.Finish();
                return;
            }

            _context = GetBuffControllerContext();
            if (_context != null)
            {
                // String variant; like the others, it never checks Key.IsNone, only the key's
                // text.
                _context.DelGlobalShareDataString(Key.Value);
            }
            base.Finish();
        }
    }
}
