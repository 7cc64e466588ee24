/*
 * Keeps four corner child objects of a window pinned to the screen corners, and can slide them in
 * from outside the screen. On the first Show, _SetAnchors anchors each corner's UIWidget to the UI
 * root and records the corner's first local position in _dicPos. _StartFlow puts a corner at its
 * computed position (from _GetPos) plus an outward offset, then has a UIFlowItemBase move it back
 * after DelayTime. The four objects that AddReference looks up must be assigned before the first
 * Show, because _SetAnchors uses them.
 */
using System.Collections.Generic;
using UnityEngine;
using XLua;

[LuaCallCSharp(XLua.GenFlag.No)]
public class LuaBaseWindow : LuaBaseSubPanelComp
{
    protected GameObject _AnchorTopRightObj;
    protected GameObject _AnchorBottomRightObj;
    protected GameObject _AnchorBottomLeftObj;
    protected GameObject _AnchorTopLeftObj;
    /// <summary>
    /// Delay handed to every StartFlow call, so all four corners wait the same time before moving.
    /// </summary>
    public float DelayTime = 0;
    /// <summary>
    /// While true, _StartFlows does nothing; _OnBottomRightFlowEnd sets it back to false.
    /// </summary>
    protected bool _isFlowIng = false;
    /// <summary>
    /// Ensures Show anchors the corners on its first call only.
    /// </summary>
    protected bool _firstInited = false;

    private Vector3 _uiRootPosition = new Vector3(0f, 0f, 0f);
    /// <summary>
    /// Passed to each StartFlow call next to DelayTime; it is the same for all four corners.
    /// </summary>
    private float _floatingTime = 0.5f;
    private float _flowDistace = 150f;

    /// <summary>
    /// One entry per side, written by _SetAnchor the first time that side is anchored and not
    /// overwritten later.
    /// </summary>
    private Dictionary<UIAnchor.Side, Vector3> _dicPos = new Dictionary<UIAnchor.Side, Vector3>();

    public override void Show()
    {
        // The base Show runs before the anchors are set.
        base.Show();
        if (_firstInited == false)
        {
            _SetAnchors();
            _firstInited = true;
        }
    }

    public override void AddReference()
    {
        base.AddReference();

        // Each child must exist under exactly this name: Find returns null otherwise, and reading
        // gameObject then throws.
        _AnchorTopRightObj = transform.Find("AnchorTopRight").gameObject;
        _AnchorBottomRightObj = transform.Find("AnchorBottomRight").gameObject;
        _AnchorBottomLeftObj = transform.Find("AnchorBottomLeft").gameObject;
        _AnchorTopLeftObj = transform.Find("AnchorTopLeft").gameObject;
    }

    /// <summary>
    /// Callback for the bottom-right slide: it re-anchors all corners to the root once the movement
    /// ends and lets _StartFlows run again.
    /// </summary>
    protected void _OnBottomRightFlowEnd()
    {
        _SetAnchors();
        _isFlowIng = false;
    }

    private void _SetAnchors()
    {
        _SetAnchor(_AnchorTopRightObj, UIAnchor.Side.TopRight);
        _SetAnchor(_AnchorBottomRightObj, UIAnchor.Side.BottomRight);
        _SetAnchor(_AnchorBottomLeftObj, UIAnchor.Side.BottomLeft);
        _SetAnchor(_AnchorTopLeftObj, UIAnchor.Side.TopLeft);
    }

    private void _StartFlows()
    {
        // Skips the call while a flow is still marked as running, so the corners are not restarted
        // partway through.
        if (_isFlowIng) return;

        _StartFlow(_AnchorBottomRightObj, UIAnchor.Side.BottomRight);
        _StartFlow(_AnchorBottomLeftObj, UIAnchor.Side.BottomLeft);
        _StartFlow(_AnchorTopLeftObj, UIAnchor.Side.TopLeft);
        _StartFlow(_AnchorTopRightObj, UIAnchor.Side.TopRight);
    }

    /// <summary>
    /// 测试
    /// </summary>
    /// <param name="value"></param>
    private void _TestFlowIng(float value)
    {
    }

