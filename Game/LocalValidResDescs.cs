/*
 * Component holding serialized, inspector-hidden resource data strings, their ResType (unknown by
 * default) and a free-text note.
 */
using UnityEngine;

public class LocalValidResDescs : MonoBehaviour
{
    [SerializeField]
    [HideInInspector]
    public string[] LocalValidResDatas = null;

    [HideInInspector]
    [SerializeField]
    public ResType LocalResType = ResType.T_UnkownType;

    [SerializeField]
    [HideInInspector]
    public string Note = string.Empty;
}
