using UnityEngine;

/// <summary>
/// Plays a value across count + 1 segments. The first runs from pre to 1, middle ones from 0 to 1, and
/// the last from 0 to cur. The callbacks receive go, not this object.
/// </summary>
public class AutoTweenValue : MonoBehaviour
{
	public delegate void IngCallBack(GameObject go, float value);

	public delegate void EndCallBack(GameObject go, float value, bool last);

	public float delay;
	public float time;
    public float pre;
    public int count;
    public float cur;
    public GameObject go;
    public IngCallBack OnIngCallBack;
    public EndCallBack OnEndCallBack;

    private int _count;
    private float _from;
    private float _to;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnDestroy()
    {
        iTween.Stop(gameObject);
    }

    void OnEnable()
    {
        // _count is not reset here, so re-enabling continues from the current segment.
        _TweenValue();
    }

	/// <summary>
	/// With count 0, the only segment runs from pre to cur.
	/// </summary>
	void _TweenValue()
	{
        if (_count == 0)
        {
            _from = pre;
        }
        else
        {
            _from = 0;
        }

        if (_count == count)
        {
            _to = cur;
        }
        else
        {
            _to = 1;
        }

		iTween.ValueTo(gameObject, iTween.Hash(
            "from", _from,
            "to", _to,
			"delay", _count == 0 ? delay : 0,
			"time", (_to - _from) * time,
			"easetype", iTween.EaseType.linear,
			"onupdatetarget", gameObject,
			"onupdate", "_TweenInIng",
			"oncompletetarget", gameObject,
			"oncomplete", "_TweenInEnd",
			"ignoretimescale", false));
	}

    void _TweenInIng(float value)
    {
        if (OnIngCallBack != null)
        {
            OnIngCallBack(go, value);
        }
    }

    /// <summary>
    /// The end callback fires after every segment with the value that segment ended on, after the
    /// next segment has started. last is true once the final segment has completed.
    /// </summary>
    void _TweenInEnd()
    {
        float to = _to;
        _count++;
        if (_count <= count)
        {
            _TweenValue();
        }
        if (OnEndCallBack != null)
        {
            OnEndCallBack(go, to, _count > count);
        }
    }
}
