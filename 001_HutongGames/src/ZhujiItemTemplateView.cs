using App.Client.GameModules.Backpack;
using App.Client.GameModules.Ui;
using App.Shared;
using Client.Utilization.Event;
using FlatBuffers;
using MoleMole;
using UnityEngine;

/// <summary>
/// Slot template for an upgrade-item list; the two hidden fields are set from code rather than in
/// the inspector.
/// </summary>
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
