/*
 * Label type pooled for FontStyle.NormalRed; adds nothing to its base.
 */
using UnityEngine;

public class RedDamageTextController : DamageTextBaseController
{
    public RedDamageTextController()
        : base()
    {
    }
}
