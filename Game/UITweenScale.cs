/*
 * Caches a GameObject's UITweener components and restarts them. The first InitTweener or
 * ResetTweener call only collects the tweeners. Later calls reset the cached tweeners to their
 * beginning, and InitTweener also enables them. StartTweener enables any cached tweener that is
 * disabled.
 */
using UnityEngine;
using System.Collections.Generic;

public class UITweenScale
{
    List<UITweener> _mUITweenerList = new List<UITweener>();

    public void InitTweener(GameObject go)
    {
        _InitTweener(go);
    }

    void _InitTweener(GameObject go)
    {
        // Once the list is filled, the GameObject argument is ignored, so an instance only ever
        // works on the tweeners it collected first.
        if( _mUITweenerList.Count > 0)
        {
            for (int i = 0; i < _mUITweenerList.Count; i++)
            {
                _mUITweenerList[i].ResetToBeginning();
                if (!_mUITweenerList[i].enabled)
                {
                    _mUITweenerList[i].enabled = true;
                }
            }
            return;
        }
        
        // The first call only collects the tweeners, without resetting or enabling them.
        UITweener[] list = go.gameObject.GetComponents<UITweener>();
        if (list != null && list.Length > 0)
        {
            for (int i = 0; i < list.Length; i++)
            {
                _mUITweenerList.Add(list[i]);
            }
        }
    }
    /// <summary>
    /// reset
    /// </summary>
    public void ResetTweener(GameObject go)
    {
        if (_mUITweenerList.Count > 0)
        {
            for (int i = 0; i < _mUITweenerList.Count; i++)
            {
                _mUITweenerList[i].ResetToBeginning();
            }
            return;
        }

        UITweener[] list = go.gameObject.GetComponents<UITweener>();
        if (list != null && list.Length > 0)
        {
            for (int i = 0; i < list.Length; i++)
            {
                _mUITweenerList.Add(list[i]);
            }
        }
    }
    public void StartTweener()
    {
        for (int i = 0; i < _mUITweenerList.Count; i++)
        {
            if (!_mUITweenerList[i].enabled)
            {
                _mUITweenerList[i].enabled = true;
            }
        }
    }
}
