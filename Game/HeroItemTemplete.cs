/*
 * Named list-cell template for heroes. Its color type is the bound HeroItemData's rank, and its
 * other overrides pass through to the base.
 */
using UnityEngine;

public class HeroItemTemplete : UIItemTempleteWithName
{
    public override void AddReference()
    {
        base.AddReference();

    }

    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    protected override int _GetColorType()
    {
       return ((HeroItemData)_data).rank;
    }
}
