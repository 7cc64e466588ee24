/*
 * Label type pooled for FontStyle.NORMAL and unlisted styles; adds nothing.
 */
using UnityEngine;

public class NormalDamageTextController : DamageTextBaseController
{
    public NormalDamageTextController()
        : base()
    {
    }
}
