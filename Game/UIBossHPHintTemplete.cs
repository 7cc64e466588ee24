/*
 * Adds a round tag to the boss bar. The damp widget's ONHPColorChanged callback and SetHPStyle
 * both pass a zero-based round to _SetRoundTag, which shows the matching X sprite.
 */
using UnityEngine;

public class UIBossHPHintTemplete : HPBuffComponet
{
    protected UISprite _timesTagSprite;

    public override void Init()
    {
        // The cast requires the prefab's damp to be a UIBossHPDampTemplete, else it throws
        // InvalidCastException.
        base.Init();
        ((UIBossHPDampTemplete)_hpDamp).ONHPColorChanged = _SetRoundTag;
        _timesTagSprite = transform.Find("RoundTag/RoundTag").GetComponent<UISprite>();
        //对HP阶段改变的广播进行回调
    }

    public override void SetRoundTag(bool bActive)
    {
        if (_timesTagSprite.gameObject.activeSelf != bActive)
        {
            _timesTagSprite.gameObject.SetActive(bActive);
        }
    }

    /// <summary>
    /// Round 0 selects sprite X1 and round 2 selects X3; with the HP window's switch off, the
    /// sprite is disabled instead.
    /// </summary>
    void _SetRoundTag(int round)
    {
        if (_timesTagSprite != null)
        {
            if (!AllWndInstance.Instance.HPWndWndInstance.ShouldShowHP())
            {
                _timesTagSprite.enabled = false;
                return;
            }
            _timesTagSprite.enabled = true;
            _timesTagSprite.spriteName = string.Format("X{0}", round + 1);
        }
    }

    public override void SetHPStyle(int color)
    {
        base.SetHPStyle(color);
        _SetRoundTag(color);
    }
}
