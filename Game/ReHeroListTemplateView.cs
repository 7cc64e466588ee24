/*
 * Holds Unity-serialized references to the widgets of one hero list entry. It has no logic of its
 * own, so other code reads these public fields to fill in and toggle the entry.
 */
using UnityEngine;

public class ReHeroListTemplateView : MonoBehaviour
{
    public BoxCollider BoxCollider;
    public CornerMaskComp CornerMask;
    public GameObject Normal;
    public UITexture HeroIcon;
    public UISprite Job;
    public UISprite Element;
    public UILabel LblName;
    public UILabel LblJinDu;
    public UILabel LblLevel;
    public UILabel LblZiZhi;
    public UISprite spShen;
    public UISprite SpSheng;
    public UISprite spJue;
    public UISprite Bg1Di;
    public UISprite Bg2Left;
    public UISprite Bg2Right;
    public UISprite Bg2LeftWhite;
    public UISprite Bg2RightWhite;
    public GameObject KeZhao;
    /// <summary>
    /// The length of this star sprite array comes from the inspector, not from this class.
    /// </summary>
    public UISprite[] StarIcons;
    public GameObject ItemsContainer;

    public GameObject JinDuContainer;
    public UILabel LblJinDuTittle;
    public UILabel LblJinDuNum;
    public UISlider JinDuBar;

    public UISprite CornerLeft;
    public UISprite CornerRight;
    public UISprite spBottomLeftFrame;
    public UISprite spBottomRightFrame;
    public UISprite spTopLeft;
    public UISprite spTopRight;
    public UISprite spBottomLeft;
    public UISprite spBottomRight;
    public UISprite spBottomZS;
    public UISprite spTopZS;

    /// <summary>
    /// This is a separate root from Normal, and LblTips is the only widget referenced under it.
    /// </summary>
    public GameObject UnNormal;
    public UILabel LblTips;
}
