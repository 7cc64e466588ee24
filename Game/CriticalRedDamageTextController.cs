/*
 * Label type pooled for FontStyle.CriticalRed; adds nothing to its base.
 */
using UnityEngine;

public class CriticalRedDamageTextController : DamageTextBaseController
{
    public CriticalRedDamageTextController()
        : base()
    {
    }
}
