/*
 * Plays a staggered pop-in or shrink-out scale animation on a menu button with iTween. The delay
 * grows with the button's index, so a row of buttons animates one after another. A coroutine waits
 * out the delay, then starts a 0.25-second easeInCirc scale tween that calls onCompleteEffect when
 * it finishes.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class UIMainMenuBtnComponent : MonoBehaviour
{
    private int _idx = 0;

    private float _delayTime;

    private float _effectTime = 0.25f;

    public virtual void init()
    {
    }

    public void StartOpenAnimation(int idx)
    {
        _idx = idx;

        // Stagger step is 0.1 s per index: index 3 waits 0.3 s before tweening.
        _delayTime = 0.1f * _idx;

        // Starting at zero scale keeps the button invisible during the delay, before it grows to
        // 1.
        gameObject.transform.localScale = new Vector3(0, 0, 0);
        StartCoroutine(ShowAnimator());
    }

    public void StartHideAnimation(int idx)
    {
        _idx = idx;
        _delayTime = 0.1f * _idx;

        gameObject.transform.localScale = new Vector3(1, 1, 1);
        StartCoroutine(HideAnimator());
    }

    //显示动画
    IEnumerator ShowAnimator()
    {
        yield return new WaitForSeconds(_delayTime);
        // oncompletetarget and oncomplete make iTween call onCompleteEffect by name on this
        // gameObject, which subclasses override to extend the effect.
        iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(1, 1, 1), "time", _effectTime, "easetype", iTween.EaseType.easeInCirc, "islocal", true, "oncompletetarget", gameObject, "oncomplete", "onCompleteEffect"));
        yield return null;
    }
    //隐藏动画
    IEnumerator HideAnimator()
    {
        yield return new WaitForSeconds(_delayTime);
        iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(0, 0, 0), "time", _effectTime, "easetype", iTween.EaseType.easeInCirc, "islocal", true, "oncompletetarget", gameObject, "oncomplete", "onCompleteEffect"));
        yield return null;
    }
    //需要延续效果的子类重写此方法
    protected virtual void onCompleteEffect()
    {

    }
}
