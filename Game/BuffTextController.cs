/*
 * Label type pooled separately for FontStyle.BuffText; behaves exactly like
 * DamageTextBaseController.
 */
using UnityEngine;

public class BuffTextController : DamageTextBaseController
{
    public BuffTextController()
        : base()
    {
    }
}
