/*
 * List cell template for item heads. AddReference finds and prepares the star component. _Bind
 * passes the star count with a rank of 7 for master equipment and the data's own rank otherwise,
 * then picks the gray or normal atlas from the data's grey flag.
 */
using UnityEngine;

public class ItemHeadTemplete : HeroItemTemplete
{
    public static ItemHeadTemplete Get(GameObject go)
    {
        return UIItemTempleteFactory.GetItemTemplete<ItemHeadTemplete>(go);
    }

    private UIEnitityStarsComponent _stars;

    public override void AddReference()
    {
        base.AddReference();

        _stars = base.transform.Find("Stars").GetComponent<UIEnitityStarsComponent>();
        _stars.AddReference();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    protected override void _Bind()
    {
        base._Bind();

        _stars.SetData(((HeroHeadData)_data).Star, ((ItemDataBase)_data).ItemType == ResValueType.RES_VALUE_MASTER_EQUIP ? 7 : ((HeroHeadData)_data).rank);
        _stars.SetStarGray(
            (_data as ItemHeadData).grey ? 
            commonGreyAtlas : 
            commonAtlas
            );
    }

    public ItemHeadData GetItemHeadData()
    {
        return (ItemHeadData)_data;
    }
}
