/*
 * Shows two claim panels, Up and Down, each tied to one daily time window parsed from
 * ConstValue.GainTiliTime. AddReference caches the widgets and subscribes to the player's
 * ControlList. Init fills the tip labels, parses the windows and runs the control-list handler
 * once to draw both panels. Each redraw compares the server time and the time of the last
 * TYPE_GAIN_TILI claim against a panel's window, stores whether that panel may claim in _upCanGet
 * or _downCanGet, and _GetBtnOnClick reads those flags before calling GainTili; _curGetBtn
 * remembers the last clicked button so the next ControlList change can report the claim.
 */
using System.Collections.Generic;

using System;

using UnityEngine;

public class GetPowerPanelRS : ActivityBase
{
    private UILabel _upTip;
    private UILabel _downTip;
    private GameObject _upGetBtn;
    private GameObject _downGetBtn;
    /// <summary>
    /// Last clicked claim button; it stays null until the first click, which keeps the Init-time
    /// refresh from showing a claim message.
    /// </summary>
    private GameObject _curGetBtn;
    private UITexture _upBack;
    private UITexture _downBack;

    /// <summary>
    /// Written by _SetPanelState on each redraw and read by _GetBtnOnClick.
    /// </summary>
    private bool _upCanGet;
    private bool _downCanGet;
    /// <summary>
    /// Set for the last clicked panel when a ControlList change follows its click.
    /// </summary>
    private bool _upAlreadyGet;
    private bool _downAlreadyGet;

    private ViAsynCallback<ViReceiveDataNode, System.Object> _ControlListCallback =
        new ViAsynCallback<ViReceiveDataNode, System.Object>();

    /// <summary>
    /// Holds one [start, end] pair of tick counts per comma-separated entry of GainTiliTime; index
    /// 0 serves the Up panel and index 1 the Down panel.
    /// </summary>
    private List<long[]> _timeRange = new List<long[]>();

    public override void AddReference()
    {
        _upTip = transform.Find("Up/Label").GetComponent<UILabel>();
        _downTip = transform.Find("Down/Label").GetComponent<UILabel>();
        _upGetBtn = transform.Find("Up/GetBtn").gameObject;
        _downGetBtn = transform.Find("Down/GetBtn").gameObject;
        _upBack = transform.Find("Up/Cover/Back").GetComponent<UITexture>();
        _downBack = transform.Find("Down/Cover/Back").GetComponent<UITexture>();

        // Both buttons share one handler, which tells them apart by comparing against _upGetBtn
        // and _downGetBtn.
        UIEventListener.Get(_upGetBtn).onClick = _GetBtnOnClick;
        UIEventListener.Get(_downGetBtn).onClick = _GetBtnOnClick;

        Player.LocalPlayer.Property.ControlList.CallbackList
            .Attach(_ControlListCallback, _OnControlListCallBack);
    }

    public override void RemoveReference()
    {
        _ControlListCallback.End();
    }

    public override void Init(System.Object data)
    {
        _upTip.text = ViSealedDB<UITextStruct>.Data(436).Name;
        // The first comma-separated entry of GainTiliTime replaces {0} in the Up tip and the
        // second replaces it in the Down tip, as raw text.
        _upTip.text = _upTip.text.Replace("{0}", ConstValue.GainTiliTime.Value.Split(new[] { ',' })[0]);
        _downTip.text = ViSealedDB<UITextStruct>.Data(436).Name;
        _downTip.text = _downTip.text.Replace("{0}", ConstValue.GainTiliTime.Value.Split(new[] { ',' })[1]);
        // _GetTimeRange must run before the handler call because the handler indexes _timeRange;
        // since _curGetBtn is still null, the call only redraws both panels.
        _GetTimeRange();
        _OnControlListCallBack(0,null,null);
    }

    public override void ReSetData(System.Object data)
    {
    }

