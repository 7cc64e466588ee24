/*
 * Drives a pooled dummy from this object, the reverse of LinkByDummyObject. LinkTo stores the
 * dummy and starts a coroutine that writes this transform's world position and rotation onto the
 * dummy every frame. Unlink, or disabling the component, stops the loop and returns the dummy to
 * DummyObjectModuleManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/*
 *   attack to the dummy object.
 *   control the link transform.
 */
public class LinkToDummyObject : MonoBehaviour
{
    DummyObjectAgent _mDummyObjectAgentRef;
    bool _mInLinkProcess;

    public bool InLinkProcess
    {
        get
        {
            return _mInLinkProcess;
        }
    }

    public void LinkTo(DummyObjectAgent _dummy)
    {
        if (_dummy == null)
            return;

        _mDummyObjectAgentRef = _dummy;

        // Stopping any running loop first leaves a single coroutine when LinkTo is called again
        // with a new dummy.
        if (_mInLinkProcess)
        {
            StopAllCoroutines();
        }

        _mInLinkProcess = true;

        StartCoroutine(LinkToDummyAction());
    }

    public void Unlink()
    {
        if (_mInLinkProcess)
        {
            StopAllCoroutines();
        }
        _mInLinkProcess = false;

        if (_mDummyObjectAgentRef != null)
        {
            DummyObjectModuleManager.Instance.Discard(_mDummyObjectAgentRef);
        }

        _mDummyObjectAgentRef = null;
    }

    void OnDisable()
    {
        _mInLinkProcess = false;

        if (_mDummyObjectAgentRef != null)
        {
            DummyObjectModuleManager.Instance.Discard(_mDummyObjectAgentRef);
        }

        _mDummyObjectAgentRef = null;
    }


    IEnumerator LinkToDummyAction()
    {
        while (_mInLinkProcess)
        {
            // A released dummy ends the loop, though this pass still writes to it once more before
            // the loop exits.
            if (!_mDummyObjectAgentRef.IsValid)
            {
                _mInLinkProcess = false;
            }

            _mDummyObjectAgentRef.Position = transform.position;
            _mDummyObjectAgentRef.Rotation = transform.rotation;

            yield return 1;
        }
    }



}
