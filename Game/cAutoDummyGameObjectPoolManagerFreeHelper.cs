using UnityEngine;
using System.Collections;

/// <summary>
/// cAutoDummyGameObjectPoolManagerFreeHelper.
/// </summary>
public class cAutoDummyGameObjectPoolManagerFreeHelper : MonoBehaviour {	
	/// <summary>
	/// The m game object pool manager reference.
	/// </summary>
	public DummyGameObjectPoolManager mGameObjectPoolManagerRef;
		
	/// <summary>
	/// Starts the auto free.
	/// </summary>
	public void StartAutoFree() {
		// Both coroutines run until this component or its GameObject is destroyed or disabled.
		StartCoroutine(AutoShutdownPool());
		StartCoroutine(AutoDestoryPool());
	}
	
	/// <summary>
	/// Autoes the shutdown pool.
	/// </summary>
	/// <returns>
	/// The shutdown pool.
	/// </returns>
	IEnumerator AutoShutdownPool() {
		while (true) {
			// The wait comes first, so the first check happens one full interval after start.
			yield return new WaitForSeconds(DummyGameObjectPoolManager.mAutoCheckGameObjectPoolTimeLenght);
			mGameObjectPoolManagerRef.AutoShutdownPool();
		}
	}
	
	/// <summary>
	/// Autoes the destory pool.
	/// </summary>
	/// <returns>
	/// The destory pool.
	/// </returns>
	IEnumerator AutoDestoryPool() {
		while (true) {
			// Trims the reuse stack once every mAutoDestoryPoolTimeLenght seconds, again after the
			// first wait.
			yield return new WaitForSeconds(DummyGameObjectPoolManager.mAutoDestoryPoolTimeLenght);
			mGameObjectPoolManagerRef.AutoDestoryPool();
		}
	}
	
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update() {
		// process object in discard list -> clean the discard list...
		mGameObjectPoolManagerRef.ProcessAllDiscardGameObject();
		
		// destory game object
		if (Time.frameCount % DummyGameObjectPoolManager.mAutoDestoryGameObjectTimeTicker == 0) {
			// With a ticker of 20 this runs on frames 20, 40, 60 and so on.
			DummyGameObjectPoolManager.KillAllDestoryGameObject();
		}
	}
} // end of cAutoDummyGameObjectPoolManagerFreeHelper
