/*
 * Pairs a pooled drop GameObject, fetched from DropItemObjectCreater by prefab name, with its
 * DropItemExecer component. InitObject fetches the object and initializes the execer. Actived
 * shows the object, hands the execer this controller and the radius from config, and starts the
 * drop. Touched and Deactived hide the object, stop the execer's checking and return the
 * controller to DropItemObjectManager. Destory returns the GameObject to the creator. config must
 * be assigned, and InitObject must have found an object, before Actived, Deactived or Disable run,
 * since they dereference the execer unchecked.
 */
using UnityEngine;

public class DropItemController : iManagedObjectInterface
{
    private GameObject mDropObjectRef;
    private DropItemExecer mDropItemExecerRef;
    private ulong mItemID;

    public DropItemConfig config;
    public string mDropItemPrefabName = string.Empty;

    private static readonly ulong ErrorItemID = 0;

    public void Actived()
    {
        if (mDropObjectRef != null)
        {
            if (!mDropObjectRef.activeSelf)
            {
                mDropObjectRef.SetActive(true);
            }
        }
        // The radius is copied from config on every activation, so a changed config takes effect
        // on the next drop.
        mDropItemExecerRef.Raduis = config.mDropItemRadius;
        mDropItemExecerRef.mController = this;
        mDropItemExecerRef.StartDrop();
    }

    public void Deactived()
    {
        if (mDropObjectRef != null)
        {
            if (mDropObjectRef.activeSelf)
            {
                mDropObjectRef.SetActive(false);
            }
        }
        mDropItemExecerRef.StopCheck();
        // Runs after the object is hidden and checking has stopped.
        DropItemObjectManager.Instance.DeactivedMe(this);
    }

    public void Disable()
    {
        // The execer sits on the same GameObject fetched in InitObject, so this only hides it and
        // leaves checking and the manager untouched.
        if (mDropItemExecerRef.gameObject.activeSelf)
        {
            mDropItemExecerRef.gameObject.SetActive(false);
        }
    }

    public void Touched()
    {
        if (config.mTouchedEffectName != string.Empty)
        {
            
        }

        Deactived();
    }

    public void SetPosition(Vector3 position)
    {
        // The caller's y is replaced by the navigation ground height at x,z, so the item rests on
        // the ground.
        position.y = NavigationCommon.GetGroundHeight(new Vector2(position.x, position.z));
        mDropObjectRef.transform.position = position;
    }

    public void SetDirect(float _eulerAnglesY)
    {
        mDropObjectRef.transform.rotation = Quaternion.Euler(0, _eulerAnglesY, 0);
    }

    public void SetScale(float _scale)
    {
        mDropObjectRef.transform.localScale = new Vector3(_scale, _scale, _scale);
    }

    public ulong ID
    {
        get { return mItemID; }
        set { mItemID = value; }
    }

    #region override
    public override void InitObject(string _dropItemPrefabName, iManagedObjectInterface cloneRef)
    {
        mDropItemPrefabName = _dropItemPrefabName;

        // With an empty name the name is still stored, but the object and execer references stay
        // unset.
        if (_dropItemPrefabName == string.Empty)
        {
            return;
        }

        mDropObjectRef = DropItemObjectCreater.Instance.GetObject(mDropItemPrefabName);

        if (mDropObjectRef == null)
        {
            return;
        }

        mDropItemExecerRef = mDropObjectRef.GetComponent<DropItemExecer>();

        // A pooled object that was initialized before is not initialized again.
        if (!mDropItemExecerRef.IsInit)
        {
            mDropItemExecerRef.Init();
        }
    }

    public override void Destory()
    {
        base.Destory();

        if (mDropObjectRef != null)
        {
            DropItemObjectCreater.Instance.Discard(mDropObjectRef);
        }
        // Cleared so a later Destory does not discard the same object twice.
        mDropObjectRef = null;
    }
    #endregion override
}
