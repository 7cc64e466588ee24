/*
 * Label type pooled for FontStyle.WHITE; adds nothing to its base.
 */
using UnityEngine;

public class WhiteDamageTextController : DamageTextBaseController
{
    public WhiteDamageTextController()
        : base()
    {
    }
}
