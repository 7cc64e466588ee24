/*
 * Label type pooled for FontStyle.NormalGreen; adds nothing to its base.
 */
using UnityEngine;

public class GreenDamageTextController : DamageTextBaseController
{
    public GreenDamageTextController()
        : base()
    {
    }
}
