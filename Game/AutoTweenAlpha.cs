/*
 * Fades in the UI elements under this object each time it is enabled, skipping any that carry a
 * PingPong TweenAlpha. OnEnable zeroes their alpha, then schedules _TweenAlpha after delay seconds
 * to tween them to full alpha over duration.
 */
using UnityEngine;

public class AutoTweenAlpha : MonoBehaviour
{
    public float delay;
    public float duration;
    private UIRect[] _uiRects;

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
        // The UIRect list is collected once, on the first enable, and reused on later enables.
        if (_uiRects == null)
        {
            _uiRects = transform.GetComponentsInChildren<UIRect>();
        }
        for (int i = 0; i < _uiRects.Length; i++)
        {
            // Ping-pong alpha tweens drive their own alpha, so those elements are neither zeroed
            // here nor restarted below.
            if (_uiRects[i].GetComponent<TweenAlpha>() != null &&
                _uiRects[i].GetComponent<TweenAlpha>().style == UITweener.Style.PingPong)
            {
                continue;
            }
            _uiRects[i].alpha = 0;
        }
        Invoke("_TweeenAlpha", delay);
    }

    private void _TweeenAlpha()
    {
        for (int i = 0; i < _uiRects.Length; i++)
        {
            if (_uiRects[i].GetComponent<TweenAlpha>() != null &&
                _uiRects[i].GetComponent<TweenAlpha>().style == UITweener.Style.PingPong)
            {
                continue;
            }
            TweenAlpha.Begin(_uiRects[i].gameObject, duration, 1);
        }
    }
}