    /// <summary>
    /// 检查是否可以领取体力
    /// </summary>
    private bool _CheckIsAbleToGainTiLi(GameObject panel)
    {
        // Compares times of day, and the dates of now and the last claim. A claim is allowed when
        // now is inside the panel's window and the last claim was not made in that same window
        // today, or is 0, meaning never claimed.
        DateTime timeNow = ViTickCount.Date(ViTimerInstance.SeverTime);
        DateTime lastGainDataTime =
            ViTickCount.Date(Player.LocalPlayer
                .GetControlProperty(ControlType.TYPE_GAIN_TILI).Time);
        // Only time of day is compared here, and sameDay carries the date. Example with window
        // 12:00-14:00: a claim today at 12:30 and now 13:00 put the last claim inside the window,
        // so canGain stays false; the same claim made yesterday gives true.
        long timeCounts = ViTickCount.GetCount(timeNow.Hour, timeNow.Minute, timeNow.Second);
        long lastGainTiLiTimeCounts = ViTickCount.GetCount(lastGainDataTime.Hour, lastGainDataTime.Minute,
            lastGainDataTime.Second);
        bool sameDay = timeNow.Date == lastGainDataTime.Date;

        bool canGain = false;

        if (!sameDay || timeCounts > lastGainTiLiTimeCounts)
        {

            int rangeIndex = 0;
            // A panel that is neither parent falls back to window 0.
            if (_upGetBtn.transform.parent.gameObject == panel)
            {
                rangeIndex = 0;
            }
            else if (_downGetBtn.transform.parent.gameObject == panel)
            {
                rangeIndex = 1;
            }
            if (_timeRange[rangeIndex][0] <= timeCounts && timeCounts <= _timeRange[rangeIndex][1])
                if (!sameDay || !(_timeRange[rangeIndex][0] <= lastGainTiLiTimeCounts && lastGainTiLiTimeCounts <= _timeRange[rangeIndex][1]) || lastGainTiLiTimeCounts == 0)
                {
                    canGain = true;
                }
        }
        return canGain;
    }

    private void _GetTimeRange()
    {
        // Each entry must look like H:M-H:M; for example, 12:00-14:00 becomes [GetCount(12,0,0),
        // GetCount(14,0,0)]. A missing '-' or ':' part throws IndexOutOfRangeException, and a
        // non-numeric part throws FormatException.
        string[] time = ConstValue.GainTiliTime.Value.Split(new[] { ',' });
        for (int i = 0; i < time.Length; i++)
        {
            string[] temp = time[i].Split(new[] { '-' });
            string[] start = temp[0].Split(new[] { ':' });
            string[] end = temp[1].Split(new[] { ':' });
            _timeRange.Add(new long[]
            {
                ViTickCount.GetCount(Convert.ToInt32(start[0]), Convert.ToInt32(start[1]), 0),
                ViTickCount.GetCount(Convert.ToInt32(end[0]), Convert.ToInt32(end[1]), 0)
            });
        }
    }
    private void _SetPanelState(bool state, GameObject panel)
    {
        bool willSet = false;
        UITexture back = panel.transform.Find("Cover/Back").GetComponent<UITexture>();
        GameObject getBtn = panel.transform.Find("GetBtn").gameObject;
        if (state)
        {
            // Claimable panels use the normal shader and the LingQu label. Others use the greyed
            // shader, with GuoQi once the window's start has passed and GuoQi2 before it.
            back.shader = Shader.Find("Unlit/Transparent Colored");
            getBtn.transform.Find("Background").GetComponent<UISprite>().spriteName = "AnNiu";
            getBtn.transform.Find("Label").GetComponent<UISprite>().spriteName = "LingQu";
            willSet = true;
        }
        else
        {

            back.shader = Shader.Find("Unlit/Transparent Greyed");
            getBtn.transform.Find("Background").GetComponent<UISprite>().spriteName = "AnNiuBuKeLingQu";
            if (_IsTimeAfterGetTime(getBtn))
            {
                getBtn.transform.Find("Label").GetComponent<UISprite>().spriteName = "GuoQi";
            }
            else
            {
                getBtn.transform.Find("Label").GetComponent<UISprite>().spriteName = "GuoQi2";
            }
            willSet = false;
        }
        // Resizes the cover after the shader change; 720 by 216 is applied in both states.
        back.SetDimensions(720, 216);
        if (_upGetBtn == getBtn)
        {
            _upCanGet = willSet;
        }
        else if (_downGetBtn == getBtn)
        {
            _downCanGet = willSet;
        }
        // An already-claimed panel has either label replaced by YiLingQu, and MakePixelPerfect
        // then sizes the label to the sprite now set.
        if (_IsAlreadyGet(getBtn))
        {
            getBtn.transform.Find("Label").GetComponent<UISprite>().spriteName = "YiLingQu";
        }
        getBtn.transform.Find("Label").GetComponent<UISprite>().MakePixelPerfect();
    }

