/*
 * Concrete collector for movie controllers; Descs reads and writes the base class's serialized
 * mDescs array.
 */
using UnityEngine;

public class MovieControllerDepDescCollect : PlayMakerControllerDepDescCollect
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
