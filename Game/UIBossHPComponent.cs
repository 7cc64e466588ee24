/*
 * Extends the base HP bar for a boss with a round tag, which shows "X" plus the round number plus
 * one. Init connects the damp template's colour-change callback to that tag. Each damage call
 * starts a 0.5-second linear iTween whose per-frame and completion handlers are called by name.
 * The round label follows the HP window's show-HP setting.
 */
using UnityEngine;


public class UIBossHPComponent : BaseHPTemplete
{
    private UISprite _roundTag;
    private UILabel _roundTagLabel;

    public override void Init()
    {
        base.Init();
        _roundTag = transform.Find( "RoundTag/RoundTag" ).GetComponent<UISprite>();
        // _hpDamp must be a UIBossHPDampTemplete, or the cast that follows throws.
        _roundTagLabel = transform.Find("RoundTag/RoundTagLabel").GetComponent<UILabel>();
        ((UIBossHPDampTemplete)_hpDamp).ONHPColorChanged = _SetRoundTag;
    }


    public override void SetDamageHP(int hp)
    {
        base.SetDamageHP(hp);

        _SoothDampStart();
    }

    private void _SoothDampStart()
    {
        // iTween calls "_SoothDampProcess" each frame with a value from 0 to 1, and
        // "_SoothDampEnd" when done. Both names are strings, so renaming those methods breaks the
        // tween.
        iTween.ValueTo(gameObject, iTween.Hash("from", 0f, "to", 1f, "time", .5f, "easetype", iTween.EaseType.linear, "onupdatetarget", gameObject, "onupdate", "_SoothDampProcess", "oncompletetarget", gameObject, "oncomplete", "_SoothDampEnd", "ignoretimescale", false));
    }

    private void _SoothDampProcess( float value )
    {
    }

    private void _SetRoundTag(int round)
    {
        // The round is 0-based in the callback, so round 0 shows "X1".
        _roundTag.spriteName = string.Format("X{0}", round + 1);
        if (_roundTagLabel != null)
        {
            _roundTagLabel.text = string.Format("X{0}", round + 1);
        }
    }

    private void _SoothDampEnd()
    {
        _SoothDampProcess(0f);
    }

    protected override void _SetNameVisible()
    {
        base._SetNameVisible();

        // The round label follows the same ShouldShowHP setting as the base name handling.
        if (!AllWndInstance.Instance.HPWndWndInstance.ShouldShowHP())
        {
            _roundTagLabel.gameObject.SetActive(false);
        }
        else
        {
            _roundTagLabel.gameObject.SetActive(true);
        }
    }
}
