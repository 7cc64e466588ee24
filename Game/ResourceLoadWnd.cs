/*
 * Owns the loading window and the progress counter that loading code advances through static
 * calls. AddReference finds or attaches the ResourceLoadComponent and zeroes the counter. The
 * listener hook hands the component a delegate that turns the counter into a 0–1 fraction. Open
 * and Close record how long the window stayed open.
 */
using UnityEngine;

public class ResourceLoadWnd : ViewController {

    /// <summary>
    /// Shared progress on a 0–1000 scale, advanced by AddPercent and reset by StartNewLoading or
    /// AddReference.
    /// </summary>
    public static float mCurrentProcessPercent;
    public static readonly float MaxProcessPercent = 1000f;
    public static float ProgressPercent
    {
        get
        {
            // Converts to percent: 500 gives 500 × 100 / 1000 = 50.
            return mCurrentProcessPercent * 100f / MaxProcessPercent;
        }
    }

    public static void StartNewLoading()
    {
        mCurrentProcessPercent = 0f;
    }

    public static void AddPercent(float _step)
    {
        mCurrentProcessPercent += _step;
        // Caps the total at MaxProcessPercent; for example, 900 + 200 becomes 1000.
        mCurrentProcessPercent = Mathf.Clamp(mCurrentProcessPercent, mCurrentProcessPercent, MaxProcessPercent);
    }

    public static bool _isopen = false;
    public static float _recordTime;
    public static float _openTime;
    
    ResourceLoadComponent _comp;
    public ResourceLoadComponent ResourceLoadComp {
        get {
            return _comp;
        }
    }

    public ResourceLoadWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName) {
    }

    public override void Open() {
        // Only the first Open of a visible period stamps the start time, so reopening does not
        // restart the timer.
        if (!_isopen)
        {
            _isopen = true;
            _recordTime = Time.realtimeSinceStartup;
        }
        
        base.Open();
    }

    public override void Close() {
        if (_isopen)
        {
            _isopen = false;
            // Elapsed open time in real seconds, read by other code after the close.
            _openTime = Time.realtimeSinceStartup - _recordTime;
        }
        base.Close();
    }

    public override void AddReference() {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<ResourceLoadComponent>();
        if (_comp == null) {

            // Attaches the component when the prefab's Anchors node lacks one.
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<ResourceLoadComponent>();
        }
        AddSubPanel(_comp);

        mCurrentProcessPercent = 0;
    }

    public override void AddEventListener()
    {
        _comp.GetResourceNessary = new ResourceLoadComponent.GetRecourceLoad(_GetResourceNessary);
    }

    public override void DeleteEventListener()
    {
        // Clears the delegate so the component's Update stops polling progress.
        _comp.GetResourceNessary = null;
    }

    public void SetLoadText(string text) {
        if (_comp.IsShow()) {
            _comp.SetLoadText(text);
        }
    }

    /// <summary>
    /// Progress as a fraction for the slider: 250 / 1000 = 0.25.
    /// </summary>
    private float _GetResourceNessary() {
        float p = mCurrentProcessPercent / MaxProcessPercent;
        return p;
    }
}

public class UILoadingData
{
    public bool IsFromLoginUi = true;
}
