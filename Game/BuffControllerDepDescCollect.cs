/*
 * Descs reads and writes the inherited mDescs field directly, and is hidden from the Inspector.
 */
using UnityEngine;
public class BuffControllerDepDescCollect : PlayMakerControllerDepDescCollect
{
    [HideInInspector]
    public override CommonPlayMakerPrefabResDepDesc[] Descs
    {
        get
        {
            return mDescs;
        }
        set
        {
            mDescs = value;
        }
    }
}
