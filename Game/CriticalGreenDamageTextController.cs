/*
 * Label type pooled for FontStyle.CriticalGreen; adds nothing to its base.
 */
using UnityEngine;

public class CriticalGreenDamageTextController : DamageTextBaseController
{
    public CriticalGreenDamageTextController()
        : base()
    {
    }
}
