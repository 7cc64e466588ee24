/*
 * A sealed data record pairing an icon name with an integer type, with no logic.
 */
using UnityEngine;

public class TaskColorDefine : ViSealedData
{
    public string Icon;
    public int Type;
}
