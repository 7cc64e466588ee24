/*
 * Generic pool of label controllers of type T. CreateNewLabel takes up to 12 objects from
 * NGUIGameObjectPoolManager, attaches a T, seeds its path from the tween, parks the objects hidden
 * under LabelCollectRoot and pushes them on the stack. GetLable pops one, creating a batch first
 * if the stack is empty, and moves it under the window root. Discard hides a label, parks it,
 * resets it and pushes it back. Init must run before GetLable so the prefab name and parent are
 * set.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIDamageTextItem<T> where T : DamageBaseController
{
    /// <summary>
    /// Number of objects requested per refill.
    /// </summary>
    static readonly uint mAutoCreateStepCount = 12;
    /// <summary>
    /// Static, so there is one stack and one list per closed type T, shared by every
    /// UIDamageTextItem&lt;T&gt;.
    /// </summary>
    static Stack<T> mAvailableSpecialLabelStack = new Stack<T>();
    static List<T> mAllSpecialLabel = new List<T>();

    private GameObject _parentRoot;

    /// <summary>
    /// Destroys each T component, returns its object to the pool manager, then clears both
    /// collections. Labels on screen are included, because mAllSpecialLabel tracks every label
    /// created.
    /// </summary>
    public void RealeaseLabel()
    {
        if (mAllSpecialLabel.Count > 0)
        {
            GameObject tempObj;
            for (int i = mAllSpecialLabel.Count - 1; i >= 0; --i)
            {
                tempObj = mAllSpecialLabel[i].gameObject;
                GameObject.Destroy(mAllSpecialLabel[i]);
                NGUIGameObjectPoolManager.Instance.Discard(tempObj);
            }
            mAllSpecialLabel.Clear();
            mAvailableSpecialLabelStack.Clear();
        }
    }

    /// <summary>
    /// Default prefab name until Init replaces it.
    /// </summary>
    string mSpecialLabelPrefabName = "SpecialDamage";
    public void Init(string fileName, GameObject parent)
    {
        mSpecialLabelPrefabName = fileName;
        _parentRoot = parent;
    }

    public void CreateNewLabel()
    {
        for (int i = 0; i < mAutoCreateStepCount; ++i)
        {
            GameObject tempObj = NGUIGameObjectPoolManager.Instance.GetObject(mSpecialLabelPrefabName, ResType.T_DynamicUIPrefab);
            if (tempObj == null)
            {
                // Stops the batch early when the pool manager returns nothing, so fewer than 12
                // may be added.
                return;
            }

            T scriptObj = tempObj.AddComponent<T>();
            // A newly added component starts with IsInit false, so the path is copied from this
            // object's tween.
            if (scriptObj.IsInited() == false)
            {
                TweenPositionBaseWorldPosition mTweenPositionAgent = tempObj.GetComponent<TweenPositionBaseWorldPosition>();
                if (null == mTweenPositionAgent)
                {
                    mTweenPositionAgent = tempObj.transform.Find("TextProfab").GetComponent<TweenPositionBaseWorldPosition>();
                }

                scriptObj.SetFrom(mTweenPositionAgent.from);
                scriptObj.SetTo(mTweenPositionAgent.to);

                scriptObj.SetInited(true);
            }

            scriptObj.Init();
            // Parked under the inactive collect root, where it stays hidden.
            AddLabelToLabelCollect(tempObj);

            if (tempObj.activeSelf)
            {
                tempObj.SetActive(false);
            }

            // The stack holds idle labels; the list tracks every label created, for RealeaseLabel.
            mAvailableSpecialLabelStack.Push(scriptObj);
            mAllSpecialLabel.Add(scriptObj);
        }
    }

    void AddLabelToLabelCollect(GameObject _label)
    {
        if (_label == null)
        {
            return;
        }

        _label.transform.parent = DamageTextWnd.LabelCollectRoot.transform;
        _label.transform.localScale = Vector3.one;
        _label.transform.localPosition = Vector3.zero;
    }

    public T GetLable()
    {
        if (mAvailableSpecialLabelStack.Count == 0)
        {
            // If the refill adds nothing, Pop on the empty stack throws InvalidOperationException.
            CreateNewLabel();
        }

        T _label = mAvailableSpecialLabelStack.Pop();

        // Reparenting keeps the world transform, so scale and position are reset under the window
        // root.
        _label.transform.parent = _parentRoot.transform;

        _label.transform.localScale = Vector3.one;
        _label.transform.localPosition = Vector3.zero;

        if (_label.gameObject.activeSelf == false)
        {
            // Activation triggers OnEnable, which starts the 3-second auto-discard timer.
            _label.gameObject.SetActive(true);
        }

        return _label;
    }

    public void Discard(T _label)
    {
        if (_label.gameObject.activeSelf == true)
        {
            _label.gameObject.SetActive(false);
        }
        _label.gameObject.transform.parent = DamageTextWnd.LabelCollectRoot.transform;
        // Reset rewinds the tweens and restores the path and color, so the next pickup starts
        // fresh.
        _label.Reset();
        mAvailableSpecialLabelStack.Push(_label);
    }
}
