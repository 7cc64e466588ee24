/*
 * A tab button whose data is a FromationHeroTypeData. Clicking anywhere on the tab's GameObject
 * plays a click sound. It then reports the data's own TabIndex through the BaseTab selection
 * delegate.
 */
using UnityEngine;

public class FormationHeroGroupTab : BaseTab
{
    public FormationHeroGroupTab()
    {

    }
    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(this.gameObject).onClick = _ItemOnSelected;
    }

    public override void AddReference()
    {
        base.AddReference();
    }

    public override void SetSelected(bool bActive)        
    {        
        base.SetSelected(bActive);
    }

    public override void SetData(object data)
    {
        base.SetData(data);
    }

    protected override void _Bind()
    {
        base._Bind();
    }

    /// <summary>
    /// Only valid after SetData was given a FromationHeroTypeData; any other type fails the cast.
    /// </summary>
    protected FromationHeroTypeData _GetData()
    {
        return (FromationHeroTypeData)_data;
    }

    protected virtual void _ItemOnSelected(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // The reported index is TabIndex from the data, not the tab's position in its parent list.
        _ProcessOnSelected(_GetData().TabIndex);
    }
}
