/*
 * A pooled marker component: IsValid reports the in-use flag that the dummy pool sets when it
 * hands the object out and clears on discard. Position and Rotation read and write the world-space
 * transform.
 */
using UnityEngine;

public class DummyObjectAgent : MonoBehaviour
{
    public bool _mIsUsed;

    public bool IsValid
    {
        get
        {
            return _mIsUsed;
        }
    }


    public Vector3 Position
    {
        get
        {
            return transform.position;
        }

        set
        {
            transform.position = value;
        }
    }

    public Quaternion Rotation
    {
        get
        {
            return transform.rotation;
        }

        set
        {
            transform.rotation = value;
        }
    }




}
