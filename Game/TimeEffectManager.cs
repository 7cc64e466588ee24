/*
 * Applies temporary slow motion by changing Time.timeScale, with shared state held in static
 * fields. The two-argument PlayTimeEffect sets the scale and schedules TimeEffectHandler through
 * TimeDispatcher to restore a scale of 1. The three-argument form stores length, scale and
 * recovery time in statics and starts TimeEffectHelpler's coroutine. That coroutine reads the
 * values back, holds the scale, ramps it to 1 and then calls TimeEffectHandler. Init must run
 * first because it creates the helper object.
 */
using UnityEngine;
using System.Collections;

public class TimeEffectManager : iMemoryEventInterface
{
	
    public static bool TimeEffectIsPorcessing;
    public static float TimeEffectLenght;
    public static float TimeEffectTimeScale;
    public static float TimeEffectRecoverLenght;

    static TimeEffectManager _mInstance;
    public static GameObject TimeEffectObject;

    public static TimeEffectHelpler Helper;

    public static readonly string TimeEffectObjectName = "TimeEffectManager";
    public void PlayTimeEffect(float _lenght,float _timeScale)
    {
        if (_lenght <= 0f)
            return;
        if (_timeScale <= 0f)
            return;
        // A running effect blocks a new one here; TimeEffectHandler clears the flag when the
        // effect finishes.
        if (TimeEffectIsPorcessing)
            return;

        TimeEffectIsPorcessing = true;
        TimeDispatcher.Timer(TimeEffectHandler, null, _lenght);
        Time.timeScale = _timeScale;
    }

    public void PlayTimeEffect(float _lenght, float _timeScale,float _recoverLenght)
    {
        if (_lenght <= 0f)
            return;
        if (_timeScale <= 0f)
            return;
        if (_recoverLenght <= 0f) return;
        TimeEffectLenght = _lenght;
        TimeEffectTimeScale = _timeScale;
        TimeEffectRecoverLenght = _recoverLenght;
        TimeEffectIsPorcessing = true;
        Helper.StartTimeEffect();
    }

    public void TimeEffectHandler(float time, BaseEventObject _deadEvent)
    {
        Time.timeScale = 1f;
        TimeEffectIsPorcessing = false;
    }

    public static TimeEffectManager Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new TimeEffectManager();
            }
            return _mInstance;
        }
    }


    /// <summary>
    /// Creates the helper GameObject and component, names it and parents it under the main root.
    /// </summary>
    public void Init()
    {
        TimeEffectObject = new GameObject();
        Helper = TimeEffectObject.AddComponent<TimeEffectHelpler>();
        UnityLayerAndTags.ProcessLogicGameObjectSetting(TimeEffectObject, TimeEffectObjectName);
        TimeEffectObject.transform.parent = cGameChiefDispatcher.Instance.MainRoot.transform;
    }
}

public class TimeEffectHelpler : MonoBehaviour
{
    public void StartTimeEffect()
    {
        StartCoroutine(TimeEffectProcess());
    }

    IEnumerator TimeEffectProcess()
    {


        Time.timeScale = TimeEffectManager.TimeEffectTimeScale;
        // WaitForSeconds counts scaled time, so at scale 0.5 a length of 1 lasts about 2 real
        // seconds.
        yield return new WaitForSeconds(TimeEffectManager.TimeEffectLenght);

        // Recovery is measured in unscaled time, so the ramp length does not stretch with the
        // slowed clock.
        float _recoverTimeStart = Time.unscaledTime;
        float _currentTime = _recoverTimeStart;
        float _endTime = _recoverTimeStart + TimeEffectManager.TimeEffectRecoverLenght;
        while (_currentTime <= _endTime)
        {
            yield return true;
            _currentTime = Time.unscaledTime;
            // Linear ramp from the slow scale to 1. With scale 0.2 and a 1 s recovery, 0.5 s in
            // gives t 0.5 and a timeScale of 0.6.
            Time.timeScale = Mathf.Lerp(TimeEffectManager.TimeEffectTimeScale,1f,Mathf.Clamp((_currentTime - _recoverTimeStart)/TimeEffectManager.TimeEffectRecoverLenght,0f,1f));
            
               
        }

        // The final call snaps the scale to exactly 1 and clears TimeEffectIsPorcessing.
        TimeEffectManager.Instance.TimeEffectHandler(0, null);

    }
}
