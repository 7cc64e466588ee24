/*
 * Holds the inspector-assigned widgets for one opposing hero's card, which the challenge popup
 * fills in colour or grey.
 */
using UnityEngine;

public class ExpeditionHeroTemplateView : MonoBehaviour {

    public BoxCollider BoxCollider;
    public UISprite InfoBg;


    public UITexture HeroIcon;
    public UISprite Job;
    public UISprite Element;
    public UILabel LblName;
    public UILabel LblJinDu;
    public UILabel LblLevel;

    public UISprite Bg1Di;
    public UISprite Bg2Left;
    public UISprite Bg2Right;

    public UISprite Bg2LeftWhite;
    public UISprite Bg2RightWhite;

    /// <summary>
    /// Star icons are filled in array order, one per star, up to their count.
    /// </summary>
    public UISprite[] StarIcons;
    public UISprite StarIconBg;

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
    /// LiveContainer holds the HP slider and is shown for living heroes; FailContainer is shown
    /// instead for defeated ones.
    /// </summary>
    public GameObject LiveContainer;
    public UISlider HpSlider;
    public UILabel LblHpValue;

    public GameObject FailContainer;
}
