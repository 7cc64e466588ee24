/*
 * Spins a button one full turn about Z over one second with iTween, forward to show and backward
 * to hide.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class UIMainMenuBtnComponent2 : MonoBehaviour
{
    public virtual void init()
    {
    }

    public void StartOpenAnimation()
    {
        StartCoroutine(ShowAnimator());
    }

    public void StartHideAnimation()
    {
        StartCoroutine(HideAnimator());
    }

    //显示动画
    IEnumerator ShowAnimator()
    {
        // RotateAdd adds to the current rotation, so back-to-back calls accumulate instead of
        // snapping to a fixed angle.
        iTween.RotateAdd(gameObject, new Vector3(0, 0, 360), 1);
        yield return null;
    }
    //隐藏动画
    IEnumerator HideAnimator()
    {
        iTween.RotateAdd(gameObject, new Vector3(0, 0, -360), 1);
        yield return null;
    }
    //需要延续效果的子类重写此方法
    protected virtual void onCompleteEffect()
    {

    }
}
