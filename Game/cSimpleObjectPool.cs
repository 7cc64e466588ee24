/*
 * Pools instances of one type as a stack. mObjectInstanceRefList owns every instance created, and
 * mAvailableObjectRefList holds the free ones below mAvailableIndex. StartPool builds the first
 * batch, GetObject pops an object and adds mPoolIncreaseNum more when the stack is empty, and
 * Discard pushes objects back. AutoFree trims one batch per call while nothing is handed out.
 * ShutdownPool destroys everything and sets both collections to null, so StartPool must run again
 * before the next GetObject.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class cSimpleObjectPool<T> : iSimpleObjectPoolInterface where T : iSimpleManagedObjectInterface, new() {
	
    /// <summary>
    /// Every instance the pool owns, whether it is free or in use.
    /// </summary>
    List<T> mObjectInstanceRefList;
    /// <summary>
    /// The free stack: slot mAvailableIndex is where the next push goes, and slot mAvailableIndex -
    /// 1 is the next pop.
    /// </summary>
    T[] mAvailableObjectRefList;
	int mAvailableIndex = 0;
    int mMaxLimit;
	int mPoolInitNum = DEFAULT_POOL_MIN_SIZE;
	int mPoolIncreaseNum = DEFAULE_POOL_INCREASE_MIN_SIZE;

	
	#region //------------------ Override ------------------
	
	//-------------------------------------------------------------------------------------------------------------
	public void Discard( T ObjectRef ) {
		// Nothing stops the same object from being discarded twice, which would push it twice and
		// lower the use count twice.
		if ( ObjectRef != null ) {
			ObjectRef.mIsUsing = false;
			ObjectRef.Reset();
			mAvailableObjectRefList[ mAvailableIndex ++ ] = ObjectRef;
			_mManagedObjectUseCount --;
			if ( PoolIsUserOwned == false && ManagedObjectIsUsing == false) {
				_mLastNoOwnedAndNoManagerObjectUsedTime = Time.realtimeSinceStartup;
			}
		}
	}

	//-------------------------------------------------------------------------------------------------------------
	public T GetObject() {

		// MaxValue makes the managers' "now minus time" checks negative, so the timed shutdown
		// cannot pick this pool while objects are handed out.
		_mLastNoOwnedAndNoManagerObjectUsedTime = float.MaxValue;
		_mPoolShutDownTime = float.MaxValue;

		if ( mAvailableIndex == 0 ) {

			if ( mMaxLimit > 0 ) {
				// mMaxLimit is set from the clamped limit in StartPool; 0 means no limit.
				if ( mObjectInstanceRefList.Count > mMaxLimit ) {
					// Null is returned only once the count is already above the limit. Example:
					// with a limit of 16 and 16 instances the pool still grows to 24, and the next
					// pop on an empty stack returns null.
					return (T)null;
				}
			}

			// Replaces the array when the new batch would fill it. Example: init 16 and increase
			// 16 give an 80-slot array. Batches fit at 32 and 48 instances, but at 64 the check 80
			// <= 80 holds, so a 128-slot array takes its place.
			if ( mAvailableObjectRefList.Length <= mObjectInstanceRefList.Count + mPoolIncreaseNum) {

				// Nothing is lost by dropping the old array, because the stack is empty at this
				// point.
				Array.Clear( mAvailableObjectRefList, 0, mAvailableObjectRefList.Length );
				mAvailableObjectRefList = new T[ mObjectInstanceRefList.Count + mPoolIncreaseNum * DEAFULE_POOL_INC_RETAIN_FACTOR ];
			}

			for( int Index = 0; Index < mPoolIncreaseNum; Index ++ ) {
				T ObjectInstance = new T();
				ObjectInstance.InitObject();
				ObjectInstance.miObjectPoolInterfaceRef = this;
				mObjectInstanceRefList.Add( ObjectInstance );
				mAvailableObjectRefList[ mAvailableIndex++ ] = ObjectInstance;
			}

		}
		T ReturnObject = mAvailableObjectRefList[ -- mAvailableIndex ];
        ReturnObject.mIsUsing = true;
		_mManagedObjectUseCount ++;
		
		return ReturnObject;
	}
	
	//-------------------------------------------------------------------------------------------------------------
	public override void ShutdownPool() {

		if ( PoolIsUserOwned || ManagedObjectIsUsing) {
			return;
		}

		// Only reached when no object is handed out, so every instance destroyed here is free.
		for ( int Index = 0; Index < mObjectInstanceRefList.Count; Index ++ ) {
			mObjectInstanceRefList[Index].Destory();
		}
		mObjectInstanceRefList.Clear();
		Array.Clear( mAvailableObjectRefList, 0, mAvailableObjectRefList.Length);

		_mManagedObjectUseCount = 0;
		mAvailableIndex = 0;
		mMaxLimit = 0;

		mPoolInitNum = DEFAULT_POOL_MIN_SIZE;
		mPoolIncreaseNum = DEFAULE_POOL_INCREASE_MIN_SIZE;
		// Both collections become null, so GetObject, Discard and AutoFree cannot run until
		// StartPool rebuilds them. The managers restart a stopped pool in _GetObjectPool.
		mObjectInstanceRefList = null;
		mAvailableObjectRefList = null;
		_mLastNoOwnedAndNoManagerObjectUsedTime = Time.realtimeSinceStartup;

		base.ShutdownPool();
	}
	
	//-------------------------------------------------------------------------------------------------------------
	public override void StartPool( int PoolInitNum = DEFAULT_POOL_MIN_SIZE, int PoolIncreaseNum = DEFAULE_POOL_INCREASE_DEFAULT_SIZE, int PoolMaxLimit = 0 ) {

		// A pool that is already started keeps its sizes and ignores new ones.
		if ( PoolIsStarted == true ) {
			return;
		}

		// The base call creates this pool's auto-free helper and marks the pool as started.
		base.StartPool( PoolInitNum, PoolIncreaseNum, PoolMaxLimit );
		
		// Example: StartPool(4, 2, 10) gives init 16, increase 8, limit 16 and an array of 16 +
		// 8*4 = 48 slots.
		mPoolInitNum = PoolInitNum > DEFAULT_POOL_MIN_SIZE ? PoolInitNum : DEFAULT_POOL_MIN_SIZE;
		mPoolIncreaseNum = PoolIncreaseNum > DEFAULE_POOL_INCREASE_MIN_SIZE ? PoolIncreaseNum : DEFAULE_POOL_INCREASE_MIN_SIZE;
		if ( PoolMaxLimit > 0 ) {
			// The limit is raised to at least the initial size and stored in mMaxLimit below.
			PoolMaxLimit = PoolMaxLimit > mPoolInitNum ? PoolMaxLimit : mPoolInitNum;
		} else {
			PoolMaxLimit = 0;
		}
		
		_mManagedObjectUseCount = 0;
		mAvailableIndex = 0;
		mMaxLimit = PoolMaxLimit;
		mObjectInstanceRefList = new List<T>();
		mAvailableObjectRefList = new T[ mPoolInitNum + mPoolIncreaseNum * DEAFULE_POOL_INC_RETAIN_FACTOR ];
		if ( mPoolInitNum > 0 ) {
			for ( int Index = 0; Index < mPoolInitNum; Index ++ ) {

				T ObjectInstance = new T();
				ObjectInstance.InitObject();
				ObjectInstance.miObjectPoolInterfaceRef = this;

				mObjectInstanceRefList.Add( ObjectInstance );
				mAvailableObjectRefList[ mAvailableIndex ++ ] = ObjectInstance;

			}
		}

	}

	//-------------------------------------------------------------------------------------------------------------
	public override void AutoFree() {

		// Trimming is skipped while the dispatcher is in CHALLENGEMODESTATE.
		if (cGameChiefDispatcher.State == cGameChiefDispatcher.MainState.CHALLENGEMODESTATE) {
			return;
		}

        base.AutoFree();
		
		// Trims one batch per call while nothing is handed out. Example: with init 16, increase 8
		// and 32 idle instances, the last 8 are destroyed and 24 remain; the next call (24 >= 24)
		// trims to 16, and trimming stops there.
		if ( _mManagedObjectUseCount == 0 && mObjectInstanceRefList.Count >= mPoolInitNum + mPoolIncreaseNum ) {
			for ( int Index = mObjectInstanceRefList.Count - mPoolIncreaseNum; Index < mObjectInstanceRefList.Count; Index ++ ) {
				T TempInstance = mObjectInstanceRefList[Index];
				TempInstance.Destory();
				mObjectInstanceRefList[ Index ] = (T)null;
			}
			mObjectInstanceRefList.RemoveRange( mObjectInstanceRefList.Count - mPoolIncreaseNum, mPoolIncreaseNum );
			// Every remaining instance is free, so the stack is rebuilt from the whole list.
			mAvailableIndex = 0;
			for ( int Index = 0; Index < mObjectInstanceRefList.Count; Index ++ ) {
				mAvailableObjectRefList[ mAvailableIndex ++ ] = mObjectInstanceRefList[ Index ];
			}
		}

	}

	//-------------------------------------------------------------------------------------------------------------
	public override void ClearPool() {

		base.ClearPool ();

		// Only runs when nothing is handed out. The pool stays started, and with mAvailableIndex
		// at 0 the next GetObject builds a fresh batch.
		if ( _mManagedObjectUseCount == 0 ) {
			for ( int Index = 0; Index < mObjectInstanceRefList.Count; Index ++ ) {
				mObjectInstanceRefList[ Index ].Destory();
				mObjectInstanceRefList[ Index ] = (T)null;
			}
			mObjectInstanceRefList.Clear();
			mAvailableIndex = 0;
		}

	}

	#endregion //------------------ Override ------------------
	
}//Class_end
