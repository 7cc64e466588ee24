/*
 * Holds the widgets of one reward slot, which UIShowRewardComponent toggles and fills.
 */
using UnityEngine;

public class ShowRewardTemplateView : MonoBehaviour
{
    public BoxCollider BoxCollider;
    public UISprite NewIcon;
    public UISprite DoubleIcon;
    public GameObject ItemContainer;
}
