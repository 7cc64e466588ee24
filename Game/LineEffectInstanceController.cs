/*
 * Drives a two-point line effect whose LineRenderer endpoints can be set directly or made to
 * follow two node objects. SetStartPos and SetEndPos write points 0 and 1 of the renderer and,
 * outside stick mode, also move the matching node object. StartStick launches a coroutine that
 * turns on stick mode and, on each pass, copies the node positions into the renderer. Stick mode
 * ends through StopStick, through OnDisable, or when the coroutine finds neither node link linked;
 * the ending paths discard or deactivate the object. ProcessDiscard returns the instance through
 * LineEffectManager, or delays that when a trail wait count is set.
 */
using UnityEngine;
using System.Collections;

public class LineEffectInstanceController : EffectInstanceController
{
    [SerializeField]
    public GameObject mLineStartNodeObject = null;
    [SerializeField]
    public GameObject mLineEndNodeObject = null;
    [SerializeField]
    public NodeLinkSlave mStartNodeLink = null;
    [SerializeField]
    public NodeLinkSlave mEndNodeLink = null;
    
    [SerializeField]
    public LineRenderer mLineRendererRef = null;

    [System.NonSerialized, HideInInspector]
    bool mStickMode = false;
    [System.NonSerialized, HideInInspector]
    uint mStickProcessRate = 1U;

    static readonly string LineStartNodeName = "start";
    static readonly string LineEndNodeName = "end";


    public override bool IsInited
    {
        get
        {
            return true && base.IsInited;
        }
    }


    ///////////////////////////////////////////////////////////////////////////////////
    // ExternField


    public GameObject StartNode
    {
        get
        {
            return mLineStartNodeObject;
        }
    }
    public GameObject EndNode
    {
        get
        {
            return mLineEndNodeObject;
        }
    }




    public override void Init()
    {
    }

    public void SetStartPos(Vector3 _pos)
    {
        if (mLineRendererRef != null)
            mLineRendererRef.SetPosition(0 , _pos);
        if (mLineStartNodeObject != null&&!mStickMode)
            mLineStartNodeObject.transform.position = _pos;
    }

    public void SetEndPos(Vector3 _pos)
    {
        if (mLineRendererRef != null)
            mLineRendererRef.SetPosition(1, _pos);
        if (mLineEndNodeObject != null && !mStickMode)
            mLineEndNodeObject.transform.position = _pos;
    }

    /// <summary>
    /// Does nothing unless the renderer and both node objects exist, because the coroutine reads
    /// all three on every pass.
    /// </summary>
    public void StartStick(uint StickRate = 1)
    {
        if (mLineRendererRef == null)
            return;
        if (mLineStartNodeObject == null)
            return;
        if (mLineEndNodeObject == null)
            return;
        mStickProcessRate = StickRate;
        StartCoroutine(StickProcess());
    }

    public void StopStick()
    {
        mStickMode = false;
        if (AutoDiscard)
            Discard(true);
        else
            gameObject.SetActive(false);
    }

    public void OnDisable()
    {
        // Disabling the object ends stick mode and switches both node links off, so a reused
        // instance starts unlinked.
        mStickMode = false;
        if (mStartNodeLink.enabled)
        {
            mStartNodeLink.enabled = false;
        }
        if (mEndNodeLink.enabled)
        {
            mEndNodeLink.enabled = false;
        }
    }

    IEnumerator StickProcess()
    {
        mStickMode = true;
        while (true)
        {
            // Once neither end is linked, the line ends itself the same way StopStick does: it is
            // discarded when AutoDiscard is set, and otherwise only deactivated.
            if (!mStartNodeLink.Linked && !mEndNodeLink.Linked)
            {
                if (AutoDiscard)
                    Discard(true);
                else
                    gameObject.SetActive(false);
            }
                

            SetStartPos(mLineStartNodeObject.transform.position);
            SetEndPos(mLineEndNodeObject.transform.position);
            yield return mStickProcessRate;
        }
    }


    protected override   void ProcessDiscard()
    {
        // A positive count defers the discard by that many frames through the base class's delay
        // system. Zero returns the instance to LineEffectManager at once, which deactivates it
        // before pooling.
        uint _waitFrameCount = DelayDiscardWaitForShutdownTrailEffect;  
        if (_waitFrameCount > 0)
        {
            AutoSystemDelayDiscardIsTurnOn = true;
            RegisterDelayDiscard(_waitFrameCount);
        }
        else
        {
            LineEffectManager.Instance.Discard(this);
        }
    }
}
