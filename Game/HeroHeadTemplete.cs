/*
 * List cell template for hero heads, built on HeroItemTemplete. AddReference hides the amount
 * child and finds the stars, element sprite and level label. _Bind then fills them from the
 * HeroHeadData bound to the cell. Get fetches the template on a game object through the shared
 * factory.
 */
using UnityEngine;

public class HeroHeadTemplete : HeroItemTemplete
{
    public static HeroHeadTemplete Get(GameObject go)
    {
        return UIItemTempleteFactory.GetItemTemplete<HeroHeadTemplete>(go);
    }

    /// <summary>
    /// The cast has no check, so the bound data must be a HeroHeadData.
    /// </summary>
    public HeroHeadData GetHeroHeadData()
    {
        return (HeroHeadData)_data;
    }

    private UIEnitityStarsComponent _stars;
    private UISprite _elementSprite;
    private UILabel _level;

    public override void AddReference()
    {
        base.AddReference();

        base.transform.Find("Amount").gameObject.SetActive(false);
        _stars = base.transform.Find("Stars").GetComponent<UIEnitityStarsComponent>();
        _stars.AddReference();
        _elementSprite = base.transform.Find("Element").GetComponent<UISprite>();
        _level = base.transform.Find("Level").GetComponent<UILabel>();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    /// <summary>
    /// Only hero entries show an element icon, taken from the hero template's definition type;
    /// other types hide it. Stars use the data's rank for heroes and a fixed 7 for other types, and
    /// the level text comes from a format string in the UI text table.
    /// </summary>
    protected override void _Bind()
    {
        base._Bind();

        if (((ItemDataBase)_data).ItemType == ResValueType.RES_VALUE_HERO)
        {
            _elementSprite.spriteName = UICommon.GetHeroClassSprNameByType((HeroStruct.DefinitionTypeEnum)_GetElementType());
        }
        else
        {
            _elementSprite.gameObject.SetActive(false);
        }

        _stars.SetData(((HeroHeadData)_data).Star, ((ItemDataBase)_data).ItemType != ResValueType.RES_VALUE_HERO ? 7 : ((HeroHeadData)_data).rank);
        _level.text = string.Format(ViSealedDB<UITextStruct>.Data(94).Name, ((HeroHeadData)_data).Level);
    }

    private int _GetElementType()
    {
        int type = ((HeroItemData)_data).ItemTemplate;
        HeroStruct data = this._GetHeroStruct(type);
        return data.DefinitionType;
    }
}
