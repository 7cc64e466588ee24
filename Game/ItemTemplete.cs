using UnityEngine;

/// <summary>
/// 图标点击状态
/// </summary>
public enum EItmeTempletteState
{
    Normal,
    Selected,
}

/// <summary>
/// Click state of an icon that UIItemTempleteFactory made with a click callback: each click toggles
/// the icon between Normal and Selected, then hands the icon to the callback.
/// </summary>
public class ItemTemplete : MonoBehaviour
{
    public EItmeTempletteState m_State = EItmeTempletteState.Normal;

    private System.Action<ItemTemplete> _onClick;
    private UICommon.PlaySoundType _soundType;

    /// Sets the callback on go's ItemTemplete, adding the component the first time.
    public static ItemTemplete SetClick(GameObject go, System.Action<ItemTemplete> onClick, UICommon.PlaySoundType soundType)
    {
        ItemTemplete tem = go.GetComponent<ItemTemplete>();
        if (tem == null)
        {
            tem = go.AddComponent<ItemTemplete>();
        }
        tem._onClick = onClick;
        tem._soundType = soundType;
        UIEventListener.Get(go).onClick = tem._OnClick;
        return tem;
    }

    private void _OnClick(GameObject go)
    {
        if (_soundType != UICommon.PlaySoundType.NoEffect)
        {
            SoundManager.Instance.PlayButtonClickSound();
        }
        m_State = m_State == EItmeTempletteState.Selected ? EItmeTempletteState.Normal : EItmeTempletteState.Selected;
        _onClick(this);
    }
}
