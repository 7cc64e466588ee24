/*
 * NGUI alpha tween that carries a lookup name and an on/off switch.
 */
using UnityEngine;

public class HayBattleSenceEffect : TweenAlpha
{
    public string m_strEffectName = "SenceEffect1";

    public string GetEffectName() { return m_strEffectName; }

    public void SetEnable(bool bIsEnble) { this.enabled = bIsEnble; }
}
