using UnityEngine;

/// <summary>
/// Pooled record of one queued "play effect once on a character dummy" request; a buff keeps these
/// until it finishes and then plays each one.
/// </summary>
public class PlayEffectOnceStickCharacterDummyEvent : TimerEventObject
{
    public bool    _useSpecifyID;
    public string  _targetIDStr;
    public string  _dummyName;
    public Vector3 _errorPosition;
    public Vector3 _offset;
    public bool    _stickFlag;
    public bool    _isGound;
    public string  _effectName;
    public float   _effectTimeLenght;
    public float   _scaleFactor;

    public override void Reset()
    {
        base.Reset();
        _useSpecifyID = false;
        _targetIDStr = null;
        _dummyName = null;
        _errorPosition = Vector3.zero;
        _offset = Vector3.zero;
        _stickFlag = false;
        _isGound = false;
        _effectName = null;
        _effectTimeLenght = 0.0f;
        _scaleFactor = 1.0f;
    }

    public static PlayEffectOnceStickCharacterDummyEvent GetInstance()
    {
        return SimpleObjectPoolManager.Instance.GetObject<PlayEffectOnceStickCharacterDummyEvent>(16, 16, 0);
    }

    public static void Discard(PlayEffectOnceStickCharacterDummyEvent _obj)
    {
        SimpleObjectPoolManager.Instance.Discard<PlayEffectOnceStickCharacterDummyEvent>(_obj);
    }
}
