/*
 * Skill widget for a newly opened skill. After base binding it writes the data's LocalID into the
 * description caption and replaces the name label with _Name.
 */
using UnityEngine;

public class UINewSkillOpenComponent : UISkillBase
{
    private UILabel _descriotionCaption;

    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }


    public override void AddReference()
    {
        base.AddReference();
        // The path must match the prefab child names exactly as spelled.
        _descriotionCaption = transform.Find("Text/DescriotionCaption").GetComponent<UILabel>();
    }

    protected override void _Bind()
    {
        base._Bind();
        _SetCaption();
    }

    protected override void _SetNameLabel()
    {
        // _Name is used as the format string. Plain text passes through unchanged, but any brace
        // in it is read as format syntax.
        string convert = string.Format(_data._Name);
        _NameLabel.text = convert;
    }

    private void _SetCaption()
    {
        _descriotionCaption.text = _data.LocalID;
    }
}
