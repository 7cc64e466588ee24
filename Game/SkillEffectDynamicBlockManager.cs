/*
 * Provides one static root GameObject, created on first access, set up by UnityLayerAndTags under
 * the name DynamicBlockManager, detached from any parent and deactivated. Any object placed under
 * it is therefore inactive in the hierarchy.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class SkillEffectDynamicBlockManager
{
    Stack<GameObject> mAvailableObjectStack = new Stack<GameObject>();

    static GameObject mRoot = null;
    static GameObject Root
    {
        get
        {
            if (mRoot == null)
            {
                mRoot = new GameObject();
                UnityLayerAndTags.ProcessLogicGameObjectSetting(mRoot, "DynamicBlockManager");
                mRoot.transform.parent = null;
                if (mRoot.activeSelf)
                {
                    mRoot.SetActive(false);
                }
            }
            return mRoot;
        }
    }
}
