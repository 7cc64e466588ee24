/// <summary>
/// Base class for objects cSimpleObjectPool hands out, with empty hooks: InitObject after creation,
/// Reset on each return and Destory when the pool drops the object.
/// </summary>
public class iSimpleManagedObjectInterface {
	
	/// <summary>
	/// Set by the pool when the object is created; SimpleObjectPoolManager.Discard follows it back
	/// to the pool.
	/// </summary>
	public iSimpleObjectPoolInterface miObjectPoolInterfaceRef;
	/// <summary>
	/// Set to true while the object is handed out and back to false on Discard.
	/// </summary>
	public bool mIsUsing = false;

	#region //------------------ Override ------------------
	
	//-------------------------------------------------------------------------------------------------------------
	public virtual void InitObject() {
	}
	
	//-------------------------------------------------------------------------------------------------------------
	public virtual void Reset() {
	}
	
	//-------------------------------------------------------------------------------------------------------------
	public virtual void Destory() {
	}

	#endregion //------------------ Override ------------------
	
}//Class_end
