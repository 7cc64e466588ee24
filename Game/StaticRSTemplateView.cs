/*
 * Unity component whose public fields hold references to labels, sprites, a button object and an
 * item container; it has no logic of its own.
 */
using UnityEngine;

public class StaticRSTemplateView : MonoBehaviour
{
    public UILabel LblName;

    public UILabel LblDesc;

    public UILabel LblProgress;

    public UISprite State;

    public GameObject GetBtn;

    public UISprite GetBtnSprite;

    public UILabel LblGetBtn;

    public GameObject ItemContainer;

    public UISprite Background;
}
