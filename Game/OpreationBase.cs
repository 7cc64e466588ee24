/*
 * An empty class with only a parameterless constructor.
 */
using UnityEngine;
using HayUtil;

public class OpreationBase
{
    public OpreationBase()
    {

    }
}
