/*
 * Marks a GameObject as pool-managed, recording the pool that owns it and a usage flag.
 * DetachParent unparents the object and first tells a PoolGameObjectParentController on the parent
 * to remove it, and OnDestroy runs that step too.
 */
using UnityEngine;

//游戏对象缓存池通用区分类，也应该是所有需要返回缓存池的游戏对象的类

public class GameObjectPoolIndication : MonoBehaviour
{
	//拥有该对象的缓存池
	[HideInInspector]
	[System.NonSerialized]
	public GameObjectPoolInterface OwnedPool;

    //该对象是否正在使用
	[HideInInspector]
	[System.NonSerialized]
	public bool mIsUsing;
	//-------------------------------------------------------
    public void ParentDestroyHandler()
    {
        // Unparents without notifying any parent controller.
        transform.parent = null;
    }
    public void DetachParent()
    {
        if (transform.parent != null) {
            PoolGameObjectParentController poolParents = transform.parent.GetComponent<PoolGameObjectParentController>();
            if (poolParents != null) {
                poolParents.RemoveChild(this);
            }
            transform.parent = null;
        }
    }
    //---------------------------
    void OnDestroy()
    {
        // Runs on destruction, so a PoolGameObjectParentController on the parent drops this child.
        this.DetachParent();
    }
}
