/*
 * Timer event holding a GameObject to discard, taken from and returned to the shared object pool;
 * Reset drops the object reference.
 */
using UnityEngine;

public class DummyDiscardEventObject : TimerEventObject
{
    public GameObject DiscardObject;
    public override void Reset()
    {
        base.Reset();
        DiscardObject = null;
    }

    public static DummyDiscardEventObject GetInstance()
    {
        return SimpleObjectPoolManager.Instance.GetObject<DummyDiscardEventObject>(16, 16, 0);
    }

    public static void Discard(DummyDiscardEventObject _obj)
    {
        SimpleObjectPoolManager.Instance.Discard<DummyDiscardEventObject>(_obj);
    }
}
