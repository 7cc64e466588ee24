/*
 * Base window whose four corner children (AnchorTopRight, AnchorBottomRight, AnchorBottomLeft,
 * AnchorTopLeft) are pinned to the corners of the UI root and can slide in from just outside them.
 * AddReference must run first to find the four children. The first Show then anchors each child
 * through _SetAnchor, which also records each corner's first local position in _dicPos. _StartFlow
 * places a corner child beyond its corner, offset by a tenth of the screen size, and gives the
 * slide back to the corner to a UIFlowItemBase component. When the bottom-right or bottom-left
 * slide ends, the anchors are applied again, and the bottom-right end also clears _isFlowIng.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// 窗体类的基类
/// </summary>
public class BaseWindow : BaseSubPanelComp {

    #region private
    protected GameObject _AnchorTopRightObj;
    protected GameObject _AnchorBottomRightObj;
    protected GameObject _AnchorBottomLeftObj;
    protected GameObject _AnchorTopLeftObj;
    private Vector3 _uiRootPosition = new Vector3(0, 0, 0);
    /// <summary>
    /// Duration passed to StartFlow for every corner slide.
    /// </summary>
    private float _floatingTime = 0.5f;
    private float _flowDistace = 150f;
    /// <summary>
    /// Delay passed to StartFlow for every corner slide; all four corners use this one value.
    /// </summary>
    public float DelayTime;
    #endregion

    #region protected
    /// <summary>
    /// While true, _StartFlows returns without starting slides; it is cleared only when the
    /// bottom-right slide ends.
    /// </summary>
    protected bool _isFlowIng;
    /// <summary>
    /// Set by the first Show once the corners are anchored, so later Show calls leave the anchors
    /// alone.
    /// </summary>
    protected bool _firstInited;
    #endregion

    #region Dictionary
    /// <summary>
    /// Local position of each corner child when it was first anchored; one entry per side, never
    /// overwritten by later anchoring.
    /// </summary>
    private Dictionary<UIAnchor.Side, Vector3> _dicPos = new Dictionary<UIAnchor.Side, Vector3>();
    #endregion
    /// <summary>
    /// 窗体显示
    /// </summary>
    public override void Show() {
        base.Show();
        // Anchoring uses the corner children found in AddReference, so AddReference must have run
        // before the first Show.
        if (!_firstInited) {
            _SetAnchors();
            _firstInited = true;
        }
    }
    /// <summary>
    /// 设置引用
    /// </summary>
    public override void AddReference() {
        base.AddReference();
        // transform.Find returns null for a missing child and the .gameObject access then throws,
        // so the prefab needs all four named children.
        _AnchorTopRightObj = transform.Find("AnchorTopRight").gameObject;
        _AnchorBottomRightObj = transform.Find("AnchorBottomRight").gameObject;
        _AnchorBottomLeftObj = transform.Find("AnchorBottomLeft").gameObject;
        _AnchorTopLeftObj = transform.Find("AnchorTopLeft").gameObject;
    }

    #region bottomRight
    /// <summary>
    /// End callback of the bottom-right slide: anchors all four corner children to the UI root
    /// again, then clears _isFlowIng so another round of slides can start.
    /// </summary>
    protected void _OnBottomRightFlowEnd()
    {
        _SetAnchors();
        _isFlowIng = false;
    }
    #endregion

    #region anchor
    /// <summary>
    /// 设置边框锚点
    /// </summary>
    private void _SetAnchors()
    {
        // Each corner is handled on its own; the first time a side is seen, _SetAnchor also stores
        // that child's position in _dicPos.
        _SetAnchor(_AnchorTopRightObj, UIAnchor.Side.TopRight);
        _SetAnchor(_AnchorBottomRightObj, UIAnchor.Side.BottomRight);
        _SetAnchor(_AnchorBottomLeftObj, UIAnchor.Side.BottomLeft);
        _SetAnchor(_AnchorTopLeftObj, UIAnchor.Side.TopLeft);
    }
    #endregion

    #region flow
    /// <summary>
    /// 开始飘动
    /// </summary>
    private void _StartFlows()
    {
        // Keeps a new round of slides from starting while one is marked as running.
        if(_isFlowIng)
        {
            return;
        }
        _StartFlow(_AnchorBottomRightObj, UIAnchor.Side.BottomRight);
        _StartFlow(_AnchorBottomLeftObj, UIAnchor.Side.BottomLeft);
        _StartFlow(_AnchorTopLeftObj, UIAnchor.Side.TopLeft);
        _StartFlow(_AnchorTopRightObj, UIAnchor.Side.TopRight);
    }

    private void _TestFlowIng(float value)
    {
    }

    private Vector3 _GetPos2(UIAnchor.Side dir)
    {
        if (_dicPos.ContainsKey(dir))
        {
            return _dicPos[dir];
        }
        else
        {
            return Vector3.zero;
        }
    }
    /// <summary>
    /// 启动飘动
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="dir"></param>
    private void _StartFlow(GameObject obj, UIAnchor.Side dir)
    {
        // Offsets are a tenth of the current screen size; on a 1280x720 screen, Xspace = 128 and
        // Yspace = 72.
        float Xspace = 0.10f*Screen.width;
        float Yspace = 0.1f*Screen.height;
        obj.SetActive(true);
        // Reuses the child's UIFlowItemBase if it has one, otherwise adds one, so repeated calls
        // do not stack components.
        UIFlowItemBase comp = obj.GetComponent<UIFlowItemBase>();

        if (comp == null)
        {
            comp = obj.AddComponent<UIFlowItemBase>();
        }
        #region bottomRight
        // Bottom-right: with a 1280x720 virtual size the corner pos0 is (640,-360), the start pos2
        // is (768,-432), and the offset back to the corner is pos0 - pos2 = (-128,72).
        if(dir == UIAnchor.Side.BottomRight)
        {
            Vector3 pos1 = new Vector3(Xspace, -Yspace, 0);
            Vector3 pos0 = _GetPos(dir);
            Vector3 pos2 = _GetPos(dir) + pos1;

            Vector3 world0 = obj.transform.parent.TransformPoint(pos2) + _uiRootPosition;
            Vector3 world1 = obj.transform.position + _uiRootPosition;
            // The child is moved to the start point outside the corner, at normal scale, before
            // the slide begins.
            obj.transform.localPosition = pos2;
            obj.SetActive(true);
            obj.transform.localScale = Vector3.one;
            // Only this slide clears _isFlowIng when it ends.
            comp.OnFlowEnd = _OnBottomRightFlowEnd;

            // Passes the start position, the offset back to the corner, duration _floatingTime,
            // DelayTime and linear easing.
            comp.StartFlow(pos2, pos0 - pos2, _floatingTime, DelayTime, iTween.EaseType.linear, true);
            return;
        }
        #endregion
        #region topLeft
        if (dir == UIAnchor.Side.TopLeft)
        {
            // Top-left: start offset to the left of and above the corner.
            Vector3 pos1 = new Vector3(-Xspace, Yspace, 0);
            Vector3 pos0 = _GetPos(dir);
            Vector3 pos2 = _GetPos(dir) + pos1;

            Vector3 world0 = obj.transform.parent.TransformPoint(pos2) + _uiRootPosition;
            Vector3 world1 = obj.transform.position + _uiRootPosition;
            obj.transform.localPosition = pos2;
            obj.SetActive(true);
            obj.transform.localScale = Vector3.one;
            comp.OnFlowIng = _TestFlowIng;

            comp.StartFlow(pos2, pos0 - pos2, _floatingTime, DelayTime, iTween.EaseType.linear, true);
            return;
        }
        #endregion
        #region topRight
        if (dir == UIAnchor.Side.TopRight)
        {
            // Top-right: start offset to the right of and above the corner; no end callback is
            // set, so finishing this slide does not anchor the children again.
            Vector3 pos1 = new Vector3(Xspace, Yspace, 0);
            Vector3 pos0 = _GetPos(dir);
            Vector3 pos2 = _GetPos(dir) + pos1;

            Vector3 world0 = obj.transform.parent.TransformPoint(pos2) + _uiRootPosition;
            Vector3 world1 = obj.transform.position + _uiRootPosition;
            obj.transform.localPosition = pos2;
            obj.SetActive(true);
            obj.transform.localScale = Vector3.one;

            comp.StartFlow(pos2, pos0 - pos2, _floatingTime, DelayTime, iTween.EaseType.linear, true);
            return;
        }
        #endregion
        #region bottomleft
        if (dir == UIAnchor.Side.BottomLeft)
        {
            // Bottom-left: start offset to the left of and below the corner; its end anchors all
            // corners again but leaves _isFlowIng unchanged.
            Vector3 pos1 = new Vector3(-Xspace, -Yspace, 0);
            Vector3 pos0 = _GetPos(dir);
            Vector3 pos2 = _GetPos(dir) + pos1;

            Vector3 world0 = obj.transform.parent.TransformPoint(pos2) + _uiRootPosition;
            Vector3 world1 = obj.transform.position + _uiRootPosition;
            obj.transform.localPosition = pos2;
            obj.SetActive(true);
            obj.transform.localScale = Vector3.one;
            comp.OnFlowEnd = _SetAnchors;

            comp.StartFlow(pos2, pos0 - pos2, _floatingTime, DelayTime, iTween.EaseType.linear, true);
            return;
        }
        #endregion
    }
    #endregion

    #region tools
    /// <summary>
    /// Virtual UI height: the first registered UIRoot's manualHeight, or a fixed default from
    /// cWndManager when no UIRoot is registered.
    /// </summary>
    private float _GetHeight()
    {
        if (UIRoot.list != null && UIRoot.list.Count > 0)
        {
            return UIRoot.list[0].manualHeight;
        }
        return cWndManager.UIStandAspectBasicManulaHeight;
    }

    /// <summary>
    /// Virtual UI width: the height scaled by the monitor resolution's aspect ratio; height 720 at
    /// 1920x1080 gives 720 * 1.777... = 1280.
    /// </summary>
    private float _GetWidth()
    {
        float screenWidth = Screen.currentResolution.width;
        float screenHeight = Screen.currentResolution.height;
        float screenAspect = screenWidth / screenHeight;
        return _GetHeight() * screenAspect;
    }

    /// <summary>
    /// Corner of a virtual screen centred on the origin, half the width and half the height away in
    /// each direction; any other side gives the origin. With a 1280x720 virtual size, TopLeft is
    /// (-640, 360).
    /// </summary>
    private Vector3 _GetPos(UIAnchor.Side side)
    {
        switch(side)
        {
            case UIAnchor.Side.BottomRight: return new Vector3(_GetWidth() / 2f, -_GetHeight() / 2f, 0f);
            case UIAnchor.Side.TopLeft: return new Vector3(-_GetWidth() / 2f, _GetHeight() / 2f, 0f);
            case UIAnchor.Side.TopRight: return new Vector3(_GetWidth() / 2f, _GetHeight() / 2f, 0f);
            case UIAnchor.Side.BottomLeft: return new Vector3(-_GetWidth() / 2f, -_GetHeight() / 2f, 0f);
            default: return Vector3.zero;
        }
    }
    #endregion



    #region call back
    private void _OnFlowEnd()
    {
        UIAnchor anchor = _AnchorBottomRightObj.GetComponent<UIAnchor>();
        if (anchor == null)
        {
            anchor = _AnchorBottomRightObj.AddComponent<UIAnchor>();
        }
        anchor.enabled = true;
    }
    #endregion
    /// <summary>
    /// Gets or adds a UIWidget on the child and anchors it to the UIRoot returned by UIFrameCheck.
    /// In NGUI a relative value of 0 is the target's left or bottom edge and 1 is its right or top
    /// edge, so putting both horizontal anchors on one edge and both vertical anchors on one edge
    /// pins the widget to a single corner of the root.
    /// </summary>
    private void _SetAnchor(GameObject obj, UIAnchor.Side side)
    {
        UIWidget widget = obj.GetComponent<UIWidget>();
        if (widget == null)
        {
            widget = obj.AddComponent<UIWidget>();
        }
        UIRoot newRoot = UIFrameCheck.GetUIRoot();
        if (side == UIAnchor.Side.TopLeft)
        {
            Transform parent = newRoot.transform;
            widget.SetAnchor(parent);
            widget.leftAnchor.target = parent;
            widget.leftAnchor.relative = 0f;
            widget.rightAnchor.relative = 0f;
            widget.topAnchor.relative = 1f;
            widget.bottomAnchor.relative = 1f;
        }
        else if (side == UIAnchor.Side.TopRight)
        {
            Transform parent = newRoot.transform;
            widget.SetAnchor(parent);
            widget.leftAnchor.target = parent;
            widget.leftAnchor.relative = 1f;
            widget.rightAnchor.relative = 1f;
            widget.topAnchor.relative = 1f;
            widget.bottomAnchor.relative = 1f;
        }
        else if (side == UIAnchor.Side.BottomLeft)
        {
            Transform parent = newRoot.transform;
            widget.SetAnchor(parent);
            widget.leftAnchor.target = parent;
            widget.leftAnchor.relative = 0f;
            widget.rightAnchor.relative = 0f;
            widget.topAnchor.relative = 0f;
            widget.bottomAnchor.relative = 0f;
        }
        else if (side == UIAnchor.Side.BottomRight)
        {
            Transform parent = newRoot.transform;
            widget.SetAnchor(parent);
            widget.leftAnchor.target = parent;
            widget.leftAnchor.relative = 1f;
            widget.rightAnchor.relative = 1f;
            widget.topAnchor.relative = 0f;
            widget.bottomAnchor.relative = 0f;
        }
        // Only the first position seen for a side is kept, so anchoring again after a slide does
        // not replace it.
        if (!_dicPos.ContainsKey(side))
        {
            _dicPos[side] = obj.transform.localPosition;
        }
        widget.enabled = true;
    }
}
