/*
 * Drives one skill presentation for a bound character: it plays animator states on the character,
 * resolves named dummy points on it, and runs a timer that passes its own GameObject to
 * SkillShowModuleManager.DiscardController. Enabling the component starts a default 10 s timer.
 * RegisterAutoStopTimeDelay replaces that timer with a clamped delay. ShutDown cancels the timer
 * and drops the character reference.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// @[技能表现控制器] [角色] - [角色表现控制器]
/// 记录和管理单次角色的表现效果
/// </summary>
public class SkillShowController : MonoBehaviour
{
    /// <summary>
    /// The controller.本对象的控制器,PlayMaker
    /// </summary>
    [SerializeField]
    public PlayMakerFSM Controller;

    /// <summary>
    /// The bind character.记录表现效果对应的角色
    /// </summary>
    [NonSerialized]
    [HideInInspector]
    public GameObject BindCharacter;

    /// <summary>
    /// 记录当前控制器挂载的影响特效列表 : Cache
    /// </summary>
    private List<UInt32> BindEffectObjectList = new List<uint> ();

    #region Public Function

    /// <summary>
    /// Restarts the named state on animator layer 0 from normalized time 0, even if it is already
    /// playing; does nothing without a name, a bound character or an Animator on it.
    /// </summary>
    public void PlayAction (string _ActionSlotName)
    {
        if (string.IsNullOrEmpty (_ActionSlotName))
        {
            return;
        }

        if (BindCharacter == null) {
            return;
        }
        var _animator = BindCharacter.GetComponent<Animator> ();
        if (_animator == null) {
            return;
        }
        _animator.Play (_ActionSlotName, 0, 0f);
    }

    public static readonly float AutoTimeDelayDiscardDefault = 10;

    //角色的初始位置或以_dummyName为根节点旋转的方向
    public Vector3 GetDummyPosition (string _dummyName)
    {
        //defalut position
        Vector3 _mPosition = gameObject.transform.position;

        // Fallback order: the controller's own position when there is no name or no character, the
        // character's position when it has no CharacterConfigDataDesc or no dummies, otherwise the
        // first dummy whose key matches and whose object exists.
        if (string.IsNullOrEmpty (_dummyName))
        {
            return _mPosition;
        }

        if (BindCharacter == null)
        {
            return _mPosition;
        }

        _mPosition = BindCharacter.transform.position;
        var _characterDesc = BindCharacter.GetComponent<CharacterConfigDataDesc> ();
        if (_characterDesc == null)
        {
            return _mPosition;
        }
        if (_characterDesc.DummyObjects == null)
        {
            return _mPosition;
        }
        if (_characterDesc.DummyObjects.Length == 0)
        {
            return _mPosition;
        }
        for (int i = 0; i < _characterDesc.DummyObjects.Length; i++)
        {
            if (_characterDesc.DummyObjects [i].key == _dummyName &&
                    _characterDesc.DummyObjects [i].DummyObject != null)
            {
                _mPosition = _characterDesc.DummyObjects [i].DummyObject.transform.position;
                break;
            }
        }

        return _mPosition;
    }

    /// <summary>
    /// 播出一个基于特效管理系统的特效到具体的某一点
    /// </summary>
    public void PlayEffectOnceAtPosition (Vector3 _effectPos,
        string _effectName,
        float _effectTimeLenght,
        bool keepAlive,
        float _scaleFactor)
    {

    }


    /// <summary>
    /// 注册一个延时超时后自动停止过程
    /// </summary>
    /// <param name="_delayTime">Supported delay time.</param>
    public void RegisterAutoStopTimeDelay (float _delayTime)
    {
        // Two clamps apply, 0.5–30 here and then 1–30 inside the coroutine, so a 0.5 s request
        // waits 1 s and a 45 s request waits 30 s.
        _delayTime = Mathf.Clamp (_delayTime, 0.5f, 30);
        // Stopping first cancels the timer OnEnable started, so only the new delay leads to a
        // discard.
        StopAllCoroutines ();
        StartCoroutine (TimeDelayDiscardProcess (_delayTime));
    }

    public void ShutDown ()
    {
        StopAllCoroutines ();
        BindCharacter = null;
    }

    #endregion

    #region Private Function

    private void OnEnable ()
    {
        // Each enable schedules a discard after 10 s unless RegisterAutoStopTimeDelay replaces the
        // timer or ShutDown cancels it.
        StartCoroutine (TimeDelayDiscardProcess (AutoTimeDelayDiscardDefault));
    }

    //add a protect time for disable
    //需要采用超时延迟机制,防止特效的切换和技能的释放冲突
    private IEnumerator TimeDelayDiscardProcess (float _discardTime)
    {
        _discardTime = Mathf.Clamp (_discardTime, 1, 30);
        yield return new WaitForSeconds (_discardTime);
        // DiscardController shuts this component down and deactivates its object, ending the
        // presentation.
        SkillShowModuleManager.Instance.DiscardController (gameObject);
    }

    #endregion
}
