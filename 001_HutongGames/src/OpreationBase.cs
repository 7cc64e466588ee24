using UnityEngine;
using DataTable;
using HayUtil;

/// <summary>
/// Empty base with no members.
/// </summary>
public class OpreationBase
{
    public OpreationBase()
    {

    }
}
