/*
 * Turns an object to face its direction of motion, sampling its position every third frame while
 * started. StartAction records the position and enables the component. StopAction and OnDisable
 * clear the flag, and Start or Update then disable the component.
 */
using UnityEngine;

public class ObjectAutoDirectByVelocity : MonoBehaviour
{
    private bool _mIsAction;
    /// <summary>
    /// Update samples only when Time.frameCount is a multiple of this; for example, it samples on
    /// frames 300 and 303 but not on 301 or 302.
    /// </summary>
    private static readonly uint ProcessRate = 3;

    private Vector3 _mPrePosition = Vector3.zero;
    public void StartAction()
    {
        _mIsAction = true;
        //默认当帧模拟一次
        _mPrePosition = transform.position;

        if (!enabled)
        {
            enabled = true;
        }
    }

    public void StopAction()
    {
        _mIsAction = false;

        if (enabled)
        {
            enabled = false;
        }
    } 

    void OnDisable ()
    {
        _mIsAction = false;
    }
    void Start ()
    {
        if (!_mIsAction)
        {
            if (enabled)
            {
                enabled = false;
            }
        }
    }

	void Update ()
    {
        if (!_mIsAction)
        {
            if (enabled)
            {
                enabled = false;
            }
            return;
        }

        if (Time.frameCount % ProcessRate != 0)
            return;

        Vector3 curPos = transform.position;
        Vector3 dir = curPos - _mPrePosition;
        // No movement since the last sample leaves the rotation unchanged, since a zero vector has
        // no direction.
        if (dir == Vector3.zero)
            return;
        Quaternion targetRot = Quaternion.identity;
        // The rotation is built from the current forward to the motion direction, then applied on
        // top of the current rotation.
        targetRot.SetFromToRotation(transform.forward, dir.normalized);
        gameObject.transform.rotation= targetRot * transform.rotation;

		_mPrePosition = curPos;
	}

}
