using UnityEngine;
using System.Collections;
using System.Collections.Generic;


/*
 *  common agent in process helper, used easily during the typical case,
 *  the agent in lifecycle manager by the manager, user should use the agent functions methods.
 */
public class CommonHelperObjectAgent : MonoBehaviour
{
    /// <summary>
    /// Set by the manager when handed out and cleared on discard; Discard and DelayDiscard do
    /// nothing while it is false.
    /// </summary>
    private bool _mIsUsed = false;
    public bool Used
    {
        set
        {
            _mIsUsed = value;
        }

        get
        {
            return _mIsUsed;
        }
    }

    //this delay discard, isnt put a time pass code is better,
    //but in this project use the manager in most objects,,using the a state machine
    //is more safe.
    public void DelayDiscard(float _delayTime)
    {
        if (!Used)
            return;

        // A zero or negative delay does nothing rather than discarding at once; call Discard for
        // that.
        if (_delayTime <= 0)
            return;

        // Stops any earlier delayed discard so only the latest delay takes effect.
        StopAllCoroutines();

        StartCoroutine(DelayAutoDiscard(_delayTime));
    }

    public void Discard()
    {
        if (!Used)
            return;

        // Goes through the manager so the object is reparented, deactivated and returned to the
        // pool.
        CommonHelperObjectManager.Instance.Discard(this);
    }


    IEnumerator DelayAutoDiscard(float _delayTime)
    {
        yield return new WaitForSeconds(_delayTime);
        Discard();
        yield break;

    }



}


/// <summary>
/// Pool of reusable helper objects kept under one root; Init must run before GetInstance or
/// Discard, since both use the root's transform.
/// </summary>
public class CommonHelperObjectManager : iMemoryEventInterface
{
    static CommonHelperObjectManager _mInstance;
    Stack<CommonHelperObjectAgent> mAvailableObjectStack = new Stack<CommonHelperObjectAgent>();

    public static CommonHelperObjectManager Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new CommonHelperObjectManager();
            }
            return _mInstance;
        }
    }

    //owner controller root
    public static string CommonHelperObjectRootName = "CommonHelperObjectRoot";
    public static GameObject CommonHelperObjectManagerRootObjectRef;


    public void Init()
    {
        //build the root object.
        CommonHelperObjectManagerRootObjectRef = new GameObject();

        UnityLayerAndTags.ProcessLogicGameObjectSetting(CommonHelperObjectManagerRootObjectRef, CommonHelperObjectRootName);
    }
    


    /// <summary>
    /// When the pool is empty, a new agent is created, pushed and popped at once, so both paths
    /// return through the same pop.
    /// </summary>
    public GameObject GetInstance()
    {
        //create a new agent when the pool is empty
        if (mAvailableObjectStack.Count == 0)
        {
            //build a new agent.
            GameObject newAgent = new GameObject();
            // Pooled objects survive scene loads, so they can be reused across scenes.
            GameObject.DontDestroyOnLoad(newAgent);
            newAgent.transform.parent = CommonHelperObjectManagerRootObjectRef.transform;

            //just get component again.
            CommonHelperObjectAgent comComObjAgent = newAgent.GetComponent<CommonHelperObjectAgent>();
            if (comComObjAgent == null)
            {
                comComObjAgent = newAgent.AddComponent<CommonHelperObjectAgent>();
            }

            //add to the pool.
            mAvailableObjectStack.Push(comComObjAgent);
        }


        //get an instance.
        CommonHelperObjectAgent retVal = mAvailableObjectStack.Pop();
        
        //set the instace in used.
        retVal.Used = true;

        //active the object.
        if (!retVal.gameObject.activeSelf)
        {
            retVal.gameObject.SetActive(true);
        }

        return retVal.gameObject;
    }

  
    public void Discard(CommonHelperObjectAgent _agentInstance)
    {
        if (_agentInstance == null)
        {
            return;
        }

        // Reparents to the root in case a user moved the object elsewhere while it was in use.
        if (_agentInstance.gameObject.transform.parent != CommonHelperObjectManagerRootObjectRef.transform)
        {
            _agentInstance.gameObject.transform.parent = CommonHelperObjectManagerRootObjectRef.transform;
        }

        //reset the agent.
        if (_agentInstance.Used)
        {
            _agentInstance.Used = false;
        }

        //disable the agent gameObject.
        if (_agentInstance.gameObject.activeSelf)
        {
            _agentInstance.gameObject.SetActive(false);
        }

        //push the agent back into the stack.
        if (!mAvailableObjectStack.Contains(_agentInstance))
            mAvailableObjectStack.Push(_agentInstance);
    }

    public void Discard(GameObject _helperObject)
    {
        if (_helperObject == null)
        {
            return;
        }

        CommonHelperObjectAgent e =  _helperObject.GetComponent<CommonHelperObjectAgent>();
        if (e == null)
        {
            // Objects without an agent were not from this pool and are destroyed instead of
            // pooled.
            GameObject.Destroy(_helperObject);
            return;
        }
        
        if (_helperObject.transform.parent != CommonHelperObjectManagerRootObjectRef.transform)
        {
            _helperObject.transform.parent = CommonHelperObjectManagerRootObjectRef.transform;
        }

        //reset the agent.
        if (e.Used)
        {
            e.Used = false;
        }

        //disable the agent gameObject.
        if (_helperObject.activeSelf)
        {
            _helperObject.SetActive(false);
        }

        //push the agent back into the stack.
        if (!mAvailableObjectStack.Contains(e))
            mAvailableObjectStack.Push(e);
    }


}
