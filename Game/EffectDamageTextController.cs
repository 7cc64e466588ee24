/*
 * Label type pooled for EffectStyle sprite words; behaves like DamageImageController.
 */
using UnityEngine;

public class EffectDamageTextController : DamageImageController
{
    public EffectDamageTextController()
        : base()
    {
    }
}
