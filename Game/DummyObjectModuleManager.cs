using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Pool of dummy pose holders; Init must run before GetInstance, which parents new dummies under
/// the root.
/// </summary>
public class DummyObjectModuleManager : iMemoryEventInterface
{

    public static GameObject mDummyObjectManagerRootObjectRef;
    public static string mDummyObjectRootName = "DummyObjectRoot";


    static DummyObjectModuleManager _mInstance;
    
    Stack<DummyObjectAgent> mAvailableObjectStack = new Stack<DummyObjectAgent>();

    public static DummyObjectModuleManager Instance
    {
        get
        {
            if (_mInstance == null)
                _mInstance = new DummyObjectModuleManager();

            return _mInstance;
        }
    }
    

    public void Init()
    {
        //build the root object.
        mDummyObjectManagerRootObjectRef = new GameObject();

        UnityLayerAndTags.ProcessLogicGameObjectSetting(mDummyObjectManagerRootObjectRef, mDummyObjectRootName);

    }




    public DummyObjectAgent GetInstance()
    {
        //create a new agent when the pool is empty
        if (mAvailableObjectStack.Count == 0)
        {
            //build a new dummy agent.
            GameObject newAgent = new GameObject();
            GameObject.DontDestroyOnLoad(newAgent);
            newAgent.transform.parent = mDummyObjectManagerRootObjectRef.transform;

            //just get component again.
            DummyObjectAgent dummyAgent = newAgent.GetComponent<DummyObjectAgent>();
            if (dummyAgent == null)
            {
                dummyAgent = newAgent.AddComponent<DummyObjectAgent>();
            }

            //add to the pool.
            mAvailableObjectStack.Push(dummyAgent);
        }


        //get an instance.
        DummyObjectAgent retVal = mAvailableObjectStack.Pop();

        //set the instace in used.
        retVal._mIsUsed = true;

        return retVal;
    }


    /// <summary>
    /// Unlike the helper pool, discarding does not reparent; the dummy stays wherever it was moved.
    /// </summary>
    public void Discard(DummyObjectAgent dummyAgent)
    {
        if (dummyAgent == null)
        {
            return;
        }


        if (dummyAgent.IsValid)
        {
            dummyAgent._mIsUsed = false;
        }

        //disable the dummy agent gameObject.
        if (dummyAgent.gameObject.activeSelf)
        {
            dummyAgent.gameObject.SetActive(false);
        }

        //push the dummy agent back into the stack.
        if (!mAvailableObjectStack.Contains(dummyAgent))
            mAvailableObjectStack.Push(dummyAgent);
    }

    public void Discard(GameObject dummyObject)
    {
        if (dummyObject == null)
        {
            return;
        }

        DummyObjectAgent e = dummyObject.GetComponent<DummyObjectAgent>();
        if (e == null)
        {
            // Objects without a DummyObjectAgent are destroyed instead of pooled.
            GameObject.Destroy(dummyObject);
            return;
        }

        if (e.IsValid)
        {
            e._mIsUsed = false;
        }

        //disable the dummy agent gameObject.
        if (dummyObject.activeSelf)
        {
            dummyObject.SetActive(false);
        }

        //push the dummy agent back into the stack.
        if (!mAvailableObjectStack.Contains(e))
            mAvailableObjectStack.Push(e);
    }

}
