/*
 * Vector3 flow item that sets its local position to the start plus a fraction of the flow length.
 * For example, start (0,0,0), length (10,0,0) and value 0.5 give local position (5,0,0).
 */
using UnityEngine;


public class UIVectorIndexTemplte : UIValueIndexItemTemplete<Vector3>
{
    public static UIVectorIndexTemplte Get(GameObject go)
    {
        var script = go.transform.GetComponent<UIVectorIndexTemplte>();
        if (script == null)
        {
            script = go.AddComponent<UIVectorIndexTemplte>();
        }
        return script;
    }

    protected override Vector3 _GetCurrentValue(float value)
    {
        _currenPos = _flowLength * value;
        return _currenPos;
    }

    protected override void _SetCurrentValue()
    {
        base._SetCurrentValue();
        transform.localPosition = _startPos + _currenPos;
    }
}
