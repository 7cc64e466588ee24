/*
 * Makes this object follow a pooled dummy. LinkBy stores the dummy and starts a coroutine that
 * copies the dummy's world position and rotation onto this transform once per frame. Unlink, or
 * disabling the component, ends the loop and hands the dummy back to DummyObjectModuleManager, so
 * the dummy should come from that pool.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/*
 *   link by dummyObject
 */
public class LinkByDummyObject : MonoBehaviour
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


    public void LinkBy(DummyObjectAgent _dummy)
    {
        if (_dummy == null)
            return;

        _mDummyObjectAgentRef = _dummy;

        // Stopping the running loop first keeps only one copy coroutine alive when LinkBy is
        // called again with another dummy.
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
            // Once the pool has released the dummy, IsValid is false and the loop ends, but this
            // pass still copies the dummy's transform one last time.
            if (!_mDummyObjectAgentRef.IsValid)
            {
                _mInLinkProcess = false;
            }

            transform.position = _mDummyObjectAgentRef.Position;
            transform.rotation = _mDummyObjectAgentRef.Rotation;

            yield return 1;
        }
    }


}
