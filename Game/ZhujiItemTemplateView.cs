/*
 * Holds the scene references for one item template view, assigned in the editor.
 */
using UnityEngine;

public class ZhujiItemTemplateView : MonoBehaviour
{
    public GameObject BtnJianIcon;
    public GameObject ItemContainer;
    public ParticleSystem ItemCailiaojihuoEffect;
    [HideInInspector]
    public UILabel LblSelectCount;
    [HideInInspector]
    public Transform ItemTrans;
}
