/*
 * Builds rider mount objects and fills in the scene references a rider needs to attach wings and
 * show a head bar. The two static factories differ only in their source: one takes instances from
 * the async object pool and the other loads a fresh object. Both then add the controller if it is
 * absent and locate any unset node by searching the object's hierarchy for a fixed name. The
 * matching discard methods unparent the rider before returning it to the pool or destroying it.
 */
using UnityEngine;


public class RiderController : MonoBehaviour {
    #region RiderControllerSetting
    /// <summary>
    /// Resource category passed to every verification, pool and load call below, so all riders are
    /// looked up under one type.
    /// </summary>
    public static ResType RiderResType = ResType.T_RiderModel;

    [SerializeField]
    public Animator RiderAnimator;

    [SerializeField]
    public Transform mJewelryWingLinkNode;

    //坐骑守护点
    [SerializeField]
    public Transform RiderGuardianPositionNode;

    //坐骑头血条根节点
    [SerializeField]
    public GameObject RiderRoleHeadBar;
    //模都渲染
    [SerializeField]
    public SkinnedMeshRenderer[] SkinRenderers;

    public void Awake()
    {
        // On low render quality each skinned mesh is limited to one bone influence per vertex,
        // which makes skinning cheaper; a null or empty renderer array leaves everything
        // untouched.
        if (RenderQualityManager.IsLowLevel())
        {
            if (SkinRenderers == null)
            {
                return;
            }
            if (SkinRenderers.Length == 0)
            {
                return;
            }
            for (int i = 0; i < SkinRenderers.Length; i++)
            {
                SkinRenderers[i].quality = SkinQuality.Bone1;
            }
        }
    }

    public void Start()
    {
        // Disabling the component means Unity stops calling its per-frame methods; Awake has
        // already run by this point.
        if (this.enabled)
        {
            this.enabled = false;
        }
    }

    public void RiderAttachJewelryWing(GameObject _JewelryWingObject)
    {
        // Called before the null check, so passing null detaches the current wing and attaches
        // nothing.
        RiderTakeOffJewelryWing();

        if (_JewelryWingObject == null)
        {
            return;
        }
        // The link node's scale is reset before parenting, so the wing is not scaled by the node's
        // own local scale.
        mJewelryWingLinkNode.localScale = Vector3.one;
        _JewelryWingObject.transform.parent = mJewelryWingLinkNode;
    }

    public void RiderTakeOffJewelryWing()
    {

    }

    public void PlayAction(string actionName)
    {

    }

    public void CrossFadeAction(string actionName, float transitionDurationm, float normalizedTime)
    {

    }
    #endregion



    #region RiderControllerManager
   

    /// <summary>
    /// Returns null if the name is empty, the resource fails local verification, the pool is not
    /// yet ready or the pool yields no object. It does not wait for the pool to load. References
    /// already set on the prefab are kept, and only missing ones are searched for.
    /// </summary>
    public static RiderController CreateRiderAsynPool(string _prefab)
    {

        if (string.IsNullOrEmpty(_prefab))
        {
            return null;
        }
        if (!LocalValidResourceDescSerialization.VerifyLocalRes(_prefab, RiderResType))
        {
            return null;
        }
        // Checked before GetObject, so a pool that is still loading gives null instead of an
        // object.
        if (!AsynGameObjectPoolManager.Instance.PoolIsReady(_prefab, RiderResType))
        {
            return null;
        }
        GameObject RiderObject = AsynGameObjectPoolManager.Instance.GetObject(_prefab, RiderResType);

        if (RiderObject == null)
        {
            return null;
        }
        RiderController mRiderController = RiderObject.GetComponent<RiderController>();
        if (mRiderController == null)
        {
            mRiderController = RiderObject.AddComponent<RiderController>();
        }
        if (mRiderController.RiderAnimator == null)
        {
            mRiderController.RiderAnimator = RiderObject.GetComponent<Animator>();
        }
        if (mRiderController.mJewelryWingLinkNode == null)
        {
            mRiderController.GetWingLinkNode();
        }
        // Unlike the wing and guardian nodes, the head bar has no fallback, so it stays null when
        // no child carries the expected name.
        if (mRiderController.RiderRoleHeadBar == null)
        {
            mRiderController.GetBloodDummyObject(mRiderController.gameObject);
        }
        if (mRiderController.RiderGuardianPositionNode == null)
        {
            mRiderController.GetGuardianPositionNode();
        }
        CharacterAnimatorConfig mRiderAnimatorConfig = RiderObject.GetComponent<CharacterAnimatorConfig>();
        if (mRiderAnimatorConfig != null)
        {
            mRiderAnimatorConfig.ManualInitAimationClip();
        }
       
        return mRiderController;
    }
    public static void DiscardRiderAsynPool(GameObject _Rider)
    {
        if (_Rider == null)
        {
            return;
        }
        // Unparenting first detaches the rider from whatever it was mounted under before it is
        // pooled or destroyed.
        _Rider.transform.parent = null;
        RiderController mRiderController = _Rider.GetComponent<RiderController>();
        mRiderController.RiderTakeOffJewelryWing();
        AsynGameObjectPoolManager.Instance.Discard(_Rider);
        _Rider = null;
    }