     /// <summary>
     /// Returns true only while now is inside the panel's window and a claim is no longer allowed,
     /// meaning one was made in this window today; outside the window it returns false even after a
     /// claim.
     /// </summary>
     bool _IsAlreadyGet(GameObject go)
    {
        DateTime timeNow = ViTickCount.Date(ViTimerInstance.SeverTime);
        long timeCounts = ViTickCount.GetCount(timeNow.Hour, timeNow.Minute, timeNow.Second);
        bool inTimeRange = false;
        int rangeIndex = 0;
        if (_upGetBtn == go)
        {
            rangeIndex = 0;
        }
        else if (_downGetBtn == go)
        {
            rangeIndex = 1;
        }
        if (_timeRange[rangeIndex][0] <= timeCounts && timeCounts <= _timeRange[rangeIndex][1])
        {
            inTimeRange = true;
        }
        if (inTimeRange && !_CheckIsAbleToGainTiLi(go.transform.parent.gameObject))
        {
            return true;
        }
        return false;
    }
    private bool _IsTimeAfterGetTime(GameObject go)
    {
        DateTime timeNow = ViTickCount.Date(ViTimerInstance.SeverTime);
        long currentTimeCounts = ViTickCount.GetCount(timeNow.Hour, timeNow.Minute, timeNow.Second);
        int rangeIndex = 0;
        if (_upGetBtn == go)
        {
            rangeIndex = 0;
        }
        else if (_downGetBtn == go)
        {
            rangeIndex = 1;
        }
        // Returns true from the window's start onward, including after the window has ended.
        if (currentTimeCounts < _timeRange[rangeIndex][0])
        {
            return false;
        }
        return true;
    }
    private void _GetBtnOnClick(GameObject go)
    {
        _curGetBtn = go;
        // An already-claimed panel shows text 443 and a panel marked unable to claim shows text
        // 460; only when neither applies is GainTili sent.
        if (_IsAlreadyGet(go))
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, GetTextStr(443));
            return;
        }
        bool willGet = false;
        if (_curGetBtn == _upGetBtn)
        {
            willGet = _upCanGet;
        }
        else if (_curGetBtn == _downGetBtn)
        {
            willGet = _downCanGet;
        }
        if (!willGet)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, GetTextStr(460));
            return;
        }
        PlayerClientCellInvoker.GainTili(Player.LocalPlayer);
    }

    private void _OnControlListCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        // Credits the ControlList change to the last clicked button, so a claim response marks
        // that panel as claimed.
        if (_curGetBtn != null)
        {
            if (_curGetBtn == _upGetBtn)
            {
                _upAlreadyGet = true;
            }
            else if (_curGetBtn == _downGetBtn)
            {
                _downAlreadyGet = true;
            }
        }
        // Both panels are recomputed on every change, not only the clicked one.
        _SetPanelState(_CheckIsAbleToGainTiLi(_upGetBtn.transform.parent.gameObject), _upGetBtn.transform.parent.gameObject);
        _SetPanelState(_CheckIsAbleToGainTiLi(_downGetBtn.transform.parent.gameObject), _downGetBtn.transform.parent.gameObject);
        // The claim message appears only when the clicked panel is marked claimed and its redraw
        // has just found it not claimable.
        if (_curGetBtn == _upGetBtn && _upAlreadyGet && !_upCanGet
            ||
            _curGetBtn == _downGetBtn && _downAlreadyGet && !_downCanGet)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, GetTextStr(443));
        }
    }

    private string GetTextStr(int textid)
    {
        return ViSealedDB<UITextStruct>.Data(textid).Name;
    }
}
