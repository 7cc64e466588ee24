/*
 * Label type pooled for FontStyle.YELLOW; adds nothing to its base.
 */
using UnityEngine;

public class SpecialDamageTextController : DamageTextBaseController
{
    public SpecialDamageTextController()
        : base()
    {
    }
}
