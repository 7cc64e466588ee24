/*
 * Animates a character's Scale toward its BattleEntityScale at a fixed rate, then disables itself.
 * StartBuffScaleEffect captures the start value and duration and enables the component. Update
 * interpolates each frame and snaps to the target when the time runs out.
 */
using UnityEngine;
using System;

public class CharacterScaleEffectController : iAgentBaseInterface
{
    /// <summary>
    /// Scale units per second, equal to 2. Going from scale 1 to 2 takes |2 - 1| / 2 = 0.5 s.
    /// </summary>
    public static readonly float BattleEntityScaleEffectSpeed = 0.5f * 4f;

    [System.NonSerialized]
    [HideInInspector]
    float BattleEntityEffectFadeTime = int.MaxValue;
    [System.NonSerialized]
    [HideInInspector]
    float BattleEntityEffectTotalFadeTime = int.MaxValue;
    [System.NonSerialized]
    [HideInInspector]
    float BattleEntityEffectStartScaleFactor = int.MaxValue;

    /// <summary>
    /// Disables itself instead of starting when there is no owner or the two scales already match
    /// approximately.
    /// </summary>
    public void StartBuffScaleEffect()
    {
        if (Owner == null)
        {
            //@ auto remove self.
            enabled = false;
            return;
        }

        //@ using approximate.
        if (Mathf.Approximately(Owner.BattleEntityScale, Owner.Scale))
        {
            //@ auto remove self.
            enabled = false;
            return;
        }

        BattleEntityEffectStartScaleFactor = Owner.Scale;
        BattleEntityEffectTotalFadeTime = Mathf.Abs(Owner.BattleEntityScale - BattleEntityEffectStartScaleFactor) / BattleEntityScaleEffectSpeed;
        BattleEntityEffectFadeTime = BattleEntityEffectTotalFadeTime;

        if (!enabled)
        {
            enabled = true;
        }
    }

    void Update()
    {
        if (Owner == null)
        {
            //@ auto remove self.
            enabled = false;
            return;
        }

        //@ using approximate.
        if (Mathf.Approximately(Owner.BattleEntityScale, Owner.Scale))
        {
            //@ auto remove self.
            enabled = false;
            return;
        }
        // The ratio is taken before this frame's time is subtracted. With 0.5 s total and 0.25 s
        // left, it is 0.5.
        float ratio = 1f - BattleEntityEffectFadeTime / BattleEntityEffectTotalFadeTime;

        BattleEntityEffectFadeTime -= Time.smoothDeltaTime;

        // On expiry, the target scale is assigned exactly rather than lerped.
        if (BattleEntityEffectFadeTime <= 0f)
        {
            Owner.Scale = Owner.BattleEntityScale;
            //@ effect finished, stop effect process.
            enabled     = false;
            return;
        }

        ratio = Mathf.Clamp(ratio, 0f, 1f);
        float value = Mathf.Lerp(BattleEntityEffectStartScaleFactor, Owner.BattleEntityScale, ratio);
        
        //@ mixed process.
        Owner.Scale = value;
        //@ reset move speed.
        if (Owner.IsMove && Owner.AnimationModuleAgent != null)
        {
            Owner.AnimationModuleAgent.ResetMoveSpeed();
        }

    }
}
