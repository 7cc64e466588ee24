/*
 * Holds inspector-set references for one hero entry's sprites, labels, container and collider.
 */
using UnityEngine;

public class UISkyMonsterHeroTemplateView : MonoBehaviour
{
    public UISprite Element;
    public UISprite Job;
    public UISprite Hook;
    public UILabel LblName;
    public GameObject RoleContainer;
    public BoxCollider Collider;
    public UILabel LblUsing;
}