    /// <summary>
    /// 得到四个角的位置
    /// </summary>
    /// <param name="dir"></param>
    /// <returns></returns>
    private Vector3 _GetPos2(UIAnchor.Side dir)
    {
        // A side that _SetAnchor has not yet handled gives Vector3.zero instead of a recorded
        // position.
        if (_dicPos.ContainsKey(dir))
        {
            return _dicPos[dir];
        }

        return Vector3.zero;
    }

    private void _StartFlow(GameObject obj, UIAnchor.Side dir)
    {
        // The offset is 10% of the screen size in pixels; for example, 1920x1080 gives 192 and
        // 108.
        float offsetx = Screen.width * 0.1f;
        float offsety = Screen.height * 0.1f;

        obj.SetActive(true);
        // Adds the mover component the first time a corner flows and reuses it afterwards.
        UIFlowItemBase flow_item = obj.GetComponent<UIFlowItemBase>();
        if (flow_item == null)
        {
            flow_item = obj.AddComponent<UIFlowItemBase>();
        }

        // Each case points the offset outward from its corner (right +x, left -x, top +y, bottom
        // -y), so the object starts past the corner and moves by pos_end - pos_start, which is
        // minus the offset.
        switch (dir)
        {
            case UIAnchor.Side.BottomRight:
                Vector3 offset_pos = new Vector3(offsetx, -offsety, 0f);
                Vector3 pos_end = _GetPos(dir);
                Vector3 pos_start = _GetPos(dir) + offset_pos;

                Vector3 p0 = obj.transform.parent.TransformPoint(pos_start) + _uiRootPosition;
                Vector3 p1 = obj.transform.position + _uiRootPosition;

                obj.transform.localPosition = pos_start;
                obj.SetActive(true);

                obj.transform.localScale = Vector3.one;
                // Only the bottom-right end clears _isFlowIng; the bottom-left end at its own case
                // re-anchors without clearing it.
                flow_item.OnFlowEnd = _OnBottomRightFlowEnd;
                flow_item.StartFlow(pos_start, pos_end - pos_start, _floatingTime, DelayTime, iTween.EaseType.linear, true);
                break;

            case UIAnchor.Side.TopLeft:
                offset_pos = new Vector3(-offsetx, offsety, 0f);
                pos_end = _GetPos(dir);
                pos_start = _GetPos(dir) + offset_pos;

                Vector3 p2 = obj.transform.parent.TransformPoint(pos_start) + _uiRootPosition;
                Vector3 p3 = obj.transform.position + _uiRootPosition;

                obj.transform.localPosition = pos_start;
                obj.SetActive(true);

                obj.transform.localScale = Vector3.one;
                flow_item.OnFlowIng = _TestFlowIng;
                flow_item.StartFlow(pos_start, pos_end - pos_start, _floatingTime, DelayTime, iTween.EaseType.linear, true);
                break;

            case UIAnchor.Side.TopRight:
                offset_pos = new Vector3(offsetx, offsety, 0f);
                pos_end = _GetPos(dir);
                pos_start = _GetPos(dir) + offset_pos;

                Vector3 p4 = obj.transform.parent.TransformPoint(pos_start) + _uiRootPosition;
                Vector3 p5 = obj.transform.position + _uiRootPosition;

                obj.transform.localPosition = pos_start;
                obj.SetActive(true);

                obj.transform.localScale = Vector3.one;
                flow_item.StartFlow(pos_start, pos_end - pos_start, _floatingTime, DelayTime, iTween.EaseType.linear, true);
                break;

            case UIAnchor.Side.BottomLeft:
                offset_pos = new Vector3(-offsetx, -offsety, 0f);
                pos_end = _GetPos(dir);
                pos_start = _GetPos(dir) + offset_pos;

                Vector3 p6 = obj.transform.parent.TransformPoint(pos_start) + _uiRootPosition;
                Vector3 p7 = obj.transform.position + _uiRootPosition;

                obj.transform.localPosition = pos_start;
                obj.SetActive(true);

                obj.transform.localScale = Vector3.one;
                flow_item.OnFlowEnd = _SetAnchors;
                flow_item.StartFlow(pos_start, pos_end - pos_start, _floatingTime, DelayTime, iTween.EaseType.linear, true);
                break;
        }
    }

