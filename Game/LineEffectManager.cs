/*
 * Lazily created singleton that wraps DynamicEffectManager for line effects. GetObject hands out a
 * LineEffectInstanceController that is inactive and initialised. Both Discard overloads funnel
 * into the controller form, which deactivates the object before returning it to the pool.
 */
using UnityEngine;

public class LineEffectManager : iMemoryEventInterface
{
    static LineEffectManager _mInstance = null;

    public LineEffectInstanceController GetObject(string prefabName, ResType _resType)
    {

        LineEffectInstanceController _tmp = DynamicEffectManager.Instance.GetObject<LineEffectInstanceController>(prefabName, _resType);
        if (_tmp == null) return null;
        LineEffectInstanceController result = _tmp.GetComponent<LineEffectInstanceController>();
        if (result == null)
        {
            result = _tmp.gameObject.AddComponent<LineEffectInstanceController>();
        }
        // Handed out inactive; the caller decides when to show it, typically after setting
        // positions.
        if (result.gameObject.activeSelf)
        {
            result.gameObject.SetActive(false);
        }
        // Init runs only for controllers not yet initialised, so a pooled instance is not set up
        // twice.
        if (!result.IsInited)
            result.Init();
        return result;
    }

    public void Discard(GameObject _obj)
    {
        if (_obj == null) return;
        // Objects without the controller component are ignored.
        LineEffectInstanceController _lineController = _obj.GetComponent<LineEffectInstanceController>();
        if (_lineController == null) return;
        this.Discard(_lineController);
    }

    public void Discard(LineEffectInstanceController _controller)
    {
        if (_controller == null) return;
        if (_controller.gameObject.activeSelf)
        {
            _controller.gameObject.SetActive(false);
        }
        DynamicEffectManager.Instance.Discard(_controller);
    }

    public static LineEffectManager Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new LineEffectManager();
            }
            return _mInstance;
        }
    }


    public void Init()
    {
        
    }

}
