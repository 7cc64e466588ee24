/// <summary>
/// Base class for objects PoolManager hands out. It holds a pool reference and an in-use flag, plus
/// empty virtual hooks that a subclass overrides for setup, reset on return and final destruction.
/// </summary>
public class iManagedObjectInterface : iMemoryEventInterface {
	
	/// <summary>
	/// PoolManager.Discard follows this reference back to the pool; when it is null, the object is
	/// destroyed instead of pooled.
	/// </summary>
	public iObjectPoolInterface miObjectPoolInterfaceRef;
	public bool mIsUsing = false;

	/// <summary>
	/// The same string PoolManager uses as its default pool parameter.
	/// </summary>
	public const string UserPoolObjectDefaultParameter = "_DefaultParameter_";

	#region //------------------ Override ------------------
	
	//-------------------------------------------------------------------------------------------------------------
	public virtual void InitObject( string UserDefaultParameter = UserPoolObjectDefaultParameter, iManagedObjectInterface cloneRef = null ) {
	}
	
	//-------------------------------------------------------------------------------------------------------------
	public virtual void Reset() {
	}

	//-------------------------------------------------------------------------------------------------------------
	public virtual void Destory() {
	}

	#endregion //------------------ Override ------------------
	
}//Class_end