    private float _GetHeight()
    {
        // Uses the manual height of the first UIRoot when one exists, otherwise the value held by
        // cWndManager.
        if (UIRoot.list != null && UIRoot.list.Count > 0)
        {
            return UIRoot.list[0].manualHeight;
        }

        return cWndManager.UIStandAspectBasicManulaHeight;
    }

    private float _GetWidth()
    {
        // Width is height times the aspect of the current resolution; for example, height 720 at
        // 1920x1080 gives 1280.
        float w = (float)Screen.currentResolution.width / (float)Screen.currentResolution.height;
        return _GetHeight() * w;
    }

    private Vector3 _GetPos(UIAnchor.Side side)
    {
        // Returns the corners of a width-by-height rectangle centred on the origin; for example,
        // at 1280x720, BottomRight gives (640, -360, 0). Sides without a case give zero.
        switch (side)
        {
            case UIAnchor.Side.BottomRight:
                return new Vector3(_GetWidth() / 2, -_GetHeight() / 2, 0);

            case UIAnchor.Side.TopLeft:
                return new Vector3(-_GetWidth() / 2, _GetHeight() / 2, 0);

            case UIAnchor.Side.TopRight:
                return new Vector3(_GetWidth() / 2, _GetHeight() / 2, 0);

            case UIAnchor.Side.BottomLeft:
                return new Vector3(-_GetWidth() / 2, -_GetHeight() / 2, 0);
        }

        return Vector3.zero;
    }

    private void _OnFlowEnd()
    {
        // Makes sure the bottom-right object has a UIAnchor and turns it on.
        var anchor = _AnchorBottomRightObj.GetComponent<UIAnchor>();
        if (anchor == null)
        {
            anchor = _AnchorBottomRightObj.AddComponent<UIAnchor>();
        }
        anchor.enabled = true;
    }

    private void _SetAnchor(GameObject obj, UIAnchor.Side side)
    {
        // Adds a UIWidget when the object has none, so every corner can be anchored.
        UIWidget selfWidget = obj.GetComponent<UIWidget>();
        if(selfWidget == null)
        {
            selfWidget = obj.AddComponent<UIWidget>();
        }

        UIRoot root = UIFrameCheck.GetUIRoot();

        // Relative 0 means the root's left or bottom edge and 1 means its right or top edge; both
        // horizontal anchors share one value and both vertical anchors share another, so the
        // widget follows the chosen corner of the root.
        if (side == UIAnchor.Side.TopLeft)
        {
            Transform target = root.transform;
            selfWidget.SetAnchor(target);
            selfWidget.leftAnchor.target = target;
            selfWidget.leftAnchor.relative = 0f;
            selfWidget.rightAnchor.relative = 0f;

            selfWidget.topAnchor.relative = 1f;
            selfWidget.bottomAnchor.relative = 1f;
        }
        else if (side == UIAnchor.Side.TopRight)
        {
            Transform target = root.transform;
            selfWidget.SetAnchor(target);
            selfWidget.leftAnchor.target = target;
            selfWidget.leftAnchor.relative = 1f;
            selfWidget.rightAnchor.relative = 1f;

            selfWidget.topAnchor.relative = 1f;
            selfWidget.bottomAnchor.relative = 1f;
        }
        else if (side == UIAnchor.Side.BottomLeft)
        {
            Transform target = root.transform;
            selfWidget.SetAnchor(target);
            selfWidget.leftAnchor.target = target;
            selfWidget.leftAnchor.relative = 0f;
            selfWidget.rightAnchor.relative = 0f;

            selfWidget.topAnchor.relative = 0f;
            selfWidget.bottomAnchor.relative = 0f;
        }
        else if (side == UIAnchor.Side.BottomRight)
        {
            Transform target = root.transform;
            selfWidget.SetAnchor(target);
            selfWidget.leftAnchor.target = target;
            selfWidget.leftAnchor.relative = 1f;
            selfWidget.rightAnchor.relative = 1f;

            selfWidget.topAnchor.relative = 0f;
            selfWidget.bottomAnchor.relative = 0f;
        }

        // Records only the first position seen for this side; later re-anchoring does not change
        // _dicPos.
        if (_dicPos.ContainsKey(side) == false)
        {
            _dicPos[side] = obj.transform.localPosition;
        }

        selfWidget.enabled = true;
    }
}