    /// <summary>
    /// Follows the same fill-in steps as CreateRiderAsynPool, but the object comes from a direct
    /// load instead of the pool.
    /// </summary>
    public static RiderController CreateRider(string _prefab)
    {

        if (string.IsNullOrEmpty(_prefab))
        {
            return null;
        }
        if (!LocalValidResourceDescSerialization.VerifyLocalRes(_prefab, RiderResType))
        {
            return null;
        }

        GameObject RiderObject = ResourceMoudle.LoadGameObject(_prefab, RiderResType);

        if (RiderObject == null)
        {
            return null;
        }
        RiderController mRiderController = RiderObject.GetComponent<RiderController>();
        if (mRiderController == null)
        {
            mRiderController = RiderObject.AddComponent<RiderController>();
        }
        if (mRiderController.RiderAnimator == null)
        {
            mRiderController.RiderAnimator = RiderObject.GetComponent<Animator>();
        }
        if (mRiderController.mJewelryWingLinkNode == null)
        {
            mRiderController.GetWingLinkNode();
        }
        if (mRiderController.RiderRoleHeadBar == null)
        {
            mRiderController.GetBloodDummyObject(mRiderController.gameObject);
        }
        if (mRiderController.RiderGuardianPositionNode == null)
        {
            mRiderController.GetGuardianPositionNode();
        }
        CharacterAnimatorConfig mRiderAnimatorConfig = RiderObject.GetComponent<CharacterAnimatorConfig>();
        if (mRiderAnimatorConfig != null)
        {
            mRiderAnimatorConfig.ManualInitAimationClip();
        }

        return mRiderController;
    }
    public static void DiscardRider(GameObject _Rider)
    {
        if (_Rider == null)
        {
            return;
        }
        _Rider.transform.parent = null;
        RiderController mRiderController = _Rider.GetComponent<RiderController>();
        mRiderController.RiderTakeOffJewelryWing();
        GameObject.Destroy(_Rider);
        _Rider = null;
    }
   

    public void GetGuardianPositionNode()
    {
        // The root transform is the fallback for when no descendant carries the guardian node
        // name.
        RiderGuardianPositionNode = this.transform;
        _GetGuardianPositionNode(this.gameObject);
    }

    /// <summary>
    /// Walks the hierarchy depth-first. On a match the method stops descending below that node but
    /// keeps visiting its siblings. If several nodes share the name, the last one visited wins. For
    /// example, with children A and B both matching, B is assigned.
    /// </summary>
    private void _GetGuardianPositionNode(GameObject _node)
    {
        if (_node == null)
        {
            return;
        }
        if (_node.name == iCharacterControllerBaseInterface.GuardianPositionNodeKey_RiderModel)
        {
            RiderGuardianPositionNode = _node.transform;
            return;
        }
        if (_node.transform.childCount > 0)
        {
            for (int i = 0; i < _node.transform.childCount; i++)
            {
                Transform mTran = _node.transform.GetChild(i);
                _GetGuardianPositionNode(mTran.gameObject);
            }
        }
    }

    public void GetWingLinkNode()
    {
        // The rider's own transform serves as the link node when the search finds no node named
        // for the wing.
        mJewelryWingLinkNode = this.transform;

        _GetWingLinkNode(this.gameObject);
    }
    private void _GetWingLinkNode(GameObject _node)
    {
        if (_node == null)
        {
            return;
        }
        if (_node.name == iCharacterControllerBaseInterface.JewelryWingLinkNodeKeyWord)
        {
            mJewelryWingLinkNode = _node.transform;
            return;
        }
        if (_node.transform.childCount > 0)
        {
            for (int i = 0; i < _node.transform.childCount; i++)
            {
                Transform mTran = _node.transform.GetChild(i);
                _GetWingLinkNode(mTran.gameObject);
            }
        }
    }
    /// <summary>
    /// Searches depth-first from the given node, just like the wing and guardian searches. The last
    /// node with the head-bar name wins, and nothing is assigned when no node matches.
    /// </summary>
    public void GetBloodDummyObject(GameObject _node)
    {
        if (_node == null)
        {
            return;
        }

        if (_node.name == iCharacterControllerBaseInterface.mBloodDummyObjectName_RiderModel)
        {
            RiderRoleHeadBar = _node;
            return;
        }
        if (_node.transform.childCount > 0)
        {
            for (int i = 0; i < _node.transform.childCount; i++)
            {
                Transform mTran = _node.transform.GetChild(i);
                GetBloodDummyObject(mTran.gameObject);
            }
        }
    }

    #endregion

}
