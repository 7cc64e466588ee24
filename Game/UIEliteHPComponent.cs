/*
 * Elite bar variant that picks a small colored HP sprite and an element tag.
 */
using UnityEngine;

public class UIEliteHPComponent : HPBuffComponet
{
    /// <summary>
    /// The sprite is chosen from the stored _colorType set by the int overload: 0 is green, 1 is
    /// blue, and 2 or anything else is red.
    /// </summary>
    public virtual void SetHPStyle(BlockHPColorStyle colorType)
    {
        string assetName = string.Empty;

        switch (_colorType)
        {
            case 0:
                assetName = "hp_green_s";
                break;
            case 1:
                assetName = "hp_blue_s";
                break;
            case 2:
                assetName = "hp_red_s";
                break;
            default:
                assetName = "hp_red_s";
                break;
        }

        _hpDamp.SetHPStyle(assetName);
    }
    /// <summary>
    /// The elite object shows only for types above 0. The type is then clamped to 1..4, so the text
    /// name index runs from 159 to 162.
    /// </summary>
    public override void SetElementType(int type)
    {
        _eliteObj.gameObject.SetActive(type > 0);

        if (type < 1)
            type = 1;
        else if (type > 4)
            type = 4;

        _eliteObj.transform.Find("Tag").GetComponent<UISprite>().spriteName = UICommon.GetTextName(158 + type);
    }
}
