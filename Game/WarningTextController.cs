/*
 * Label type pooled for FontStyle.WarningText, built from the normal text prefab.
 */
using UnityEngine;

public class WarningTextController : DamageTextBaseController
{
    public WarningTextController()
        : base()
    {
    }
}
