/*
 * Base for the master and slave link components; it exposes this object's world-space position and
 * rotation as settable properties.
 */
using UnityEngine;

public class NodeLink : MonoBehaviour
{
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
