/*
 * Drives a radial countdown on this object's UISprite, draining it from full to empty over a fixed
 * span of server time and hiding the parent when done. On expiry it runs the supplied callback.
 * For queued tips it also removes the current tip from TipMessageMgr and restarts itself for the
 * next one.
 */
using UnityEngine;

public class MessageCutDown : MonoBehaviour {

    private bool _isStart = false;
    private bool _isDynamic = false;
    private float _hadTime;
    private long _startTime;
    private UISprite spr;
    private UIDelegate.Dele OnEndCutDown = null;
    private UISprite _spr
    {
        get
        {
            // The sprite is set up once, on first use, as a radial 360 fill, so the component must
            // sit on an object that has a UISprite.
            if (spr == null)
            {
                spr = gameObject.GetComponent<UISprite>();
                spr.type = UIBasicSprite.Type.Filled;
                spr.fillDirection = UIBasicSprite.FillDirection.Radial360;
            }
            return spr;
        }
    }

    public void StartCutDown(long startTime = 0, UIDelegate.Dele EndCutDown = null)
    {
        // A start time of 0 means count from now and marks the countdown dynamic; a later call
        // with a real start time leaves that flag as it was.
        if (startTime == 0)
        {
            _isDynamic = true;
            _startTime = ViTimerInstance.SeverTime;
        }
        else
        {
            _startTime = startTime;
        }
        transform.parent.gameObject.SetActive(true);
        _hadTime = ConstValue.DuelApplyTime.Value * 100;
        _isStart = true;
        OnEndCutDown = EndCutDown;
    }

    public void EndCutDown()
    {
        _isStart=false;
        transform.parent.gameObject.SetActive(false);
    }

	// Update is called once per frame
	void Update () {
        if (!_isStart)
            return;
        ShowCutDown();	
	}

    private void ShowCutDown()
    {
        long temp = ViTimerInstance.SeverTime - _startTime;
        if (temp >= _hadTime)
        {
            _spr.fillAmount = 0;
            _isStart = false;
            transform.parent.gameObject.SetActive(false);
            if (OnEndCutDown != null)
            {
                OnEndCutDown();
            }
            if (!_isDynamic)
            {
                TipMessageMgr.Ins.Remove();
            }
            // The chained restart passes no callback, so no callback runs when the next tip
            // expires.
            if (!_isDynamic && TipMessageMgr.Ins.CurData != null)
            {
                StartCutDown(TipMessageMgr.Ins.CurData.StartTime);
            }
        }
        else
        {
            // The elapsed time is divided as a float: with a span of 3000 and 750 elapsed, the
            // fill is 1 - 0.25 = 0.75.
            _spr.fillAmount = 1 - temp / _hadTime;
        }
    }

    public void RemoveCutDownAll()
    {
        _spr.fillAmount = 0;
        _isStart = false;
        transform.parent.gameObject.SetActive(false);
        if (OnEndCutDown != null)
        {
            OnEndCutDown();
        }
        if (!_isDynamic)
        {
            TipMessageMgr.Ins.RemoveAll();
        }
    }
}
