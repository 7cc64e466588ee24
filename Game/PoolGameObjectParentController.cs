/*
 * Keeps a list of pooled objects registered against this parent. When the parent is destroyed, it
 * calls ParentDestroyHandler on each one so they can react. RemoveChild lets a child leave the
 * list early.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/*
 *  Define the child parent  . 
 *  when child parent remove . destroy the child either..
 */
public class PoolGameObjectParentController : MonoBehaviour
{
    List<GameObjectPoolIndication> mPoolObjectChilds;
    public void AttackChild(GameObjectPoolIndication _child)
    {
        if (_child != null)
        {
            if (mPoolObjectChilds == null)
            {
                mPoolObjectChilds = new List<GameObjectPoolIndication>();
            }

            // There is no duplicate check: attaching the same child twice stores it twice, its
            // handler then runs twice on destroy, and one RemoveChild call takes out only one
            // entry.
            mPoolObjectChilds.Add(_child);
        }

    }

    public void RemoveChild(GameObjectPoolIndication _child)
    {
        if(_child != null)
        {
            if (mPoolObjectChilds != null)
            {
                if (mPoolObjectChilds.Contains(_child))
                {
                    mPoolObjectChilds.Remove(_child);
                }
            }
        }
    }

    void OnDestroy()
    {
        if (mPoolObjectChilds != null)
        {
            if (mPoolObjectChilds.Count > 0)
            {
                for (int i = 0; i < mPoolObjectChilds.Count; i++)
                {
                    mPoolObjectChilds[i].ParentDestroyHandler();
                }
            }
        }

        mPoolObjectChilds = null;
    }






}
